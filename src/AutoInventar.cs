using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// The car trunk on "AutoInventar" (child 0 of the car "Auto"). Each list holds one entry per item
/// in the trunk, the entry being the ViewID of the player who owns it. The trunk is filled from
/// every player's owned counts (SteuerungInventar.Anzahl*_Lokal), loses an item when a player
/// takes one (Nehme_*) and gets one back from KofferraumReturn (AddObject_Remote).
/// </summary>
public class AutoInventar : MonoBehaviour
{
    public GameObject LokalerSpieler;

    public List<string> Liste_Inventar_Auto_TL;
    public List<string> Liste_Inventar_Auto_Flinte;
    public List<string> Liste_Inventar_Auto_EMF;
    public List<string> Liste_Inventar_Auto_Salz;
    public List<string> Liste_Inventar_Auto_Kreide;
    public List<string> Liste_Inventar_Auto_BMelder;
    public List<string> Liste_Inventar_Auto_Thermo;
    public List<string> Liste_Inventar_Auto_FZ;
    public List<string> Liste_Inventar_Auto_Benzin;
    public List<string> Liste_Inventar_Auto_Schaufel;
    public List<string> Liste_Inventar_Auto_Katana;
    public List<string> Liste_Inventar_Auto_ExoBuch;
    public List<string> Liste_Inventar_Auto_Radio;
    public List<string> Liste_Inventar_Auto_Weihwasser;
    public List<string> Liste_Inventar_Auto_Messer;
    public List<string> Liste_Inventar_Auto_Alk;
    public List<string> Liste_Inventar_Auto_Teppich;
    public List<string> Liste_Inventar_Auto_Dosen;
    public List<string> Liste_Inventar_Auto_Modeheft;
    public List<string> Liste_Inventar_Auto_Koffer;

    /// <summary>
    /// Items of each kind taken out and not yet brought back, in the order of Listen().
    /// </summary>
    private int[] Entnommen = new int[20];
    private long BesitzSignatur;

    // Update is called once per frame
    void Update()
    {
        // A changed count on any player (join, leave, purchase, late buffered sync) recounts the trunk.
        if (Signatur() != BesitzSignatur)
        {
            CountJedenBesitzNachJoin();
        }
    }

    public void Nehme_TL() { Nehmen(0); }
    public void Nehme_Flinte() { Nehmen(1); }
    public void Nehme_EMF() { Nehmen(2); }
    public void Nehme_Salz() { Nehmen(3); }
    public void Nehme_Kreide() { Nehmen(4); }
    public void Nehme_BMelder() { Nehmen(5); }
    public void Nehme_Thermo() { Nehmen(6); }
    public void Nehme_FZ() { Nehmen(7); }
    public void Nehme_Benzin() { Nehmen(8); }
    public void Nehme_Schaufel() { Nehmen(9); }
    public void Nehme_Katana() { Nehmen(10); }
    public void Nehme_Exo() { Nehmen(11); }
    public void Nehme_Radio() { Nehmen(12); }
    public void Nehme_Weihwasser() { Nehmen(13); }
    public void Nehme_Messer() { Nehmen(14); }
    public void Nehme_Alk() { Nehmen(15); }
    public void Nehme_Teppich() { Nehmen(16); }
    public void Nehme_Koffer() { Nehmen(19); }

    /// <summary>
    /// The local player takes one item of kind Nr; every client removes it from its trunk.
    /// </summary>
    void Nehmen(int Nr)
    {
        if (LokalerSpieler == null)
        {
            SucheLokalenSpieler();
        }
        GetComponent<PhotonView>().RPC("RPC_Nehmen", RpcTarget.AllViaServer, Nr, LokalerSpieler.GetComponent<PhotonView>().ViewID);
    }

    /// <summary>
    /// Removes the taker's own entry if there is one, otherwise the first.
    /// </summary>
    [PunRPC]
    void RPC_Nehmen(int Nr, int SpielerID)
    {
        List<string> Liste = Listen()[Nr];
        if (Liste.Count > 0)
        {
            if (!Liste.Remove(SpielerID.ToString()))
            {
                Liste.RemoveAt(0);
            }
            Entnommen[Nr]++;
        }
        DisplayInventar();
    }

    /// <summary>
    /// Master only (KofferraumReturn): puts a returned item back for the player with view ID ID.
    /// Objektbezeichnung is the item's inventory or object name, e.g. "Taschenlampe" or "FZ".
    /// </summary>
    public void AddObject_Remote(int ID, string Objektbezeichnung)
    {
        GetComponent<PhotonView>().RPC("RPC_AddObject", RpcTarget.AllViaServer, ID, Objektbezeichnung);
    }

    [PunRPC]
    void RPC_AddObject(int ID, string Objektbezeichnung)
    {
        int Nr = ArtNummer(Objektbezeichnung);
        if (Nr < 0)
        {
            Debug.Log("AutoInventar: unbekannter Gegenstand " + Objektbezeichnung);
            return;
        }
        Listen()[Nr].Add(ID.ToString());
        if (Entnommen[Nr] > 0)
        {
            Entnommen[Nr]--;
        }
        DisplayInventar();
    }

