/*
 * Each frame shows a balance with a ".-" suffix. It comes from the Kaufen component's
 * Spieler_Kontostand, or else from the Spieler of the Benutzer held by an AutoFarbe or
 * KleidungKaufen on Kaufen, checked in that order. Failing that, it comes from Benutzer's own
 * Spieler; if none applies, the last value stays.
 */
using UnityEngine;


public class KontostandShop : MonoBehaviour
{
    public GameObject Kaufen;
    public GameObject Benutzer;
    public int Kontostand;


    // Update is called once per frame
    void Update()
    {
        if (Kaufen != null)
        {
            if (Kaufen.transform.GetComponent<Kaufen>())
            {
                Kontostand = Kaufen.transform.GetComponent<Kaufen>().Spieler_Kontostand;
            }
            else if (Kaufen.transform.GetComponent<AutoFarbe>())
            {
                Kontostand = Kaufen.transform.GetComponent<AutoFarbe>().Benutzer.transform.GetComponent<Spieler>().Kontostand;
            }
            else if (Kaufen.transform.GetComponent<KleidungKaufen>())
            {
                Kontostand = Kaufen.transform.GetComponent<KleidungKaufen>().Benutzer.transform.GetComponent<Spieler>().Kontostand;
            }
        }
        else if(Benutzer != null)
        {
            Kontostand = Benutzer.transform.GetComponent<Spieler>().Kontostand;
        }
        GetComponent<UnityEngine.UI.Text>().text = Kontostand.ToString() + ".-";
    }

    



}
