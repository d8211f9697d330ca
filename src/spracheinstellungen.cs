using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The language settings on the object "Spracheinstellungen". Every translated text compares its
/// language with Sprache (full name) and SprachKürzel (code), and takes its fonts and minimum text
/// sizes from here.
/// </summary>
public class spracheinstellungen : MonoBehaviour
{
    public string Sprache;
    public string SprachKürzel;

    public Font SchriftArt_Variante_1, SchriftArt_Variante_2, SchriftArt_Variante_3;
    public Font SchriftArt_Journal_Variante_1, SchriftArt_Journal_Variante_2, SchriftArt_Journal_Variante_3;
    public Font SchriftArt_Zeitung_Variante_1, SchriftArt_Zeitung_Variante_2, SchriftArt_Zeitung_Variante_3;
    public int SchriftArt_MinSize_1, SchriftArt_MinSize_2, SchriftArt_MinSize_3;

    /// <summary>
    /// Full names as the game compares them, with the codes of the language columns of the
    /// translation table.
    /// </summary>
    static readonly Dictionary<string, string> Kürzel = new Dictionary<string, string>
    {
        {"Deutsch", "DE"}, {"English", "EN"}, {"Russisch", "RU"}, {"Spanisch", "ES"}, {"Portugiesisch", "PT"},
        {"Französisch", "FR"}, {"Italienisch", "IT"}, {"Polnisch", "PL"}, {"Chinesisch", "ZH"}, {"Bulgarisch", "BG"},
        {"Tschechisch", "CS"}, {"Dänisch", "DA"}, {"Griechisch", "EL"}, {"Estnisch", "ET"}, {"Finnisch", "FI"},
        {"Ungarisch", "HU"}, {"Japanisch", "JA"}, {"Litauisch", "LT"}, {"Lettisch", "LV"}, {"Niederländisch", "NL"},
        {"Rumänisch", "RO"}, {"Slowakisch", "SK"}, {"Slowenisch", "SL"}, {"Schwedisch", "SV"}
    };

    /// <summary>
    /// Read from the file, because DataToSave has not loaded it yet when the first texts start. The
    /// table is switched too, since not every lookup sets its language first.
    /// </summary>
    void Awake()
    {
        Sprache = DataToSave.GetLangBeforeSetup();
        SprachKürzel = DataToSave.GetLangBeforeSetupKürzel();
        LocalizationText.SetLanguage(SprachKürzel);
    }

    /// <summary>
    /// Language button or list entry, called with the full name, e.g. "Deutsch". Both keys are saved
    /// because the translations read the code and the rest of the game the name.
    /// </summary>
    public void SpracheWählen(string NeueSprache)
    {
        Sprache = NeueSprache;
        SprachKürzel = Kürzel[NeueSprache];
        DataToSave.Save("Spiel_Sprache", Sprache);
        DataToSave.Save("Spiel_Sprache_Kurz", SprachKürzel);
        LocalizationText.SetLanguage(SprachKürzel);
        Debug.Log("Spracheinstellungen: Sprache gewählt: " + Sprache + " (" + SprachKürzel + ")");
    }
}
