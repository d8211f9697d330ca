/*
 * Drives a networked player character: it moves a CharacterController from keys and input axes,
 * applies gravity, plays footstep sounds and shows one of 24 character models picked by
 * Geschlecht. Awake and Start fetch the pause menu, its buttons and the other HUD menus from the
 * PhotonLobby component on the "PhotonNetzwerk" object, and Update fetches them again whenever one
 * of them turns null. Update sends a changed Geschlecht to other clients through a buffered RPC
 * and then, on every frame, makes the shown model, Animator and animator controller match it.
 * Input moves the character only when its PhotonView is owned locally, no menu is open and the
 * player is not dead. LateUpdate sets Laufen, which drives the Walk parameter, starts the footstep
 * coroutine and blocks the eight interaction functions that trigger the Inter_ animations.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects Spieler, Steuerrung, SteuerungInventar and PhotonView components on the same GameObject,
/// and the character models under its first child. Most methods below look these components up with
/// GetComponent on each use instead of keeping a reference, so every one of them must exist while
/// this script runs.
/// </summary>
public class movementplayer : MonoBehaviour
{
    /// <summary>
    /// Divisor for the key-driven movement in Update. Start sets it to 1, so with speed 2 a held
    /// Forward key moves 2 units per second, and a value of 2 would halve that to 1. It must not be
    /// zero, because dividing a Vector3 by 0 gives infinite or NaN components.
    /// </summary>
    public int Teilung;
    /// <summary>
    /// Geschlecht indexes this list directly, so it needs all 24 entries. Each group's root is
    /// taken as the parent of its first entry (0, 4, 8, 12, 16, 20), and that parent is switched on
    /// or off together with the group.
    /// </summary>
    public List<GameObject> SpielerCharakter; //0,1,2,3 = Samantha, 4,5,6,7 = Dale, 8,9,10,11 = Ambriel, 12,13,14,15 = Benjamin, 16,17,18,19 = Audrey, 20,21,22,23 Arthur
    /// <summary>
    /// Index of the shown model, 0 to 23, used for both SpielerCharakter and Anims. Dividing by 4
    /// gives the group and the remainder gives the variant, so 13 is group 3 (entries 12 to 15),
    /// variant 1 (entry 13). On remote copies RPC_Geschlecht writes it.
    /// </summary>
    public int Geschlecht;
    /// <summary>
    /// Last value handled by the change branch in Update. When it differs from Geschlecht, that
    /// branch runs once: it sends the RPC and swaps the Animator and the inventory objects.
    /// </summary>
    public int Geschlecht_Buffer;
    /// <summary>
    /// Each entry must carry an InventarAußenFollow component. InventarAußenObjAnpassung passes the
    /// new Geschlecht to every one of them.
    /// </summary>
    public List<GameObject> InventarAußenFollowObjekte;
    public CharacterController controller;
    /// <summary>
    /// One Animator per Geschlecht index. Update reads Anims[Geschlecht], so the list must hold
    /// more entries than the largest index used, or List indexing throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<Animator> Anims;
    /// <summary>
    /// Animator of the model currently shown. Update resets it to Anims[Geschlecht] and sets its
    /// Weiblich bool and controller. The Inter functions read its layer 0 state, and LateUpdate
    /// writes its Walk bool.
    /// </summary>
    public Animator Anim;
    public GameObject Kamera;
    public GameObject Ego_Kamera;
    public GameObject KameraStatisch;
    /// <summary>
    /// Start sets this to the first child of this object, which holds the character models.
    /// </summary>
    public GameObject EigenerCharacter;
    /// <summary>
    /// Replaced in Awake by the first child of PhotonLobby's PausenMenu, the same object that Start
    /// stores in Menu_Pause. Its parent carries the Pause component that PauseMitWarten fills.
    /// </summary>
    public GameObject Pause;
    /// <summary>
    /// Set only in the Inspector. LateUpdate reads activeSelf on it each frame for the local owner,
    /// so it must be assigned, and while it is active no movement or gravity is applied.
    /// </summary>
    public GameObject menu;
    /// <summary>
    /// Start copies Menu_Levelauswahl (PhotonLobby.Zeitung) into this field. LateUpdate skips all
    /// movement and gravity while it is null.
    /// </summary>
    public GameObject LVLAuswahl;
    /// <summary>
    /// Movement in units per second. LateUpdate sets it to 2, or to 2.5 with the Run key held,
    /// unless SpinnenNetz is true, in which case it keeps its last value.
    /// </summary>
    public float speed;
    /// <summary>
    /// While true, LateUpdate leaves speed as it is and forces the Walk parameter to false. Update
    /// clears it in the MainMenu, Loading and MainMenuAfterStart scenes.
    /// </summary>
    public bool SpinnenNetz;
    /// <summary>
    /// Centre of the sphere that LateUpdate tests against groundMask with radius groundDistance to
    /// set isGrounded.
    /// </summary>
    public Transform groundCheck;
    public float groundDistance = 0.4f;
    public LayerMask groundMask;
    public Collider Zone;
    public bool safe;
    /// <summary>
    /// Footstep variant 1, 2 or 3, drawn by Random.Range(1, 4), whose upper bound is exclusive for
    /// ints. Schrittsound matches this value to one of three clips for the current Bodenart.
    /// </summary>
    public float Schritt;
    /// <summary>
    /// True while a movement key is held and no menu is open. It drives the Walk parameter, and
    /// every Interaktionsfunktion does nothing while it is true.
    /// </summary>
    public bool Laufen;
    /// <summary>
    /// Value of Laufen at the last Update. Each time Laufen flips, Update makes one
    /// Trigger_Animation_Spieler call with an empty name.
    /// </summary>
    public bool Laufen_Buffer;
    /// <summary>
    /// Ground type that Schrittsound compares against "Gras", "Innen", "Stein" and "Gummi". Any
    /// other value leaves the AudioSource's previous clip in place, and that clip is played again.
    /// </summary>
    public string Bodenart;
    public GameObject BodenOBJ;
    public AudioSource Ambient; //Normales Ambient
    public AudioClip AmbientClipSafe;
    public AudioClip AmbientClipNotSafe;
    /// <summary>
    /// Schrittsound replaces this source's clip and plays it as a one-shot, but only while the
    /// source is not playing.
    /// </summary>
    public AudioSource SchrittSoundClip; //Schrittsound
    public AudioReverbZone Reverb;
    public Collider SafeZone;
    public Collider GrasZ;
    public Collider HausZ;
    public Collider SteinZ;
    public AudioClip SchrittGras1;
    public AudioClip SchrittGras2;
    public AudioClip SchrittGras3;
    public AudioClip SchrittHaus1;
    public AudioClip SchrittHaus2;
    public AudioClip SchrittHaus3;
    public AudioClip SchrittStein1;
    public AudioClip SchrittStein2;
    public AudioClip SchrittStein3;
    public AudioClip SchrittGummi1;
    public AudioClip SchrittGummi2;
    public AudioClip SchrittGummi3;
    /// <summary>
    /// In scenes whose name contains "Haus", Awake fills this with the PlayerSpawner object and
    /// copies its position and rotation onto the player.
    /// </summary>
    public GameObject SpawnNachLVLWechsel;
    /// <summary>
    /// Controller for the groups at indices 0 to 3, 8 to 11 and 16 to 19; Update sets Weiblich to
    /// true together with it.
    /// </summary>
    public AnimatorOverrideController AnimOverride;
    /// <summary>
    /// Controller for the groups at indices 4 to 7, 12 to 15 and 20 to 23; Update sets Weiblich to
    /// false together with it.
    /// </summary>
    public RuntimeAnimatorController AnimStandard;

    /// <summary>
    /// Result of the ground sphere test, refreshed in each LateUpdate before gravity is applied.
    /// </summary>
    private bool isGrounded;
    /// <summary>
    /// Only the y component is used. It builds up gravity and is passed to a second
    /// controller.Move, separate from the horizontal step.
    /// </summary>
    private Vector3 velocity;
    /// <summary>
    /// Equals -19.62, twice standard gravity. LateUpdate adds gravity * deltaTime to velocity.y
    /// each frame, for example -0.3924 per frame at 50 frames per second.
    /// </summary>
    public float gravity = -9.81f * 2;

    /// <summary>
    /// Starts interaction animation 1 only while the player is standing. Nothing happens while
    /// Laufen is true, while layer 0 is in BasicMotions@Walk01, or while Dance01 is already the
    /// current state, so calling it again does not restart the dance. The seven functions below
    /// follow the same pattern, each with its own number.
    /// </summary>
    public void Interaktionsfunktion_1()
    {
        // "(Walk01 || Dance01) == false" is true only when neither of these states is current.
        // During Dance03, for example, the check passes, and the inner test below sends Inter_Stop
        // before Inter_1.
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01")) == false)
        {
            // True when layer 0 is in any of the eight dance states except Dance01. The trailing
            // "== true" binds only to the Dance08 test and does not change the result. In that
            // case Inter_Stop is passed to Spieler before Inter_1.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Animator triggers stay set until a transition uses them. Clearing the other seven
            // keeps an Inter trigger left over from an earlier call from firing after Inter_1.
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_1");
        }
    }
    /// <summary>
    /// Same pattern for trigger Inter_2. Its dance state is named DancePack@Dance02-01, so the
    /// guard and the stop test look for that name instead of a plain Dance02.
    /// </summary>
    public void Interaktionsfunktion_2()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01")) == false)
        {
            // Inter_Stop is sent only when a different dance state is current, for example Dance01
            // or Dance07.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Resets every Inter trigger except Inter_2, so only the trigger sent next stays set.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_2");
        }
    }
    /// <summary>
    /// Same pattern for Inter_3: it is skipped while walking or while DancePack@Dance03 plays, and
    /// any other dance state gets Inter_Stop first.
    /// </summary>
    public void Interaktionsfunktion_3()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03")) == false)
        {
            // Any dance other than Dance03 counts as a different dance here and causes the
            // Inter_Stop call.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears Inter_1, Inter_2 and Inter_4 to Inter_8 before Inter_3 is sent.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_3");
        }
    }
    /// <summary>
    /// Same pattern for Inter_4, keyed to the state DancePack@Dance04.
    /// </summary>
    public void Interaktionsfunktion_4()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04")) == false)
        {
            // Calls Inter_Stop when layer 0 is in Dance01, Dance02-01, Dance03 or Dance05 to
            // Dance08.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears every Inter trigger except Inter_4.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_4");
        }
    }
    /// <summary>
    /// Same pattern for Inter_5, keyed to the state DancePack@Dance05.
    /// </summary>
    public void Interaktionsfunktion_5()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05")) == false)
        {
            // Calls Inter_Stop when a dance state other than Dance05 is current.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears every Inter trigger except Inter_5.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_5");
        }
    }
    /// <summary>
    /// Same pattern for Inter_6, keyed to the state DancePack@Dance06.
    /// </summary>
    public void Interaktionsfunktion_6()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06")) == false)
        {
            // Calls Inter_Stop when a dance state other than Dance06 is current.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears every Inter trigger except Inter_6.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_7");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_6");
        }
    }
    /// <summary>
    /// Same pattern for Inter_7, keyed to the state DancePack@Dance07.
    /// </summary>
    public void Interaktionsfunktion_7()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07")) == false)
        {
            // Calls Inter_Stop when a dance state other than Dance07 is current.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears every Inter trigger except Inter_7.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_8");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_7");
        }
    }
    /// <summary>
    /// Same pattern for Inter_8, keyed to the state DancePack@Dance08.
    /// </summary>
    public void Interaktionsfunktion_8()
    {
        if (Laufen == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("BasicMotions@Walk01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08")) == false)
        {
            // Calls Inter_Stop when a dance state other than Dance08 is current.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == false && (Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance02-01") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance03") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance04") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance05") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance06") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance07") || Anim.GetCurrentAnimatorStateInfo(0).IsName("DancePack@Dance08") == true))
            {
                transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_Stop");
            }
            // Clears every Inter trigger except Inter_8.
            Anim.ResetTrigger("Inter_1");
            Anim.ResetTrigger("Inter_2");
            Anim.ResetTrigger("Inter_3");
            Anim.ResetTrigger("Inter_4");
            Anim.ResetTrigger("Inter_5");
            Anim.ResetTrigger("Inter_6");
            Anim.ResetTrigger("Inter_7");
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("Inter_8");
        }
    }

    /// <summary>
    /// Each call moves the pause menu one step. If the menu is hidden, the call shows it, copies
    /// player data into the Pause component and hides the tutorial. If the menu is shown with the
    /// options page open, the call closes only the options page. Otherwise the call hides the menu
    /// and shows the tutorial again.
    /// </summary>
    IEnumerator PauseMitWarten()
    {
        if (Pause.activeSelf == false)
        {
            Pause.SetActive(true);
            // The Pause component sits on the parent of the menu object, not on the object itself.
            // SpielerName, Outfit, Geld, SpielerInventar and Spieler are filled again on every
            // opening, so they reflect the player at that moment.
            Pause.transform.parent.transform.GetComponent<Pause>().SpielerName = transform.GetComponent<Spieler>().Spielername;
            Pause.transform.parent.transform.GetComponent<Pause>().Outfit = transform.GetComponent<Steuerrung>().Kleidung;
            Pause.transform.parent.transform.GetComponent<Pause>().Geld = transform.GetComponent<Spieler>().Kontostand;
            Pause.transform.parent.transform.GetComponent<Pause>().SpielerInventar = transform.GetComponent<SteuerungInventar>().Inventar;
            Pause.transform.parent.transform.GetComponent<Pause>().Spieler = this.gameObject;
            // GameObject.Find returns only active objects, so once the tutorial is hidden it could
            // not be found again. It is kept in TutorialObj so that closing the menu can show it
            // again.
            if (GameObject.Find("Tutorial") != null)
            {
                TutorialObj = GameObject.Find("Tutorial");
                GameObject.Find("Tutorial").gameObject.SetActive(false);
            }
            // The one-second wait comes after the menu has already changed, so it does not delay
            // the toggle.
            yield return new WaitForSeconds(1f);
        }
        else
        {
            // With the options page open, this branch only closes it and shows again the seven
            // buttons and the extra overlay taken from PauseHUD. The pause menu stays visible
            // until the next call.
            if (Pause.transform.parent.transform.GetComponent<Pause>().Optionen.gameObject.activeSelf == true)
            {
                Pause.transform.parent.transform.GetComponent<Pause>().Optionen.gameObject.SetActive(false);
                PausenMenu_Button_1.gameObject.SetActive(true);
                PausenMenu_Button_2.gameObject.SetActive(true);
                PausenMenu_Button_3.gameObject.SetActive(true);
                PausenMenu_Button_4.gameObject.SetActive(true);
                PausenMenu_Button_5.gameObject.SetActive(true);
                PausenMenu_Button_6.gameObject.SetActive(true);
                PausenMenu_Button_7.gameObject.SetActive(true);
                PausenMenu_Einblendungen_Sonstiges.gameObject.SetActive(true);
            }
            else
            {
                Pause.gameObject.SetActive(false);
                // TutorialObj is set only when an opening found an active Tutorial object. Until
                // that happens, closing shows nothing again.
                if(TutorialObj != null)
                {
                    TutorialObj.gameObject.SetActive(true);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// Waits two seconds when LVLAuswahl is null, then ends without changing any state. LateUpdate
    /// starts a new instance on every frame for the local owner.
    /// </summary>
    IEnumerator AltiveKameraFinden()
    {
        if(LVLAuswahl == null)
        {
            yield return new WaitForSeconds(2f);
        }
    }
    /// <summary>
    /// Public entry for the pause toggle. Each call starts a new PauseMitWarten, so two quick calls
    /// open the menu and then close it (or first leave the options page).
    /// </summary>
    public void PauseAn()
    {
        StartCoroutine(PauseMitWarten());
    }
    /// <summary>
    /// Runs before Start, so Pause and the eight PauseHUD references are ready before any Update.
    /// It needs an object named PhotonNetzwerk whose PhotonLobby has a PausenMenu with a child
    /// carrying PauseHUD.
    /// </summary>
    void Awake()
    {
        Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        PausenMenu_Button_1 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_1;
        PausenMenu_Button_2 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_2;
        PausenMenu_Button_3 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_3;
        PausenMenu_Button_4 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_4;
        PausenMenu_Button_5 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_5;
        PausenMenu_Button_6 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_6;
        PausenMenu_Button_7 = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Button_7;
        PausenMenu_Einblendungen_Sonstiges = Pause.transform.GetComponent<PauseHUD>().PausenMenu_Einblendungen_Sonstiges;

        // Only scenes whose name contains "Haus" move the player onto the PlayerSpawner object.
        // Such a scene must contain that object, because a null result from Find would fail on
        // ".transform".
        if (SceneManager.GetActiveScene().name.Contains("Haus"))
        {
            SpawnNachLVLWechsel = GameObject.Find("PlayerSpawner");
            transform.position = SpawnNachLVLWechsel.transform.position;
            transform.rotation = SpawnNachLVLWechsel.transform.rotation;
        }
    }
    /// <summary>
    /// Only waits two seconds and changes nothing.
    /// </summary>
    public IEnumerator PausenMenüFinden()
    {
        yield return new WaitForSeconds(2f);
    }
    /// <summary>
    /// HUD menus taken from PhotonLobby. While any of these seven is active, movement is blocked in
    /// both Update and LateUpdate, and Update fetches all seven again when any of them becomes
    /// null.
    /// </summary>
    public GameObject Menu_Pause, Menu_Join, Menu_Kauf, Menu_Journal, Menu_AutoFarbe, Menu_Kleidung, Menu_Levelauswahl;
    /// <summary>
    /// First child of the WarteAufSpieler object in gameplay scenes. Update keeps the bool below
    /// true exactly when this overlay is hidden.
    /// </summary>
    public GameObject WarteAufMitSpielerMenu;
    /// <summary>
    /// Movement gate: false while the waiting-for-players overlay is shown, and forced to true in
    /// the menu and loading scenes.
    /// </summary>
    public bool WarteAufMitSpielerMenu_Bool;
    /// <summary>
    /// Set in Start and fetched again in Update if it is missing. IsMine decides whether this copy
    /// reads input and sends the Geschlecht RPC.
    /// </summary>
    public PhotonView PV;
    /// <summary>
    /// Awake copies these references from PauseHUD, and PauseMitWarten re-enables them when the
    /// options page closes.
    /// </summary>
    public GameObject PausenMenu_Button_1;
    public GameObject PausenMenu_Button_2;
    public GameObject PausenMenu_Button_3;
    public GameObject PausenMenu_Button_4;
    public GameObject PausenMenu_Button_5;
    public GameObject PausenMenu_Button_6;
    public GameObject PausenMenu_Button_7;
    public GameObject PausenMenu_Einblendungen_Sonstiges;
    public GameObject TutorialObj;
    /// <summary>
    /// Reads each menu from PhotonLobby once. Menu_Pause points to the same object that Awake
    /// stored in Pause. Teilung is set to 1 here, whatever value the Inspector gave it.
    /// </summary>
    void Start()
    {
        Teilung = 1;
        // Looked up by name, so it stays null in a scene without a StatischKamera object.
        KameraStatisch = GameObject.Find("StatischKamera");
        // The models must sit under the first child; GetChild(0) throws when this object has no
        // children.
        EigenerCharacter = gameObject.transform.GetChild(0).gameObject;

        PV = transform.GetComponent<PhotonView>();

        Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        // LVLAuswahl is filled only here, so LateUpdate cannot move the player before Start has
        // run.
        LVLAuswahl = Menu_Levelauswahl;
        Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
        Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
        Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
        Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;

        foreach (Transform child in EigenerCharacter.transform.GetComponentsInChildren<Transform>())
        {
        }
    }

    /// <summary>
    /// Chooses a footstep clip from Schritt and Bodenart, plays it once, then waits five seconds
    /// before ending. The wait does not block later calls, because LateUpdate starts a new instance
    /// on every frame in which the player walks.
    /// </summary>
    IEnumerator Schrittsound()
    {
        // This check is the only limit on how often a step sound starts, because the coroutine is
        // started on every walking frame.
        if (SchrittSoundClip.isPlaying == false) //Schrittsound start
        {
            // Twelve separate tests, of which at most one matches: for example, Schritt 2 with
            // Bodenart "Stein" selects SchrittStein2. StartCoroutine runs this part at once,
            // before LateUpdate draws a new Schritt, so the value used here is the one drawn on
            // the previous walking frame.
            if (Schritt == 1 && Bodenart == "Gras")
            {
                SchrittSoundClip.clip = SchrittGras1;
            }
            if (Schritt == 2 && Bodenart == "Gras")
            {
                SchrittSoundClip.clip = SchrittGras2;
            }
            if (Schritt == 3 && Bodenart == "Gras")
            {
                SchrittSoundClip.clip = SchrittGras3;
            }
            if (Schritt == 1 && Bodenart == "Innen")
            {
                SchrittSoundClip.clip = SchrittHaus1;
            }
            if (Schritt == 2 && Bodenart == "Innen")
            {
                SchrittSoundClip.clip = SchrittHaus2;
            }
            if (Schritt == 3 && Bodenart == "Innen")
            {
                SchrittSoundClip.clip = SchrittHaus3;
            }
            if (Schritt == 1 && Bodenart == "Stein")
            {
                SchrittSoundClip.clip = SchrittStein1;
            }
            if (Schritt == 2 && Bodenart == "Stein")
            {
                SchrittSoundClip.clip = SchrittStein2;
            }
            if (Schritt == 3 && Bodenart == "Stein")
            {
                SchrittSoundClip.clip = SchrittStein3;
            }
            if (Schritt == 1 && Bodenart == "Gummi")
            {
                SchrittSoundClip.clip = SchrittGummi1;
            }
            if (Schritt == 2 && Bodenart == "Gummi")
            {
                SchrittSoundClip.clip = SchrittGummi2;
            }
            if (Schritt == 3 && Bodenart == "Gummi")
            {
                SchrittSoundClip.clip = SchrittGummi3;
            }
            // Plays the chosen clip as a one-shot at full volume. If none of the tests matched,
            // this plays again whatever clip the source already held.
            SchrittSoundClip.PlayOneShot(SchrittSoundClip.clip, 1f);
        }
        yield return new WaitForSeconds(5);
    }

    /// <summary>
    /// Receives the buffered call that the owner sends from Update. Only the field is written here.
    /// On this client's next Update, Geschlecht no longer matches Geschlecht_Buffer, so the model
    /// and Animator change is applied, and the IsMine check there stops this copy from sending the
    /// call again.
    /// </summary>
    [PunRPC]
    public void RPC_Geschlecht(int G)
    {
        Geschlecht = G;
    }

    /// <summary>
    /// Passes the model index to every InventarAußenFollow in InventarAußenFollowObjekte. Update
    /// calls this right after a Geschlecht change.
    /// </summary>
    public void InventarAußenObjAnpassung(int G)
    {
        foreach (GameObject Obj in InventarAußenFollowObjekte)
        {
            Obj.transform.GetComponent<InventarAußenFollow>().WechselFollowObj(G);
        }
    }
    /// <summary>
    /// Hides one character group by name: the parent of its first entry and all four of its
    /// entries. Names are compared exactly and with case. An unknown name does nothing. Each
    /// SetActive is guarded by activeSelf, so once the group is hidden, repeated per-frame calls
    /// change nothing.
    /// </summary>
    public void DeaktiviereSpielerAussehen(string Charakter)
    {

        // Samantha uses entries 0 to 3, and each later group starts four entries further on, so
        // Audrey starts at 16 and Arthur at 20.
        if (Charakter == "Samantha")
        {
            if (SpielerCharakter[0].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[0].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[0].activeSelf == true)
            {
                SpielerCharakter[0].SetActive(false);
            }
            if (SpielerCharakter[1].activeSelf == true)
            {
                SpielerCharakter[1].SetActive(false);
            }
            if (SpielerCharakter[2].activeSelf == true)
            {
                SpielerCharakter[2].SetActive(false);
            }
            if (SpielerCharakter[3].activeSelf == true)
            {
                SpielerCharakter[3].SetActive(false);
            }
        }
        // Dale: entries 4 to 7, with the group root at the parent of entry 4.
        if (Charakter == "Dale")
        {
            if (SpielerCharakter[4].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[4].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[4].activeSelf == true)
            {
                SpielerCharakter[4].SetActive(false);
            }
            if (SpielerCharakter[5].activeSelf == true)
            {
                SpielerCharakter[5].SetActive(false);
            }
            if (SpielerCharakter[6].activeSelf == true)
            {
                SpielerCharakter[6].SetActive(false);
            }
            if (SpielerCharakter[7].activeSelf == true)
            {
                SpielerCharakter[7].SetActive(false);
            }
        }
        // Ambriel: entries 8 to 11, with the group root at the parent of entry 8.
        if (Charakter == "Ambriel")
        {
            if (SpielerCharakter[8].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[8].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[8].activeSelf == true)
            {
                SpielerCharakter[8].SetActive(false);
            }
            if (SpielerCharakter[9].activeSelf == true)
            {
                SpielerCharakter[9].SetActive(false);
            }
            if (SpielerCharakter[10].activeSelf == true)
            {
                SpielerCharakter[10].SetActive(false);
            }
            if (SpielerCharakter[11].activeSelf == true)
            {
                SpielerCharakter[11].SetActive(false);
            }
        }
        // Benjamin: entries 12 to 15, with the group root at the parent of entry 12.
        if (Charakter == "Benjamin")
        {
            if (SpielerCharakter[12].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[12].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[12].activeSelf == true)
            {
                SpielerCharakter[12].SetActive(false);
            }
            if (SpielerCharakter[13].activeSelf == true)
            {
                SpielerCharakter[13].SetActive(false);
            }
            if (SpielerCharakter[14].activeSelf == true)
            {
                SpielerCharakter[14].SetActive(false);
            }
            if (SpielerCharakter[15].activeSelf == true)
            {
                SpielerCharakter[15].SetActive(false);
            }
        }
        // Audrey: entries 16 to 19, with the group root at the parent of entry 16.
        if (Charakter == "Audrey")
        {
            if (SpielerCharakter[16].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[16].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[16].activeSelf == true)
            {
                SpielerCharakter[16].SetActive(false);
            }
            if (SpielerCharakter[17].activeSelf == true)
            {
                SpielerCharakter[17].SetActive(false);
            }
            if (SpielerCharakter[18].activeSelf == true)
            {
                SpielerCharakter[18].SetActive(false);
            }
            if (SpielerCharakter[19].activeSelf == true)
            {
                SpielerCharakter[19].SetActive(false);
            }
        }
        // Arthur: entries 20 to 23, with the group root at the parent of entry 20.
        if (Charakter == "Arthur")
        {
            if (SpielerCharakter[20].transform.parent.gameObject.activeSelf == true)
            {
                SpielerCharakter[20].transform.parent.gameObject.SetActive(false);
            }
            if (SpielerCharakter[20].activeSelf == true)
            {
                SpielerCharakter[20].SetActive(false);
            }
            if (SpielerCharakter[21].activeSelf == true)
            {
                SpielerCharakter[21].SetActive(false);
            }
            if (SpielerCharakter[22].activeSelf == true)
            {
                SpielerCharakter[22].SetActive(false);
            }
            if (SpielerCharakter[23].activeSelf == true)
            {
                SpielerCharakter[23].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Runs in this order: fetch the menu references again if needed, read the waiting-for-players
    /// overlay, send and apply a Geschlecht change, enforce the shown model and controller, line
    /// Anim up with Anims, report a flip of Laufen, and move the owner's character from the keys.
    /// </summary>
    void Update()
    {
        #region MenuFinde
        // Unity's == treats a destroyed object as null, so this branch also runs after a
        // referenced menu object has been destroyed. All seven references are then fetched again
        // together.
        if (Menu_Pause == null || Menu_Join == null || Menu_Levelauswahl == null || Menu_Journal == null || Menu_Kauf == null || Menu_Kleidung == null || Menu_AutoFarbe == null)
        {
            // Each fetch needs a PhotonNetzwerk object whose PhotonLobby menu fields are all set,
            // because every line chains member access without null checks.
            Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
            Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
            Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
            Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
            Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
            Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
            Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;
        }
        #endregion
        #region MenuFinde
        // In MainMenu, Loading and MainMenuAfterStart the overlay is not looked up and movement is
        // allowed. Clearing SpinnenNetz there lets LateUpdate set speed again.
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "Loading" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
        {
            // The overlay is looked up only while the reference is null. On that frame the bool
            // keeps its previous value. A gameplay scene without a WarteAufSpieler object would
            // fail on ".transform" here.
            if (WarteAufMitSpielerMenu == null)
            {
                WarteAufMitSpielerMenu = GameObject.Find("WarteAufSpieler").transform.GetChild(0).gameObject;
            }
            else
            {
                if (WarteAufMitSpielerMenu.activeSelf == true)
                {
                    WarteAufMitSpielerMenu_Bool = false;
                }
                else
                {
                    WarteAufMitSpielerMenu_Bool = true;
                }
            }
        }
        else
        {
            WarteAufMitSpielerMenu_Bool = true;
            SpinnenNetz = false;
        }
        #endregion


        // Runs once for each change of Geschlecht, whether the change came from this client or
        // from RPC_Geschlecht.
        if (Geschlecht_Buffer != Geschlecht)
        {
            Geschlecht_Buffer = Geschlecht;
            // Only the owner broadcasts. OthersBuffered stores the call on the server, so players
            // who join later also receive the current choice. Every change adds another buffered call.
            if (transform.GetComponent<PhotonView>().IsMine == true)
            {
                transform.GetComponent<PhotonView>().RPC("RPC_Geschlecht", RpcTarget.OthersBuffered, Geschlecht);
            }
            // Switches to the new model's Animator and passes it to Spieler, SteuerungInventar and
            // the inventory follow objects. The per-index block below then sets Weiblich and the
            // controller on this new Animator in the same frame.
            Anim = Anims[Geschlecht];
            transform.GetComponent<Spieler>().Anim = Anims[Geschlecht];
            gameObject.transform.GetComponent<SteuerungInventar>().WechselPosObj();
            InventarAußenObjAnpassung(Geschlecht);
        }
        #region Plantafeln
        // The blocks for indices 0 to 23 share one template: show the group root and variant
        // Geschlecht mod 4, hide the other three entries, hide the other five groups by name, then
        // set Weiblich and the controller. For example, Geschlecht 2 turns on the root of entry 0
        // and entry 2, turns off entries 0, 1 and 3, and uses Weiblich true with AnimOverride. The
        // blocks run every frame, and the guards limit a steady state to checks only. An index
        // outside 0 to 23 matches no block.
        if (Geschlecht == 0)
        {
            if (SpielerCharakter[0].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[0].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[0].activeSelf == false)
            {
                SpielerCharakter[0].SetActive(true);
            }
            if (SpielerCharakter[1].activeSelf == true)
            {
                SpielerCharakter[1].SetActive(false);
            }
            if (SpielerCharakter[2].activeSelf == true)
            {
                SpielerCharakter[2].SetActive(false);
            }
            if (SpielerCharakter[3].activeSelf == true)
            {
                SpielerCharakter[3].SetActive(false);
            }



            // Hiding all other groups on every frame also switches off a model left on from any
            // earlier index.
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");

            // Weiblich is written only when it differs, so an unchanged frame makes no Animator
            // call.
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }

            // Assigning runtimeAnimatorController reinitialises the Animator and its state. The
            // inequality check makes this happen only on a real switch, not on every frame.
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 1: entry 1 is shown under the Samantha group root, and entries 0, 2 and 3 are
        // hidden.
        if (Geschlecht == 1)
        {
            if (SpielerCharakter[0].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[0].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[0].activeSelf == true)
            {
                SpielerCharakter[0].SetActive(false);
            }
            if (SpielerCharakter[1].activeSelf == false)
            {
                SpielerCharakter[1].SetActive(true);
            }
            if (SpielerCharakter[2].activeSelf == true)
            {
                SpielerCharakter[2].SetActive(false);
            }
            if (SpielerCharakter[3].activeSelf == true)
            {
                SpielerCharakter[3].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 2: entry 2 is shown, and entries 0, 1 and 3 are hidden.
        if (Geschlecht == 2)
        {
            if (SpielerCharakter[0].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[0].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[0].activeSelf == true)
            {
                SpielerCharakter[0].SetActive(false);
            }
            if (SpielerCharakter[1].activeSelf == true)
            {
                SpielerCharakter[1].SetActive(false);
            }
            if (SpielerCharakter[2].activeSelf == false)
            {
                SpielerCharakter[2].SetActive(true);
            }
            if (SpielerCharakter[3].activeSelf == true)
            {
                SpielerCharakter[3].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 3: entry 3 is shown, and entries 0, 1 and 2 are hidden.
        if (Geschlecht == 3)
        {
            if (SpielerCharakter[0].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[0].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[0].activeSelf == true)
            {
                SpielerCharakter[0].SetActive(false);
            }
            if (SpielerCharakter[1].activeSelf == true)
            {
                SpielerCharakter[1].SetActive(false);
            }
            if (SpielerCharakter[2].activeSelf == true)
            {
                SpielerCharakter[2].SetActive(false);
            }
            if (SpielerCharakter[3].activeSelf == false)
            {
                SpielerCharakter[3].SetActive(true);
            }


            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        #endregion
        #region Dale
        // Dale group, indices 4 to 7: same template with AnimStandard and Weiblich false. Index 4
        // shows entry 4 and hides entries 5 to 7.
        if (Geschlecht == 4)
        {
            if (SpielerCharakter[4].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[4].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[4].activeSelf == false)
            {
                SpielerCharakter[4].SetActive(true);
            }
            if (SpielerCharakter[5].activeSelf == true)
            {
                SpielerCharakter[5].SetActive(false);
            }
            if (SpielerCharakter[6].activeSelf == true)
            {
                SpielerCharakter[6].SetActive(false);
            }
            if (SpielerCharakter[7].activeSelf == true)
            {
                SpielerCharakter[7].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            // Only writes false when the bool is currently true, which happens, for example, right
            // after a switch from index 3 to index 4.
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 5: entry 5 is shown, and entries 4, 6 and 7 are hidden.
        if (Geschlecht == 5)
        {
            if (SpielerCharakter[4].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[4].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[4].activeSelf == true)
            {
                SpielerCharakter[4].SetActive(false);
            }
            if (SpielerCharakter[5].activeSelf == false)
            {
                SpielerCharakter[5].SetActive(true);
            }
            if (SpielerCharakter[6].activeSelf == true)
            {
                SpielerCharakter[6].SetActive(false);
            }
            if (SpielerCharakter[7].activeSelf == true)
            {
                SpielerCharakter[7].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 6: entry 6 is shown, and entries 4, 5 and 7 are hidden.
        if (Geschlecht == 6)
        {
            if (SpielerCharakter[4].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[4].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[4].activeSelf == true)
            {
                SpielerCharakter[4].SetActive(false);
            }
            if (SpielerCharakter[5].activeSelf == true)
            {
                SpielerCharakter[5].SetActive(false);
            }
            if (SpielerCharakter[6].activeSelf == false)
            {
                SpielerCharakter[6].SetActive(true);
            }
            if (SpielerCharakter[7].activeSelf == true)
            {
                SpielerCharakter[7].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 7: entry 7 is shown, and entries 4, 5 and 6 are hidden.
        if (Geschlecht == 7)
        {
            if (SpielerCharakter[4].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[4].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[4].activeSelf == true)
            {
                SpielerCharakter[4].SetActive(false);
            }
            if (SpielerCharakter[5].activeSelf == true)
            {
                SpielerCharakter[5].SetActive(false);
            }
            if (SpielerCharakter[6].activeSelf == true)
            {
                SpielerCharakter[6].SetActive(false);
            }
            if (SpielerCharakter[7].activeSelf == false)
            {
                SpielerCharakter[7].SetActive(true);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        #endregion
        #region Ambriel
        // Ambriel group, indices 8 to 11: same template with AnimOverride and Weiblich true. Index
        // 8 shows entry 8.
        if (Geschlecht == 8)
        {
            if (SpielerCharakter[8].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[8].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[8].activeSelf == false)
            {
                SpielerCharakter[8].SetActive(true);
            }
            if (SpielerCharakter[9].activeSelf == true)
            {
                SpielerCharakter[9].SetActive(false);
            }
            if (SpielerCharakter[10].activeSelf == true)
            {
                SpielerCharakter[10].SetActive(false);
            }
            if (SpielerCharakter[11].activeSelf == true)
            {
                SpielerCharakter[11].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 9: entry 9 is shown, and entries 8, 10 and 11 are hidden.
        if (Geschlecht == 9)
        {
            if (SpielerCharakter[8].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[8].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[8].activeSelf == true)
            {
                SpielerCharakter[8].SetActive(false);
            }
            if (SpielerCharakter[9].activeSelf == false)
            {
                SpielerCharakter[9].SetActive(true);
            }
            if (SpielerCharakter[10].activeSelf == true)
            {
                SpielerCharakter[10].SetActive(false);
            }
            if (SpielerCharakter[11].activeSelf == true)
            {
                SpielerCharakter[11].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 10: entry 10 is shown, and entries 8, 9 and 11 are hidden.
        if (Geschlecht == 10)
        {
            if (SpielerCharakter[8].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[8].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[8].activeSelf == true)
            {
                SpielerCharakter[8].SetActive(false);
            }
            if (SpielerCharakter[9].activeSelf == true)
            {
                SpielerCharakter[9].SetActive(false);
            }
            if (SpielerCharakter[10].activeSelf == false)
            {
                SpielerCharakter[10].SetActive(true);
            }
            if (SpielerCharakter[11].activeSelf == true)
            {
                SpielerCharakter[11].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 11: entry 11 is shown, and entries 8, 9 and 10 are hidden.
        if (Geschlecht == 11)
        {
            if (SpielerCharakter[8].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[8].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[8].activeSelf == true)
            {
                SpielerCharakter[8].SetActive(false);
            }
            if (SpielerCharakter[9].activeSelf == true)
            {
                SpielerCharakter[9].SetActive(false);
            }
            if (SpielerCharakter[10].activeSelf == true)
            {
                SpielerCharakter[10].SetActive(false);
            }
            if (SpielerCharakter[11].activeSelf == false)
            {
                SpielerCharakter[11].SetActive(true);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        #endregion
        #region Benjamin
        // Benjamin group, indices 12 to 15: same template with AnimStandard and Weiblich false.
        // Index 12 shows entry 12.
        if (Geschlecht == 12)
        {
            if (SpielerCharakter[12].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[12].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[12].activeSelf == false)
            {
                SpielerCharakter[12].SetActive(true);
            }
            if (SpielerCharakter[13].activeSelf == true)
            {
                SpielerCharakter[13].SetActive(false);
            }
            if (SpielerCharakter[14].activeSelf == true)
            {
                SpielerCharakter[14].SetActive(false);
            }
            if (SpielerCharakter[15].activeSelf == true)
            {
                SpielerCharakter[15].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 13: entry 13 is shown, and entries 12, 14 and 15 are hidden.
        if (Geschlecht == 13)
        {
            if (SpielerCharakter[12].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[12].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[12].activeSelf == true)
            {
                SpielerCharakter[12].SetActive(false);
            }
            if (SpielerCharakter[13].activeSelf == false)
            {
                SpielerCharakter[13].SetActive(true);
            }
            if (SpielerCharakter[14].activeSelf == true)
            {
                SpielerCharakter[14].SetActive(false);
            }
            if (SpielerCharakter[15].activeSelf == true)
            {
                SpielerCharakter[15].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 14: entry 14 is shown, and entries 12, 13 and 15 are hidden.
        if (Geschlecht == 14)
        {
            if (SpielerCharakter[12].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[12].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[12].activeSelf == true)
            {
                SpielerCharakter[12].SetActive(false);
            }
            if (SpielerCharakter[13].activeSelf == true)
            {
                SpielerCharakter[13].SetActive(false);
            }
            if (SpielerCharakter[14].activeSelf == false)
            {
                SpielerCharakter[14].SetActive(true);
            }
            if (SpielerCharakter[15].activeSelf == true)
            {
                SpielerCharakter[15].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 15: entry 15 is shown, and entries 12, 13 and 14 are hidden.
        if (Geschlecht == 15)
        {
            if (SpielerCharakter[12].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[12].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[12].activeSelf == true)
            {
                SpielerCharakter[12].SetActive(false);
            }
            if (SpielerCharakter[13].activeSelf == true)
            {
                SpielerCharakter[13].SetActive(false);
            }
            if (SpielerCharakter[14].activeSelf == true)
            {
                SpielerCharakter[14].SetActive(false);
            }
            if (SpielerCharakter[15].activeSelf == false)
            {
                SpielerCharakter[15].SetActive(true);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Audrey");
            DeaktiviereSpielerAussehen("Arthur");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        #endregion
        #region Audrey
        // Audrey group, indices 16 to 19: same template with AnimOverride and Weiblich true. Index
        // 16 shows entry 16.
        if (Geschlecht == 16)
        {
            if (SpielerCharakter[16].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[16].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[16].activeSelf == false)
            {
                SpielerCharakter[16].SetActive(true);
            }
            if (SpielerCharakter[17].activeSelf == true)
            {
                SpielerCharakter[17].SetActive(false);
            }
            if (SpielerCharakter[18].activeSelf == true)
            {
                SpielerCharakter[18].SetActive(false);
            }
            if (SpielerCharakter[19].activeSelf == true)
            {
                SpielerCharakter[19].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 17: entry 17 is shown, and entries 16, 18 and 19 are hidden.
        if (Geschlecht == 17)
        {
            if (SpielerCharakter[16].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[16].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[16].activeSelf == true)
            {
                SpielerCharakter[16].SetActive(false);
            }
            if (SpielerCharakter[17].activeSelf == false)
            {
                SpielerCharakter[17].SetActive(true);
            }
            if (SpielerCharakter[18].activeSelf == true)
            {
                SpielerCharakter[18].SetActive(false);
            }
            if (SpielerCharakter[19].activeSelf == true)
            {
                SpielerCharakter[19].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 18: entry 18 is shown, and entries 16, 17 and 19 are hidden.
        if (Geschlecht == 18)
        {
            if (SpielerCharakter[16].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[16].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[16].activeSelf == true)
            {
                SpielerCharakter[16].SetActive(false);
            }
            if (SpielerCharakter[17].activeSelf == true)
            {
                SpielerCharakter[17].SetActive(false);
            }
            if (SpielerCharakter[18].activeSelf == false)
            {
                SpielerCharakter[18].SetActive(true);
            }
            if (SpielerCharakter[19].activeSelf == true)
            {
                SpielerCharakter[19].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        // Index 19: entry 19 is shown, and entries 16, 17 and 18 are hidden.
        if (Geschlecht == 19)
        {
            if (SpielerCharakter[16].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[16].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[16].activeSelf == true)
            {
                SpielerCharakter[16].SetActive(false);
            }
            if (SpielerCharakter[17].activeSelf == true)
            {
                SpielerCharakter[17].SetActive(false);
            }
            if (SpielerCharakter[18].activeSelf == true)
            {
                SpielerCharakter[18].SetActive(false);
            }
            if (SpielerCharakter[19].activeSelf == false)
            {
                SpielerCharakter[19].SetActive(true);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Arthur");
            if (!Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", true);
            }
            if (Anim.runtimeAnimatorController != AnimOverride)
            {
                Anim.runtimeAnimatorController = AnimOverride;
            }
        }
        #endregion
        #region Arthur
        // Arthur group, indices 20 to 23: same template with AnimStandard and Weiblich false.
        // Index 20 shows entry 20.
        if (Geschlecht == 20)
        {
            if (SpielerCharakter[20].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[20].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[20].activeSelf == false)
            {
                SpielerCharakter[20].SetActive(true);
            }
            if (SpielerCharakter[21].activeSelf == true)
            {
                SpielerCharakter[21].SetActive(false);
            }
            if (SpielerCharakter[22].activeSelf == true)
            {
                SpielerCharakter[22].SetActive(false);
            }
            if (SpielerCharakter[23].activeSelf == true)
            {
                SpielerCharakter[23].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 21: entry 21 is shown, and entries 20, 22 and 23 are hidden.
        if (Geschlecht == 21)
        {
            if (SpielerCharakter[20].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[20].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[20].activeSelf == true)
            {
                SpielerCharakter[20].SetActive(false);
            }
            if (SpielerCharakter[21].activeSelf == false)
            {
                SpielerCharakter[21].SetActive(true);
            }
            if (SpielerCharakter[22].activeSelf == true)
            {
                SpielerCharakter[22].SetActive(false);
            }
            if (SpielerCharakter[23].activeSelf == true)
            {
                SpielerCharakter[23].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 22: entry 22 is shown, and entries 20, 21 and 23 are hidden.
        if (Geschlecht == 22)
        {
            if (SpielerCharakter[20].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[20].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[20].activeSelf == true)
            {
                SpielerCharakter[20].SetActive(false);
            }
            if (SpielerCharakter[21].activeSelf == true)
            {
                SpielerCharakter[21].SetActive(false);
            }
            if (SpielerCharakter[22].activeSelf == false)
            {
                SpielerCharakter[22].SetActive(true);
            }
            if (SpielerCharakter[23].activeSelf == true)
            {
                SpielerCharakter[23].SetActive(false);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        // Index 23: entry 23 is shown, and entries 20, 21 and 22 are hidden.
        if (Geschlecht == 23)
        {
            if (SpielerCharakter[20].transform.parent.gameObject.activeSelf == false)
            {
                SpielerCharakter[20].transform.parent.gameObject.SetActive(true);
            }
            if (SpielerCharakter[20].activeSelf == true)
            {
                SpielerCharakter[20].SetActive(false);
            }
            if (SpielerCharakter[21].activeSelf == true)
            {
                SpielerCharakter[21].SetActive(false);
            }
            if (SpielerCharakter[22].activeSelf == true)
            {
                SpielerCharakter[22].SetActive(false);
            }
            if (SpielerCharakter[23].activeSelf == false)
            {
                SpielerCharakter[23].SetActive(true);
            }

            DeaktiviereSpielerAussehen("Samantha");
            DeaktiviereSpielerAussehen("Dale");
            DeaktiviereSpielerAussehen("Ambriel");
            DeaktiviereSpielerAussehen("Benjamin");
            DeaktiviereSpielerAussehen("Audrey");
            if (Anim.GetBool("Weiblich"))
            {
                Anim.SetBool("Weiblich", false);
            }
            if (Anim.runtimeAnimatorController != AnimStandard)
            {
                Anim.runtimeAnimatorController = AnimStandard;
            }
        }
        #endregion

        // Catches an Anim that differs from Anims[Geschlecht] even when Geschlecht did not change,
        // for example when Geschlecht and Geschlecht_Buffer already matched on the first frame.
        // Unlike the change branch, it does not update Spieler.Anim or the inventory follow
        // objects.
        if (Anim != Anims[Geschlecht])
        {
            Anim = Anims[Geschlecht];
            gameObject.transform.GetComponent<SteuerungInventar>().WechselPosObj();
        }

        // LateUpdate sets Laufen, so this compares against the previous frame's value and fires
        // one call per start or stop of walking.
        if (Laufen_Buffer != Laufen)
        {
            Laufen_Buffer = Laufen;
            transform.GetComponent<Spieler>().Trigger_Animation_Spieler("");
        }
        // In the Loading scene the ambient sound is stopped as soon as it is found playing, on any
        // frame.
        if (SceneManager.GetActiveScene().name == "Loading" && Ambient.isPlaying == true)
        {
            Ambient.Stop();
        }
        // On the frame PV is fetched here, no key movement happens; it starts on the next Update.
        if (PV == null)
        {
            PV = transform.GetComponent<PhotonView>();
        }
        else
        {
            // Key movement needs local ownership, all seven menus hidden, the waiting overlay
            // hidden (or a menu scene) and Spieler.gestorben false. Menu_Pause and the other menu
            // references must be non-null here, and the refresh at the top of Update takes care of
            // that.
            if (PV.IsMine == true && Menu_Pause.activeSelf == false && Menu_Join.activeSelf == false && Menu_Levelauswahl.activeSelf == false && Menu_Journal.activeSelf == false && Menu_Kauf.activeSelf == false && Menu_Kleidung.activeSelf == false && Menu_AutoFarbe.activeSelf == false && WarteAufMitSpielerMenu_Bool == true && transform.GetComponent<Spieler>().gestorben == false)
            {
                // Each held key moves by direction / Teilung * speed * deltaTime. For example,
                // with speed 2, Teilung 1 and deltaTime 0.02 that is 0.04 units per frame.
                // LateUpdate also moves the controller from the Horizontal and Vertical axes, so
                // the frame's total displacement is the sum of both moves.
                if (Input.GetKey(Steuerung.GM.Forward))
                {
                    controller.Move(transform.forward / Teilung * speed * Time.deltaTime);
                }
                if (Input.GetKey(Steuerung.GM.Backward))
                {
                    controller.Move(-transform.forward / Teilung * speed * Time.deltaTime);
                }
                if (Input.GetKey(Steuerung.GM.Left))
                {
                    controller.Move(-transform.right / Teilung * speed * Time.deltaTime);
                }
                if (Input.GetKey(Steuerung.GM.Right))
                {
                    controller.Move(transform.right / Teilung * speed * Time.deltaTime);
                }
            }
        }
    }
    /// <summary>
    /// Runs after all Update calls each frame, only for a live player owned locally. It sets speed,
    /// tests the ground, sets Laufen and starts footsteps, applies axis movement and gravity, and
    /// finally writes the Walk parameter.
    /// </summary>
    private void LateUpdate()
    {
        if (transform.GetComponent<Spieler>().gestorben == false)
        {
            if (transform.GetComponent<PhotonView>().IsMine == true)
            {
                StartCoroutine(AltiveKameraFinden());
                if (LVLAuswahl != null)
                {
                    // menu, Pause and LVLAuswahl all block this part. Pause and Menu_Pause refer
                    // to the same object, and LVLAuswahl was set to Menu_Levelauswahl in Start.
                    if (menu.activeSelf == false && Pause.activeSelf == false && LVLAuswahl.activeSelf == false)
                    {
                        if (SpinnenNetz == false)
                        {
                            // With SpinnenNetz false, speed is 2.5 while Run is held and 2
                            // otherwise, and the value is chosen again on every frame.
                            if (Input.GetKey(Steuerung.GM.Run))
                            {
                                speed = 2.5f;
                            }
                            else
                            {
                                speed = 2f;
                            }
                        }

                        // The sphere at groundCheck with radius groundDistance (0.4 by default)
                        // reports any collider on groundMask layers it touches.
                        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

                        // -2 instead of 0 keeps a small downward pull while grounded, so velocity
                        // does not keep growing while the player stands still and the controller
                        // stays pressed onto the ground.
                        if (isGrounded && velocity.y < 0)
                        {
                            velocity.y = -2f;
                        }

                        // Uses the Steuerung key bindings, not the input axes. When a key is held
                        // while a menu is open, Laufen keeps its previous value.
                        if (Input.GetKey(Steuerung.GM.Forward) || Input.GetKey(Steuerung.GM.Backward) || Input.GetKey(Steuerung.GM.Left) || Input.GetKey(Steuerung.GM.Right))
                        {
                            if(Menu_Pause.activeSelf == false && Menu_Join.activeSelf == false && Menu_Levelauswahl.activeSelf == false && Menu_Journal.activeSelf == false && Menu_Kauf.activeSelf == false && Menu_Kleidung.activeSelf == false && Menu_AutoFarbe.activeSelf == false && WarteAufMitSpielerMenu_Bool == true)
                            {
                                // Starts a new footstep coroutine on every walking frame. Its
                                // first part runs before Schritt is drawn again two lines below.
                                StartCoroutine(Schrittsound());
                                Laufen = true;
                                // Random.Range with int arguments excludes the upper bound, so
                                // Schritt is 1, 2 or 3.
                                Schritt = Random.Range(1, 4);
                                if (Laufen == true)
                                {
                                }
                            }
                        }
                        else
                        {
                            // No movement key is held, so Laufen is set to false, which the next
                            // Update reports as a flip if it was true.
                            Laufen = false;
                        }

                        // GetAxis returns smoothed values between -1 and 1 from the Input
                        // Manager's Horizontal and Vertical axes, which are separate from the
                        // Steuerung key bindings used above.
                        float x = Input.GetAxis("Horizontal");
                        float z = Input.GetAxis("Vertical");

                        // The vector is not normalised. With x = z = 1 its length is about 1.414.
                        Vector3 move = transform.right * x + transform.forward * z;

                        if (Menu_Pause.activeSelf == false && Menu_Join.activeSelf == false && Menu_Levelauswahl.activeSelf == false && Menu_Journal.activeSelf == false && Menu_Kauf.activeSelf == false && Menu_Kleidung.activeSelf == false && Menu_AutoFarbe.activeSelf == false && WarteAufMitSpielerMenu_Bool == true)
                        {
                            // For example, speed 2.5, a full forward axis and deltaTime 0.02 move
                            // 0.05 units in this frame.
                            controller.Move(move * speed * Time.deltaTime);


                            // velocity.y keeps building up even in the Loading scene, where the
                            // vertical Move below is skipped, unless the ground test resets it to
                            // -2.
                            velocity.y += gravity * Time.deltaTime;
                            if (SceneManager.GetActiveScene().name != "Loading")
                            {
                                controller.Move(velocity * Time.deltaTime);
                            }
                        }
                    }
                }

                // Walk follows Laufen, except that it is held false while SpinnenNetz is true,
                // even when movement keys are held.
                if (Anim != null)
                {
                    if (this.SpinnenNetz == false)
                    {
                        Anim.SetBool("Walk", Laufen);
                    }
                    else
                    {
                        Anim.SetBool("Walk", false);
                    }
                }
            }
        }
    }
}
