/*
 * Turns the local player's left mouse clicks into world interactions and drives a networked
 * return-to-menu flow over Photon. While the pause menu, main menu and level-selection panels on
 * the camera's Mausblick script are all hidden, a press casts a ray from the main camera and picks
 * an action by the hit object's name or tag: fuse and light switches, lobby Host/Join/SP objects,
 * shop books, notes, money drops and item pickups into SteuerungInventar. Holding the button grabs
 * doors and drawers and freezes mouse look, and releasing it unfreezes mouse look and clears
 * drawer ownership. Three flags track the scene change: BackToMM sends RPC_BackToMainMenu_Zuvor,
 * the master client answers with RPC_BackToMainMenu, and that calls SzenenWechsel to load
 * "Loading". Back in a main-menu scene, the master resets the flags on every player through
 * RPC_MissionBeendenAufAnfang.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Photon.Pun;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on the player object as a Photon callback behaviour. Every RPC here is sent through the
/// PhotonView found with transform.GetComponent on this same object, so that component must exist.
/// On each client, the receiving method runs on the copy of this player's Klick.
/// </summary>
public class Klick : MonoBehaviourPunCallbacks
{
    public GameObject Player;
    /// <summary>
    /// Set to this component's own GameObject in Start. Every interaction-distance check measures
    /// from its position to the hit object's transform position, not to the ray's hit point.
    /// </summary>
    public GameObject Spieler;
    /// <summary>
    /// Looked up by the name "AutoInventar" in Update on each frame while it is null. After an item
    /// is taken out of a car inventory, its DisplayInventar is called to redraw that inventory.
    /// </summary>
    public GameObject AutoInventar;
    /// <summary>
    /// Maximum length of both raycasts, in world units. Most actions also need the much shorter
    /// InteraktionsDistanz, so an object can be hit but still be out of reach.
    /// </summary>
    public float distance = 50f;
    
    /// <summary>
    /// Start overwrites any inspector value with 3. Press actions check against this distance, and
    /// so does the door click that sets BenutzungMöglich. Example: a switch 4 units away can be hit
    /// by the 50-unit ray, but 4 is not below 3, so nothing happens.
    /// </summary>
    public float InteraktionsDistanz;
    /// <summary>
    /// Start sets this to 5. Only the hold-to-drag logic uses it, so a held door or drawer can be
    /// grabbed from further away than a button can be pressed.
    /// </summary>
    public float InteraktionsDistanzTür;

    /// <summary>
    /// Refreshed first thing in every Update from Cam.ScreenToWorldPoint. Cam must be assigned
    /// before the first frame, because each Update reads it before any other step.
    /// </summary>
    public Vector3 MousPos;
    private float mouseX;
    private float mouseY;

    public GameObject BeitretenHUD;
    public GameObject Netzwerk;
    /// <summary>
    /// Must carry a Mausblick component. Its PausenMenu, menu and LVLAuswahl objects decide whether
    /// this frame handles any click at all, and the SP click uses its LVLAuswahl panel.
    /// </summary>
    public GameObject Kamera;
    public Camera Cam;
    public GameObject Map;
    public GameObject GlobalInventarSystem;
    /// <summary>
    /// Taken in Start from PhotonLobby.HostHUD and activated when the master client clicks the
    /// object named "Host".
    /// </summary>
    public GameObject HostMenu;
    /// <summary>
    /// Taken in Start from PhotonLobby.JoinHUD and activated by a "Join" click in a menu scene when
    /// PhotonLobby is not in offline mode.
    /// </summary>
    public GameObject JoinMenu;

    public GameObject Cam2;
    
    public LayerMask Triggers;
    /// <summary>
    /// Set true only in the master's RPC_BackToMainMenu and read by SzenenWechsel as its go signal.
    /// SzenenWechsel clears it again once the "Loading" level has been requested.
    /// </summary>
    public bool SzenenWechselGelickt;
    /// <summary>
    /// Set true once SzenenWechsel has started a load. While it is true, further SzenenWechsel
    /// calls only log, until RPC_MissionBeendenAufAnfang clears it.
    /// </summary>
    public bool SzenenWechselImGange;
    /// <summary>
    /// Update sets this true in any scene other than "MainMenu" or "MainMenuAfterStart". When the
    /// master is back in one of those scenes, a true flag makes it send the reset RPC.
    /// </summary>
    public bool SzenenWechselTrigger;
    /// <summary>
    /// The "PhotonNetzwerk" object cached in Start. The Join click reads PhotonLobby from it for
    /// the offline-mode check, the spawn-point update and going online.
    /// </summary>
    public GameObject PhotonNetworkObj;


    /// <summary>
    /// Both drawer fields are set to the same drawer on the first held frame over it. On mouse
    /// release, each field that is not null has its Schublade.Benutzer set to null and is then
    /// cleared.
    /// </summary>
    public GameObject ZuletztVerwendet_Schublade;
    /// <summary>
    /// While this is not null, later held frames skip the drawer-grab setup. One press therefore
    /// grabs at most one drawer, until the button is released.
    /// </summary>
    public GameObject Aktuelle_Schublade;
    public GameObject ZuletztVerwendet_Door;

    /// <summary>
    /// Looked up by the name "MetaEvents" when an artefact is clicked, and only while it is still
    /// null. If no such object exists, the event ranking step is skipped.
    /// </summary>
    public GameObject EventObj;
    
    /// <summary>
    /// Caches scene objects by name. Objects named "PhotonNetzwerk" (with a PhotonLobby),
    /// "ZweiteCam" and "Netzwerk" are expected in the scene. If "PhotonNetzwerk" is missing,
    /// GameObject.Find returns null and reading HostHUD fails. The two interaction distances are
    /// hard-set here.
    /// </summary>
    void Start()
    {
        Cam2 = GameObject.Find("ZweiteCam");
        Spieler = this.gameObject;
        InteraktionsDistanz = 3;
        InteraktionsDistanzTür = 5f;
        Netzwerk = GameObject.Find("Netzwerk");        
        // Host and Join menus come from the same PhotonLobby component. Each line looks the object
        // up again by name, because PhotonNetworkObj is only filled two lines later.
        HostMenu = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().HostHUD;
        JoinMenu = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        PhotonNetworkObj = GameObject.Find("PhotonNetzwerk");

        // Map is looked up by tag rather than by name, so it is null if no object carries the
        // "Map" tag.
        Map = GameObject.FindWithTag("Map");


    }


    /// <summary>
    /// First step of the return-to-menu chain. BackToMM sends it to all clients via the server, but
    /// only the master client acts on it. Example: with three clients, all three run this, but only
    /// the master sends RPC_BackToMainMenu, so the second RPC goes out once and not three times.
    /// </summary>
    [PunRPC] public void RPC_BackToMainMenu_Zuvor()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            // If the master has already flagged a scene change, the request is only logged and
            // dropped. Repeated SP clicks from several players therefore cannot start a second
            // load.
            if (SzenenWechselGelickt == false)
            {
                Debug.Log("Hauptmenü: BackToMM: SzenenWechselGelickt: false");
                // RpcTarget.AllViaServer routes the call through the server, so every client, the
                // sender included, gets it in the server's order.
                transform.GetComponent<PhotonView>().RPC("RPC_BackToMainMenu", RpcTarget.AllViaServer);
            }
            else
            {
                Debug.Log("Hauptmenü: BackToMM: SzenenWechselGelickt: true");
               
            }
        }

    }
    
    
    
    
    /// <summary>
    /// Second step of the chain. It reaches every client, but only the master sets the flag and
    /// calls SzenenWechsel. The flag has to be set first, because SzenenWechsel does nothing unless
    /// SzenenWechselGelickt is true.
    /// </summary>
    [PunRPC] public void RPC_BackToMainMenu()
    {
        if (PhotonNetwork.IsMasterClient)
        { 
            Debug.Log("Hauptmenü: RPC_BackToMainMenu");

            SzenenWechselGelickt = true;

            SzenenWechsel();
        }

    }








    public void BeitretenUpdate()
    {
    }

    public void KlickMP()
    {
        
        
        
    }
    /// <summary>
    /// Starts the level load only when a change was requested and none is running. Trace:
    /// Gelickt=true and ImGange=false loads "Loading" and leaves Gelickt=false and ImGange=true. A
    /// second call then fails the test and only logs both flags, until RPC_MissionBeendenAufAnfang
    /// clears them.
    /// </summary>
    public void SzenenWechsel()
    {
        if (SzenenWechselGelickt == true && SzenenWechselImGange == false)
        {
            Debug.Log("Hauptmenü Szenenwechsel leite Szenenwechsel ein");
            // Needs an object named "Levelauswahl" with a ZeitungLevelAuswahl.
            // ZurückZumHM_FKT(true) runs on it before the load is requested.
            GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().ZurückZumHM_FKT(true);
            
            // PhotonNetwork.LoadLevel loads the scene on this client. AutomaticallySyncScene is
            // switched on right after the call, and with it on, other clients follow the scenes
            // the master client loads.
            PhotonNetwork.LoadLevel("Loading");
            PhotonNetwork.AutomaticallySyncScene = true;

            // The request flag is consumed and the in-progress flag set together, so the gate
            // above stays closed until the reset RPC arrives.
            SzenenWechselGelickt = false;
            SzenenWechselImGange = true;
        }
        else
        {
            Debug.Log("Hauptmenü Szenenwechsel nicht möglich: SzenenWechselGelickt: " + SzenenWechselGelickt + ", SzenenWechselImGange: " + SzenenWechselImGange);
        }
    }
    /// <summary>
    /// Entry point used by the SP click outside the menu scenes. Any client can call it, because
    /// the master-only checks sit in the two RPCs it sets off.
    /// </summary>
    public void BackToMM()
    {
        Debug.Log("Hauptmenü starte RPC in BackToMM Funktion");
        transform.GetComponent<PhotonView>().RPC("RPC_BackToMainMenu_Zuvor", RpcTarget.AllViaServer);
    }
    
    
    /// <summary>
    /// Sent by the master from Update once it is back in a main-menu scene and any scene-change
    /// flag is still set. It clears the flags on every client.
    /// </summary>
    public void MissionBeendenAufAnfang()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_MissionBeendenAufAnfang", RpcTarget.AllViaServer);
    }

    /// <summary>
    /// On each client, finds every object tagged "Player" and clears all three scene-change flags
    /// on its Klick. Every tagged player must carry a Klick component, because
    /// GetComponent&lt;Klick&gt;() is dereferenced with no check.
    /// </summary>
    [PunRPC]
    public void RPC_MissionBeendenAufAnfang()
    {
        
        
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.transform.GetComponent<Klick>().SzenenWechselTrigger = false;
            player.transform.GetComponent<Klick>().SzenenWechselGelickt = false;
            player.transform.GetComponent<Klick>().SzenenWechselImGange = false;
        }
    }
    


    /// <summary>
    /// Runs per frame, in this order: mouse and world-position caching, lazy AutoInventar lookup,
    /// the scene-change flag bookkeeping, then click handling if no menu panel is open. Press,
    /// release and hold are checked as separate blocks, so on the first frame of a click both the
    /// press and the hold block run, press first.
    /// </summary>
    void Update()
    {
        MousPos = Cam.ScreenToWorldPoint(Input.mousePosition);
        mouseX = Input.GetAxis("Mouse X");
        mouseY = Input.GetAxis("Mouse Y");


        // Repeats a name search each frame until an object named "AutoInventar" exists. In scenes
        // without one, the field stays null.
        if (AutoInventar == null)
        {
            AutoInventar = GameObject.Find("AutoInventar");
        }
        
        //Szenenwechsel
        
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            // Only the master starts the reset, and the other clients wait for the RPC. Trigger is
            // cleared locally before sending. Example: the master arrives in "MainMenu" with
            // ImGange=true, sends RPC_MissionBeendenAufAnfang, and once the RPC has run on all
            // clients, every flag on every player is false.
            if (SzenenWechselGelickt == true || SzenenWechselImGange == true || SzenenWechselTrigger == true)
            {
                if (PhotonNetwork.IsMasterClient)
                {
                    SzenenWechselTrigger = false;
                    MissionBeendenAufAnfang();
                }
            }
        }
        else if (SzenenWechselTrigger == false)
        {
            // In any scene other than the two menu scenes, Trigger is armed. That way the next
            // return to a menu scene always leads the master to send one reset.
            SzenenWechselTrigger = true;
        }

        
        
        
        // All click handling is skipped while any one of the three Mausblick panels is active.
        // Only the flag bookkeeping above still runs.
        Mausblick KameraScript = Kamera.transform.GetComponent<Mausblick>();
        if (KameraScript.PausenMenu.activeSelf == false && KameraScript.menu.activeSelf == false && KameraScript.LVLAuswahl.activeSelf == false)
        {
            // Press handling, run once on the frame the left button goes down. The checks below
            // are independent ifs, not an else-if chain, so one hit is tested against every name
            // and tag in turn.
            if (Input.GetMouseButtonDown(0))
            {
                // Uses Camera.main, the camera tagged MainCamera, and not the Cam field.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, distance))
                {
                    Debug.DrawLine(ray.origin, hit.point);
                    // The fuse switch's Sicherung lives two levels up, on the parent of the
                    // collider's parent. SicherungBenutzen is called there once the player is
                    // within 3 units.
                    if (hit.collider.gameObject.name == "SchalterGeistSicherung" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        hit.collider.transform.parent.transform.parent.transform.GetComponent<Sicherung>()
                            .SicherungBenutzen();
                    }

                    // Room light switches work only while the object named "Sicherung_Fuse"
                    // reports SicherungAn. That object must exist whenever a "SchalterGeist" is
                    // clicked in reach, because its component is read without a null check.
                    if (hit.collider.gameObject.name == "SchalterGeist" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz && GameObject.Find("Sicherung_Fuse").transform.GetComponent<Sicherung>().SicherungAn)
                    {
                        hit.collider.gameObject.transform.GetComponent<Lichtschalter>().LichtBenutzen();
                    }
                    // The TV switch is gated the same way on "Sicherung_Fuse" and uses the same
                    // Lichtschalter.LichtBenutzen call as room lights.
                    if (hit.collider.gameObject.name == "SchalterGeistTV" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz && GameObject.Find("Sicherung_Fuse").transform.GetComponent<Sicherung>().SicherungAn)
                    {
                        hit.collider.gameObject.transform.GetComponent<Lichtschalter>().LichtBenutzen();
                    }
                    
                    // Only the master client can open the host menu. Non-master clicks on "Host"
                    // do nothing.
                    if (hit.collider.gameObject.name == "Host" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (PhotonNetwork.IsMasterClient)
                        {
                          
                            HostMenu.gameObject.SetActive(true);
                            // Forces a full managed garbage collection right after the host menu
                            // is shown, so this click may cause a noticeable frame hitch.
                            System.GC.Collect();
                        }
                    }

                    // Only acts in the two main-menu scenes, and first removes the hover text. In
                    // offline mode it goes online: it sets the spawn point to the player's current
                    // position and saves through Pause.NurSpeichern before OnlineGehen, so both
                    // happen before the switch. Otherwise it shows the join menu with a visible
                    // cursor and runs Steam_Lobby_Check.
                    if (hit.collider.gameObject.name == "Join" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            transform.GetComponent<HoverTextSchrift>().DestroyText();
                            
                            if (PhotonNetworkObj.transform.GetComponent<PhotonLobby>().Photon_OfflineMode)
                            {
                                
                                PhotonNetworkObj.transform.GetComponent<PhotonLobby>().SpawnPunktAnpassen(transform.position);
                                
                                GameObject.Find("PauseHUD").transform.GetComponent<Pause>().NurSpeichern();
                                PhotonNetworkObj.transform.GetComponent<PhotonLobby>().OnlineGehen();
                            }
                            else
                            {
                                JoinMenu.gameObject.SetActive(true);
                                Cursor.visible = true;
                                GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Steam_Lobby_Check();
                            }
                        }
                    }

                    // Behaves differently by scene. In a main-menu scene, the master opens the
                    // level selection. In any other scene, any client's click starts the
                    // return-to-menu chain through BackToMM.
                    if (hit.collider.gameObject.name == "SP" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            if (PhotonNetwork.IsMasterClient)
                            {
                                transform.GetComponent<HoverTextSchrift>().DestroyText();
                                transform.GetComponent<Steuerrung>().DisplayBuchEinblenden();
                                Kamera.transform.GetComponent<Mausblick>().LVLAuswahl.SetActive(true);
                                // Marks this player as the user of the ZeitungLevelAuswahl that
                                // sits on LVLAuswahl's parent.
                                Kamera.transform.GetComponent<Mausblick>().LVLAuswahl.transform.parent.transform
                                    .GetComponent<ZeitungLevelAuswahl>().Benutzer = gameObject;
                                // Hides a child found by fixed indices: child 6 of child 0 of
                                // child 1 of the player. Child 1 is also where Mausblick is read
                                // for mouse freezing. The Heft, ModeHeft and Dosen clicks use the
                                // same path, so reordering the player's children changes what all
                                // four hide.
                                transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(
                                    false);
                                Cursor.visible = true;

                                // Runs only when an object named "Tutorial" exists and its
                                // AktuelleAufgabe is not past AufgabenDic.Count. Task 16 is marked
                                // done only if it is the current task, so an SP click at any other
                                // tutorial step leaves the tutorial unchanged.
                                if (GameObject.Find("Tutorial") && GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe <= GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabenDic.Count)
                                {
                                    if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>()
                                            .AktuelleAufgabe == 16)
                                    {
                                        GameObject.Find("Tutorial").transform.GetComponent<Tutorial>()
                                            .AufgabeErledigt(16);
                                    }
                                }

                                
                            }
                        }
                        else
                        {
                            Debug.Log("Hauptmenü Szenenwechsel sollte gleich losgehen");
                            transform.GetComponent<HoverTextSchrift>().DestroyText();
                            BackToMM();
                            Debug.Log("Hauptmenü Szenenwechsel sollte losgegangen worden sein");
                        }
                    }

                    // Matched by tag with no distance check, so any artefact the 50-unit ray hits
                    // counts. Its ArtefaltNummer is reported to the Artefakte component on
                    // AlleArtefakteParent. If a MetaEvents object exists, its Event_Type is then
                    // compared with two event names, and a match calls RankingEvent with 1 under
                    // that name.
                    if (hit.collider.gameObject.tag == "Artefakt")
                    {
                        hit.collider.gameObject.transform.GetComponent<EinArtefakt>().AlleArtefakteParent.transform.GetComponent<Artefakte>().ArtefaktGefunden(hit.collider.gameObject.transform.GetComponent<EinArtefakt>().ArtefaltNummer);
                        
                        if (EventObj == null)
                        {
                            EventObj = GameObject.Find("MetaEvents");
                        }
                        if (EventObj != null)
                        {
                            if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "ArtefakteSammeln_Event")
                            {
                                
                                EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "ArtefakteSammeln_Event", "");
                            }
                            if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "Ziel_ArtefakteSammeln_Event")
                            {
                                
                                EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Ziel_ArtefakteSammeln_Event", "");
                            }
                        }
                        


                    }
                    
                    
                    
                    // A decorative door wing only plays the locked-door sound. It uses DoorClosed
                    // on the parent of the hit transform if one is there, and otherwise on the hit
                    // transform itself.
                    if (hit.collider.gameObject.name == "doorWingDeko")
                    {
                        if (hit.transform.parent.transform.GetComponent<DoorClosed>() != null)
                        {
                            hit.transform.parent.transform.GetComponent<DoorClosed>().DoorClosedSound();
                        }
                        else
                        {
                            hit.transform.GetComponent<DoorClosed>().DoorClosedSound();
                        }
                    }
                    // Press on a door, ignored while mouse look is frozen. An unlocked door takes
                    // this player as Benutzer and, within 3 units, gets BenutzungMöglich set. A
                    // locked door plays DoorClosedSound from its parent's DoorClosed. The dragging
                    // itself happens in the hold block further down.
                    if (hit.collider.gameObject.name == "doorWing" &&                        
                        transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze == false)
                    {
                        if (hit.collider.gameObject.transform.GetComponent<door>().verschlossen == false)
                        {
                            if (hit.collider.gameObject.transform.GetComponent<door>().Benutzer != this.gameObject)
                            {
                                hit.collider.gameObject.transform.GetComponent<door>().Benutzer = gameObject;
                            }

                            bool CloseRot = hit.collider.gameObject.transform.GetComponent<door>().CloseRot;

                            if (Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                                InteraktionsDistanz)
                            {
                                hit.collider.gameObject.transform.GetComponent<door>().BenutzungMöglich = true;
                            }
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<DoorClosed>()
                                .DoorClosedSound();
                        }
                    }

                    // Money pickup needs both the name "GeldDrop" and the tag "Drop". Angeklickt
                    // runs first, then the drop's Munition value is added to Spieler.Kontostand.
                    // Example: Kontostand 100 and Munition 25 give 125.
                    if (hit.collider.gameObject.name == "GeldDrop" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz && hit.collider.gameObject.tag == "Drop")
                    {
                        hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();

                        int Geld = transform.GetComponent<Spieler>().Kontostand;
                        int Muni = hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                        int GeldNeu = Geld + Muni;
                        transform.GetComponent<Spieler>().Kontostand = GeldNeu;


                    }

                    // Pickup pattern shared by most items below. The object must be within 3
                    // units, there must be a free slot, and the item's Außen_ object must not be
                    // in Inventarslots yet. Example: with Maximal_Inventar_Items 4 and four slots
                    // used, nothing is picked up. Each success adds the item name to Inventar and
                    // its Außen_ object to Inventarslots, so both lists grow by one together.
                    if (hit.collider.gameObject.name == "Taschenlampe" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe) == false)
                    {
                        // A "Drop"-tagged hit is a world drop and is consumed through
                        // Drop.Angeklickt. Any other hit is treated as taken from a car inventory,
                        // whose AutoInventar sits on the grandparent of the hit collider.
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Taschenlampe");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_TL();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Taschenlampe");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe);
                            // Redraws the AutoInventar cached on this player, which Update found
                            // by name, and not the component just taken from.
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The shotgun's ammo depends on where it comes from. A world drop passes on
                    // its own Munition and MunitionsArt. A car-inventory pickup fills it to
                    // Start_Mun_Flinte with MunitionsArt 0.
                    if (hit.collider.gameObject.name == "Flinte" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Flinte) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Flinte");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Flinte);
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt =
                                hit.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt;
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Flinte();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Flinte");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Flinte);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                    .GetComponent<ObjektFunktion>().Start_Mun_Flinte;
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt = 0;
                        }
                    }


                    // Refill station for standard ammo. It needs the shotgun in Inventarslots, but
                    // no free slot. It acts unless the gun is already full with type 0. Example:
                    // Start_Mun_Flinte 5 and Munition 2, type 0: set to 5 and the reload sound
                    // plays. Munition 5, type 0: nothing happens.
                    if (hit.collider.gameObject.name == "Nachladen" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Flinte))
                    {
                        if (transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition !=
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform.GetComponent<ObjektFunktion>()
                                .Start_Mun_Flinte || transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt != 0)
                        {
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                    .GetComponent<ObjektFunktion>().Start_Mun_Flinte;
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt = 0;
                            transform.GetComponent<SteuerungInventar>().Play_Audio_ShotSound_Nachladen();
                        }
                    }

                    // Same as the plain refill, but loads MunitionsArt 1. A full gun holding type
                    // 0 still counts as needing a refill here, so the click switches it to type 1
                    // and plays the sound.
                    if (hit.collider.gameObject.name == "NachladenSilber" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Flinte))
                    {
                        if (transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition !=
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform.GetComponent<ObjektFunktion>()
                                .Start_Mun_Flinte || transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt != 1)
                        {
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                    .GetComponent<ObjektFunktion>().Start_Mun_Flinte;
                            transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform
                                .GetComponent<ObjektFunktion>().MunitionsArt = 1;
                            transform.GetComponent<SteuerungInventar>().Play_Audio_ShotSound_Nachladen();
                        }
                    }


                    // The EMF pickup follows the shared pickup pattern and carries no ammo value
                    // in either branch.
                    if (hit.collider.gameObject.name == "EMF" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_EMF) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("EMF");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_EMF);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_EMF();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("EMF");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_EMF);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // Salt keeps the Munition of a world drop. Taken from a car inventory, it is
                    // filled to Start_Mun_Salz.
                    if (hit.collider.gameObject.name == "Salz" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Salz) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Salz");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Salz);
                            transform.GetComponent<SteuerungInventar>().Ego_Salz.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Salz();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Salz");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Salz);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                            transform.GetComponent<SteuerungInventar>().Ego_Salz.transform
                                .GetComponent<ObjektFunktion>().Munition = transform.GetComponent<SteuerungInventar>()
                                .Ego_Salz.transform.GetComponent<ObjektFunktion>().Start_Mun_Salz;
                        }
                    }

                    // Chalk follows the same pattern as salt: a world drop's Munition, or
                    // Start_Mun_Kreide when taken from a car inventory.
                    if (hit.collider.gameObject.name == "Kreide" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Kreide) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Kreide");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Kreide);
                            transform.GetComponent<SteuerungInventar>().Ego_Kreide.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Kreide();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Kreide");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Kreide);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                            transform.GetComponent<SteuerungInventar>().Ego_Kreide.transform
                                .GetComponent<ObjektFunktion>().Munition = transform.GetComponent<SteuerungInventar>()
                                .Ego_Kreide.transform.GetComponent<ObjektFunktion>().Start_Mun_Kreide;
                        }
                    }


                    // Two object names map to the same motion-sensor item, stored in Inventar as
                    // "BMelder". Both branches set Munition to Start_Mun_BMelder, so a drop's own
                    // Munition value is not used here.
                    if (hit.collider.gameObject.name == "Bewegungsmelder" || hit.collider.gameObject.name == "BMelder")
                    {
                        if (Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                            InteraktionsDistanz &&
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                            transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                                transform.GetComponent<SteuerungInventar>().Außen_BMelder) == false)
                        {
                            if (hit.collider.gameObject.tag == "Drop")
                            {
                                hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                                transform.GetComponent<SteuerungInventar>().Inventar.Add("BMelder");
                                transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                    transform.GetComponent<SteuerungInventar>().Außen_BMelder);
                                transform.GetComponent<SteuerungInventar>().Ego_BMelder.transform
                                    .GetComponent<ObjektFunktion>().Munition =
                                    transform.GetComponent<SteuerungInventar>().Ego_BMelder.transform
                                        .GetComponent<ObjektFunktion>().Start_Mun_BMelder;
                            }
                            else
                            {
                                hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                    .GetComponent<AutoInventar>().Nehme_BMelder();
                                transform.GetComponent<SteuerungInventar>().Inventar.Add("BMelder");
                                transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                    transform.GetComponent<SteuerungInventar>().Außen_BMelder);
                                this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                                transform.GetComponent<SteuerungInventar>().Ego_BMelder.transform
                                    .GetComponent<ObjektFunktion>().Munition =
                                    transform.GetComponent<SteuerungInventar>().Ego_BMelder.transform
                                        .GetComponent<ObjektFunktion>().Start_Mun_BMelder;
                            }
                        }
                    }

                    // The "Thermo" pickup follows the shared pattern and carries no ammo value in
                    // either branch.
                    if (hit.collider.gameObject.name == "Thermo" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Thermo) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Thermo");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Thermo);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Thermo();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Thermo");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Thermo);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The object name is "Feuerzeug", but the Inventar entry is "FZ". A world drop
                    // passes on its Munition, and a car-inventory pickup gets Start_Mun_FZ.
                    if (hit.collider.gameObject.name == "Feuerzeug" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_FZ) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("FZ");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_FZ);
                            transform.GetComponent<SteuerungInventar>().Ego_FZ.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_FZ();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("FZ");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_FZ);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                            transform.GetComponent<SteuerungInventar>().Ego_FZ.transform
                                .GetComponent<ObjektFunktion>().Munition = transform.GetComponent<SteuerungInventar>()
                                .Ego_FZ.transform.GetComponent<ObjektFunktion>().Start_Mun_FZ;
                        }
                    }

                    // Same pattern as other refillable items: a world drop keeps its Munition, and
                    // a car-inventory pickup is filled to Start_Mun_Benzin.
                    if (hit.collider.gameObject.name == "Benzin" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Benzin) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Benzin");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Benzin);
                            transform.GetComponent<SteuerungInventar>().Ego_Benzin.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                hit.collider.gameObject.transform.GetComponent<Drop>().Munition;
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Benzin();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Benzin");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Benzin);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                            transform.GetComponent<SteuerungInventar>().Ego_Benzin.transform
                                .GetComponent<ObjektFunktion>().Munition = transform.GetComponent<SteuerungInventar>()
                                .Ego_Benzin.transform.GetComponent<ObjektFunktion>().Start_Mun_Benzin;
                        }
                    }

                    // The shovel follows the shared pickup pattern with no ammo value.
                    if (hit.collider.gameObject.name == "Schaufel" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Schaufel) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Schaufel");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Schaufel);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Schaufel();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Schaufel");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Schaufel);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // Opens the shop book in a menu scene, and only if the Kaufen object has no
                    // Benutzer, so one player uses it at a time. The player's Kontostand is copied
                    // into Kaufen before BesitzZählen runs. This click sets Benutzer but never
                    // clears it. Tutorial task 2 is completed only if it is the current task.
                    if (hit.collider.gameObject.name == "Heft" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            GameObject KaufenScript = GameObject.Find("Kaufen").gameObject;

                            if (KaufenScript.transform.GetComponent<Kaufen>().Benutzer == null)
                            {
                                KaufenScript.transform.GetComponent<Kaufen>().Spieler_Kontostand =
                                    Spieler.transform.GetComponent<Spieler>().Kontostand;
                                KaufenScript.transform.GetComponent<Kaufen>().Benutzer = this.gameObject;
                                KaufenScript.transform.GetComponent<Kaufen>().BesitzZählen();

                                transform.GetComponent<HoverTextSchrift>().DestroyText();
                                transform.GetComponent<Steuerrung>().DisplayBuchEinblenden();
                                KaufenScript.transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject
                                    .SetActive(false);

                                if (GameObject.Find("Tutorial") && GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe <= GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabenDic.Count)
                                {
                                    if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>()
                                            .AktuelleAufgabe == 2)
                                    {
                                        GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(2);
                                    }
                                }
                            }
                        }
                    }

                    // Opens the clothing book in a menu scene when KleidungKaufen has no Benutzer.
                    // It claims the book for this player, then calls KleidungHeftGeklickt before
                    // showing KaufenBuchUI.
                    if (hit.collider.gameObject.name == "ModeHeft" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            GameObject KaufenScript2 = GameObject.Find("Kleidung").gameObject;

                            if (KaufenScript2.transform.GetComponent<KleidungKaufen>().Benutzer == null)
                            {
                                KaufenScript2.transform.GetComponent<KleidungKaufen>().Benutzer = this.gameObject;

                                transform.GetComponent<HoverTextSchrift>().DestroyText();
                                transform.GetComponent<Steuerrung>().DisplayBuchEinblenden();
                                KaufenScript2.transform.GetComponent<KleidungKaufen>().KleidungHeftGeklickt();
                                KaufenScript2.transform.GetComponent<KleidungKaufen>().KaufenBuchUI.gameObject
                                    .SetActive(true);

                                transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject
                                    .SetActive(false);
                            }
                        }
                    }

                    // Car paint can be opened only by the master client, in a menu scene, and only
                    // while AutoFarbe has no Benutzer.
                    if (hit.collider.gameObject.name == "Dosen" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            GameObject AutoFarbe2 = GameObject.Find("Autofarbe").gameObject;

                            if (AutoFarbe2.transform.GetComponent<AutoFarbe>().Benutzer == null)
                            {
                                if (PhotonNetwork.IsMasterClient)
                                {
                                    AutoFarbe2.transform.GetComponent<AutoFarbe>().Benutzer = this.gameObject;

                                    transform.GetComponent<HoverTextSchrift>().DestroyText();
                                    transform.GetComponent<Steuerrung>().DisplayBuchEinblenden();
                                    AutoFarbe2.transform.GetComponent<AutoFarbe>().AutoFarbeUI.gameObject
                                        .SetActive(true);

                                    transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject
                                        .SetActive(false);
                                }
                            }
                        }
                    }

                    // Reads a note only while the note's own camera is disabled, so repeated
                    // clicks during viewing do nothing. The coroutine runs on this Klick
                    // component, not on the Zettel.
                    if (hit.collider.gameObject.name == "Zettel" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz && hit.transform.GetComponent<Zettel>().Kamera.enabled == false)
                    {
                        StartCoroutine(hit.transform.GetComponent<Zettel>().KameraAktivieren());


                    }

                    //Waffen


                    if (hit.collider.gameObject.name == "Katana" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Katana) == false)
                    {
                        // Here the car-inventory branch reads AutoInventar from the direct parent
                        // of the hit collider, one level up, while the earlier tools use the
                        // grandparent. The Exobuch, Weihwasser, Messer, Alk, Teppich, Koffer and
                        // VideoCamera pickups read it from the direct parent too.
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Katana");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Katana);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Katana();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Katana");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Katana);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The object name is "ExoBuch", but the Inventar string and the Außen_ field
                    // use "Exobuch".
                    if (hit.collider.gameObject.name == "ExoBuch" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Exobuch) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Exobuch");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Exobuch);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Exo();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Exobuch");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Exobuch);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The radio's car-inventory branch reads AutoInventar from the grandparent, as
                    // the earlier tools do.
                    if (hit.collider.gameObject.name == "Radio" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Radio) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Radio");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Radio);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.gameObject.transform.parent.transform
                                .GetComponent<AutoInventar>().Nehme_Radio();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Radio");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Radio);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // Holy water follows the shared pickup pattern with no ammo value.
                    if (hit.collider.gameObject.name == "Weihwasser" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Weihwasser) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Weihwasser");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Weihwasser);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Weihwasser();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Weihwasser");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Weihwasser);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The knife's Munition is reset to Start_Mun_Messer before the lists grow, in
                    // both branches. A drop's own Munition is not read.
                    if (hit.collider.gameObject.name == "Messer" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Messer) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Ego_Messer.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                transform.GetComponent<SteuerungInventar>().Ego_Messer.transform
                                    .GetComponent<ObjektFunktion>().Start_Mun_Messer;
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Messer");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Messer);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Messer();
                            transform.GetComponent<SteuerungInventar>().Ego_Messer.transform
                                .GetComponent<ObjektFunktion>().Munition =
                                transform.GetComponent<SteuerungInventar>().Ego_Messer.transform
                                    .GetComponent<ObjektFunktion>().Start_Mun_Messer;
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Messer");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Messer);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The "Alk" pickup follows the shared pattern with no ammo value.
                    if (hit.collider.gameObject.name == "Alk" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Alk) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Alk");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Alk);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Alk();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Alk");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Alk);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The carpet follows the shared pickup pattern with no ammo value.
                    if (hit.collider.gameObject.name == "Teppich" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Teppich) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Teppich");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Teppich);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Teppich();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Teppich");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Teppich);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    // The suitcase follows the shared pickup pattern with no ammo value.
                    if (hit.collider.gameObject.name == "Koffer" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_Koffer) == false)
                    {
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Koffer");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Koffer);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Koffer();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("Koffer");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_Koffer);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }

                    if (hit.collider.gameObject.name == "VideoCamera" &&
                        Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                        InteraktionsDistanz &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Count <
                        transform.GetComponent<SteuerungInventar>().Maximal_Inventar_Items &&
                        transform.GetComponent<SteuerungInventar>().Inventarslots.Contains(
                            transform.GetComponent<SteuerungInventar>().Außen_VideoCam) == false)
                    {
                        // A dropped video camera carries a RenderTextureNummer. It is copied into
                        // SteuerungInventar.CamTargetNummer and into the held camera's
                        // ObjektFunktion, so both refer to the same render texture as the drop.
                        if (hit.collider.gameObject.tag == "Drop")
                        {
                            hit.collider.gameObject.transform.GetComponent<Drop>().Angeklickt();
                            Spieler.transform.GetComponent<SteuerungInventar>().CamTargetNummer =
                                hit.collider.gameObject.transform.GetComponent<Drop>().RenderTextureNummer;
                            Spieler.transform.GetComponent<SteuerungInventar>().Ego_VideoCam.transform
                                .GetComponent<ObjektFunktion>().RenderTextureNummer =
                                hit.collider.gameObject.transform.GetComponent<Drop>().RenderTextureNummer;
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("VideoCamera");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_VideoCam);
                        }
                        else
                        {
                            hit.collider.gameObject.transform.parent.transform.GetComponent<AutoInventar>()
                                .Nehme_Koffer();
                            transform.GetComponent<SteuerungInventar>().Inventar.Add("VideoCamera");
                            transform.GetComponent<SteuerungInventar>().Inventarslots.Add(
                                transform.GetComponent<SteuerungInventar>().Außen_VideoCam);
                            this.AutoInventar.transform.GetComponent<AutoInventar>().DisplayInventar();
                        }
                    }
                }
            }


            // On release, mouse look on the Mausblick of child 1 is unfrozen, and both drawer
            // fields hand their drawer back by setting Benutzer to null. This lets the next press
            // grab a door or drawer again.
            if (Input.GetMouseButtonUp(0))
            {
                transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze = false;
                if (ZuletztVerwendet_Schublade != null)
                {
                    ZuletztVerwendet_Schublade.transform.GetComponent<Schublade>().Benutzer = null;
                    ZuletztVerwendet_Schublade = null;
                }

                if (Aktuelle_Schublade != null)
                {
                    Aktuelle_Schublade.transform.GetComponent<Schublade>().Benutzer = null;
                    Aktuelle_Schublade = null;
                }
            }

            // Hold handling, run on every frame the left button is down, including the first.
            // Unlike the press block, it checks Camera.main for null before casting.
            if (Input.GetMouseButton(0))
            {
                if (Camera.main != null)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit, distance))
                    {
                        bool ClosedDoor = hit.transform.parent != null;
                        Debug.DrawLine(ray.origin, hit.point);
                        // Door grab. It is entered only while mouse look is not frozen, and
                        // reaching 5 units freezes it. Trace: on the first held frame, MausFreeze
                        // is false, so the door is taken and look freezes at MausFreezeObj. On
                        // later frames, MausFreeze is true, the test fails, and nothing is redone
                        // until release.
                        if (hit.collider.gameObject.name == "doorWing" &&
                            hit.collider.gameObject.transform.GetComponent<door>().verschlossen == false &&
                            transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze == false)
                        {
                            // NeuerBesitzer runs before the distance check, so it is called even
                            // when the door is further away than InteraktionsDistanzTür.
                            hit.collider.gameObject.transform.GetComponent<door>().NeuerBesitzer();
                            if (hit.collider.gameObject.transform.GetComponent<door>().Benutzer != this.gameObject)
                            {
                                hit.collider.gameObject.transform.GetComponent<door>().Benutzer = gameObject;
                            }

                            bool CloseRot = hit.collider.gameObject.transform.GetComponent<door>().CloseRot;

                            if (Vector3.Distance(hit.collider.gameObject.transform.position, Spieler.transform.position) <
                                InteraktionsDistanzTür)
                            {
                                // Within reach, the door records this player as Player and is
                                // marked in use. Mouse look freezes at the door's MausFreezeObj
                                // position, and HandDrauf is set.
                                hit.collider.gameObject.transform.GetComponent<door>().Player = transform.gameObject;
                                hit.collider.gameObject.transform.GetComponent<door>().DoorInUse = true;
                                if (transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze == false)
                                {
                                    transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreezePos =
                                        hit.collider.gameObject.transform.GetComponent<door>().MausFreezeObj.transform
                                            .position;
                                    transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze = true;
                                }                                

                                if (hit.collider.gameObject.transform.GetComponent<door>().HandDrauf == false)
                                {

                                    hit.collider.gameObject.transform.GetComponent<door>().HandDrauf = true;
                                }
                                
                                
                            }
                            else
                            {
                                // Out of reach, the door is marked not in use, while Benutzer
                                // still points at this player.
                                hit.collider.gameObject.transform.GetComponent<door>().DoorInUse = false;
                            }
                        }
                        else if (hit.collider.gameObject.name == "doorWing" &&
                                 hit.collider.gameObject.transform.GetComponent<door>().verschlossen == true)
                        {
                            
                            // A locked door is never grabbed. DoorClosedSound on the parent's
                            // DoorClosed is called on every frame the button stays down over it.
                            hit.collider.gameObject.transform.parent.transform.GetComponent<DoorClosed>()
                                .DoorClosedSound();
                        }

                        // Drawer grab. Benutzer is claimed on every held frame, but the full setup
                        // runs only while Aktuelle_Schublade is empty. Trace: on the first frame,
                        // both fields are set to this drawer, and within 5 units it gets
                        // NeuerBesitzer, frozen look, InUse and Player. Later frames skip the
                        // setup until release clears the fields.
                        if (hit.collider.gameObject.name == "Schublade")
                        {
                            if (hit.collider.gameObject.transform.GetComponent<Schublade>().Benutzer !=
                                this.gameObject)
                            {
                                hit.collider.gameObject.transform.GetComponent<Schublade>().Benutzer =
                                    gameObject;
                            }

                            if (Aktuelle_Schublade == null)
                            {
                                Aktuelle_Schublade = hit.collider.gameObject;
                                ZuletztVerwendet_Schublade = hit.collider.gameObject;                                
                                
                                ZuletztVerwendet_Schublade.transform.GetComponent<Schublade>().Benutzer =
                                    gameObject;
                                
                                if (Vector3.Distance(hit.collider.gameObject.transform.position,
                                        Spieler.transform.position) <
                                    InteraktionsDistanzTür)
                                {
                                    hit.collider.gameObject.transform.GetComponent<Schublade>().NeuerBesitzer();
                                    if (transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze == false)
                                    {
                                        transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreezePos =
                                            hit.collider.gameObject.transform.GetComponent<Schublade>().MausFreezeObj
                                                .transform.position;
                                        transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreeze = true;
                                    }
                                    
                                    hit.collider.gameObject.transform.GetComponent<Schublade>().InUse = true;
                                    hit.collider.gameObject.transform.GetComponent<Schublade>().Player =
                                        transform.gameObject;
                                    // Leaves Update so the InUse=false line below is reached only
                                    // when the drawer was out of reach on the grab frame.
                                    return;
                                }

                                // A drawer out of reach is still stored in both fields and owned
                                // by this player until release, but is marked not in use.
                                hit.collider.gameObject.transform.GetComponent<Schublade>().InUse = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
