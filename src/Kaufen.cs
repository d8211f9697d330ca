using UnityEngine;

/// <summary>
/// The equipment shop on the "Kaufen" object, opened by clicking "Heft". Child 0 is the shop
/// window. Owned counts live in the save keys "Anzahl*" (the same keys SteuerungInventar syncs to
/// the car trunk); a purchase pays from the user's balance and saves both the count and "Geld".
/// </summary>
public class Kaufen : MonoBehaviour
{
    public GameObject Benutzer;
    public int Spieler_Kontostand;

    [Header("Anzahl im Besitz")]
    public int Anzahl_TL;
    public int Anzahl_Flinte;
    public int Anzahl_EMF;
    public int Anzahl_Salz;
    public int Anzahl_Kreide;
    public int Anzahl_BMelder;
    public int Anzahl_Thermo;
    public int Anzahl_FZ;
    public int Anzahl_Benzin;
    public int Anzahl_Schaufel;
    public int Anzahl_Katana;
    public int Anzahl_ExoBuch;
    public int Anzahl_Radio;
    public int Anzahl_Weihwasser;
    public int Anzahl_Messer;
    public int Anzahl_Alk;
    public int Anzahl_Teppich;
    public int Anzahl_Dosen;
    public int Anzahl_Modeheft;
    public int Anzahl_Koffer;

    [Header("Maximale Anzahl (so viele nimmt der Kofferraum zurück)")]
    public int Max_Anzahl_TL = 6;
    public int Max_Anzahl_Flinte = 6;
    public int Max_Anzahl_EMF = 6;
    public int Max_Anzahl_Salz = 6;
    public int Max_Anzahl_Kreide = 6;
    public int Max_Anzahl_BMelder = 6;
    public int Max_Anzahl_Thermo = 6;
    public int Max_Anzahl_FZ = 6;
    public int Max_Anzahl_Benzin = 1;
    public int Max_Anzahl_Schaufel = 3;
    public int Max_Anzahl_Katana = 3;
    public int Max_Anzahl_ExoBuch = 1;
    public int Max_Anzahl_Radio = 6;
    public int Max_Anzahl_Weihwasser = 3;
    public int Max_Anzahl_Messer = 3;
    public int Max_Anzahl_Alk = 1;
    public int Max_Anzahl_Teppich = 1;
    public int Max_Anzahl_Dosen = 1;
    public int Max_Anzahl_Modeheft = 1;
    public int Max_Anzahl_Koffer = 3;

    /// <summary>
    /// Reads the owned counts of the local save, which belongs to the player using the shop.
    /// </summary>
    public void BesitzZählen()
    {
        Anzahl_TL = int.Parse(DataToSave.Load("AnzahlTL", "0"));
        Anzahl_Flinte = int.Parse(DataToSave.Load("AnzahlFlinten", "0"));
        Anzahl_EMF = int.Parse(DataToSave.Load("AnzahlEMF", "0"));
        Anzahl_Salz = int.Parse(DataToSave.Load("AnzahlSalz", "0"));
        Anzahl_Kreide = int.Parse(DataToSave.Load("AnzahlKreide", "0"));
        Anzahl_BMelder = int.Parse(DataToSave.Load("AnzahlBMelder", "0"));
        Anzahl_Thermo = int.Parse(DataToSave.Load("AnzahlThermo", "0"));
        Anzahl_FZ = int.Parse(DataToSave.Load("AnzahlFZ", "0"));
        Anzahl_Benzin = int.Parse(DataToSave.Load("AnzahlBenzin", "0"));
        Anzahl_Schaufel = int.Parse(DataToSave.Load("AnzahlSchaufel", "0"));
        Anzahl_Katana = int.Parse(DataToSave.Load("AnzahlKatana", "0"));
        Anzahl_ExoBuch = int.Parse(DataToSave.Load("AnzahlExoBuch", "0"));
        Anzahl_Radio = int.Parse(DataToSave.Load("AnzahlRadio", "0"));
        Anzahl_Weihwasser = int.Parse(DataToSave.Load("AnzahlWeihwasser", "0"));
        Anzahl_Messer = int.Parse(DataToSave.Load("AnzahlMesser", "0"));
        Anzahl_Alk = int.Parse(DataToSave.Load("AnzahlAlk", "0"));
        Anzahl_Teppich = int.Parse(DataToSave.Load("AnzahlTeppich", "0"));
        Anzahl_Dosen = int.Parse(DataToSave.Load("AnzahlDosen", "0"));
        Anzahl_Modeheft = int.Parse(DataToSave.Load("AnzahlModeheft", "0"));
        Anzahl_Koffer = int.Parse(DataToSave.Load("AnzahlKoffer", "0"));
    }

