/*
 * Keeps one persistent room manager across scenes that reacts to Photon room events and scene
 * loads. On joining a room it refreshes the car inventory and hands the player list to level
 * selection. It wires the local player into voice recognition, shows the chosen level start and,
 * on the master client, turns on scene syncing. After every scene load it teleports all players to
 * the spawn. CreatePlayer instantiates the networked player and fills it from saved data, such as
 * name, outfit and money, then sets up the Photon microphone. RPCs share the level start number
 * and copy this object's car inventory lists into the inventory component.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using Photon.Realtime;
using Photon.Voice.PUN;
using Photon.Voice.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PhotonRoom : MonoBehaviourPunCallbacks, IInRoomCallbacks
{

    public GameObject StimmerkennungObj;

    //Photon Room class
    public static PhotonRoom room;
    private PhotonView PV;

    public GameObject Auto;
    public GameObject[] AlleSpieler;

    //In-Room
    public GameObject[] LvLStarts;
    public int ZufallsNummerLVLStart;

    //Startscreen
    public Text NameInput;
    public string NameDesNeuenSpielers;

    //SpeicherführungI
    public string Lade_SpielerName;
    public string Lade_Outfit;
    public int Lade_Geld;
    public int Lade_AutoFarbe;
    public GameObject PausenMenu;

    public int currentScene; //Level ist noch nicht geladen. Immer wenn ein Level geladen wird, findet ein Teleport statt. Um TP an Falsche Spawnpunkte zu Minimieren
    public int multiplayerScene; //indexNummer
    public GameObject PlayerSpawn;


    public List<string> Liste_Inventar_Auto_Flinte;
    public List<string> Liste_Inventar_Auto_TL;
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

    //Geschlecht
    public int Geschlecht;

    /// <summary>
    /// Singleton with the newest instance winning: an existing different instance has its
    /// GameObject destroyed and this one takes its place, then survives scene loads.
    /// </summary>
    private void Awake()
    {
        if (room == null)
        {
            room = this;
        }
        else
        {
            if (room != this)
            {
                Destroy(room.gameObject);
                room = this;
            }
        }
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Registers for Photon callbacks and scene-load events; OnDisable removes both registrations
    /// so a disabled or destroyed instance receives no more calls.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        PhotonNetwork.AddCallbackTarget(this);
        // Tell our 'OnSceneFinishedLoading' function to start listening for a scene change as soon as this script is enabled.
        SceneManager.sceneLoaded += OnSceneFinishedLoading;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        PhotonNetwork.RemoveCallbackTarget(this);
        // Tell our 'OnSceneFinishedLoading' function to stop listening for a scene change as soon as this script is disabled. Remember to always have an unsubscription for every delegate you subscribe to!
        SceneManager.sceneLoaded -= OnSceneFinishedLoading;
    }

    /// <summary>
    /// Requires objects named "AutoInventar" and "Levelauswahl" in the loaded scene when the room
    /// is joined.
    /// </summary>
    public override void OnJoinedRoom()
    {
        base.OnJoinedRoom();
        GameObject AutoInv = GameObject.Find("AutoInventar");
        AutoInv.transform.GetComponent<AutoInventar>().DisplayInventar();

        ZeitungLevelAuswahl ZeitungTemp = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();

        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
        ZeitungTemp.AlleSpieler = AlleSpieler;

        foreach (GameObject SpielerTemp in AlleSpieler)
        {
            // Only the locally owned player is wired into the voice recognition component; other
            // players in the room are skipped.
            if (SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
            {
                StimmerkennungObj.transform.GetComponent<StimmerkennungLvL>().Spieler = SpielerTemp;
                // Child index 10 of the player, its child 0 and child 32 of the radio object are
                // fixed positions in the player hierarchy, so reordering those children breaks
                // this wiring.
                StimmerkennungObj.transform.GetComponent<StimmerkennungLvL>().GeistStimme = SpielerTemp.transform.GetChild(10).transform.GetComponent<AudioSource>();
                StimmerkennungObj.transform.GetComponent<StimmerkennungLvL>().Radio_extern_obj = SpielerTemp.transform.GetChild(10).transform.GetChild(0).gameObject;
                StimmerkennungObj.transform.GetComponent<StimmerkennungLvL>().RadioErgebnisObj = SpielerTemp.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform.GetChild(32).gameObject;

            }
        }

        // Shows the level start matching the current number, then lets the master client enable
        // scene syncing.
        LevelAnpassen();
        StartGame();

        // Asks the inventory to find the local player itself if it has none yet.
        if (GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().LokalerSpieler == null)
        {
            GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().SucheLokalenSpieler();
        }
    }

    /// <summary>
    /// Has the car inventory recount each player's holdings after someone leaves.
    /// </summary>
    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        base.OnPlayerLeftRoom(otherPlayer);
        GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().CountJedenBesitzNachJoin();
    }

    /// <summary>
    /// Only the master client sets AutomaticallySyncScene to true; other clients leave it
    /// unchanged.
    /// </summary>
    void StartGame()
    {
        if (!PhotonNetwork.IsMasterClient)
        {
            return;
        }

        PhotonNetwork.AutomaticallySyncScene = true;
    }
    #region Private Methods


    

    /// <summary>
    /// Receives the level start number from the RPC, stores it and immediately updates which start
    /// is active.
    /// </summary>
    [PunRPC]
    private void RPC_LVLStartNR(int RPC_ZufallsNummerLVLStart)
    {
        ZufallsNummerLVLStart = RPC_ZufallsNummerLVLStart;
        LevelAnpassen();
    }
    void Start()
    {
        PV = GetComponent<PhotonView>();
    }



    /// <summary>
    /// Sends the current ZufallsNummerLVLStart, so it must be set beforehand. AllBufferedViaServer
    /// routes the call through the server to everyone, the sender included, and buffers it so later
    /// joiners also get it. PV is assigned in Start, so this must not run before Start.
    /// </summary>
    public void Neue_ZufallsNummerLVLStart()
    {
        PV.RPC("RPC_LVLStartNR", RpcTarget.AllBufferedViaServer, ZufallsNummerLVLStart);
    }

    /// <summary>
    /// Activates only the start whose DieseNummer equals ZufallsNummerLVLStart. For example, with
    /// starts numbered 0, 1 and 2 and a number of 1, only start 1 stays active; if no start
    /// matches, all are hidden.
    /// </summary>
    public void LevelAnpassen()
    {
        foreach (GameObject LvlStart in LvLStarts)
        {
            if (LvlStart.transform.GetComponent<global::LvlStart>().DieseNummer != ZufallsNummerLVLStart)
            {
                LvlStart.gameObject.SetActive(false);
            }
            else
            {
                LvlStart.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Calls TeleportZumSpawn on the Teleport component of every object tagged "Player" in the new
    /// scene.
    /// </summary>
    IEnumerator TeleportZumSpawn()
    {
        PlayerSpawn = GameObject.Find("PlayerSpawner");

        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
        if (AlleSpieler.Length != 0)
        {
            foreach (GameObject Spieler in AlleSpieler)
            {
                PlayerSpawn = GameObject.Find("PlayerSpawner");
                Spieler.transform.GetComponent<Teleport>().TeleportZumSpawn();
            }
        }
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Runs after each scene load: records the build index, teleports all players and repeats the
    /// master-client scene-sync setting.
    /// </summary>
    void OnSceneFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        currentScene = scene.buildIndex;
        StartCoroutine(TeleportZumSpawn());
        StartGame();
    }



    /// <summary>
    /// Stores 0 for this choice and 1 for GeschlechtsWahl_M.
    /// </summary>
    public void GeschlechtsWahl_W()
    {
        Geschlecht = 0;
    }

    public void GeschlechtsWahl_M()
    {
        Geschlecht = 1;
    }

    /// <summary>
    /// Requires an object named "PlayerSpawner", since the new player is placed at its position.
    /// </summary>
    public void CreatePlayer()
    {
        PlayerSpawn = GameObject.Find("PlayerSpawner");
        // Network-instantiates the player prefab at path EigenePreFabs/Spieler_Alle with identity
        // rotation in group 0.
        GameObject SpielerTemp = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Spieler_Alle"), PlayerSpawn.transform.position, new Quaternion(0f, 0f, 0f, 1f), 0);

        // Reads saved money with "700" as the default; int.Parse throws if the stored text is not
        // a whole number.
        Lade_Geld = int.Parse(DataToSave.Load("Geld", "700"));

        // A non-empty loaded name means a saved game: it restores name, pause menu and outfit.
        // Otherwise a new name is taken from the main menu input.
        if (Lade_SpielerName != "") //Laden
        {
            SpielerTemp.transform.GetComponent<Spieler>().Spielername = Lade_SpielerName;
            SpielerTemp.transform.GetComponent<Steuerrung>().PausenMenu = PausenMenu;
            SpielerTemp.transform.GetComponent<Steuerrung>().Restart_Outfit_after_Loading();

        }
        else //New Game
        {
            // The input's placeholder text "Name" counts as no name entered, and "Trottel" is used
            // instead; the chosen name is saved only for the local player's view.
            if (NameDesNeuenSpielers != "Name")
            {
                SpielerTemp.transform.GetComponent<Spieler>().Spielername = NameDesNeuenSpielers;

                if (SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
                {
                    DataToSave.Save("SpielerName", NameDesNeuenSpielers);
                }
            }
            else
            {
                SpielerTemp.transform.GetComponent<Spieler>().Spielername = "Trottel";

                if (SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
                {
                    DataToSave.Save("SpielerName", "Trottel");
                }
            }
        }

        // Only the locally owned player reads the saved outfit, defaulting to "Top(schwarz)".
        if (SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
        {
            SpielerTemp.transform.GetComponent<Steuerrung>().Kleidung = DataToSave.Load("Outfit", "Top(schwarz)");
        }

        // Zero money leaves the prefab's own account balance unchanged.
        if (Lade_Geld != 0)
        {
            SpielerTemp.transform.GetComponent<Spieler>().Kontostand = Lade_Geld;
        }
        SpielerTemp.GetComponent<ExperteAuszeichnung>().ExpertenBerechnungAuszeichnung();

        GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().DisplayInventar();

        // The pause data load and microphone setup run only for the local player.
        if(SpielerTemp.transform.GetComponent<PhotonView>().IsMine)
        {
            GameObject.Find("PauseHUD").transform.GetComponent<Pause>().Laden();

            StartCoroutine(MikroEinrichtenPhotonRoom());
        }
        
        // Keeps the player object alive across scene loads, matching this manager.
        DontDestroyOnLoad(SpielerTemp);
    }

    /// <summary>
    /// Switches the Photon Voice recorder to the Photon microphone type. It then finds the Photon
    /// device whose name equals Unity's first microphone and restarts recording. At least one
    /// microphone must exist, since devices[0] is read.
    /// </summary>
    public IEnumerator MikroEinrichtenPhotonRoom()
    {
        GameObject PhotonNetworkObj = GameObject.Find("PhotonVoice");
        PhotonNetworkObj.transform.GetComponent<Recorder>().MicrophoneType = Recorder.MicType.Photon;
        List<int> deviceNames = new List<int>();

        // Collects an index for each device name; IndexOf returns the first match, so two devices
        // with the same name give the same index.
        foreach (string DeviceTemp in Microphone.devices)
        {
            deviceNames.Add(System.Array.IndexOf(Microphone.devices, DeviceTemp));
        }
        foreach (int DevNameTemp in deviceNames)
        {
            // If several indices match, the last one assigned wins.
            if (Microphone.devices[0] == Recorder.PhotonMicrophoneEnumerator.NameAtIndex(DevNameTemp))
            {
                PhotonNetworkObj.transform.GetComponent<Recorder>().PhotonMicrophoneDeviceId = DevNameTemp;
            }
        }

        PhotonNetworkObj.transform.GetComponent<Recorder>().RestartRecording();

        yield return new WaitForEndOfFrame();

        Debug.Log("SprachChat Unity verwendet folgendes Mikro: " + Microphone.devices[0]);
        Debug.Log("SprachChat Photon verwendet folgendes Mikro: " + PhotonNetworkObj.transform.GetComponent<Recorder>().PhotonMicrophoneDeviceId);
    }

    /// <summary>
    /// RPC with no arguments: each receiving client copies its own local lists. The fields are
    /// assigned by reference, so afterwards AutoInventar and this object share the same list
    /// instances.
    /// </summary>
    [PunRPC]
    public void KofferRaumSynchro()
    {
        GameObject AutoInvTemp = GameObject.Find("AutoInventar");

        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Flinte = Liste_Inventar_Auto_Flinte;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_TL = Liste_Inventar_Auto_TL;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_EMF = Liste_Inventar_Auto_EMF;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Salz = Liste_Inventar_Auto_Salz;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Kreide = Liste_Inventar_Auto_Kreide;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_BMelder = Liste_Inventar_Auto_BMelder;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Thermo = Liste_Inventar_Auto_Thermo;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_FZ = Liste_Inventar_Auto_FZ;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Benzin = Liste_Inventar_Auto_Benzin;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Schaufel = Liste_Inventar_Auto_Schaufel;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Katana = Liste_Inventar_Auto_Katana;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_ExoBuch = Liste_Inventar_Auto_ExoBuch;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Radio = Liste_Inventar_Auto_Radio;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Weihwasser = Liste_Inventar_Auto_Weihwasser;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Messer = Liste_Inventar_Auto_Messer;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Alk = Liste_Inventar_Auto_Alk;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Teppich = Liste_Inventar_Auto_Teppich;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Dosen = Liste_Inventar_Auto_Dosen;
        AutoInvTemp.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Modeheft = Liste_Inventar_Auto_Modeheft;
    }





    #endregion
    #region Monobehaviour

    /// <summary>
    /// Looks for the spawner each frame while it is missing, for example right after a scene
    /// change.
    /// </summary>
    private void Update()
    {
        if (PlayerSpawn == null)
        {
            PlayerSpawn = GameObject.Find("PlayerSpawner");
        }

        // In the scene named "MainMenu" it mirrors the name input into NameDesNeuenSpielers, which
        // CreatePlayer later reads; NameInput must be assigned there.
        if (SceneManager.GetActiveScene().name == "MainMenu" && NameDesNeuenSpielers != NameInput.text)
        {
            NameDesNeuenSpielers = NameInput.text;
        }

    }
    #endregion
}
