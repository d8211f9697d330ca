using System.Collections;
using Photon.Pun;
using Photon.Realtime;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lobby on the object "PhotonNetzwerk". It puts the player into an offline room at the start,
/// takes it online into a shared room and back, and spawns the own player through PhotonRoom on
/// every room it enters. It also holds the menus other scripts look up.
/// </summary>
public class PhotonLobby : MonoBehaviourPunCallbacks
{
    public GameObject JoinHUD, Zeitung, PausenMenu, HostHUD, JournalMenu, KaufMenu, KleidungMenu, AutofabreMenu;

    /// <summary>
    /// True while the player is, or is about to be, alone in the offline room.
    /// </summary>
    public bool Photon_OfflineMode;
    /// <summary>
    /// Set by OnlineGehen and OfflineGehen; OnDisconnected then opens the other mode. A disconnect
    /// for a region change leaves it false.
    /// </summary>
    public bool ModusWechsel;

    void Start()
    {
        StartCoroutine(OfflineStarten());
    }

    /// <summary>
    /// The player's money and outfit are read from DataToSave when it spawns, so the room is entered
    /// only once DataToSave has loaded the save file, or on a first start copied the legacy
    /// PlayerPrefs into it, and Pause has read it.
    /// </summary>
    IEnumerator OfflineStarten()
    {
        DataToSave Speicher = GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>();
        yield return new WaitUntil(() => Speicher.SetupFertig);
        // The first spawn takes the saved name instead of a new game's.
        GameObject.Find("PauseHUD").transform.GetComponent<Pause>().Laden();
        Photon_OfflineMode = true;
        // Offline mode connects at once and raises OnConnectedToMaster.
        PhotonNetwork.OfflineMode = true;
    }

    /// <summary>
    /// Every connection, whether offline, online or in a new region, goes on into a room.
    /// </summary>
    public override void OnConnectedToMaster()
    {
        if (PhotonNetwork.OfflineMode)
        {
            RaumErstellen();
        }
        else
        {
            PhotonNetwork.JoinRandomRoom();
        }
    }

    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        RaumErstellen();
    }

    /// <summary>
    /// Six players at most, one for each player render layer 20 to 25.
    /// </summary>
    void RaumErstellen()
    {
        PhotonNetwork.CreateRoom("Raum" + Random.Range(1000, 10000), new RoomOptions { MaxPlayers = 6 });
    }

    /// <summary>
    /// Leaving a room removes the own player, so every room gets a new one. Going offline outside
    /// the menus also returns to the main menu, since the mission stays with the others.
    /// </summary>
    public override void OnJoinedRoom()
    {
        Photon_OfflineMode = PhotonNetwork.OfflineMode;
        Debug.Log("PhotonLobby: Raum betreten: " + PhotonNetwork.CurrentRoom.Name + " (offline: " + Photon_OfflineMode + ")");
        PhotonRoom.room.CreatePlayer();

        if (Photon_OfflineMode && !SceneManager.GetActiveScene().name.Contains("Menu"))
        {
            PhotonNetwork.LoadLevel("MainMenuAfterStart");
        }
    }

    public override void OnDisconnected(DisconnectCause cause)
    {
        if (ModusWechsel)
        {
            ModusWechsel = false;
            if (Photon_OfflineMode)
            {
                PhotonNetwork.OfflineMode = true;
            }
            else
            {
                PhotonNetwork.ConnectUsingSettings();
            }
        }
    }

    /// <summary>
    /// Klick's "Join" in offline mode: the player respawns online where it stands.
    /// </summary>
    public void SpawnPunktAnpassen(Vector3 Position)
    {
        GameObject.Find("PlayerSpawner").transform.position = Position;
    }

    /// <summary>
    /// Leaves the offline room and joins an open room of the current region, or creates one.
    /// </summary>
    public void OnlineGehen()
    {
        Photon_OfflineMode = false;
        ModusWechsel = true;
        PhotonNetwork.Disconnect();
    }

    /// <summary>
    /// Leaves the shared room for a new offline room.
    /// </summary>
    public void OfflineGehen()
    {
        Photon_OfflineMode = true;
        ModusWechsel = true;
        PhotonNetwork.Disconnect();
    }

    /// <summary>
    /// Called by PhotonChangeRegion after it connected to the new region: the lobby is online there
    /// and OnConnectedToMaster joins a room of that region.
    /// </summary>
    public void ChangeRoom()
    {
        Photon_OfflineMode = false;
        Debug.Log("PhotonLobby: Region gewechselt zu " + PhotonNetwork.PhotonServerSettings.AppSettings.FixedRegion + ", trete neuem Raum bei");
    }

    /// <summary>
    /// The mission chosen on the newspaper starts: ZeitungLevelLos.StarteLVL has the master load it,
    /// and the master's room takes no new players until it is back in a menu scene.
    /// </summary>
    public void MissionStarten()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            PhotonNetwork.CurrentRoom.IsOpen = false;
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SceneManager.sceneLoaded += SzeneGeladen;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SceneManager.sceneLoaded -= SzeneGeladen;
    }

    void SzeneGeladen(Scene scene, LoadSceneMode mode)
    {
        if (scene.name.Contains("Menu") && PhotonNetwork.InRoom && PhotonNetwork.IsMasterClient)
        {
            PhotonNetwork.CurrentRoom.IsOpen = true;
        }
    }

    /// <summary>
    /// Runs when the join menu opens: with Steam running the player appears in the room under its
    /// Steam name.
    /// </summary>
    public void Steam_Lobby_Check()
    {
        bool SteamLäuft = SteamAPI.Init();
        if (SteamLäuft)
        {
            PhotonNetwork.NickName = SteamFriends.GetPersonaName();
        }
        Debug.Log("PhotonLobby: Steam läuft: " + SteamLäuft);
    }
}