    /// <summary>
    /// Buy button of a shop entry. Gegenstand is the entry's object name as AnzahlBesitz reads it
    /// ("TL", "Flinte", ..., "WW", "Dosen", "Modeheft", "Koffer"). The purchase is refused at the
    /// maximum, when the balance is too low, or below the entry's Kauf_ab_Spielerlevel level.
    /// </summary>
    public void GegenstandKaufen(string Gegenstand)
    {
        BesitzZählen();
        (string Schlüssel, int Anzahl, int Max, int Preis) = Gegenstand switch
        {
            "TL" => ("AnzahlTL", Anzahl_TL, Max_Anzahl_TL, 50),
            "Flinte" => ("AnzahlFlinten", Anzahl_Flinte, Max_Anzahl_Flinte, 150),
            "EMF" => ("AnzahlEMF", Anzahl_EMF, Max_Anzahl_EMF, 80),
            "Salz" => ("AnzahlSalz", Anzahl_Salz, Max_Anzahl_Salz, 30),
            "Kreide" => ("AnzahlKreide", Anzahl_Kreide, Max_Anzahl_Kreide, 40),
            "BMelder" => ("AnzahlBMelder", Anzahl_BMelder, Max_Anzahl_BMelder, 100),
            "Thermo" => ("AnzahlThermo", Anzahl_Thermo, Max_Anzahl_Thermo, 60),
            "FZ" => ("AnzahlFZ", Anzahl_FZ, Max_Anzahl_FZ, 20),
            "Benzin" => ("AnzahlBenzin", Anzahl_Benzin, Max_Anzahl_Benzin, 40),
            "Schaufel" => ("AnzahlSchaufel", Anzahl_Schaufel, Max_Anzahl_Schaufel, 60),
            "Katana" => ("AnzahlKatana", Anzahl_Katana, Max_Anzahl_Katana, 300),
            "ExoBuch" => ("AnzahlExoBuch", Anzahl_ExoBuch, Max_Anzahl_ExoBuch, 250),
            "Radio" => ("AnzahlRadio", Anzahl_Radio, Max_Anzahl_Radio, 120),
            "WW" => ("AnzahlWeihwasser", Anzahl_Weihwasser, Max_Anzahl_Weihwasser, 80),
            "Messer" => ("AnzahlMesser", Anzahl_Messer, Max_Anzahl_Messer, 100),
            "Alk" => ("AnzahlAlk", Anzahl_Alk, Max_Anzahl_Alk, 50),
            "Teppich" => ("AnzahlTeppich", Anzahl_Teppich, Max_Anzahl_Teppich, 150),
            "Dosen" => ("AnzahlDosen", Anzahl_Dosen, Max_Anzahl_Dosen, 200),
            "Modeheft" => ("AnzahlModeheft", Anzahl_Modeheft, Max_Anzahl_Modeheft, 200),
            "Koffer" => ("AnzahlKoffer", Anzahl_Koffer, Max_Anzahl_Koffer, 200),
            _ => (null, 0, 0, 0)
        };
        Spieler_Kontostand = Benutzer.transform.GetComponent<Spieler>().Kontostand;

        if (Schlüssel == null || Anzahl >= Max || Spieler_Kontostand < Preis || SpielerLevel() < FreiAbLevel(Gegenstand))
        {
            Debug.Log("Kaufen: " + Gegenstand + " abgelehnt (" + Anzahl + "/" + Max + ", Preis " + Preis + ", Konto " + Spieler_Kontostand + ")");
            return;
        }

        Spieler_Kontostand -= Preis;
        Benutzer.transform.GetComponent<Spieler>().Kontostand = Spieler_Kontostand;
        DataToSave.Save(Schlüssel, (Anzahl + 1).ToString());
        DataToSave.Save("Geld", Spieler_Kontostand.ToString());
        BesitzZählen();

        // The buyer's counts go to every copy of the player by the buffered RPC; AutoInventar
        // recounts the trunk from them.
        Benutzer.transform.GetComponent<SteuerungInventar>().Sync_AnzahlObjekte_Lokal();
    }

    /// <summary>
    /// Level from the saved XP as Kauf_ab_Spielerlevel works it out: 150 XP per level, 1 to 10.
    /// </summary>
    int SpielerLevel()
    {
        int XP = int.Parse(DataToSave.Load("XP", "0"));
        return XP >= 150 ? Mathf.Min(10, XP / 150 + 1) : 1;
    }

    /// <summary>
    /// The level lock of a shop entry: the Kauf_ab_Spielerlevel label inside the entry, 0 without one.
    /// </summary>
    int FreiAbLevel(string Gegenstand)
    {
        foreach (Kauf_ab_Spielerlevel Sperre in GetComponentsInChildren<Kauf_ab_Spielerlevel>(true))
        {
            if (Sperre.transform.parent.gameObject.name == Gegenstand)
            {
                return Sperre.Frei_ab_Spielerlevel;
            }
        }
        return 0;
    }
}
