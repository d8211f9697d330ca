/*
 * Writes the bar's vote count into the text of its third child's first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    public RawImage BarImage;
    public int Wert;

    public void StimmenanzahlAnpassen()
    {
        transform.GetChild(2).transform.GetChild(0).transform.GetComponent<Text>().text = Wert.ToString();
    }
}
