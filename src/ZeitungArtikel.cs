using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the 15 newspaper articles. ZeitungLevelAuswahl gives it a creature type (0 = plain news)
/// and a house; ArtikelTextZuordnen then picks a headline and text from the newspaper's lists for
/// that type. deepl_integration on the same object translates both; until a translation is in, the
/// German original shows.
/// </summary>
public class ZeitungArtikel : MonoBehaviour
{
    public int Typ;
    public string LevelName;
    public bool TextGefunden;

    public string ZeitungsÜberschrift;
    public string ZeitungsText;
    public string ZeitungsÜberschrift_TR;
    public string ZeitungsText_TR;
    public bool ÜbersetzegeradeÜberschrift;
    public bool ÜbersetzegeradeText;

    public Text Überschrift_Text;
    public Text Artikel_Text;
    public Text Ort_Text;

    public ZeitungLevelAuswahl Zeitung;
    public GameObject SprachObj;
    public string Sprache;

    /// <summary>
    /// Picks a headline and its text for Typ; the lists hold them in pairs at the same index. Plain news
    /// is not repeated within one paper: the newspaper's None_Artkel_Benutzt remembers the used ones
    /// until Zurücksetzen empties it.
    /// </summary>
    public void ArtikelTextZuordnen()
    {
        Zeitung = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();
        List<string> Überschriften = Zeitung.Überschrift_Generisch;
        List<string> Texte = Zeitung.Text_Generisch;
        // Type ids as GeistCreator spawns them.
        switch (Typ)
        {
            case 0: Überschriften = Zeitung.Überschrift_None; Texte = Zeitung.Text_None; break;
            case 1: Überschriften = Zeitung.Überschrift_Geist; Texte = Zeitung.Text_Geist; break;
            case 3: Überschriften = Zeitung.Überschrift_Dschinn; Texte = Zeitung.Text_Dschinn; break;
            case 5: Überschriften = Zeitung.Überschrift_Nonne; Texte = Zeitung.Text_Nonne; break;
            case 6: Überschriften = Zeitung.Überschrift_Dämon; Texte = Zeitung.Text_Dämon; break;
            case 8: Überschriften = Zeitung.Überschrift_Nachtmahr; Texte = Zeitung.Text_Nachtmahr; break;
            case 9: Überschriften = Zeitung.Überschrift_Polter; Texte = Zeitung.Text_Polter; break;
            case 11: Überschriften = Zeitung.Überschrift_Wiedergänger; Texte = Zeitung.Text_Wiedergänger; break;
            case 13: Überschriften = Zeitung.Überschrift_Shojo; Texte = Zeitung.Text_Shojo; break;
            case 14: Überschriften = Zeitung.Überschrift_Yuki_Onna; Texte = Zeitung.Text_Yuki_Onna; break;
            case 15: Überschriften = Zeitung.Überschrift_Banshee; Texte = Zeitung.Text_Banshee; break;
            case 17: Überschriften = Zeitung.Überschrift_Buruburu; Texte = Zeitung.Text_Buruburu; break;
            case 20: Überschriften = Zeitung.Überschrift_Domowoj; Texte = Zeitung.Text_Domowoj; break;
            case 22: Überschriften = Zeitung.Überschrift_BabaYaga; Texte = Zeitung.Text_BabaYaga; break;
            case 24: Überschriften = Zeitung.Überschrift_Drak; Texte = Zeitung.Text_Drak; break;
            case 26: Überschriften = Zeitung.Überschrift_Phantom; Texte = Zeitung.Text_Phantom; break;
            case 28: Überschriften = Zeitung.Überschrift_Formwandler; Texte = Zeitung.Text_Formwandler; break;
            case 30: Überschriften = Zeitung.Überschrift_Arachne; Texte = Zeitung.Text_Arachne; break;
            case 32: Überschriften = Zeitung.Überschrift_Ghul; Texte = Zeitung.Text_Ghul; break;
        }

        List<int> Frei = new List<int>();
        for (int i = 0; i < Überschriften.Count; i++)
        {
            if (Typ != 0 || !Zeitung.None_Artkel_Benutzt.Contains(Überschriften[i]))
            {
                Frei.Add(i);
            }
        }
        int Nummer = Frei.Count != 0 ? Frei[Random.Range(0, Frei.Count)] : Random.Range(0, Überschriften.Count);
        if (Typ == 0)
        {
            Zeitung.None_Artkel_Benutzt.Add(Überschriften[Nummer]);
        }

        ZeitungsÜberschrift = Überschriften[Nummer];
        ZeitungsText = Texte[Nummer];
        ZeitungsÜberschrift_TR = "";
        ZeitungsText_TR = "";
        // Makes Update ask for the translation of the new texts.
        Sprache = "";
        TextGefunden = true;
    }

    void Update()
    {
        // Translations run from here, as the paper is often closed (inactive) when a text is assigned.
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (TextGefunden && Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            ÜbersetzegeradeÜberschrift = true;
            ÜbersetzegeradeText = true;
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateZeitung(ZeitungsÜberschrift, "Zeitungsüberschrift"));
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateZeitung(ZeitungsText, "Zeitungstext"));
        }

        string Überschrift = !ÜbersetzegeradeÜberschrift && ZeitungsÜberschrift_TR != "" ? ZeitungsÜberschrift_TR : ZeitungsÜberschrift;
        string Text = !ÜbersetzegeradeText && ZeitungsText_TR != "" ? ZeitungsText_TR : ZeitungsText;
        if (Überschrift_Text.text != Überschrift)
        {
            Überschrift_Text.text = Überschrift;
        }
        if (Artikel_Text.text != Text)
        {
            Artikel_Text.text = Text;
        }

        // The house of a mission article, by its name on the loading screen.
        if (Zeitung == null)
        {
            Zeitung = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();
        }
        string Ort = Typ != 0 ? Zeitung.LevelLadeBildschirm[LevelName] : "";
        if (Ort_Text.text != Ort)
        {
            Ort_Text.text = Ort;
        }
    }
}
