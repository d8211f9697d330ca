using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

/// <summary>
/// Pause menu on the object "PauseHUD"; its child PauseChild is the page that opens. It holds the
/// player's saved game (the fields SpeicherDaten copies) and writes it through DataToSave.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject PauseChild;
    public GameObject Optionen;
    public GameObject DemoCrazyMenu, DemoCrazyMenuButton;

    public GameObject Spieler;
    public string SpielerName;
    public string Outfit;
    public int Geld;
    public string Sprache;
    public string Versionsnummer;
    public int AutoFarbe;
    public List<string> SpielerInventar;

    public List<string> Liste_Inventar_Auto_Flinte, Liste_Inventar_Auto_TL, Liste_Inventar_Auto_EMF, Liste_Inventar_Auto_Salz, Liste_Inventar_Auto_Kreide;
    public List<string> Liste_Inventar_Auto_BMelder, Liste_Inventar_Auto_Thermo, Liste_Inventar_Auto_FZ, Liste_Inventar_Auto_Benzin, Liste_Inventar_Auto_Schaufel;
    public List<string> Liste_Inventar_Auto_Katana, Liste_Inventar_Auto_ExoBuch, Liste_Inventar_Auto_Radio, Liste_Inventar_Auto_Weihwasser, Liste_Inventar_Auto_Messer;
    public List<string> Liste_Inventar_Auto_Alk, Liste_Inventar_Auto_Teppich, Liste_Inventar_Auto_Dosen, Liste_Inventar_Auto_Modeheft, Liste_Inventar_Auto_Koffer;

    /// <summary>
    /// Called by PhotonRoom.CreatePlayer for the own player. It reads the saved game and hands it to
    /// PhotonRoom, whose next spawn (e.g. after going online) then takes the saved name and outfit.
    /// </summary>
    public void Laden()
    {
        SpielerName = DataToSave.Load("SpielerName", "");
        Outfit = DataToSave.Load("Outfit", "Top(schwarz)");
        Geld = int.Parse(DataToSave.Load("Geld", "700"));
        Sprache = DataToSave.Load("Spiel_Sprache", "English");
        AutoFarbe = int.Parse(DataToSave.Load("Autofarbe_Benutzt", "0"));
        Versionsnummer = Application.version;

        PhotonRoom.room.Lade_SpielerName = SpielerName;
        PhotonRoom.room.Lade_Outfit = Outfit;
        PhotonRoom.room.Lade_Geld = Geld;
        PhotonRoom.room.Lade_AutoFarbe = AutoFarbe;
        PhotonRoom.room.PausenMenu = PauseChild;
    }

    /// <summary>
    /// Saves name, outfit and money. They are taken from the own player first, so a save made
    /// without opening the menu (autosave, going online) does not write old values; without an own
    /// player the values held are saved.
    /// </summary>
    public void NurSpeichern()
    {
        foreach (GameObject SpielerTemp in GameObject.FindGameObjectsWithTag("Player"))
        {
            if (SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
            {
                Spieler = SpielerTemp;
            }
        }
        if (Spieler != null)
        {
            SpielerName = Spieler.transform.GetComponent<Spieler>().Spielername;
            Outfit = Spieler.transform.GetComponent<Steuerrung>().Kleidung;
            Geld = Spieler.transform.GetComponent<Spieler>().Kontostand;
            SpielerInventar = Spieler.transform.GetComponent<SteuerungInventar>().Inventar;
        }
        DataToSave.Save("SpielerName", SpielerName);
        DataToSave.Save("Outfit", Outfit);
        DataToSave.Save("Geld", Geld.ToString());
        Debug.Log("Pause: gespeichert: " + SpielerName + ", " + Outfit + ", " + Geld);
    }

    /// <summary>
    /// The "Leave Lobby" button, also used when the host kicks this player. In the offline room there
    /// is no lobby to leave, which is why PauseHUD greys the button there.
    /// </summary>
    public void LeaveLobbyPause()
    {
        if (PhotonNetwork.OfflineMode)
        {
            return;
        }
        NurSpeichern();
        PauseChild.SetActive(false);
        GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().OfflineGehen();
    }
}
