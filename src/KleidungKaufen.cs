using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clothes catalogue on the "Kleidung" object, opened by clicking "ModeHeft"; KaufenBuchUI is its
/// window (child 0). Outfit N (1 to 24, in Steuerrung's flag order) is bought once
/// ("Outfit_Gekauft_N") and then worn: its name is saved as "Outfit", which Steuerrung restores
/// and sends to every player.
/// </summary>
public class KleidungKaufen : MonoBehaviour
{
    public GameObject Benutzer;
    public GameObject KaufenBuchUI;

    // Label words, translated by deepl_integration.TranslateStringModeKaufen on this object.
    public string Kaufen = "Buy";
    public string Benutzt = "Worn";
    public string imBesitz = "Wear";

    /// <summary>
    /// One label per outfit, in outfit order.
    /// </summary>
    public List<Text> OutfitTexte;

    /// <summary>
    /// Price per outfit; the two start outfits Hemd(blau) and Top(schwarz) are free.
    /// </summary>
    public int[] OutfitPreise = { 0, 150, 200, 300, 0, 250, 250, 150, 150, 300, 150, 200, 150, 300, 150, 150, 200, 250, 200, 300, 250, 300, 150, 150 };

    static readonly string[] Outfits = { "Hemd(blau)", "Hemd(gestreift)", "Jacke", "Anzug", "Top(schwarz)", "Party-Outfit", "Bikerjacke",
        "Top(pink)", "Top(grün)", "Abendkleid", "Top(weiß)", "Top(leo)", "Hemd(blau) 2", "Anzug 2", "Shirt", "Hemd(gestreift) 2", "Top(asymmetrisch)",
        "Kleid(lila)", "Top(Schmetterling)", "Kleid(schwarzrot)", "Jeansjacke", "Anzug 3", "Hemd(blau) 3", "Hemd(gestreift) 3" };

    // Update is called once per frame
    void Update()
    {
        if (KaufenBuchUI.activeSelf)
        {
            TexteAnzeigen();
        }
    }

    /// <summary>
    /// Opening the catalogue: the label words are translated and the labels filled.
    /// </summary>
    public void KleidungHeftGeklickt()
    {
        deepl_integration Übersetzer = GetComponent<deepl_integration>();
        StartCoroutine(Übersetzer.TranslateStringModeKaufen("Buy", "buy"));
        StartCoroutine(Übersetzer.TranslateStringModeKaufen("Worn", "used"));
        StartCoroutine(Übersetzer.TranslateStringModeKaufen("Wear", "wear"));
        TexteAnzeigen();
    }

    /// <summary>
    /// Button of outfit Nummer (1 to 24): buys it if needed (refused when the balance is too low)
    /// and puts it on.
    /// </summary>
    public void OutfitWählen(int Nummer)
    {
        Spieler SpielerSkript = Benutzer.transform.GetComponent<Spieler>();
        if (!Gekauft(Nummer))
        {
            if (SpielerSkript.Kontostand < OutfitPreise[Nummer - 1])
            {
                Debug.Log("KleidungKaufen: " + Outfits[Nummer - 1] + " zu teuer");
                return;
            }
            SpielerSkript.Kontostand -= OutfitPreise[Nummer - 1];
            DataToSave.Save("Geld", SpielerSkript.Kontostand.ToString());
            DataToSave.Save("Outfit_Gekauft_" + Nummer, "1");
        }
        DataToSave.Save("Outfit", Outfits[Nummer - 1]);
        Benutzer.transform.GetComponent<Steuerrung>().Restart_Outfit_after_Loading();
        TexteAnzeigen();
    }

    bool Gekauft(int Nummer)
    {
        return OutfitPreise[Nummer - 1] == 0 || DataToSave.Load("Outfit_Gekauft_" + Nummer, "0") == "1";
    }

    /// <summary>
    /// Worn outfit: Benutzt; owned: imBesitz; otherwise Kaufen with the price.
    /// </summary>
    void TexteAnzeigen()
    {
        string Getragen = DataToSave.Load("Outfit", "Top(schwarz)");
        for (int i = 0; i < OutfitTexte.Count; i++)
        {
            if (Outfits[i] == Getragen)
            {
                OutfitTexte[i].text = Benutzt;
            }
            else if (Gekauft(i + 1))
            {
                OutfitTexte[i].text = imBesitz;
            }
            else
            {
                OutfitTexte[i].text = Kaufen + " " + OutfitPreise[i] + ".-";
            }
        }
    }
}
