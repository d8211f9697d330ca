/*
 * Each frame reads the saved "Geld" value through DataToSave, with "700" as default, parses it,
 * and writes it to this object's Text, fetching that Text once if it is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontostandAnzeigeNeu : MonoBehaviour
{
    public Text textObj;
    public int Kontostand;

    void Update()
    {
        // int.Parse throws if the stored value is not a whole number.
        Kontostand = int.Parse(DataToSave.Load("Geld", "700"));
        if (textObj == null)
        {
            textObj = transform.GetComponent<Text>();
            transform.GetComponent<Text>().text = Kontostand.ToString();
        }
        else
        {
            textObj.text = Kontostand.ToString();
        }

    }
}
