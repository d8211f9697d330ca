/*
 * Keeps the state of one player in a Photon PUN multiplayer game: name, health, money, fear,
 * current room, death state and the render layers that decide what its camera shows. Start runs
 * once, since the object survives scene loads: it moves the player to the spawner, picks a layer
 * and culling mask, sets the balance, and sends name and outfit through buffered RPCs. Most public
 * actions are thin wrappers that send a matching [PunRPC] method to all clients through the
 * server, so fields such as HP, Raum and Spielername are written on every client's copy. Update
 * branches on the active scene name: menu scenes revive and reset the player, while game scenes
 * run fear, ghost visibility, room changes and the death check. Sterben spawns a networked corpse
 * and starts DropAlles, which places each carried item near a chosen drop point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using Photon.Pun.Demo.PunBasics;
using UnityEngine.Scripting;
using UnityEngine.SceneManagement;
using JetBrains.Annotations;
using UnityEngine.UI;
using UnityEngine.AI;
using System.IO;
using UnityEngine.Animations.Rigging;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using TMPro;
using System;
using UnityEngine.Rendering;

/// <summary>
/// Component on a networked player object. It expects a PhotonView, SteuerungInventar, Steuerrung,
/// movementplayer, MicInput, CharacterController, Klick and HoverTextSchrift on the same object. It
/// also relies on a fixed child layout: child 1 holds Mausblick, and child 1/child 1/child 0 holds
/// the first-person Camera and AudioListener.
/// </summary>
public class Spieler : MonoBehaviour
{
    /// <summary>
    /// Display name. It starts as the local value and is then overwritten on every client by the
    /// buffered RPCs RPC_NamenAnpassen and RPC_NameDesSpielersSenden. NamenSenden copies it into
    /// NamensSchild.
    /// </summary>
    public string Spielername;

    /// <summary>
    /// Looked up by the object name "PlayerSpawner" in Start and in TeleportZumSpawnSpieler, and
    /// used only as a position target.
    /// </summary>
    public GameObject PlayerSpawn;

    /// <summary>
    /// Text above the player. NamenSenden fills it and resends the name while it stays empty.
    /// </summary>
    public TextMeshPro NamensSchild;

    /// <summary>
    /// Animator that receives the synced triggers and the "tot" bool. RPC_SetTrigger and
    /// RPC_TakeDamage skip it when it is null; the other callers do not check.
    /// </summary>
    public Animator Anim;

    /// <summary>
    /// Set to child 0 of this object in AusblendenMP.
    /// </summary>
    public GameObject EigenerCharacter;
    /// <summary>
    /// Assigned in the Inspector and not read by the methods here.
    /// </summary>
    public GameObject EigeneCam;

    /// <summary>
    /// Refilled every frame in Update with all objects tagged "Player". This includes this object,
    /// which the loop that follows skips.
    /// </summary>
    public GameObject[] AndereSpieler;
    /// <summary>
    /// Snapshot taken by AusblendenMP. Its length gives the join order that LayerNummer is derived
    /// from.
    /// </summary>
    public GameObject[] AlleSpieler;


    /// <summary>
    /// Number of tagged players present when AusblendenMP ran, counting this one. For example, the
    /// third player to arrive sees 3 and gets layer 22.
    /// </summary>
    public int Spielerzahl;
    /// <summary>
    /// Set true for the owner's own player in AusblendenMP. Every other player's copy is set false
    /// by the owning client's Update.
    /// </summary>
    public bool Unsichtbar;

    /// <summary>
    /// Declared here but not assigned or read by the methods shown.
    /// </summary>
    public bool LokalerSpieler;
    /// <summary>
    /// Equals 19 + Spielerzahl, so it is 20 to 25 for one to six players. The branches in the
    /// Ausblenden methods and AktiveCamFinden handle only these six values. Any other value changes
    /// neither the culling mask nor the camera.
    /// </summary>
    public int LayerNummer;

    /// <summary>
    /// Read in Update. In menu scenes a true value reapplies the normal culling mask and is then
    /// cleared. In game scenes it lets the ghost-visible mask stay on while the ghost's Alk flag is
    /// set.
    /// </summary>
    public bool alkoholisiert;
    /// <summary>
    /// Tracks whether the ghost-visible culling mask from GeistSehenDurchAlk is active. Update
    /// switches masks only when this flag changes, not every frame.
    /// </summary>
    public bool siehtGeist;

    //Photon View:
    public PhotonView PV;

    /// <summary>
    /// Assigned in the Inspector. The quit button that Update wires up is found under Inventar
    /// instead.
    /// </summary>
    public Button SpielBeenden;

    /// <summary>
    /// Set to Kamera whenever a culling mask is applied. RPC_TakeDamage reads it on the owning
    /// client for the hit effect, and AktiveCamFinden fills it from a child when it is null.
    /// </summary>
    public GameObject AktiveKamera;
    /// <summary>
    /// Root of the first-person inventory. Its whole subtree is moved to layer LayerNummer + 6, and
    /// Update hooks ExitGame to the Button at its child 2/child 2.
    /// </summary>
    public GameObject Inventar;

    /// <summary>
    /// Camera component of Kamera. Awake caches it before Start because AusblendenMP writes
    /// Cam.cullingMask.
    /// </summary>
    public Camera Cam;
    public GameObject Kamera;
    public GameObject Kamera1;
    public GameObject Kamera2;
    public GameObject Kamera3;
    public GameObject Kamera4;
    public GameObject Kamera5;
    public GameObject Kamera6;

    /// <summary>
    /// Looked up by name in Start. RPC_AlleVerlassenPause finds the same object again instead of
    /// using this field.
    /// </summary>
    public GameObject PhotonNetzwerk;

    /// <summary>
    /// AusblendenMP fills Spieler1 to Spieler6 from the layers with those names. The H variants are
    /// not assigned here.
    /// </summary>
    public LayerMask Spieler1, Spieler2, Spieler3, Spieler4, Spieler5, Spieler6, Spieler1H, Spieler2H, Spieler3H, Spieler4H, Spieler5H, Spieler6H;

    /// <summary>
    /// Health. It is set to 100 in Start and again whenever a non-game scene is active, and lowered
    /// by RPC_TakeDamage on every client. Nothing clamps it, so it can go below zero.
    /// </summary>
    public int HP;

    /// <summary>
    /// Cleared whenever a non-game scene is active; nothing here sets it.
    /// </summary>
    public bool ZurückInsHauptMenü;

    /// <summary>
    /// The networked corpse spawned by Sterben. DropAlles waits until it is set, and it is
    /// destroyed when HP is reset in a non-game scene.
    /// </summary>
    public GameObject Tot;
    /// <summary>
    /// Written on every client by RPC_Tod. Update uses it for the collider, fear reset and revive
    /// logic.
    /// </summary>
    public bool gestorben;
    /// <summary>
    /// One-shot guard for Sterben. Update calls Sterben every frame while HP &lt;= 0, so without
    /// this flag a corpse would be spawned each frame. The menu revive clears it.
    /// </summary>
    public bool TotObjErstellt;
    /// <summary>
    /// Hidden on death and shown again on revive by RPC_Tod.
    /// </summary>
    public GameObject FallSchutz;

    /// <summary>
    /// Set by DropAlles after dropping, so a second call does nothing. It is cleared when HP is
    /// reset to 100.
    /// </summary>
    public bool Gegenstände_Drop;

    /// <summary>
    /// Hit effect object. RPC_AktiviereDamageObj turns it on or restarts it, and non-game scenes
    /// turn it off.
    /// </summary>
    public GameObject DamageObj;

    /// <summary>
    /// Room whose LichtImZimmerAn flag drives fear in Update. It is not assigned by the methods
    /// here.
    /// </summary>
    public GameObject ZimmerObj;
    /// <summary>
    /// Name of the room the player is in, set through RPC_SpielerBetrittRaum. An empty name and
    /// "Draußen" both count as outside for fear.
    /// </summary>
    public string Raum;
    /// <summary>
    /// Last Raum seen by Update. A difference means the room changed since the previous frame.
    /// </summary>
    public string Raum_Buffer;
    /// <summary>
    /// Declared here but not used by the methods shown.
    /// </summary>
    public int SpielerimHaus;
    /// <summary>
    /// Cached object tagged "Geist". Many paths look it up again when it is null, and Sterben and
    /// RPC_TeleportSoundFX need it to be set.
    /// </summary>
    public GameObject Geist;

    /// <summary>
    /// Object named "ZimmerErkennung". Its AlleZimmer.GeistImZimmer is compared with Raum every
    /// frame in game scenes.
    /// </summary>
    public GameObject AlleRäumeObj;
    /// <summary>
    /// True while the ghost's current room equals Raum. It is recomputed each frame in game scenes
    /// and cleared elsewhere.
    /// </summary>
    public bool GeistInDeinemZimmer;

    /// <summary>
    /// Breath effect shown only while the ghost shares the room, reacts to cold, is not destroyed
    /// and shows evidence, and the player is not in the Traumland.
    /// </summary>
    public GameObject Hauch;

    /// <summary>
    /// Copy of the ghost's MinusGrade flag, refreshed each frame before the Hauch check.
    /// </summary>
    public bool GeistReagiertAufTempMinus;
    /// <summary>
    /// Chooses the Traumland branch in Sterben, which first teleports the player back and places
    /// the corpse at the ghost's stored pre-teleport position.
    /// </summary>
    public bool BereitsTeleportiertTraumland;
    public GameObject MediaMotherOBJ;

    /// <summary>
    /// Only cleared here, while the "Loading" scene is active.
    /// </summary>
    public bool TP_Nach_LVL_Wechsel;

    /// <summary>
    /// Money balance. Start takes it from PhotonRoom.Lade_Geld after a level change or seeds 700,
    /// and menu scenes top it up once when it is low.
    /// </summary>
    public int Kontostand;

    /// <summary>
    /// Marks that the low-balance top-up was paid during the current menu visit. It is reset as
    /// soon as a non-menu scene is active, so each return to the menu can pay it once more.
    /// </summary>
    public bool Hartz4Ausgezahlt;

    public GameObject FallSchutzObj;

    /// <summary>
    /// Object named "WarteAufSpieler". While its child 0 is active, the owner reports ready every
    /// frame.
    /// </summary>
    public GameObject WarteAufSpieler_Obj;

    /// <summary>
    /// Declared here but not used by the methods shown.
    /// </summary>
    public int xp;

    /// <summary>
    /// Holds the DropLocation component that picks where a dead player's items land.
    /// </summary>
    public GameObject DropLocations;

    /// <summary>
    /// Angst is the fear level, and most paths keep it below 100. Angst_Buffer is the value at the
    /// last 10-point step that changed the ghost's power. For example, with a buffer of 20 the next
    /// step fires when Angst reaches 30 or drops to 10.
    /// </summary>
    public float Angst, Angst_Buffer;

    /// <summary>
    /// Post-processing volume whose weight grows with fear above 75. Update keeps it on layer 0.
    /// </summary>
    public Volume AngstVolume;
    /// <summary>
    /// Cached "PostProcessing" object. Its besoffen.betrunken flag pauses fear and is reset on
    /// death and in non-game scenes.
    /// </summary>
    public GameObject BesoffenObj;
    /// <summary>
    /// Kept on layer 0 by Update, like AngstVolume.
    /// </summary>
    public Volume KaltVolume;
    /// <summary>
    /// Cached "Einbildungen" object. Its child 0 is flashed on and off by the hallucination
    /// coroutines. The field is cleared outside game scenes so it is looked up again in the next
    /// level.
    /// </summary>
    public GameObject Einbildungen;
    /// <summary>
    /// True while EinbildungenStarten is running or was just started. It keeps Update from starting
    /// a second copy.
    /// </summary>
    public bool EinbildungenGestartet;

    /// <summary>
    /// Disabled every frame while the player is dead in a game scene. RPC_Tod and the menu revive
    /// turn it back on.
    /// </summary>
    public Collider SpielerCollider;

    /// <summary>
    /// Waits 0.2 s of unscaled real time, then moves the player to an object named "PlayerSpawner",
    /// which must exist in the scene by then. Start and OnSceneFinishedLoading both use it.
    /// </summary>
    public IEnumerator TeleportZumSpawnSpieler()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        PlayerSpawn = GameObject.Find("PlayerSpawner");

        transform.position = PlayerSpawn.transform.position;
    }

    /// <summary>
    /// Its signature matches the SceneManager.sceneLoaded callback, and it restarts the delayed
    /// teleport to the spawner.
    /// </summary>
    private void OnSceneFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        StartCoroutine(TeleportZumSpawnSpieler());
    }

    /// <summary>
    /// Fills Cam early so that later code that sets Cam.cullingMask, such as AusblendenMP, has a
    /// camera to write to.
    /// </summary>
    private void Awake()
    {
        Cam = Kamera.transform.GetComponent<Camera>();
    }

    /// <summary>
    /// The order of steps matters. PV must be assigned before AusblendenMP, NamenAnpassen and
    /// OutfitAnpassen, because all three send RPCs or check PV.IsMine. DontDestroyOnLoad keeps this
    /// player alive across level loads, which is why Update has to reset state per scene.
    /// </summary>
    private void Start()
    {
        Cam = Kamera.transform.GetComponent<Camera>();

        PlayerSpawn = GameObject.Find("PlayerSpawner");
        // Keeps this object through scene loads, so HP, Kontostand and Angst carry over between
        // levels until Update resets them.
        DontDestroyOnLoad(gameObject);

        StartCoroutine(TeleportZumSpawnSpieler());

        // Starts at full health. Update's death check fires at 0 or below.
        HP = 100;

        PV = GetComponent<PhotonView>();

        // Child 1 holds Mausblick and the first-person camera rig used by Sterben and the revive
        // code.
        transform.GetChild(1).gameObject.SetActive(true);

        // Runs only on the owning client. It picks the layer from the current player count and
        // sets the camera culling mask.
        AusblendenMP();

        PhotonNetzwerk = GameObject.Find("PhotonNetzwerk");


        //If Level Wechsel done:
        if (GameObject.Find("RoomController").transform.GetComponent<PhotonRoom>().Lade_Geld > 0)
        {
            // A positive Lade_Geld means a level change carried money over, so the balance is
            // taken from it. For example, Lade_Geld 1200 and Kontostand 700 give 1200. Otherwise a
            // zero balance is seeded to 700 and a non-zero balance is kept.
            if(Kontostand != GameObject.Find("RoomController").transform.GetComponent<PhotonRoom>().Lade_Geld)
            {
                Kontostand = GameObject.Find("RoomController").transform.GetComponent<PhotonRoom>().Lade_Geld;
            }
        }
        else
        {
            if(Kontostand == 0)
            {
                Kontostand = 700;
            }
        }

        // Applies the chosen language through the level-selection newspaper.
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().SpracheGewähltFK();
        // Adds this player's camera to the shared list. Nothing here checks for duplicates or
        // removes it again.
        GameObject.Find("AlleSpielerCams").transform.GetComponent<AddToAdvancedRenderSystem>().AlleKameras.Add(Kamera.transform.GetComponent<Camera>());
        // Buffered, so players who join later also receive this name.
        NamenAnpassen();

        // Only the owning client's instance writes its name as LokalName. Remote copies skip this.
        if(GetComponent<PhotonView>().IsMine && GameObject.Find("JoinOverlayObj"))
        {
            GameObject.Find("JoinOverlayObj").transform.GetComponent<JoinOverlay>().LokalName = Spielername;
        }

        OutfitAnpassen();

        // Resends the name after a short delay and retries until the name sign is non-empty.
        StartCoroutine(NamenSenden());

        // The Contains check keeps each name at most once in the join overlay's waiting list.
        // Since this runs on every client's copy, each copy would otherwise add it again.
        if(GameObject.Find("JoinOverlayObj") && !GameObject.Find("JoinOverlayObj").transform.GetComponent<JoinOverlay>().Warteliste.Contains(Spielername))
        {
            GameObject.Find("JoinOverlayObj").transform.GetComponent<JoinOverlay>().Warteliste.Add(Spielername);
        }

        // Applies the host's car colour.
        GameObject.Find("Autofarbe").transform.GetComponent<AutoFarbe>().HostFarbeAnwenden();
    }

    /// <summary>
    /// Moves to the "PlayerSpawnTP" object at once, then yields for 5 s before ending.
    /// </summary>
    private IEnumerator TeleportZumSpawnSpielerTP()
    {
        transform.position = GameObject.Find("PlayerSpawnTP").transform.position;
        yield return new WaitForSeconds(5);
    }

    /// <summary>
    /// Static and without parameters, so it can be used as a UnityAction. Update binds it to the
    /// quit button.
    /// </summary>
    public static void ExitGame()
    {
        Application.Quit();  
    }

    /// <summary>
    /// Only waits 5 s and then ends.
    /// </summary>
    IEnumerator SzenenWechsel()
    {
        yield return new WaitForSeconds(5f);
    }


    #region RPC
    #region Schaden, Heilung
    /// <summary>
    /// Sent to all clients, but only the owning client shows the effect. If the effect is already
    /// active, turning it off and on in the same call makes Unity run its disable and enable again,
    /// so a new hit restarts the effect instead of being ignored.
    /// </summary>
    [PunRPC]
    public void RPC_AktiviereDamageObj()
    {
        if (transform.GetComponent<PhotonView>().IsMine)
        {
            if (!DamageObj.activeSelf)
            {
                DamageObj.SetActive(true);
            }
            else
            {
                DamageObj.SetActive(false);
                DamageObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Broadcasts the hit effect. Every client receives the RPC and only the owner acts on it.
    /// </summary>
    public void AktiviereDamageObj()
    {
        PV.RPC("RPC_AktiviereDamageObj", RpcTarget.AllViaServer);
    }
    #endregion

    #region Tod

    /// <summary>
    /// Runs on every client and writes that client's copy of the ghost. Sterben passes an Abzug of
    /// 20 to 49, so AggroLevel is set to between 51 and 80. It also sets the ghost to check again
    /// which players are in the house.
    /// </summary>
    [PunRPC]
    public void RPC_JagdbeendenTot(int Abzug)
    {
        GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().AggroLevel = 100 - Abzug;
        GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().SpielerImHausNachgucken = true;
    }

    /// <summary>
    /// Waits 2 s, then drops every item in the inventory list at DropZiel, each raised by its own
    /// height offset. If the corpse does not exist yet, the coroutine starts itself again and waits
    /// another 2 s. Gegenstände_Drop is set after one full pass, so later calls do nothing until
    /// the flag is reset.
    /// </summary>
    public IEnumerator DropAlles(Vector3 DropZiel)
    {
        yield return new WaitForSeconds(2);

        if (!Gegenstände_Drop)
        {
            if (Tot != null)
            {
                //Taschenlampe
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Taschenlampe"))
                {
                    // Each item gets a different height above the drop point, so the dropped
                    // objects do not start inside each other. The flashlight sits 0.2 above
                    // DropZiel.
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.2f, DropZiel.z);

                    // Items without a charge or ammo count pass the fixed value 666 instead of an
                    // ObjektFunktion.Munition value.
                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Taschenlampe", transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe, 666, false, true, ZiellocationDrop, 0);
                }

                //Flinte
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Flinte"))
                {
                    // The shotgun is the only item that passes a MunitionsArt. Both its ammo count
                    // and ammo type are read from the first-person model Ego_Flinte.
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.25f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Flinte", transform.GetComponent<SteuerungInventar>().Außen_Flinte, transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, transform.GetComponent<SteuerungInventar>().Ego_Flinte.transform.GetComponent<ObjektFunktion>().MunitionsArt);
                }

                //BMelder
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("BMelder"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.1f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("BMelder", transform.GetComponent<SteuerungInventar>().Außen_BMelder, transform.GetComponent<SteuerungInventar>().Ego_BMelder.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Salz
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Salz"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.15f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Salz", transform.GetComponent<SteuerungInventar>().Außen_Salz, transform.GetComponent<SteuerungInventar>().Ego_Salz.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Kreide
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Kreide"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.175f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Kreide", transform.GetComponent<SteuerungInventar>().Außen_Kreide, transform.GetComponent<SteuerungInventar>().Ego_Kreide.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //EMF
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("EMF"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.05f, DropZiel.z);

                    // EMF has the lowest offset of the items, 0.05 above DropZiel.
                    transform.GetComponent<SteuerungInventar>().DropGegenstand("EMF", transform.GetComponent<SteuerungInventar>().Außen_EMF, 666, false, true, ZiellocationDrop, 0);
                }

                //Thermo
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Thermo"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.225f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Thermo", transform.GetComponent<SteuerungInventar>().Außen_Thermo, 666, false, true, ZiellocationDrop, 0);
                }

                //FZ
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("FZ"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.275f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("FZ", transform.GetComponent<SteuerungInventar>().Außen_FZ, transform.GetComponent<SteuerungInventar>().Ego_FZ.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Benzin
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Benzin"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.075f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Benzin", transform.GetComponent<SteuerungInventar>().Außen_Benzin, transform.GetComponent<SteuerungInventar>().Ego_Benzin.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Schaufel
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Schaufel"))
                {
                    // The shovel has the highest offset, 0.28 above DropZiel.
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.28f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Schaufel", transform.GetComponent<SteuerungInventar>().Außen_Schaufel, 666, false, true, ZiellocationDrop, 0);
                }

                //Katana
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Katana"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.17f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Katana", transform.GetComponent<SteuerungInventar>().Außen_Katana, 666, false, true, ZiellocationDrop, 0);
                }

                //Exo
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Exobuch"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.09f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Exobuch", transform.GetComponent<SteuerungInventar>().Außen_Exobuch, 666, false, true, ZiellocationDrop, 0);
                }

                //Radio
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Radio"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.13f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Radio", transform.GetComponent<SteuerungInventar>().Außen_Radio, 666, false, true, ZiellocationDrop, 0);
                }

                //Messer
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Messer"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.19f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Messer", transform.GetComponent<SteuerungInventar>().Außen_Messer, transform.GetComponent<SteuerungInventar>().Ego_Messer.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Weihwasser
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Weihwasser"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.21f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Weihwasser", transform.GetComponent<SteuerungInventar>().Außen_Weihwasser, 666, false, true, ZiellocationDrop, 0);
                }

                //Alk
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Alk"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.22f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Alk", transform.GetComponent<SteuerungInventar>().Außen_Alk, 666, false, true, ZiellocationDrop, 0);
                }

                //Teppich
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Teppich"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.23f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Teppich", transform.GetComponent<SteuerungInventar>().Außen_Teppich, transform.GetComponent<SteuerungInventar>().Ego_Teppich.transform.GetComponent<ObjektFunktion>().Munition, false, true, ZiellocationDrop, 0);
                }

                //Koffer
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("Koffer"))
                {
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.24f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("Koffer", transform.GetComponent<SteuerungInventar>().Außen_Koffer, 666, false, true, ZiellocationDrop, 0);
                }

                //Cam
                if (transform.GetComponent<SteuerungInventar>().Inventar.Contains("VideoCamera"))
                {
                    // The video camera uses the same 0.24 offset as Koffer, so the two can start
                    // at the same height.
                    Vector3 ZiellocationDrop = new Vector3(DropZiel.x, DropZiel.y + 0.24f, DropZiel.z);

                    transform.GetComponent<SteuerungInventar>().DropGegenstand("VideoCamera", transform.GetComponent<SteuerungInventar>().Außen_VideoCam, 666, false, true, ZiellocationDrop, 0);
                }

                //Wichtig:
                Gegenstände_Drop = true;
            }
            else
            {
                // The corpse has not been assigned yet, so the drop is tried again 2 s later with
                // the same target.
                StartCoroutine(DropAlles(DropZiel));
            }
        }
    }

    /// <summary>
    /// Plays the ghost's teleport sound on every client's copy of this player.
    /// </summary>
    public void TeleportSoundFX()
    {
        PV.RPC("RPC_TeleportSoundFX", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_TeleportSoundFX()
    {
        // Uses the ghost reference cached on each client, so Geist must already be set there.
        transform.GetComponent<SteuerungInventar>().Shot_Source.PlayOneShot(Geist.transform.GetComponent<Geist>().TeleportSound);
    }

    /// <summary>
    /// Tries up to 30 random points inside a sphere of the given range around center. Each point is
    /// snapped to the nearest NavMesh position within 1 unit, on any area, and the first one that
    /// hits is returned. If all 30 miss, result is Vector3.zero and the method returns false.
    /// </summary>
    private bool FindNextPointOnNavMesh(Vector3 center, float range, out Vector3 result)
    {
        for (int i = 0; i < 30; i++)
        {
            NavMeshHit hit;

            if (NavMesh.SamplePosition(center + UnityEngine.Random.insideUnitSphere * range, out hit, 1.0f, NavMesh.AllAreas))
            {
                result = hit.position;

                return true;
            }
        }

        result = Vector3.zero;

        return false;
    }

    /// <summary>
    /// Update calls this every frame on the owning client while HP &lt;= 0. TotObjErstellt turns it
    /// into a single run per death. It first stops interactions and clears every held item, then
    /// spawns the corpse, switches the view to the corpse camera, sends the death to all clients,
    /// drops the items and lowers the ghost's aggro.
    /// </summary>
    public void Sterben()
    {



        if (!TotObjErstellt)
        {
            // "Inter_Stop" goes through RPC_Trigger_Animation_Spieler, which first clears every
            // pending Inter_1 to Inter_8 trigger.
            PV.RPC("RPC_Trigger_Animation_Spieler", RpcTarget.AllViaServer, "Inter_Stop");
            transform.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;

            // Turns off the normal, UV and left-hand flashlight states both through the
            // inventory's sync function and its local flags.
            transform.GetComponent<SteuerungInventar>().Soll_An_Funktion("TL_Soll_An", false);
            transform.GetComponent<SteuerungInventar>().Soll_An_Funktion("TL_UV_Soll_An", false);
            transform.GetComponent<SteuerungInventar>().Soll_An_Funktion("TL_Links_Soll_An", false);
            transform.GetComponent<SteuerungInventar>().TL_AN = false;
            transform.GetComponent<SteuerungInventar>().TL_AN_UV = false;
            transform.GetComponent<SteuerungInventar>().TL_InHand_Links = false;

            // A weight of 0 turns off the arm IK constraints, so the arms stop following held-item
            // targets.
            transform.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
            transform.GetComponent<SteuerungInventar>().ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;

            // Sends the cleared inventory state before the models are hidden one by one.
            transform.GetComponent<SteuerungInventar>().InventarInfoSenden();


            // Hides both the third-person (Außen) and first-person (Ego) model of every item, so
            // the dead body holds nothing.
            transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Taschenlampe.SetActive(false);

            transform.GetComponent<SteuerungInventar>().TL_links.SetActive(false);
            transform.GetComponent<SteuerungInventar>().TL_links_aussen.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Flinte.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Flinte.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_EMF.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_EMF.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Salz.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Salz.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Kreide.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Kreide.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_BMelder.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_BMelder.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Thermo.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Thermo.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_FZ.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_FZ.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Benzin.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Benzin.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Schaufel.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Schaufel.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Katana.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Katana.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Exobuch.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Exobuch.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Radio.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Radio.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Weihwasser.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Weihwasser.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Messer.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Messer.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Alk.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Alk.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Teppich.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Teppich.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_Koffer.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_Koffer.SetActive(false);

            transform.GetComponent<SteuerungInventar>().Außen_VideoCam.SetActive(false);
            transform.GetComponent<SteuerungInventar>().Ego_VideoCam.SetActive(false);

            // A player who dies in the Traumland is first teleported back. The corpse is then
            // spawned at the ghost's stored pre-teleport position, using the spawner's rotation.
            if (BereitsTeleportiertTraumland)
            {
                transform.GetComponent<Teleport>().TeleportAusTraumland(Geist.transform.GetComponent<Geist>().PreTeleportPos_Spieler);

                transform.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;

                transform.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                transform.GetComponent<SteuerungInventar>().ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;

                GameObject Spawnpoint = GameObject.Find("PlayerSpawner");

                // Spawns the networked corpse prefab "Tot" from the EigenePreFabs folder, with
                // interest group 0.
                GameObject NeuerTot = PhotonNetwork.Instantiate(Path.Combine("EigenePreFabs", "Tot"), Geist.transform.GetComponent<Geist>().PreTeleportPos_Spieler, Spawnpoint.transform.rotation, 0);

                Tot = NeuerTot;
                TotObjErstellt = true;

                // Makes the local player own the corpse.
                NeuerTot.transform.GetComponent<PhotonView>().TransferOwnership(PhotonNetwork.LocalPlayer);
                // Links the corpse to this player's ViewID and stores the local user's id on it.
                NeuerTot.transform.GetComponent<tot>().ToterSpielerIst(transform.GetComponent<PhotonView>().ViewID);
                NeuerTot.transform.GetComponent<tot>().SpielerTotID = PhotonNetwork.LocalPlayer.UserId;

                NeuerTot.transform.transform.GetChild(0).transform.GetComponent<Camera>().enabled = true;
                NeuerTot.transform.transform.GetChild(0).transform.GetComponent<AudioListener>().enabled = true;

                // Sends the death to every client, which sets gestorben and turns off movement and
                // fall protection there.
                PV.RPC("RPC_Tod", RpcTarget.AllViaServer, true);
                    
                Anim.SetBool("tot", true);


                // Turns off inventory, click and hover input while dead. The menu revive in Update
                // turns them back on.
                transform.GetComponent<SteuerungInventar>().enabled = false;
                transform.GetComponent<Klick>().enabled = false;
                transform.GetComponent<HoverTextSchrift>().enabled = false;

                transform.transform.GetChild(1).transform.GetComponent<Mausblick>().enabled = false;

                transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<Camera>().enabled = false;
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<AudioListener>().enabled = false;

            
                // CheckDrops picks Drop_Ausgewählt. If none is chosen, the items fall at the
                // player's own position.
                DropLocations.transform.GetComponent<DropLocation>().CheckDrops();

                Vector3 DropZiell;

                if (DropLocations.transform.GetComponent<DropLocation>().Drop_Ausgewählt != null)
                {
                    DropZiell = DropLocations.transform.GetComponent<DropLocation>().Drop_Ausgewählt.transform.position;
                }
                else
                {
                    DropZiell = transform.position;
                }

                StartCoroutine(DropAlles(DropZiell));
            }
            else
            {
                // Normal death: the corpse is spawned at the player's own position and rotation.
                // Otherwise the same steps run as in the Traumland branch.
                transform.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;

                transform.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                transform.GetComponent<SteuerungInventar>().ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;

                GameObject NeuerTot = PhotonNetwork.Instantiate(Path.Combine("EigenePreFabs","Tot"), transform.position, transform.rotation, 0);
                NeuerTot.transform.GetComponent<tot>().ToterSpielerIst(transform.GetComponent<PhotonView>().ViewID);
                NeuerTot.transform.GetComponent<tot>().SpielerTotID = PhotonNetwork.LocalPlayer.UserId;
                NeuerTot.transform.transform.GetChild(0).transform.GetComponent<Camera>().enabled = true;
                NeuerTot.transform.transform.GetChild(0).transform.GetComponent<AudioListener>().enabled = true;

                Tot = NeuerTot;
                TotObjErstellt = true;

                NeuerTot.transform.GetComponent<PhotonView>().TransferOwnership(PhotonNetwork.LocalPlayer);

                PV.RPC("RPC_Tod", RpcTarget.AllViaServer, true);

                Anim.SetBool("tot", true);

                transform.GetComponent<SteuerungInventar>().enabled = false;
                transform.GetComponent<Klick>().enabled = false;
                transform.GetComponent<HoverTextSchrift>().enabled = false;

                transform.transform.GetChild(1).transform.GetComponent<Mausblick>().enabled = false;

                transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<Camera>().enabled = false;
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<AudioListener>().enabled = false;

                DropLocations.transform.GetComponent<DropLocation>().CheckDrops();

                Vector3 DropZiell;

                if (DropLocations.transform.GetComponent<DropLocation>().Drop_Ausgewählt != null)
                {
                    DropZiell = DropLocations.transform.GetComponent<DropLocation>().Drop_Ausgewählt.transform.position;
                }
                else
                {
                    DropZiell = transform.position;
                }

                StartCoroutine(DropAlles(DropZiell));
            }

            int AbzugVomAggroLevel;
            // Random.Range with ints excludes the upper bound, so Abzug is 20 to 49.
            AbzugVomAggroLevel = UnityEngine.Random.Range(20, 50);

            PV.RPC("RPC_JagdbeendenTot", RpcTarget.AllViaServer, AbzugVomAggroLevel);
        }
    }

    /// <summary>
    /// Sends the damage to every client. Each copy subtracts it from its own HP, so all copies stay
    /// equal as long as every client gets every call.
    /// </summary>
    public void TakeDamage(int DamageAmount)
    {
        PV.RPC("RPC_TakeDamage", RpcTarget.AllViaServer, DamageAmount);
    }

    /// <summary>
    /// Sends this client's HP to all clients, and each of them overwrites its copy with it.
    /// </summary>
    public void HP_Auslesen_Geist()
    {
        PV.RPC("RPC_HP_Auslesen_Geist", RpcTarget.AllViaServer, HP);
    }

    [PunRPC]
    public void RPC_HP_Auslesen_Geist(int HP_RPC)
    {
        HP = HP_RPC;
    }

    /// <summary>
    /// Fires an Animator trigger on every client's copy. A missing Animator is skipped.
    /// </summary>
    public void SetTrigger(string Trigger)
    {
        PV.RPC("RPC_SetTrigger", RpcTarget.AllViaServer, Trigger);
    }

    [PunRPC]
    public void RPC_SetTrigger(string Trigger)
    {
        if(Anim != null)
        {
            Anim.SetTrigger(Trigger);
        }
    }

    /// <summary>
    /// Stores the room name and passes it to the first-person thermometer, which reads room
    /// temperature from it.
    /// </summary>
    [PunRPC]
    public void RPC_SpielerBetrittRaum(string Raumname)
    {
        Raum = Raumname;
        transform.GetComponent<SteuerungInventar>().Ego_Thermo.transform.GetComponent<ObjektFunktion>().Raum = Raumname;
    }

    /// <summary>
    /// Sent buffered, so a player who joins later replays these calls in order and ends with the
    /// latest room.
    /// </summary>
    public void SpielerBetrittRaum(string Raumname)
    {
        PV.RPC("RPC_SpielerBetrittRaum", RpcTarget.AllBufferedViaServer, Raumname);
    }


    /// <summary>
    /// Runs on every client: plays the hit animation and subtracts the damage with no lower bound.
    /// For example, 100 − 60 − 60 gives −20, which still meets Update's HP &lt;= 0 check. Only the
    /// owning client plays the camera damage effect.
    /// </summary>
    [PunRPC]
    public void RPC_TakeDamage(int RPC_Damage)
    {
        if(Anim != null)
        {
            Anim.SetTrigger("Hit");
        }
        
        HP -= RPC_Damage;

        if (transform.GetComponent<PhotonView>().IsMine)
        {
            AktiveKamera.transform.GetComponent<KameraEffekte>().TakeDMG();
        }
    }

    //2.1. Trigger am Spieler ausführen:

    public void Trigger_Animation_Spieler(string TriggerName)
    {
        // Sends the trigger to all clients so every copy of the player plays the same interaction
        // animation.
        PV.RPC("RPC_Trigger_Animation_Spieler", RpcTarget.AllViaServer, TriggerName);
    }

    /// <summary>
    /// Clears each of Inter_1 to Inter_8 except the one requested, so an earlier trigger that is
    /// still pending cannot fire after this one. For example, "Inter_3" keeps only Inter_3. An
    /// empty name only clears all eight and sets nothing.
    /// </summary>
    [PunRPC]
    public void RPC_Trigger_Animation_Spieler(string TriggerName)
    {
        if (TriggerName != "Inter_1")
        {
            Anim.ResetTrigger("Inter_1");
        }

        if (TriggerName != "Inter_2")
        {
            Anim.ResetTrigger("Inter_2");
        }

        if (TriggerName != "Inter_3")
        {
            Anim.ResetTrigger("Inter_3");
        }

        if (TriggerName != "Inter_4")
        {
            Anim.ResetTrigger("Inter_4");
        }

        if (TriggerName != "Inter_5")
        {
            Anim.ResetTrigger("Inter_5");
        }

        if (TriggerName != "Inter_6")
        {
            Anim.ResetTrigger("Inter_6");
        }

        if (TriggerName != "Inter_7")
        {
            Anim.ResetTrigger("Inter_7");
        }

        if (TriggerName != "Inter_8")
        {
            Anim.ResetTrigger("Inter_8");
        }

        if (TriggerName != "")
        {
            Anim.SetTrigger(TriggerName);
        }
    }

    

    /// <summary>
    /// Applies dead or alive on every client. Fall protection and the CharacterController are set
    /// to the opposite of totbool, and each is changed only if it is currently in the wrong state.
    /// The collider is only turned back on here for revive. Turning it off while dead is done by
    /// Update.
    /// </summary>
    [PunRPC]
    void RPC_Tod(bool totbool)
    {
        Debug.Log("Spieler ist tot: " + PhotonNetwork.LocalPlayer.UserId + " (bool: " + totbool + ")");

        gestorben = totbool;

        transform.GetComponent<MicInput>().SpielerTot = totbool;
        
        if(FallSchutz.gameObject.activeSelf == totbool)
        {
            FallSchutz.gameObject.SetActive(!totbool);
        }

        if(transform.GetComponent<CharacterController>().enabled == totbool)
        {
            transform.GetComponent<CharacterController>().enabled = !totbool;
        }

        if (totbool == false)
        {
            SpielerCollider.enabled = true;
        }
    }

    /// <summary>
    /// Receives the owner's layer number. It is buffered by AusblendenMP, so later joiners know
    /// each player's layer.
    /// </summary>
    [PunRPC]
    void RPC_LayerNummerSenden(int LayerNummerRPC)
    {
        LayerNummer = LayerNummerRPC;
    }

    /// <summary>
    /// Sets the name on every client. NamenAnpassen sends it buffered.
    /// </summary>
    [PunRPC]
    public void RPC_NamenAnpassen(string NameDesSpielers)
    {
        Spielername = NameDesSpielers;
    }

    public void NamenAnpassen()
    {
        PV.RPC("RPC_NamenAnpassen", RpcTarget.AllBufferedViaServer, Spielername);
    }

    //3. Kleidung und Fähigkeiten synchronisieren:

    //3.1 Kleidung:

    [PunRPC]
    public void RPC_OutfitAnpassen(int OutfitNummer, int Geschlecht)
    {
        // OutfitNummer n from 1 to 24 turns on only the n-th of the 24 flags. For example, 3 sets
        // the third argument true and all the others false. Any other value matches no branch and
        // leaves the clothing unchanged.
        transform.GetComponent<movementplayer>().Geschlecht = Geschlecht;
        transform.GetComponent<Steuerrung>().OutfitNummer = OutfitNummer;

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 1)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 2)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 3)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 4)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 5)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 6)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 7)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 8)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 9)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 10)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 11)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 12)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 13)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 14)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 15)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 16)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 17)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 18)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 19)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 20)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 21)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 22)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 23)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false);
        }

        if (transform.GetComponent<Steuerrung>().OutfitNummer == 24)
        {
            transform.GetComponent<Steuerrung>().Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true);
        }
    }

    public void OutfitAnpassen()
    {
        // Only the owner sends its outfit and gender, buffered, so every client and every later
        // joiner shows the same clothing.
        if (PV.IsMine)
        {
            PV.RPC("RPC_OutfitAnpassen", RpcTarget.AllBufferedViaServer, transform.GetComponent<Steuerrung>().OutfitNummer, transform.GetComponent<movementplayer>().Geschlecht);
        }
    }

    //3.3 Fähigkeiten:

    public void ExperteFeuerzeug()
    {
        // Runs only on the owning client. It raises the saved expert counter for the current ghost
        // type by one, up to 30: a stored 29 becomes 30 and a stored 30 stays. Ghost types other
        // than the five listed change nothing, and int.Parse throws if a stored value is not a
        // number.
        if (PV.IsMine)
        {
            Geist = GameObject.FindGameObjectWithTag("Geist").gameObject;

            if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Geist")
            {
                if (int.Parse(DataToSave.Load("Experte_Geist", "0")) < 30)
                {
                    int value = int.Parse(DataToSave.Load("Experte_Geist", "0"));

                    DataToSave.Save("Experte_Geist", (value + 1).ToString());
                }
            }

            if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Poltergeist")
            {
                if (int.Parse(DataToSave.Load("Experte_Poltergeist", "0")) < 30)
                {
                    int value = int.Parse(DataToSave.Load("Experte_Poltergeist", "0"));

                    DataToSave.Save("Experte_Poltergeist", (value + 1).ToString());
                }
            }

            if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Wiedergänger")
            {
                if (int.Parse(DataToSave.Load("Experte_Wiedergaenger", "0")) < 30)
                {
                    int value = int.Parse(DataToSave.Load("Experte_Wiedergaenger", "0"));

                    DataToSave.Save("Experte_Wiedergaenger", (value + 1).ToString());
                }
            }

            if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Buruburu")
            {
                if (int.Parse(DataToSave.Load("Experte_Buruburu", "0")) < 30)
                {
                    int value = int.Parse(DataToSave.Load("Experte_Buruburu", "0"));

                    DataToSave.Save("Experte_Buruburu", (value + 1).ToString());
                }
            }

            if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Phantom")
            {
                if (int.Parse(DataToSave.Load("Experte_Phantom", "0")) < 30)
                {
                    int value = int.Parse(DataToSave.Load("Experte_Phantom", "0"));

                    DataToSave.Save("Experte_Phantom", (value + 1).ToString());
                }
            }
        }
    }
    #endregion

    #region Ausblenden

    /// <summary>
    /// Runs only on the owner. It counts the tagged players to pick a layer from 20 (first player)
    /// to 25 (sixth) and moves this whole hierarchy onto that layer. It then moves the inventory
    /// subtree to LayerNummer + 6, which is 26 to 31, and sets a fixed culling mask for that layer
    /// on Cam.
    /// </summary>
    public void AusblendenMP()
    {
        if (PV.IsMine)
        {

            AlleSpieler = GameObject.FindGameObjectsWithTag("Player");

            Spielerzahl = AlleSpieler.Length;

            LayerNummer = 19 + Spielerzahl;

            // Sent buffered, so every client, including later joiners, stores this player's layer.
            PV.RPC("RPC_LayerNummerSenden", RpcTarget.AllBufferedViaServer, LayerNummer);

            Spieler1 = LayerMask.GetMask("Spieler1");
            Spieler2 = LayerMask.GetMask("Spieler2");
            Spieler3 = LayerMask.GetMask("Spieler3");
            Spieler4 = LayerMask.GetMask("Spieler4");
            Spieler5 = LayerMask.GetMask("Spieler5");
            Spieler6 = LayerMask.GetMask("Spieler6");



            EigenerCharacter = gameObject.transform.GetChild(0).gameObject;

            // Marks the owner's own player. Update sets this flag false on the other players'
            // local copies.
            Unsichtbar = true;

            // Passing true to GetComponentsInChildren includes inactive children, so objects that
            // are turned on later are already on the right layer.
            Transform[] allChildren = GetComponentsInChildren<Transform>(true);

            foreach (Transform child in allChildren)
            {
                child.gameObject.layer = LayerNummer;
            }

            // Each of the six layers has its own fixed culling mask. The inventory is relayered
            // after the hierarchy loop, so wherever the inventory lies under this object it ends
            // up on LayerNummer + 6, not on the player layer.
            if (LayerNummer == 20)
            {
                Cam.cullingMask = 132400951;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {

                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 21)
            {
                Cam.cullingMask = 198461239;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 22)
            {
                Cam.cullingMask = 330581815;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {

                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 23)
            {
                Cam.cullingMask = 594822967;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {

                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 24)
            {
                Cam.cullingMask = 1123305271;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 25)
            {
                Cam.cullingMask = -2114697417;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }
        }
    }

    /// <summary>
    /// Reapplies the normal mask and inventory layer for the stored LayerNummer without counting
    /// players or relayering the body again. Update uses it to undo GeistSehenDurchAlk.
    /// </summary>
    public void AusblendenMP_NachAlk()
    {
        if (PV.IsMine)
        {
            if (LayerNummer == 20)
            {
                Cam.cullingMask = 132400951;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 21)
            {
                Cam.cullingMask = 198461239;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 22)
            {
                Cam.cullingMask = 330581815;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 23)
            {
                Cam.cullingMask = 594822967;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 24)
            {
                Cam.cullingMask = 1123305271;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }

            if (LayerNummer == 25)
            {
                Cam.cullingMask = -2114697417;
                AktiveKamera = Kamera;

                Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

                foreach (Transform ild in ieren)
                {
                    ild.gameObject.layer = LayerNummer + 6;
                }
            }
        }
    }

    /// <summary>
    /// Same shape as AusblendenMP_NachAlk, but with a second set of culling masks, one per layer,
    /// used while the ghost is visible. It does not check PV.IsMine itself; its callers in Update
    /// run only on the owning client.
    /// </summary>
    public void GeistSehenDurchAlk()
    {
        if (LayerNummer == 20)
        {
            Cam.cullingMask = 132433719;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }

        if (LayerNummer == 21)
        {
            Cam.cullingMask = 198494007;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }

        if (LayerNummer == 22)
        {
            Cam.cullingMask = 330614583;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }

        if (LayerNummer == 23)
        {
            Cam.cullingMask = 594855735;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }

        if (LayerNummer == 24)
        {
            Cam.cullingMask = 1123338039;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }

        if (LayerNummer == 25)
        {
            Cam.cullingMask = -2114664649;
            AktiveKamera = Kamera;

            Transform[] ieren = Inventar.GetComponentsInChildren<Transform>(true);

            foreach (Transform ild in ieren)
            {
                ild.gameObject.layer = LayerNummer + 6;
            }
        }
    }

    #endregion

    /// <summary>
    /// Waits 0.1 s, sends the name to all clients buffered, then after 1 s copies it onto the name
    /// sign. While the sign is still empty the whole coroutine starts again, and each retry buffers
    /// one more RPC.
    /// </summary>
    IEnumerator NamenSenden()
    {
        yield return new WaitForSeconds(0.1f);
        PV.RPC("RPC_NameDesSpielersSenden", RpcTarget.AllBufferedViaServer, Spielername);
        yield return new WaitForSeconds(1f);
        NamensSchild.text = Spielername;

        if(NamensSchild.text == "")
        {
            StartCoroutine(NamenSenden());
        }
    }

    /// <summary>
    /// Receives the name on every client and overwrites Spielername.
    /// </summary>
    [PunRPC]
    void RPC_NameDesSpielersSenden(string RPC_NameDSpielers)
    {
        Spielername = RPC_NameDSpielers;
    }

    /// <summary>
    /// Only in game scenes. It flashes the hallucination object three times: 0.3 s on, 5 s off, 2 s
    /// on, 10 s off, 5 s on, 10 s off, which is 32.3 s in all. While menus are open each flash
    /// stays off. At the end it clears EinbildungenGestartet, so Update starts it again if fear is
    /// still at or above 100.
    /// </summary>
    public IEnumerator EinbildungenStarten()
    {
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "Loading" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
        {
            if (Einbildungen == null)
            {
                Einbildungen = GameObject.Find("Einbildungen");
            }

            if (Einbildungen != null)
            {
                if(transform.GetComponent<Steuerrung>().MenüsOffen == false)
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(0.3f);
                Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                yield return new WaitForSeconds(5f);

                if (transform.GetComponent<Steuerrung>().MenüsOffen == false)
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(2f);
                Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                yield return new WaitForSeconds(10f);

                if (transform.GetComponent<Steuerrung>().MenüsOffen == false)
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(5f);
                Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                yield return new WaitForSeconds(10f);
            }
        }
        else
        {
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        EinbildungenGestartet = false;
    }
    /// <summary>
    /// Stops the running EinbildungenStarten by name; this works because Update starts it with the
    /// string overload. It then shows one short closing flash (0.3 s off, 1 s on, then off). The
    /// flash is skipped while menus are open.
    /// </summary>
    public IEnumerator EinbildungenBeenden()
    {
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "Loading" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
        {
            StopCoroutine("EinbildungenStarten");

            if (Einbildungen == null)
            {
                Einbildungen = GameObject.Find("Einbildungen");
            }

            if (Einbildungen != null)
            {
                Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                yield return new WaitForSeconds(0.3f);
                if (transform.GetComponent<Steuerrung>().MenüsOffen == false)
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(1f);
                Einbildungen.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            yield return null;
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Adds fear only while it is below 100, and the result is not capped. For example, 95 + 20
    /// gives 115, after which further calls add nothing until fear falls below 100.
    /// </summary>
    public void SpielerKriegtAngst(float AngstDazu)
    {
        if (Angst < 100)
        {
            Angst = Angst + AngstDazu;
        }
    }

    /// <summary>
    /// If AktiveKamera is unset, it uses child index LayerNummer − 19, so layer 20 takes child 1
    /// and layer 25 takes child 6. It also restarts NamenSenden.
    /// </summary>
    IEnumerator AktiveCamFinden()
    {
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(NamenSenden());
        if (AktiveKamera == null)
        {
            if (LayerNummer == 20)
            {
                AktiveKamera = transform.GetChild(1).gameObject;
            }

            if (LayerNummer == 21)
            {
                AktiveKamera = transform.GetChild(2).gameObject;
            }

            if (LayerNummer == 22)
            {
                AktiveKamera = transform.GetChild(3).gameObject;
            }

            if (LayerNummer == 23)
            {
                AktiveKamera = transform.GetChild(4).gameObject;
            }

            if (LayerNummer == 24)
            {
                AktiveKamera = transform.GetChild(5).gameObject;
            }

            if (LayerNummer == 25)
            {
                AktiveKamera = transform.GetChild(6).gameObject;
            }
        }
    }
    #endregion

    #region Verlassen des Levels;

    /// <summary>
    /// Reaches every client, but only the client that owns the view with the kicked ViewID leaves
    /// through the pause menu.
    /// </summary>
    [PunRPC]
    public void RPC_LeaveLobby_Kick_Remote(int PlayerToBeKicked_ViewID)
    {
        if (PV.ViewID == PlayerToBeKicked_ViewID && PV.IsMine)
        {
            GameObject.Find("PauseHUD").transform.GetComponent<Pause>().LeaveLobbyPause();
        }
    }
    #endregion

    /// <summary>
    /// Sends every client that is not in offline mode offline through PhotonLobby.
    /// </summary>
    public void AlleVerlassenPause()
    {
        GetComponent<PhotonView>().RPC("RPC_AlleVerlassenPause", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_AlleVerlassenPause()
    {
        if (!PhotonNetwork.OfflineMode)
        {
            GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().OfflineGehen();
        }
    }

    #region Kick
    /// <summary>
    /// Sends the kick to every client; the receiving method filters by ViewID and ownership.
    /// </summary>
    public void LeaveLobby_Kick_Remote(int PlayerToBeKicked_ViewID)
    {
        PV.RPC("RPC_LeaveLobby_Kick_Remote", RpcTarget.AllViaServer, PlayerToBeKicked_ViewID);
    }
    #endregion

    public static void TestButton()
    {
    }

    /// <summary>
    /// Runs every frame. Branches by scene: menu scenes revive and reset, game scenes run fear,
    /// ghost visibility and room tracking, and other scenes clear per-level state. The death check,
    /// volume layers, quit button and hiding of other players run in every scene.
    /// </summary>
    void Update()
    {
        // In the two menu scenes the owner is revived once the results screen closes, and a low
        // balance is topped up.
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (PV == null)
            {
                PV = GetComponent<PhotonView>();
            }
            else
            {
                if (PV.IsMine)
                {
                    if(gestorben == true)
                    {
                        if (!SpielerCollider.enabled)
                        {
                            SpielerCollider.enabled = true;
                        }

                        // Revival waits until child 0 of "Fazit" is hidden, so the player stays
                        // dead while the results are still shown.
                        if (!GameObject.Find("Fazit").transform.GetChild(0).gameObject.activeSelf)
                        {
                            // Undoes Sterben: sends alive to all clients, clears the one-shot
                            // death guard and turns input and the first-person camera back on.
                            PV.RPC("RPC_Tod", RpcTarget.AllViaServer, false);
                            TotObjErstellt = false;
                            Anim.SetBool("tot", false);

                            transform.GetComponent<SteuerungInventar>().enabled = true;
                            transform.GetComponent<Klick>().enabled = true;
                            transform.GetComponent<HoverTextSchrift>().enabled = true;

                            transform.transform.GetChild(1).transform.GetComponent<Mausblick>().enabled = true;

                            transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<Camera>().enabled = true;
                            transform.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform.GetComponent<AudioListener>().enabled = true;
                        }
                    }

                    // After a level, reapplies the normal culling mask in case the ghost-visible
                    // one was still active, then clears the flag.
                    if(alkoholisiert == true)
                    {
                        AusblendenMP_NachAlk();

                        alkoholisiert = false;
                    }
                }
            }

            // Runs on every copy, not only the owner, and clears the drunk flag on the camera
            // rig's Animator.
            if(transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().GetBool("betrunken"))
            {
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().SetBool("betrunken", false);
            }

            // Pays once per menu visit. For example, a balance of 40 becomes 150 and the flag
            // blocks a second payment until a non-menu scene is active.
            if (Kontostand <= 50 && !Hartz4Ausgezahlt)
            {
                Kontostand = 150;
                Hartz4Ausgezahlt = true;
            }
        }
        else
        {

            if (Hartz4Ausgezahlt)
            {
                Hartz4Ausgezahlt = false;
            }
        }

        if (SceneManager.GetActiveScene().name == "Loading")
        {
            if(TP_Nach_LVL_Wechsel)
            {
                TP_Nach_LVL_Wechsel = false;
            }
        }

        // Only the owner dies here, and only outside the menu scenes. Sterben is called every
        // frame but runs its body once per death.
        if (HP <= 0)
        {
            if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
            {
                if (PV.IsMine)
                {
                    Sterben();
                }
            }
        }

        // AusblendenMP moves this whole hierarchy to the player layer, so any volume under it is
        // set back to layer 0 here each frame.
        if(AngstVolume.transform.gameObject.layer != 0)
        {
            AngstVolume.transform.gameObject.layer = 0;
        }

        if(KaltVolume.transform.gameObject.layer != 0)
        {
            KaltVolume.transform.gameObject.layer = 0;
        }

        // Fear rules for a living owner in a game scene. Being drunk sets fear to 0, and being
        // outside (empty room or "Draußen") lowers it by 5 per second. Inside, a Buruburu in the
        // same room adds 1 per second. Otherwise a dark room adds 1/3 per second and a lit room
        // removes 5 per second. For example, 30 s in a dark room adds 10.
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "Loading" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
        {
            if (PV.IsMine)
            {
                if (!gestorben)
                {
                    if(BesoffenObj == null)
                    {
                        BesoffenObj = GameObject.Find("PostProcessing");
                    }
                    else
                    {
                        if (!BesoffenObj.transform.GetComponent<besoffen>().betrunken)
                        {
                            if (Raum != "" && Raum != "Draußen")
                            {
                                if (Geist == null)
                                {
                                    Geist = GameObject.FindGameObjectWithTag("Geist");
                                }

                                if (Geist != null)
                                {
                                    if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Buruburu")
                                    {
                                        if (GeistInDeinemZimmer)
                                        {
                                            if (Angst < 100)
                                            {
                                                Angst += 1 * Time.deltaTime;
                                            }
                                        }
                                        else
                                        {
                                            if (ZimmerObj != null)
                                            {
                                                if (!ZimmerObj.transform.GetComponent<Zimmer>().LichtImZimmerAn)
                                                {
                                                    if (Angst < 100)
                                                    {
                                                        Angst += 1 * Time.deltaTime / 3f;
                                                    }
                                                }
                                                else
                                                {
                                                    if (Angst > 0)
                                                    {
                                                        Angst -= 5 * Time.deltaTime;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (ZimmerObj != null)
                                        {
                                            if (!ZimmerObj.transform.GetComponent<Zimmer>().LichtImZimmerAn)
                                            {
                                                if (Angst < 100)
                                                {
                                                    Angst += 1 * Time.deltaTime / 3f;
                                                }
                                            }
                                            else
                                            {
                                                if (Angst > 0)
                                                {
                                                    Angst -= 5 * Time.deltaTime;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Angst > 0)
                                {
                                    Angst -= 5 * Time.deltaTime;
                                }
                            }
                        }
                        else
                        {
                            if (Angst > 0)
                            {
                                Angst = 0;
                            }
                        }
                    }
                }
                else
                {
                    // Death sets fear back to 0.
                    if (Angst > 0)
                    {
                        Angst = 0;
                    }
                }

                // Every rise of 10 since the last step gives the ghost 10 power and moves the
                // buffer to the current value. For example, a buffer of 20 and Angst reaching
                // 30.01 call GeistKriegtMacht(10) and store 30.01.
                if (Angst - Angst_Buffer >= 10)
                {
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    if (Geist != null)
                    {
                        Geist.transform.GetComponent<Geist>().GeistKriegtMacht(10);
                    }

                    Angst_Buffer = Angst;
                }

                // A drop of 10 since the last step takes 10 power away in the same way.
                if (Angst - Angst_Buffer <= -10)
                {
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    if (Geist != null)
                    {
                        Geist.transform.GetComponent<Geist>().GeistVerliertMacht(10);
                    }

                    Angst_Buffer = Angst;
                }

                // From 75 fear the fear volume fades in as (Angst − 75) / 75. So 75 gives 0, 90
                // gives 0.2, 100 gives about 0.33, and 115 gives about 0.53. With menus open the
                // else branch sets the weight to 0 and ends the hallucinations.
                if (Angst >= 75 && !transform.GetComponent<Steuerrung>().MenüsOffen)
                {
                    float SharpMenge = (Angst - 75) / 75;

                    if(AngstVolume.weight != SharpMenge)
                    {
                        AngstVolume.weight = SharpMenge;
                    }

                    if (Einbildungen == null)
                    {
                        Einbildungen = GameObject.Find("Einbildungen");
                    }

                    // At 100 or more a single hallucination run starts. Between 75 and 100 a
                    // running one is stopped and the closing flash plays.
                    if (Angst >= 100)
                    {
                        if (!EinbildungenGestartet)
                        {
                            StartCoroutine("EinbildungenStarten");
                            EinbildungenGestartet = true;
                        }
                    }
                    else
                    {
                        if (EinbildungenGestartet)
                        {
                            StopCoroutine("EinbildungenStarten");
                            StartCoroutine(EinbildungenBeenden());
                            EinbildungenGestartet = false;
                        }
                    }
                }
                else
                {
                    if (AngstVolume.weight != 0)
                    {
                        AngstVolume.weight = 0;
                    }

                    if (EinbildungenGestartet)
                    {
                        StopCoroutine("EinbildungenStarten");
                        StartCoroutine(EinbildungenBeenden());
                        EinbildungenGestartet = false;
                    }
                }

                if (WarteAufSpieler_Obj == null)
                {
                    WarteAufSpieler_Obj = GameObject.Find("WarteAufSpieler");
                }
                else
                {
                    // While the waiting screen shows, the player reports ready by name every
                    // frame.
                    if (WarteAufSpieler_Obj.transform.GetChild(0).gameObject.activeSelf)
                    {
                        WarteAufSpieler_Obj.transform.GetComponent<WarteAufSpieler>().SpielerReady(Spielername);
                    }
                }

                if (Geist == null)
                {
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }
                else
                {
                    // At or above the ghost's visibility threshold the ghost-visible mask is
                    // applied once. Below it, unless the ghost has its Alk flag, the normal mask
                    // is restored.
                    if (Geist.transform.GetComponent<Geist>().AggroLevel >= Geist.transform.GetComponent<Geist>().AbWannSichtbar)
                    {
                        if (!siehtGeist)
                        {
                            GeistSehenDurchAlk();

                            siehtGeist = true;
                        }
                    }
                    else if (!Geist.transform.GetComponent<Geist>().Alk)
                    {
                        if (siehtGeist)
                        {
                            AusblendenMP_NachAlk();

                            siehtGeist = false;
                        }
                    }

                    //Nach Alk:
                    if (alkoholisiert && !siehtGeist && Geist.transform.GetComponent<Geist>().AggroLevel >= 100)
                    {
                        // A drunk player also sees the ghost once aggro reaches 100, even if the
                        // threshold above is higher.
                        if (!siehtGeist)
                        {
                            GeistSehenDurchAlk();

                            siehtGeist = true;
                        }
                    }
                    // Hiding here is for the creature only drunk players see; the others follow the
                    // threshold above.
                    else if (Geist.transform.GetComponent<Geist>().Alk)
                    {
                        if (Geist.transform.GetComponent<Geist>().AggroLevel < 100)
                        {
                            if (siehtGeist)
                            {
                                AusblendenMP_NachAlk();

                                siehtGeist = false;
                            }
                        }

                        if (!alkoholisiert)
                        {
                            if (siehtGeist)
                            {
                                AusblendenMP_NachAlk();

                                siehtGeist = false;
                            }
                        }
                    }
                }
            }

            // From here the code runs on every copy of the player, not only the owner's, because
            // Raum is synced to all clients by RPC.
            if (Geist == null)
            {
                Geist = GameObject.FindGameObjectWithTag("Geist");
            }

            if (AlleRäumeObj == null)
            {
                AlleRäumeObj = GameObject.Find("ZimmerErkennung");
            }

            // When the room name changes, the ghost is told once to check which players are in the
            // house.
            if(Raum_Buffer != Raum)
            {
                Raum_Buffer = Raum;

                if (Geist != null)
                {
                    Geist.transform.GetComponent<Geist>().SpielerImHausNachguckenFnkt();
                }
                else
                {
                    Geist = GameObject.FindGameObjectWithTag("Geist");

                    Geist.transform.GetComponent<Geist>().SpielerImHausNachguckenFnkt();
                }

            }

            // Compares the ghost's current room with this player's room each frame.
            if (AlleRäumeObj.transform.GetComponent<AlleZimmer>().GeistImZimmer == Raum)
                {
                GeistInDeinemZimmer = true;
            }
            else
            {
                GeistInDeinemZimmer = false;
            }

            if (Geist != null)
            {
                GeistReagiertAufTempMinus = Geist.transform.GetComponent<Geist>().MinusGrade;

                // The breath effect needs all five conditions. If any one fails, or no ghost
                // exists, the effect is hidden.
                if (GeistInDeinemZimmer && GeistReagiertAufTempMinus && !BereitsTeleportiertTraumland && !Geist.transform.GetComponent<Geist>().Zerstört && Geist.transform.GetComponent<Geist>().ZeigtBeweise)
                {
                    if (!Hauch.activeSelf)
                    {
                        Hauch.SetActive(true);
                    }
                }
                else
                {
                    if (Hauch.activeSelf)
                    {
                        Hauch.SetActive(false);
                    }
                }
            }
            else
            {
                if (Hauch.activeSelf)
                {
                    Hauch.SetActive(false);
                }
            }

            // While dead, the collider stays off. A drunk effect is cleared by briefly disabling
            // the camera Animator and setting the camera rotation back to identity.
            if (gestorben == true)
            {
                if (SpielerCollider.enabled)
                {
                    SpielerCollider.enabled = false;
                }

                if (GameObject.Find("PostProcessing").transform.GetComponent<besoffen>().betrunken)
                {
                    transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().SetBool("betrunken", false);
                    transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().enabled = false;
                    GameObject.Find("PostProcessing").transform.GetComponent<besoffen>().betrunken = false;
                    transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().enabled = true;
                    transform.transform.GetChild(1).transform.GetChild(1).transform.rotation = new Quaternion(0, 0, 0, 1);
                }
            }
        }
        else
        {
            // Outside the game scenes, per-level state is reset: fear, volume weight,
            // hallucination reference, room names, hit effect and drunk effect.
            if (Angst > 0)
            {
                Angst = 0;
            }

            if(AngstVolume.weight != 0)
            {
                AngstVolume.weight = 0;
            }

            if(Einbildungen != null)
            {
                Einbildungen = null;
            }

            if(EinbildungenGestartet != false)
            {
                EinbildungenGestartet = false;
            }

            if (Raum != "Draußen" || Raum_Buffer != "Draußen")
            {
                Raum = "Draußen";
                Raum_Buffer = "Draußen";
            }

            if (DamageObj.activeSelf)
            {
                DamageObj.SetActive(false);
            }

            if (ZurückInsHauptMenü)
            {
                ZurückInsHauptMenü = false;
            }

            if (GameObject.Find("PostProcessing").transform.GetComponent<besoffen>().betrunken)
            {
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().SetBool("betrunken", false);
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().enabled = false;
                GameObject.Find("PostProcessing").transform.GetComponent<besoffen>().betrunken = false;
                transform.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Animator>().enabled = true;
                transform.transform.GetChild(1).transform.GetChild(1).transform.rotation = new Quaternion(0, 0, 0, 1);
            }

            // Runs only when HP is not 100, so the reset happens once per return. It also clears
            // the drop guard and destroys the corpse.
            if (HP != 100)
            {
                HP = 100;

                Gegenstände_Drop = false;

                if (Tot != null)
                {
                    Destroy(Tot);
                }
            }

            // Hides the breath effect and clears the ghost-in-room flag outside game scenes.
            if (Hauch.activeSelf)
            {
                Hauch.SetActive(false);
            }

            if (GeistInDeinemZimmer)
            {
                GeistInDeinemZimmer = false;
            }
        }

        // Removing the listener before adding it keeps exactly one ExitGame handler on the button,
        // even though this runs every frame.
        if(Inventar != null)
        {
            Inventar.transform.GetChild(2).transform.GetChild(2).transform.GetComponent<Button>().onClick.RemoveListener(ExitGame);
            Inventar.transform.GetChild(2).transform.GetChild(2).transform.GetComponent<Button>().onClick.AddListener(ExitGame);
        }

        // On the owning client, every other player's local copy has its camera rig children, child
        // 2, Mausblick, CharacterController and Klick turned off. Their Unsichtbar flag is set
        // false, so only this client's own player drives a camera and input.
        AndereSpieler = GameObject.FindGameObjectsWithTag("Player");

        if (PV.IsMine)
        {
            foreach (GameObject and in AndereSpieler)
            {
                if (and != this.gameObject)
                {
                    and.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);

                    and.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
                    and.transform.GetChild(1).transform.GetComponent<Mausblick>().enabled = false;
                    and.transform.GetChild(2).gameObject.SetActive(false);
                    and.transform.GetComponent<CharacterController>().enabled = false;
                    and.transform.GetComponent<Klick>().enabled = false;
                    and.transform.GetComponent<Spieler>().Unsichtbar = false;
                }
            }
        }
    }
}
