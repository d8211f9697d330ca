using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Local translation table read from the LocalizationText.xml that SprachenRessource downloads.
/// Keys are the coded forms from deepl_integration.Codiert. Under the root the file has one
/// element Eintrag per key (attribute Codierung), holding one element Text per language column of
/// the server's table (attribute Sprache, e.g. "EN").
/// </summary>
public static class LocalizationText
{
    static string Sprache = "EN";
    static Dictionary<string, Dictionary<string, string>> Tabelle = new Dictionary<string, Dictionary<string, string>>();
    static System.DateTime GeladenerStand;

    public static void SetLanguage(string SprachKürzel)
    {
        Sprache = SprachKürzel;
    }

    public static string GetLanguage()
    {
        return Sprache;
    }

    /// <summary>
    /// Answers "KeineÜbersetzungVorhanden" when the key or its text in the current language is
    /// missing or empty; deepl_integration then asks the translation service.
    /// </summary>
    public static string GetText(string Schlüssel)
    {
        TabelleLaden();
        if (Tabelle.ContainsKey(Schlüssel) && Tabelle[Schlüssel].ContainsKey(Sprache) && Tabelle[Schlüssel][Sprache] != "")
        {
            return Tabelle[Schlüssel][Sprache];
        }
        return "KeineÜbersetzungVorhanden";
    }

    /// <summary>
    /// Reads the file again only when it was rewritten since the last read, so a download that
    /// finishes later is picked up. Without a file the table stays empty.
    /// </summary>
    static void TabelleLaden()
    {
        string Pfad = Path.Combine(Application.dataPath, "StreamingAssets//LocalizationText.xml");
        if (!File.Exists(Pfad) || File.GetLastWriteTimeUtc(Pfad) == GeladenerStand)
        {
            return;
        }
        GeladenerStand = File.GetLastWriteTimeUtc(Pfad);
        Tabelle = new Dictionary<string, Dictionary<string, string>>();

        XmlDocument Dokument = new XmlDocument();
        Dokument.Load(Pfad);
        foreach (XmlNode Eintrag in Dokument.DocumentElement.ChildNodes)
        {
            if (Eintrag.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            Dictionary<string, string> Texte = new Dictionary<string, string>();
            foreach (XmlNode Text in Eintrag.ChildNodes)
            {
                if (Text.NodeType == XmlNodeType.Element)
                {
                    Texte[Text.Attributes["Sprache"].Value] = Text.InnerText;
                }
            }
            Tabelle[Eintrag.Attributes["Codierung"].Value] = Texte;
        }
        Debug.Log("LocalizationText: " + Tabelle.Count + " Einträge geladen aus " + Pfad);
    }
}
