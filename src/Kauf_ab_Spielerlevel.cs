/*
 * Shows a shop entry as locked or buyable depending on the player level worked out from saved XP.
 * On enable it reads the language from the Spracheinstellungen object and loads XP.
 * BerechnungLevel turns XP into a level. That level is then compared with Frei_ab_Spielerlevel to
 * set the label text, the buy overlay and the image opacity.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Kauf_ab_Spielerlevel : MonoBehaviour
{
    public int xpgeladen;
    public int spielerlevel;

    public RawImage BildVomObjekt;

    public int Frei_ab_Spielerlevel;
    public string kaufenText;
    public string Sprache;

    public GameObject Kaufen_Overlay;

    private void OnEnable()
    {
        if (BildVomObjekt == null)
        {
            // Uses the first child of the parent, which is a sibling of this object or this object
            // itself.
            BildVomObjekt = transform.parent.transform.GetChild(0).transform.GetComponent<RawImage>();
        }

        // Requires an object named Spracheinstellungen in the scene, or this throws a
        // NullReferenceException. Languages other than the four compared below leave the label
        // text unchanged.
        Sprache = GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache;

        // BerechnungLevel reads this field, so it must be loaded first; int.Parse throws a
        // FormatException on a non-numeric value.
        xpgeladen = int.Parse(DataToSave.Load("XP", "0"));
        BerechnungLevel();

        // This condition and the one below are complementary, so exactly one branch runs.
        if (spielerlevel < Frei_ab_Spielerlevel)
        {
            Kaufen_Overlay.gameObject.SetActive(false);

            if (Sprache == "Deutsch")
            {
                transform.GetComponent<Text>().text = "(Level " + Frei_ab_Spielerlevel.ToString() + ")";
            }
            if (Sprache == "English")
            {
                transform.GetComponent<Text>().text = "(Level " + Frei_ab_Spielerlevel.ToString() + ")";
            }
            if (Sprache == "Russisch")
            {
                transform.GetComponent<Text>().text = "(Уровень " + Frei_ab_Spielerlevel.ToString() + ")";
            }
            if (Sprache == "Spanisch")
            {
                transform.GetComponent<Text>().text = "(Nivel " + Frei_ab_Spielerlevel.ToString() + ")";
            }
            

            // White at alpha 0.7 leaves the image colours unchanged but makes it partly
            // transparent to mark the entry as locked.
            Color Farbe = Color.white;
            float f = 0.7f;
            Farbe.a = f;
            BildVomObjekt.color = Farbe;
        }
        if (spielerlevel >= Frei_ab_Spielerlevel)
        {
            Kaufen_Overlay.gameObject.SetActive(true);

            if (Sprache == "Deutsch")
            {
                transform.GetComponent<Text>().text = "kaufen";
            }
            if (Sprache == "English")
            {
                transform.GetComponent<Text>().text = "buy";
            }
            if (Sprache == "Russisch")
            {
                transform.GetComponent<Text>().text = "купить";
            }
            if (Sprache == "Spanisch")
            {
                transform.GetComponent<Text>().text = "comprar";
            }
            

            // Full white restores the image to full opacity for an unlocked entry.
            Color FarbeAlpha = Color.white;
            BildVomObjekt.color = FarbeAlpha;
        }
    }

    /// <summary>
    /// The result equals the smaller of 10 and xpgeladen / 150 + 1, using integer division. For
    /// example, 700 XP falls in the 600 to 749 range and gives level 5, and 700 / 150 + 1 is also
    /// 5. Anything below 150, including negative XP, gives level 1.
    /// </summary>
    private void BerechnungLevel()
    {
        ////Bei diesem SpielerLevelsystem werden immer 150 XP für das aufstiegen auf den nächsten Level berechnet.
        ///////LevelUP 2 = 150xp. LevelUP 3 = 300xp. LevelUP 4 = 450xp. Levelup 5 = 600xp etc. usw..
        ///////Prinzip ist 150xp mal aktueller Spielerlevel für das aufstiegen auf den Nächsten bis Level 10.

        if (xpgeladen >= 150)
        {
            if (xpgeladen >= 150 && xpgeladen < 300)
            {
                spielerlevel = 2;
            }
            if (xpgeladen >= 300 && xpgeladen < 450)
            {
                spielerlevel = 3;
            }
            if (xpgeladen >= 450 && xpgeladen < 600)
            {
                spielerlevel = 4;
            }
            if (xpgeladen >= 600 && xpgeladen < 750)
            {
                spielerlevel = 5;
            }
            if (xpgeladen >= 750 && xpgeladen < 900)
            {
                spielerlevel = 6;
            }
            if (xpgeladen >= 900 && xpgeladen < 1050)
            {
                spielerlevel = 7;
            }
            if (xpgeladen >= 1050 && xpgeladen < 1200)
            {
                spielerlevel = 8;
            }
            if (xpgeladen >= 1200 && xpgeladen < 1350)
            {
                spielerlevel = 9;
            }
            if (xpgeladen >= 1350)
            {
                spielerlevel = 10;
            }
        }
        else
        {
            spielerlevel = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
