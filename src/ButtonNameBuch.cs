using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A plus or minus button beside one of the five grave names in the journal. It counts how many
/// clues point to that grave; the count shows in ZahlText and reaches every client through
/// BuchNotizen, whose RPC hands it to the plus button of that grave.
/// </summary>
public class ButtonNameBuch : MonoBehaviour
{
    public int Anzahl;
    public GameObject ZahlText;
    public int GrabNummer;
    public bool Plus;

    /// <summary>
    /// The button's click. Plus and minus share ZahlText, so the count is taken from there; it does not
    /// go below 0.
    /// </summary>
    public void AnzahlÄndern()
    {
        Anzahl = int.Parse(ZahlText.transform.GetComponent<Text>().text);
        if (Plus)
        {
            Anzahl++;
        }
        else if (Anzahl > 0)
        {
            Anzahl--;
        }
        ZahlText.transform.GetComponent<Text>().text = Anzahl.ToString();
        GameObject.Find("Buch").transform.GetComponent<BuchNotizen>().NamenAnzahlSenden_ZumRPC(Anzahl, GrabNummer);
    }

    public void AnzahlAnpassenServerZuKlient(int AnzahlNr)
    {
        Anzahl = AnzahlNr;
        ZahlText.transform.GetComponent<Text>().text = Anzahl.ToString();
    }
}