    /// <summary>
    /// Rebuilds the trunk from the owned counts of every player in the room, less the items taken
    /// out. A player who left no longer brings items.
    /// </summary>
    public void CountJedenBesitzNachJoin()
    {
        List<string>[] L = Listen();
        foreach (List<string> Liste in L)
        {
            Liste.Clear();
        }
        foreach (GameObject Spieler in GameObject.FindGameObjectsWithTag("Player"))
        {
            string ID = Spieler.GetComponent<PhotonView>().ViewID.ToString();
            int[] Anzahl = Anzahlen(Spieler.GetComponent<SteuerungInventar>());
            for (int i = 0; i < L.Length; i++)
            {
                for (int k = 0; k < Anzahl[i]; k++)
                {
                    L[i].Add(ID);
                }
            }
        }
        for (int i = 0; i < L.Length; i++)
        {
            int Weg = Mathf.Min(Entnommen[i], L[i].Count);
            L[i].RemoveRange(L[i].Count - Weg, Weg);
        }
        BesitzSignatur = Signatur();
        DisplayInventar();
    }

    /// <summary>
    /// Shows as many trunk objects of each name as the matching list holds and hides the rest.
    /// The objects are found below this one by the names Klick picks up ("Taschenlampe", "Flinte",
    /// "Feuerzeug", "VideoCamera", "Dosen", "ModeHeft", ...).
    /// </summary>
    public void DisplayInventar()
    {
        List<string>[] L = Listen();
        Dictionary<string, int> Gezeigt = new Dictionary<string, int>();
        foreach (Transform Obj in GetComponentsInChildren<Transform>(true))
        {
            int Nr = ArtNummer(Obj.gameObject.name);
            if (Obj == transform || Nr < 0)
            {
                continue;
            }
            int Schon;
            Gezeigt.TryGetValue(Obj.gameObject.name, out Schon);
            Gezeigt[Obj.gameObject.name] = Schon + 1;
            Obj.gameObject.SetActive(Schon < L[Nr].Count);
        }
    }

    /// <summary>
    /// Finds the "Player" object this client owns.
    /// </summary>
    public void SucheLokalenSpieler()
    {
        foreach (GameObject Spieler in GameObject.FindGameObjectsWithTag("Player"))
        {
            if (Spieler.GetComponent<PhotonView>().IsMine)
            {
                LokalerSpieler = Spieler;
            }
        }
    }

    /// <summary>
    /// The lists in the order of SteuerungInventar's Anzahl*_Lokal counts.
    /// </summary>
    List<string>[] Listen()
    {
        return new List<string>[] { Liste_Inventar_Auto_TL, Liste_Inventar_Auto_Flinte, Liste_Inventar_Auto_EMF, Liste_Inventar_Auto_Salz,
            Liste_Inventar_Auto_Kreide, Liste_Inventar_Auto_BMelder, Liste_Inventar_Auto_Thermo, Liste_Inventar_Auto_FZ, Liste_Inventar_Auto_Benzin,
            Liste_Inventar_Auto_Schaufel, Liste_Inventar_Auto_Katana, Liste_Inventar_Auto_ExoBuch, Liste_Inventar_Auto_Radio, Liste_Inventar_Auto_Weihwasser,
            Liste_Inventar_Auto_Messer, Liste_Inventar_Auto_Alk, Liste_Inventar_Auto_Teppich, Liste_Inventar_Auto_Dosen, Liste_Inventar_Auto_Modeheft,
            Liste_Inventar_Auto_Koffer };
    }

    static int[] Anzahlen(SteuerungInventar S)
    {
        return new int[] { S.AnzahlTL_Lokal, S.AnzahlFlinten_Lokal, S.AnzahlEMF_Lokal, S.AnzahlSalz_Lokal, S.AnzahlKreide_Lokal,
            S.AnzahlBMelder_Lokal, S.AnzahlThermo_Lokal, S.AnzahlFZ_Lokal, S.AnzahlBenzin_Lokal, S.AnzahlSchaufel_Lokal, S.AnzahlKatana_Lokal,
            S.AnzahlExoBuch_Lokal, S.AnzahlRadio_Lokal, S.AnzahlWeihwasser_Lokal, S.AnzahlMesser_Lokal, S.AnzahlAlk_Lokal, S.AnzahlTeppich_Lokal,
            S.AnzahlDosen_Lokal, S.AnzahlModeheft_Lokal, S.AnzahlKoffer_Lokal };
    }

    /// <summary>
    /// Index in Listen() for an item's object, inventory or drop name; -1 for any other name. The
    /// video camera shares the camera case's list, as KofferraumReturn and Klick count it.
    /// </summary>
    static int ArtNummer(string Name)
    {
        switch (Name)
        {
            case "Taschenlampe": return 0;
            case "Flinte": return 1;
            case "EMF": return 2;
            case "Salz": return 3;
            case "Kreide": return 4;
            case "BMelder": case "Bewegungsmelder": return 5;
            case "Thermo": return 6;
            case "FZ": case "Feuerzeug": return 7;
            case "Benzin": return 8;
            case "Schaufel": return 9;
            case "Katana": return 10;
            case "ExoBuch": case "Exobuch": return 11;
            case "Radio": return 12;
            case "Weihwasser": return 13;
            case "Messer": return 14;
            case "Alk": return 15;
            case "Teppich": return 16;
            case "Dosen": return 17;
            case "ModeHeft": case "Modeheft": return 18;
            case "Koffer": case "VideoCamera": return 19;
            default: return -1;
        }
    }

    /// <summary>
    /// One number over every player's view ID and owned counts; it changes when any of them does.
    /// </summary>
    long Signatur()
    {
        long Wert = 17;
        foreach (GameObject Spieler in GameObject.FindGameObjectsWithTag("Player"))
        {
            Wert = Wert * 31 + Spieler.GetComponent<PhotonView>().ViewID;
            foreach (int Anzahl in Anzahlen(Spieler.GetComponent<SteuerungInventar>()))
            {
                Wert = Wert * 31 + Anzahl;
            }
        }
        return Wert;
    }
}
