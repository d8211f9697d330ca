/*
 * Drives one networked player's menus, cursor, journal, cash drop and visible clothing, kept in
 * step between clients with Photon PUN. On the owning client, Start turns the outfit name saved
 * under the key Outfit into one of twenty-four flags and calls Restart_Outfit_after_Loading. That
 * method sends the choice through Spieler_Kleidung_Alles as a buffered RPC, so each client, late
 * joiners included, overwrites all its flags in RPC_Kleidung_Alle. Every tenth frame
 * KleidungAnpassen shows the clothing child that the flags select and sets the matching Geschlecht
 * code. Update reads the shared menu objects each frame for cursor state and, on the owner only,
 * handles keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

using System.Linq;
using Photon.Voice.PUN;
using Photon.Voice.Unity;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Sits on the player object next to a PhotonView, movementplayer, Spieler and SteuerungInventar,
/// all reached through GetComponent, so a missing one makes the calls that use it throw. Most
/// methods run on every copy of the player, owned or remote. Checks on PhotonView.IsMine restrict
/// to the local player's own copy the parts that must happen once, such as loading the saved
/// outfit, key handling and dropping cash.
/// </summary>
public class Steuerrung : MonoBehaviour
{
    /// <summary>
    /// Buch, JoinHUD, LVLAuswahl, KaufMenu, Fazit, KleidungKaufenMenu, AutoMenu and the DemoCrazy
    /// pair are looked up by name in Start and again in FindeMissingGO, so values set in the
    /// Inspector are replaced. Buch is the first child of the scene object named Buch, and its
    /// activeSelf is what Update treats as the journal being open.
    /// </summary>
    public GameObject Buch;
    public GameObject BuchChild;
    /// <summary>
    /// Update checks this for null together with several menu references when deciding whether to
    /// start FindeMissingGO again; camera re-enabling itself goes through the AktiveKamera field of
    /// Spieler instead.
    /// </summary>
    public GameObject AktiveKamera;
    /// <summary>
    /// menu and Interaktionsmenu are not looked up anywhere in this class, so they have to be
    /// assigned before the first Update. Both are read through activeSelf every frame, and a null
    /// value there throws before the rest of Update can run.
    /// </summary>
    public GameObject menu;
    /// <summary>
    /// LVLAuswahl and JoinHUD are not children of a named object but fields of the PhotonLobby
    /// component on PhotonNetzwerk, so they follow whatever that component holds at the moment of
    /// lookup.
    /// </summary>
    public GameObject LVLAuswahl;
    public GameObject PausenMenu;
    public GameObject JoinHUD;
    /// <summary>
    /// KaufMenu, KleidungKaufenMenu and AutoMenu are the first children of the objects Kaufen,
    /// Kleidung and Autofarbe. Closing code reaches the Kaufen, KleidungKaufen and AutoFarbe
    /// components through each menu's parent, so these menus must stay direct children of those
    /// objects.
    /// </summary>
    public GameObject KaufMenu;
    public GameObject Fazit;
    public GameObject KleidungKaufenMenu;
    public GameObject AutoMenu;
    public GameObject FadenKreuz;
    /// <summary>
    /// DemoCrazyMenu is closed in the Escape path by invoking the onClick of DemoCrazyMenuButton,
    /// so the closing logic attached to that button runs. AlleFensterSchließen instead deactivates
    /// the menu object directly.
    /// </summary>
    public GameObject DemoCrazyMenu;
    public GameObject DemoCrazyMenuButton;
    /// <summary>
    /// Shown only while the Dance key is held: Update activates it when no other menu is open and
    /// the player is alive, and deactivates it on the first frame the key is up.
    /// </summary>
    public GameObject Interaktionsmenu;

    /// <summary>
    /// Six outfit parents, each needing at least four children at indices 0 to 3. KleidungAnpassen
    /// activates one of these twenty-four children for the chosen flag and deactivates the rest.
    /// Outfit holds flags one to four, Outfit_W five to eight, Outfit_W_2 nine to twelve, Outfit_2
    /// thirteen to sixteen, Outfit_W_3 seventeen to twenty and Outfit_3 twentyone to twentyfour.
    /// </summary>
    public GameObject Outfit;
    public GameObject Outfit_W;

    public GameObject Outfit_2;
    public GameObject Outfit_W_2;

    public GameObject Outfit_3;
    public GameObject Outfit_W_3;

    /// <summary>
    /// One flag per outfit, numbered in the same order as the names checked in
    /// Restart_Outfit_after_Loading and Start. RPC_Kleidung_Alle overwrites all twenty-four on a
    /// client. Start, Spieler_Kleidung_Alles and the Eins to Fuenf methods set single flags without
    /// clearing the rest. KleidungAnpassen checks them from one to twentyfour, and each true block
    /// hides every other child, so when several are true the highest-numbered one decides what is
    /// shown.
    /// </summary>
    public bool one;
    public bool two;
    public bool three;
    public bool four;
    public bool five;
    public bool six;
    public bool seven;
    public bool eight;
    public bool nine;
    public bool ten;
    public bool eleven;
    public bool twelve;
    public bool thirtheen;
    public bool fourteen;
    public bool fifteen;
    public bool sixteen;
    public bool seventeen;
    public bool eighteen;
    public bool nineteen;
    public bool twenty;
    public bool twentyone;
    public bool twentytwo;
    public bool twentythree;
    public bool twentyfour;

    /// <summary>
    /// Set to 1 through 24 by Spieler_Kleidung_Alles, and only on the owning client, following flag
    /// order. Geschlecht uses a different code: KleidungAnpassen sets it to 4 to 7 for flags one to
    /// four, 0 to 3 for flags five to eight, and the flag number minus one from flag nine on.
    /// </summary>
    public int OutfitNummer;
    /// <summary>
    /// Name of the current outfit, in the same spelling as the saved value.
    /// Restart_Outfit_after_Loading fills it from the save, and both Spieler_Kleidung_Alles and
    /// KleidungAnpassen overwrite it with the name that belongs to the flag they act on.
    /// </summary>
    public string Kleidung;
    /// <summary>
    /// MenüsOffen covers the shared menus but not Interaktionsmenu, is recomputed every frame on
    /// every copy of the player, and drives Cursor.visible. MenüOffen also counts Interaktionsmenu
    /// and is recomputed only on the owning client.
    /// </summary>
    public bool MenüsOffen;
    public bool MenüOffen;

    public GameObject DebugGeist;
    /// <summary>
    /// Backdrop shown with the journal. Start hides it on every copy. Every place that toggles it
    /// also forces its layer to 5, Unity's built-in UI layer.
    /// </summary>
    public GameObject JournalBG;

    /// <summary>
    /// Each owner-side run of Restart_Outfit_after_Loading leaves this true: the first check clears
    /// it and the second sets it again, so afterwards it reads true whatever its value was before.
    /// </summary>
    public bool Restart_Outfit_after_Loading_beendet;
    /// <summary>
    /// Owner-side reapplication of the saved outfit. A recognised saved name becomes a single true
    /// argument among twenty-four for Spieler_Kleidung_Alles, which sets the local flag and
    /// broadcasts all of them. An empty name starts PasseOutfitAnNachSpawn to pick a default
    /// instead. It then refreshes PausenMenu from the Pause component on PauseHUD.
    /// </summary>
    public void Restart_Outfit_after_Loading()
    {
        // Only the owner loads and broadcasts. Other copies of this player learn the outfit from
        // the buffered RPC_Kleidung_Alle, so a remote copy does not read the local save here.
        if (this.transform.GetComponent<PhotonView>().IsMine)
        {
            // DataToSave.Load is called with the key Outfit and an empty string as its second
            // argument; the else branch below handles the case where the returned value equals
            // that empty string.
            Kleidung = DataToSave.Load("Outfit", "");
            if (Kleidung != "")
            {
                // The checks are separate ifs, but each compares against a different literal, so
                // at most one matches. A non-empty name that matches none of them sends no RPC and
                // does not start the default coroutine. When called from Start with such a name,
                // that leaves no flag set on any copy.
                if (Kleidung == "Hemd(blau)")
                {
                    // Example: a saved Hemd(blau) passes true only in the first position. The
                    // owner sets one and OutfitNummer 1, and every client then receives one as
                    // true and the other twenty-three as false.
                    Spieler_Kleidung_Alles(true,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false);
                }
                if (Kleidung == "Hemd(gestreift)")
                {
                    Spieler_Kleidung_Alles(false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Jacke")
                {
                    Spieler_Kleidung_Alles(false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Anzug")
                {
                    Spieler_Kleidung_Alles(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }

                if (Kleidung == "Top(schwarz)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }

                if (Kleidung == "Party-Outfit")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Bikerjacke")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }

                if (Kleidung == "Top(pink)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Top(grün)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Abendkleid")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Top(weiß)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Top(leo)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Hemd(blau) 2")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Anzug 2")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false);
                }

                if (Kleidung == "Shirt")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Hemd(gestreift) 2")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Top(asymmetrisch)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false);
                }
                if (Kleidung == "Kleid(lila)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false);
                }
                if (Kleidung == "Top(Schmetterling)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false);
                }

                if (Kleidung == "Kleid(schwarzrot)")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false);
                }
                if (Kleidung == "Jeansjacke")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false);
                }
                if (Kleidung == "Anzug 3")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false);
                }
                if (Kleidung == "Hemd(blau) 3")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false);
                }
                if (Kleidung == "Hemd(gestreift) 3")
                {
                    Spieler_Kleidung_Alles(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true);
                }
            }
            else
            {
                // With nothing saved, the coroutine waits for a fixed update and then chooses
                // Top(schwarz) or Hemd(blau) from movementplayer.Geschlecht. It sends that choice
                // through Spieler_Kleidung_Alles just as a saved choice would be sent.
                StartCoroutine(PasseOutfitAnNachSpawn());
            }

            if (Restart_Outfit_after_Loading_beendet)
            {
                Restart_Outfit_after_Loading_beendet = false;
            }
            // PausenMenu is compared with the PauseChild currently held by the Pause component on
            // PauseHUD and is replaced when the two differ, so a pause menu swapped on that
            // component is picked up here. PauseHUD has to exist when this runs: GameObject.Find
            // returns null otherwise, and the member access throws.
            if (PausenMenu != GameObject.Find("PauseHUD").transform.GetComponent<Pause>().PauseChild)
            {
                PausenMenu = PausenMenu = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().PauseChild;
            }
            if (!Restart_Outfit_after_Loading_beendet)
            {
                Restart_Outfit_after_Loading_beendet = true;
            }
        }

    }

    // Start is called before the first frame update
    public void Start()
    {
        // Every lookup is by object name and needs that object to be active in the scene.
        // GameObject.Find returns null otherwise, and the transform access that follows throws,
        // which aborts the rest of Start, including the outfit restore below.
        Buch = GameObject.Find("Buch").transform.GetChild(0).gameObject;
        JoinHUD = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        LVLAuswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        // PausenMenu is looked up only here and in Restart_Outfit_after_Loading; FindeMissingGO
        // does not refresh it.
        PausenMenu = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().PauseChild;
        KaufMenu = GameObject.Find("Kaufen").transform.GetChild(0).gameObject;
        Fazit = GameObject.Find("Fazit").transform.GetChild(0).gameObject;
        KleidungKaufenMenu = GameObject.Find("Kleidung").transform.GetChild(0).gameObject;
        AutoMenu = GameObject.Find("Autofarbe").transform.GetChild(0).gameObject;
        DemoCrazyMenu = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().DemoCrazyMenu;
        DemoCrazyMenuButton = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().DemoCrazyMenuButton;
        // FindeMissingGO repeats these lookups after a yield, so objects that only become findable
        // after this point are still picked up. Update starts it again whenever one of several
        // references reads as null, which in Unity includes references to destroyed objects.
        StartCoroutine(FindeMissingGO());
        // Outfit state is decided only on the owner's copy. This block sets one flag from the
        // saved name and then hands over to Restart_Outfit_after_Loading, which loads the same
        // value again and broadcasts it to all clients.
        if (this.transform.GetComponent<PhotonView>().IsMine)
        {
            string Outfit_Bool = DataToSave.Load("Outfit", "");
            // Setting the flag here, before any RPC has come back from the server, lets
            // KleidungAnpassen show the saved outfit on this client without waiting for the round
            // trip. The name-to-flag mapping has to match the one in Restart_Outfit_after_Loading
            // and KleidungAnpassen, or the local first state and the broadcast state would
            // disagree.
            if (Outfit_Bool != "")
            {
                if (Outfit_Bool == "Hemd(blau)")
                {
                    one = true;
                }
                if (Outfit_Bool == "Hemd(gestreift)")
                {
                    two = true;
                }
                if (Outfit_Bool == "Jacke")
                {
                    three = true;
                }
                if (Outfit_Bool == "Anzug")
                {
                    four = true;
                }
                if (Outfit_Bool == "Top(schwarz)")
                {
                    five = true;
                }
                if (Outfit_Bool == "Party-Outfit")
                {
                    six = true;
                }
                if (Outfit_Bool == "Bikerjacke")
                {
                    seven = true;
                }
                if (Outfit_Bool == "Top(pink)")
                {
                    eight = true;
                }
                if (Outfit_Bool == "Top(grün)")
                {
                    nine = true;
                }
                if (Outfit_Bool == "Abendkleid")
                {
                    ten = true;
                }
                if (Outfit_Bool == "Top(weiß)")
                {
                    eleven = true;
                }
                if (Outfit_Bool == "Top(leo)")
                {
                    twelve = true;
                }

                if (Outfit_Bool == "Hemd(blau) 2")
                {
                    thirtheen = true;
                }
                if (Outfit_Bool == "Anzug 2")
                {
                    fourteen = true;
                }
                if (Outfit_Bool == "Shirt")
                {
                    fifteen = true;
                }
                if (Outfit_Bool == "Hemd(gestreift) 2")
                {
                    sixteen = true;
                }
                if (Outfit_Bool == "Top(asymmetrisch)")
                {
                    seventeen = true;
                }
                if (Outfit_Bool == "Kleid(lila)")
                {
                    eighteen = true;
                }
                if (Outfit_Bool == "Top(Schmetterling)")
                {
                    nineteen = true;
                }

                if (Outfit_Bool == "Kleid(schwarzrot)")
                {
                    twenty = true;
                }
                if (Outfit_Bool == "Jeansjacke")
                {
                    twentyone = true;
                }
                if (Outfit_Bool == "Anzug 3")
                {
                    twentytwo = true;
                }
                if (Outfit_Bool == "Hemd(blau) 3")
                {
                    twentythree = true;
                }
                if (Outfit_Bool == "Hemd(gestreift) 3")
                {
                    twentyfour = true;
                }
            }
            else
            {
                // No saved outfit: five, Top(schwarz), is set locally as a first state. The
                // coroutine started from Restart_Outfit_after_Loading then decides the default
                // that is broadcast, based on Geschlecht.
                five = true;
            }

            // This is called after the flag is set, so the owner's copy already has a local
            // outfit. The call then sends a buffered RPC_Kleidung_Alle with the same choice, which
            // clears every other flag on each client once it comes back through the server.
            Restart_Outfit_after_Loading();
        }

        // Runs on every copy, owned or not, so JournalBG has to be assigned on each of them. The
        // journal backdrop starts hidden and is shown again only by the journal key or by
        // DisplayBuchEinblenden.
        JournalBG.SetActive(false);
    }

    public IEnumerator PasseOutfitAnNachSpawn() //Muss man extra starten, das bekommt er anders nicht mit!!
    {
        // Resumes only after the next fixed update, so Geschlecht is read at least one physics
        // step after the Start call that started this coroutine.
        yield return new WaitForFixedUpdate();
        // Geschlecht 0 selects flag five, Top(schwarz), and 1 selects flag one, Hemd(blau). Any
        // other value sets nothing and sends no RPC, leaving only the five that Start set on this
        // copy. If KleidungAnpassen has already run with five true, Geschlecht is 0 here and
        // Top(schwarz) is broadcast.
        if (this.transform.GetComponent<movementplayer>().Geschlecht == 0)
        {
            Spieler_Kleidung_Alles(false, false, false, false, true, false, false, false, false, false, false, false,  false, false, false, false, false, false, false, false, false, false, false, false);

        }
        if (this.transform.GetComponent<movementplayer>().Geschlecht == 1)
        {
            Spieler_Kleidung_Alles(true, false, false, false, false, false, false, false, false, false, false, false,  false, false, false, false, false, false, false, false, false, false, false, false);
        }
    }

    /// <summary>
    /// Repeats the scene lookups from Start, except PausenMenu. Because the first statement yields,
    /// the lookups happen when the coroutine resumes rather than in the frame that started it. Each
    /// Update frame in which a watched reference reads as null starts another instance of this
    /// coroutine.
    /// </summary>
    public IEnumerator FindeMissingGO()
    {
        yield return new WaitForSeconds(0f);
        Buch = GameObject.Find("Buch").transform.GetChild(0).gameObject;
        JoinHUD = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        LVLAuswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        KaufMenu = GameObject.Find("Kaufen").transform.GetChild(0).gameObject;
        Fazit = GameObject.Find("Fazit").transform.GetChild(0).gameObject;
        KleidungKaufenMenu = GameObject.Find("Kleidung").transform.GetChild(0).gameObject;
        AutoMenu = GameObject.Find("Autofarbe").transform.GetChild(0).gameObject;
        DemoCrazyMenu = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().DemoCrazyMenu;
        DemoCrazyMenuButton = GameObject.Find("PauseHUD").transform.GetComponent<Pause>().DemoCrazyMenuButton;
    }


    // Update is called once per frame
    void Update()
    {
        // In the Loading scene, every listed window, including PausenMenu and Interaktionsmenu, is
        // closed at once through AlleFensterSchließen. After one call they are all inactive, the
        // condition is false, and the call stops repeating until a window opens again. This runs
        // on every copy of the player, not only the owner's.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            if (menu.activeSelf == true || LVLAuswahl.activeSelf == true || KleidungKaufenMenu.activeSelf == true || JoinHUD.activeSelf == true
            || KaufMenu.activeSelf == true || Fazit.activeSelf == true || AutoMenu.activeSelf == true || Buch.activeSelf == true
            || PausenMenu.activeSelf == true || Interaktionsmenu.activeSelf == true || DemoCrazyMenu.activeSelf == true)
                {
                    AlleFensterSchließen();
                }
        }
        // Interaktionsmenu is left out of this check, so holding the Dance key does not on its own
        // count as an open menu for the cursor. The result is stored before the cursor block below
        // reads it, and the check runs on every copy of the player.
        if (menu.activeSelf == true || LVLAuswahl.activeSelf == true || KleidungKaufenMenu.activeSelf == true || JoinHUD.activeSelf == true
            || KaufMenu.activeSelf == true || Fazit.activeSelf == true || AutoMenu.activeSelf == true || Buch.activeSelf == true
            || PausenMenu.activeSelf == true || DemoCrazyMenu.activeSelf == true)
        {
            if (MenüsOffen == false)
            {
                MenüsOffen = true;
            }
        }
        else
        {
            if (MenüsOffen == true)
            {
                MenüsOffen = false;
            }
        }

        // Cursor.visible is global, and this block sets it every frame from MenüsOffen, so a
        // visibility change made elsewhere lasts only until the next frame unless a listed menu
        // changes with it. For example, if the caret key hides the cursor while the journal is
        // open, the next frame sees Buch active and shows it again.
        if (MenüsOffen == true)
        {
            if (!Cursor.visible)
            {
                Cursor.visible = true;
            }
        }
        else
        {
            if (Cursor.visible)
            {
                Cursor.visible = false;
            }
        }

        // Everything in this block acts only on the local player's own copy, so key presses drive
        // only the local player's menus and cash, never those of a remote player's copy.
        if (GetComponent<PhotonView>().IsMine == true)
        {

            // Any one null reference starts FindeMissingGO. Its lookups run only after the
            // coroutine's yield, so the menu checks below still use the current references in this
            // frame.
            if (AktiveKamera == null || JoinHUD == null || KleidungKaufenMenu == null || AutoMenu == null || Buch == null || KaufMenu == null
            || DemoCrazyMenu == null)
            {
                StartCoroutine(FindeMissingGO());
            }
            // MenüOffen, unlike MenüsOffen, also counts Interaktionsmenu, and it is refreshed only
            // here, on the owner's copy.
            if (menu.activeSelf == true || LVLAuswahl.activeSelf == true || KleidungKaufenMenu.activeSelf == true || JoinHUD.activeSelf == true
            || KaufMenu.activeSelf == true || Fazit.activeSelf == true || AutoMenu.activeSelf == true || Buch.activeSelf == true
            || PausenMenu.activeSelf == true || Interaktionsmenu.activeSelf == true || DemoCrazyMenu.activeSelf == true)
            {
                if (MenüOffen == false)
                {
                    MenüOffen = true;
                }
            }
            else
            {
                if (MenüOffen == true)
                {
                    MenüOffen = false;
                }
            }
                // Input.GetKey stays true on every frame the Dance key is held, so this branch
                // runs continuously. The interaction menu opens only when the player is alive, no
                // other menu is open and it is not already open. The else branch closes it on the
                // first frame the key is up.
                if (Input.GetKey(Steuerung.GM.Dance))
            {
                // Spieler.gestorben has to be false, so a dead player cannot open the interaction
                // menu. Releasing the key closes it whatever that flag says.
                if (menu.activeSelf == false && LVLAuswahl.activeSelf == false && KleidungKaufenMenu.activeSelf == false && JoinHUD.activeSelf == false
               && KaufMenu.activeSelf == false && Fazit.activeSelf == false && AutoMenu.activeSelf == false && Buch.activeSelf == false
               && PausenMenu.activeSelf == false && transform.GetComponent<Spieler>().gestorben == false && DemoCrazyMenu.activeSelf == false
               && Interaktionsmenu.activeSelf == false)
                {
                    Interaktionsmenu.SetActive(true);
                }
            } else
            {
                if(Interaktionsmenu.activeSelf == true)
                {
                    Interaktionsmenu.SetActive(false);
                }

            }
            // Tab cycles the lock mode: None goes to Locked, Locked to Confined, and Confined back
            // to Locked. This block never returns to None, so after the first press repeated
            // presses alternate between Locked and Confined.
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                if (Cursor.lockState == CursorLockMode.None)
                {
                    Cursor.lockState = CursorLockMode.Locked;
                }
                else
                {
                    if (Cursor.lockState == CursorLockMode.Locked)
                    {
                        Cursor.lockState = CursorLockMode.Confined;
                    }
                    else
                    {
                        if (Cursor.lockState == CursorLockMode.Confined)
                        {
                            Cursor.lockState = CursorLockMode.Locked;
                        }
                    }
                }
            }
            // The caret key flips Cursor.visible, but the MenüsOffen block at the top of Update
            // sets visibility again on the next frame from the menu state.
            if (Input.GetKeyDown(KeyCode.Caret))
            {
                if (Cursor.visible == false)
                {
                    Cursor.visible = true;
                }
                else
                {
                    Cursor.visible = false;
                }
            }

            // The journal key is ignored while any other listed window is open. Buch itself and
            // Interaktionsmenu are not part of this condition, so the same key both opens and
            // closes the journal, and it also works while the interaction menu is held open.
            if (Input.GetKeyDown(Steuerung.GM.JournalOpen) && menu.activeSelf == false && LVLAuswahl.activeSelf == false && KleidungKaufenMenu.activeSelf == false && JoinHUD.activeSelf == false
                    && KaufMenu.activeSelf == false && Fazit.activeSelf == false && AutoMenu.activeSelf == false && PausenMenu.activeSelf == false && DemoCrazyMenu.activeSelf == false)
            {
                // Closing: a living player's backdrop is hidden, while a dead player gets child 2
                // of Spieler.Tot shown and child 3 hidden. Opening does the reverse, so the two
                // Tot children swap each time the journal state changes.
                if (Buch.activeSelf == true)
                {
                    Buch.SetActive(false);
                    if (transform.GetComponent<Spieler>().gestorben == false)
                    {
                        JournalBG.SetActive(false);
                        if (JournalBG.layer != 5)
                            JournalBG.layer = 5;
                    }
                    else
                    {
                        // Only children 2 and 3 of Tot are used here and in the Escape path, so
                        // Tot needs at least four children.
                        transform.GetComponent<Spieler>().Tot.transform.GetChild(2).transform.gameObject.SetActive(true);
                        transform.GetComponent<Spieler>().Tot.transform.GetChild(3).transform.gameObject.SetActive(false);
                    }
                }
                else
                {
                    Buch.SetActive(true);
                    // The tutorial is found by name on every access. When it exists and its
                    // current task is 11, opening the journal completes that task. The check
                    // against AufgabenDic.Count comes first, so a task number above the
                    // dictionary's count is never completed here.
                    if (GameObject.Find("Tutorial") != null)
                    {
                        if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe <= GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabenDic.Count
                            && GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe == 11)
                        {
                            GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(11);
                        }
                    }

                    // Opening forces the cursor visible. On later frames the MenüsOffen block
                    // keeps it visible, because Buch now counts as an open menu.
                    if (Cursor.visible == false)
                    {
                        Cursor.visible = true;
                    }
                    // The backdrop is shown only for a living player. For a dead one, the Tot
                    // children take its place, with child 3 shown and child 2 hidden until the
                    // journal closes again.
                    if (transform.GetComponent<Spieler>().gestorben == false)
                    {
                        JournalBG.SetActive(true);
                        if (JournalBG.layer != 5)
                            JournalBG.layer = 5;
                    }
                    else
                    {
                        transform.GetComponent<Spieler>().Tot.transform.GetChild(2).transform.gameObject.SetActive(false);
                        transform.GetComponent<Spieler>().Tot.transform.GetChild(3).transform.gameObject.SetActive(true);
                    }
                }

            }
            // Escape has two meanings. With none of the listed windows open, it starts the pause
            // through movementplayer.PauseAn. With any of them open, it closes them instead.
            // PausenMenu and Interaktionsmenu are not in the list, so Escape while only the pause
            // menu is open calls PauseAn again. In the Loading scene it does nothing, since
            // windows are closed there automatically.
            if (Input.GetKeyDown("escape"))
            {
                if (SceneManager.GetActiveScene().name != "Loading")
                {
                    if (menu.activeSelf == false && LVLAuswahl.activeSelf == false && KleidungKaufenMenu.activeSelf == false && JoinHUD.activeSelf == false
                    && Buch.activeSelf == false && KaufMenu.activeSelf == false && Fazit.activeSelf == false && AutoMenu.activeSelf == false && DemoCrazyMenu.activeSelf == false)
                    {
                        Debug.Log("Pause: ESC erkannt");

                        transform.GetComponent<movementplayer>().PauseAn();

                    }
                    else
                    {
                        // The living and dead branches close the same windows and clear the same
                        // three Benutzer fields. Only the living branch restores the camera, the
                        // child at path 1/0/6 and the tutorial steps. The dead branch instead
                        // returns the two Tot children to their journal-closed state.
                        if (transform.GetComponent<Spieler>().gestorben == false)
                        {
                            // The camera and the child at path 1/0/6 are switched on only when
                            // they are currently off, so pressing Escape repeatedly does not
                            // toggle them.
                            if (transform.GetComponent<Spieler>().AktiveKamera.transform.GetComponent<Camera>().enabled == false)
                            {
                                transform.GetComponent<Spieler>().AktiveKamera.transform.GetComponent<Camera>().enabled = true;
                            }
                            if (transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject.activeSelf == false)
                            {
                                transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(true);
                            }

                            // The menu field and PausenMenu are left as they are in both branches,
                            // unlike in AlleFensterSchließen, which also hides them.
                            LVLAuswahl.SetActive(false);
                            KleidungKaufenMenu.SetActive(false);
                            // Benutzer is set to null on the KleidungKaufen component, which is
                            // reached through the menu's parent. The same is done for Kaufen and
                            // AutoFarbe below, so each station's menu has to stay a direct child
                            // of the object carrying that component.
                            KleidungKaufenMenu.transform.parent.transform.GetComponent<KleidungKaufen>().Benutzer = null;
                            JoinHUD.SetActive(false);
                            Buch.SetActive(false);
                            KaufMenu.transform.parent.transform.GetComponent<Kaufen>().Benutzer = null;
                            KaufMenu.SetActive(false);
                            Fazit.SetActive(false);
                            AutoMenu.SetActive(false);
                            AutoMenu.transform.parent.transform.GetComponent<AutoFarbe>().Benutzer = null;
                            // DemoCrazyMenu is closed by invoking its button's onClick rather than
                            // through SetActive, so the listeners on that button run as if it had
                            // been clicked. The activeSelf check keeps them from running when the
                            // menu is already closed.
                            if(DemoCrazyMenu.activeSelf == true)
                            {
                                DemoCrazyMenuButton.transform.GetComponent<Button>().onClick.Invoke();
                            }   
                            // Both task checks read AktuelleAufgabe again, so they see the task
                            // number as it stands after any earlier completion call. With current
                            // task 10, the first check completes 10, and the second completes 14
                            // only if the number is 14 at that point.
                            if (GameObject.Find("Tutorial") != null)
                            {
                                if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe <= GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabenDic.Count)
                                {
                                    if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe == 10)
                                    {
                                        GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(10);
                                    }
                                    if (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe == 14)
                                    {
                                        GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(14);
                                    }
                                }
                            }

                            // Layer 5 is forced every time the backdrop changes state, so it is
                            // back on the UI layer whenever the journal is shown or hidden.
                            JournalBG.SetActive(false);
                            if (JournalBG.layer != 5)
                                JournalBG.layer = 5;
                        }
                        else
                        {
                            // A dead player's Tot children are put back to child 2 shown and child
                            // 3 hidden, the same state the journal key leaves when it closes the
                            // journal.
                            transform.GetComponent<Spieler>().Tot.transform.GetChild(2).transform.gameObject.SetActive(true);
                            transform.GetComponent<Spieler>().Tot.transform.GetChild(3).transform.gameObject.SetActive(false);

                            LVLAuswahl.SetActive(false);
                            KleidungKaufenMenu.SetActive(false);
                            KleidungKaufenMenu.transform.parent.transform.GetComponent<KleidungKaufen>().Benutzer = null;
                            JoinHUD.SetActive(false);
                            Buch.SetActive(false);
                            KaufMenu.transform.parent.transform.GetComponent<Kaufen>().Benutzer = null;
                            KaufMenu.SetActive(false);
                            Fazit.SetActive(false);
                            AutoMenu.SetActive(false);
                            AutoMenu.transform.parent.transform.GetComponent<AutoFarbe>().Benutzer = null;
                            if (DemoCrazyMenu.activeSelf == true)
                            {
                                DemoCrazyMenuButton.transform.GetComponent<Button>().onClick.Invoke();
                            }
                            JournalBG.SetActive(false);
                            if (JournalBG.layer != 5)
                                JournalBG.layer = 5;
                        }
                        // Both branches end with the cursor hidden. The MenüsOffen block shows it
                        // again on the next frame if a listed window, such as menu or PausenMenu,
                        // is still open.
                        if (Cursor.visible == true)
                        {
                            Cursor.visible = false;
                        }
                    }
                }
            }

        }
        // Runs on every copy of the player, owned or remote, so remote copies show the outfit
        // flags they received by RPC. The clothing is applied on frames 10, 20, 30 and so on, so a
        // flag change becomes visible within the next ten frames.
        if (Time.frameCount % 10 == 0)
        {
            KleidungAnpassen();
        }

        if (GetComponent<PhotonView>().IsMine == true)
        {
            // Cash can be dropped only by the owner, with none of the listed windows open and
            // inventory slot 0 selected. The amount is capped at 100 per press: a balance of 250
            // drops 100 and leaves 150, while a balance of 60 drops all 60 and leaves 0. A balance
            // of 0 or below drops nothing.
            if (Input.GetKeyDown(Steuerung.GM.DropCash))
            {
                // Interaktionsmenu and PausenMenu are not part of this condition, so cash can be
                // dropped while either of them is open.
                if (menu.activeSelf == false && LVLAuswahl.activeSelf == false && KleidungKaufenMenu.activeSelf == false && JoinHUD.activeSelf == false
                    && Buch.activeSelf == false && KaufMenu.activeSelf == false && Fazit.activeSelf == false && AutoMenu.activeSelf == false && DemoCrazyMenu.activeSelf == false)
                {
                    if (transform.GetComponent<SteuerungInventar>().Aktiver_Inventarslot == 0) //Das Geld wird von einem Platz ganz links im Inventar aus gedroppt
                    {
                        if (transform.GetComponent<Spieler>().Kontostand >= 100)
                        {
                            // PhotonNetwork.Instantiate creates the drop on all clients from the
                            // prefab path Drops/GeldDrop, placing it at the player's x and z and
                            // at the height of the inventory's Drop object. The final 0 is the
                            // group argument.
                            GameObject GeldGO = PhotonNetwork.Instantiate(System.IO.Path.Combine("Drops", "GeldDrop"), new Vector3(transform.position.x, transform.GetComponent<SteuerungInventar>().Drop.transform.position.y, transform.position.z), Quaternion.LookRotation(transform.position), 0); //Droppt ein Geldbündel
                            GeldGO.gameObject.GetComponent<Drop>().AlterBesitzer = transform.gameObject;
                            string Name = "GeldDrop";
                            GeldGO.gameObject.name = Name;
                            // The balance is reduced after the drop exists and before its amount
                            // is set. Both use the constant 100, so this order does not change the
                            // values written.
                            transform.GetComponent<Spieler>().Kontostand -=100; // Dieser Spieler verliert Geld von seinem Konto
                            // Munition and Maxmunition are set on the local instance before
                            // MunitionVonObjFnk is called, so that call sees them. Maxmunition is
                            // 100 in both branches, whatever amount is dropped.
                            GeldGO.transform.GetComponent<Drop>().Munition = 100;
                            GeldGO.transform.GetComponent<Drop>().Maxmunition = 100;
                            GeldGO.gameObject.GetComponent<Drop>().MunitionVonObjFnk(); // Setzt die Munition um
                            GeldGO.gameObject.GetComponent<Drop>().AlterBesitzer = transform.gameObject;
                            // RenameDropExtern receives the drop's view ID, the name GeldDrop, the
                            // amount, this player's view ID and 0. The amount passed here is the
                            // same 100 written to Munition above.
                            transform.GetComponent<SteuerungInventar>().RenameDropExtern(GeldGO.gameObject.transform.GetComponent<PhotonView>().ViewID, "GeldDrop", 100, gameObject.GetComponent<PhotonView>().ViewID, 0); // Gibt Information an den Inventar auswerfer
                        }
                        else
                        {
                            // Balances from 1 to 99 are dropped in full. The lower bound keeps a
                            // balance of 0, or a negative one, from creating a drop.
                            if (transform.GetComponent<Spieler>().Kontostand > 0 && transform.GetComponent<Spieler>().Kontostand < 100)
                            {
                                GameObject GeldGO = PhotonNetwork.Instantiate(System.IO.Path.Combine("Drops", "GeldDrop"), new Vector3(transform.position.x, transform.GetComponent<SteuerungInventar>().Drop.transform.position.y, transform.position.z), Quaternion.LookRotation(transform.position), 0); //Droppt ein Geldbündel
                                GeldGO.gameObject.GetComponent<Drop>().AlterBesitzer = transform.gameObject;
                                string Name = "GeldDrop";
                                GeldGO.gameObject.name = Name;
                                // This line and the RenameDropExtern call both read Kontostand
                                // before it is set to 0 on the last line. Moving the reset earlier
                                // would create and report a drop of 0.
                                GeldGO.transform.GetComponent<Drop>().Munition = transform.GetComponent<Spieler>().Kontostand; //Gibt mir das aktuelle Geld auf dem Konto an
                                GeldGO.transform.GetComponent<Drop>().Maxmunition = 100;
                                GeldGO.gameObject.GetComponent<Drop>().MunitionVonObjFnk(); // Setzt die Munition um
                                GeldGO.gameObject.GetComponent<Drop>().AlterBesitzer = transform.gameObject;
                                transform.GetComponent<SteuerungInventar>().RenameDropExtern(GeldGO.gameObject.transform.GetComponent<PhotonView>().ViewID, "GeldDrop", transform.GetComponent<Spieler>().Kontostand, gameObject.GetComponent<PhotonView>().ViewID, 0); // Gibt Information an den Inventar auswerfer
                                transform.GetComponent<Spieler>().Kontostand = 0;// Dieser Spieler verliert Geld von seinem Konto
                            }
                        }
                    }
                }
            }
        }
    }

    [PunRPC]
    public void DroppeGeld(int Geld, float x, float y, float z)
    {
    }
    /// <summary>
    /// Toggles only the journal backdrop, leaving Buch, the cursor and the Tot children alone, and
    /// forces its layer to 5 in both directions.
    /// </summary>
    public void DisplayBuchEinblenden()
    {
        if (JournalBG.gameObject.activeSelf == false)
        {
            JournalBG.SetActive(true);
            if (JournalBG.layer != 5)
                JournalBG.layer = 5;
        }
        else
        {
            JournalBG.SetActive(false);
            if (JournalBG.layer != 5)
                JournalBG.layer = 5;
        }
    }

    /// <summary>
    /// Turns the outfit flags into the visible model. Each true flag's block writes its name into
    /// Kleidung, shows its one child among the 24 under the six parents, hides the other 23 and
    /// sets movementplayer.Geschlecht. The blocks run in order without else, so the last true flag
    /// wins. For example, with one and five both true, Outfit child 0 and Geschlecht 4 come first,
    /// then five shows Outfit_W child 0 and sets Geschlecht 0 and Top(schwarz). If no flag is true,
    /// nothing changes.
    /// </summary>
    public void KleidungAnpassen()
    {
        // Flag one: Outfit child 0 and Geschlecht 4. Flags one to four use the children of Outfit,
        // with Geschlecht 4 to 7.
        if (one == true) // 1
        {
            {
                Kleidung = "Hemd(blau)";

                // All 24 children are written each time this block runs, including those already
                // in the wanted state, so a child switched on by anything else is switched off
                // again on the next run.
                Outfit.transform.GetChild(0).gameObject.SetActive(true);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                // The guard writes Geschlecht only when it differs, so an unchanged outfit leaves
                // the field untouched on repeated runs.
                if (transform.GetComponent<movementplayer>().Geschlecht != 4)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 4;
                }
            }
        }

        // Flag two: Outfit child 1 and Geschlecht 5, saved as Hemd(gestreift), with OutfitNummer 2
        // on the owner.
        if (two == true)
        {
            {
                Kleidung = "Hemd(gestreift)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(true);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 5)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 5;
                }
            }
        }
        // Flag three: Outfit child 2 and Geschlecht 6, saved as Jacke.
        if (three == true)
        {
            {
                Kleidung = "Jacke";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(true);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 6)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 6;
                }
            }
        }
        // Flag four: Outfit child 3 and Geschlecht 7, the last flag that uses the Outfit parent.
        if (four == true)
        {
            {
                Kleidung = "Anzug";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(true);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 7)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 7;
                }
            }
        }
        // Flag five is the default that Start sets when nothing is saved. It maps to Outfit_W
        // child 0 and Geschlecht 0, the value PasseOutfitAnNachSpawn reads back to choose
        // Top(schwarz). Flags five to eight use Outfit_W with Geschlecht 0 to 3.
        if (five == true)
        {
            {
                Kleidung = "Top(schwarz)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(true);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 0)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 0;
                }
            }
        }
        // Flag six: Outfit_W child 1 and Geschlecht 1. PasseOutfitAnNachSpawn maps Geschlecht 1 to
        // flag one, not to this flag.
        if (six == true)
        {
            {
                Kleidung = "Party-Outfit";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(true);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 1)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 1;
                }
            }
        }
        if (seven == true)
        {
            {
                Kleidung = "Bikerjacke";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(true);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 2)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 2;
                }
            }
        }
        if (eight == true)
        {
            {
                Kleidung = "Top(pink)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(true);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 3)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 3;
                }
            }
        }
        // From flag nine on, the Geschlecht code is the flag number minus one: nine gives 8,
        // twelve gives 11 and twentyfour gives 23. Flags nine to twelve use the children of
        // Outfit_W_2.
        if (nine == true)
        {
            {
                Kleidung = "Top(grün)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(true);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 8)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 8;
                }
            }
        }
        if (ten == true)
        {
            {
                Kleidung = "Abendkleid";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(true);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 9)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 9;
                }
            }
        }
        if (eleven == true)
        {
            {
                Kleidung = "Top(weiß)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(true);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 10)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 10;
                }
            }
        }
        if (twelve == true)
        {
            {
                Kleidung = "Top(leo)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(true);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 11)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 11;
                }
            }
        }
        // Flags thirteen to sixteen use the children of Outfit_2, although in flag order they come
        // after the Outfit_W_2 group. Here child 0 gives Geschlecht 12.
        if (thirtheen == true)
        {
            {
                Kleidung = "Hemd(blau) 2";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(true);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 12)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 12;
                }
            }
        }
        if (fourteen == true)
        {
            {
                Kleidung = "Anzug 2";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(true);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 13)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 13;
                }
            }
        }
        if (fifteen == true)
        {
            {
                Kleidung = "Shirt";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(true);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 14)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 14;
                }
            }
        }
        if (sixteen == true)
        {
            {
                Kleidung = "Hemd(gestreift) 2";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(true);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 15)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 15;
                }
            }
        }
        // Flags seventeen to twenty use the children of Outfit_W_3, starting with child 0 and
        // Geschlecht 16.
        if (seventeen == true)
        {
            {
                Kleidung = "Top(asymmetrisch)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(true);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 16)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 16;
                }
            }
        }
        if (eighteen == true)
        {
            {
                Kleidung = "Kleid(lila)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(true);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 17)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 17;
                }
            }
        }
        if (nineteen == true)
        {
            {
                Kleidung = "Top(Schmetterling)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(true);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 18)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 18;
                }
            }
        }

        if (twenty == true)
        {
            {
                Kleidung = "Kleid(schwarzrot)";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(true);


                if (transform.GetComponent<movementplayer>().Geschlecht != 19)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 19;
                }
            }
        }
        // Flags twentyone to twentyfour use the children of Outfit_3, the last parent, starting
        // with child 0 and Geschlecht 20.
        if (twentyone == true)
        {
            {
                Kleidung = "Jeansjacke";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(true);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 20)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 20;
                }
            }
        }
        if (twentytwo == true)
        {
            {
                Kleidung = "Anzug 3";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(true);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 21)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 21;
                }
            }
        }
        if (twentythree == true)
        {
            {
                Kleidung = "Hemd(blau) 3";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(true);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 22)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 22;
                }
            }
        }
        if (twentyfour == true)
        {
            {
                Kleidung = "Hemd(gestreift) 3";

                Outfit.transform.GetChild(0).gameObject.SetActive(false);
                Outfit.transform.GetChild(1).gameObject.SetActive(false);
                Outfit.transform.GetChild(2).gameObject.SetActive(false);
                Outfit.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_W_2.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_2.transform.GetChild(3).gameObject.SetActive(false);

                Outfit_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_3.transform.GetChild(3).gameObject.SetActive(true);

                Outfit_W_3.transform.GetChild(0).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(1).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(2).gameObject.SetActive(false);
                Outfit_W_3.transform.GetChild(3).gameObject.SetActive(false);


                if (transform.GetComponent<movementplayer>().Geschlecht != 23)
                {
                    transform.GetComponent<movementplayer>().Geschlecht = 23;
                }
            }
        }
    }

    /// <summary>
    /// Sets one outfit from 24 positional flags and broadcasts them. For each true argument it
    /// writes that outfit's name into Kleidung on any copy, and on the owner it also sets
    /// OutfitNummer and the matching flag field. Other flags are not cleared here; that happens
    /// when the buffered RPC_Kleidung_Alle comes back through the server and overwrites all 24
    /// fields. Arguments are read in order, so if several are true, Kleidung and OutfitNummer end
    /// with the last one.
    /// </summary>
    public void Spieler_Kleidung_Alles(bool One, bool Two, bool Three, bool Four, bool Five, bool Six, bool Seven, bool Eight, bool Nine, bool Ten, bool Eleven,
        bool Twelve, bool Thirtheen, bool Fourteen, bool Fifteen, bool Sixteen, bool Seventeen, bool Eighteen, bool Nineteen, bool Twenty, bool Twentyone, bool Twentytwo,
        bool Twentythree, bool Twentyfour)
    {
        if (One == true)
        {
            Kleidung = "Hemd(blau)";
            // OutfitNummer and the flag are set only on the owner's copy. Kleidung above is set on
            // any copy that calls this, and the RPC at the end is sent from any caller.
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 1;
                one = true;
            }
        }
        if (Two == true)
        {
            Kleidung = "Hemd(gestreift)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 2;
                two = true;
            }
        }
        if (Three == true)
        {
            Kleidung = "Jacke";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 3;
                three = true;
            }
        }
        if (Four == true)
        {
            Kleidung = "Anzug";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 4;
                four = true;
            }
        }
        // Example: PasseOutfitAnNachSpawn with Geschlecht 0 passes Five as true. Kleidung becomes
        // Top(schwarz), the owner sets OutfitNummer 5 and five, and the RPC carries Five as the
        // only true value.
        if (Five == true)
        {
            Kleidung = "Top(schwarz)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 5;
                five = true;
            }
        }
        if (Six == true)
        {
            Kleidung = "Party-Outfit";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 6;
                six = true;
            }
        }
        if (Seven == true)
        {
            Kleidung = "Bikerjacke";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 7;
                seven = true;
            }
        }
        if (Eight == true)
        {
            Kleidung = "Top(pink)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 8;
                eight = true;
            }
        }
        if (Nine == true)
        {
            Kleidung = "Top(grün)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 9;
                nine = true;
            }
        }
        if (Ten == true)
        {
            Kleidung = "Abendkleid";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 10;
                ten = true;
            }
        }
        if (Eleven == true)
        {
            Kleidung = "Top(weiß)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 11;
                eleven = true;
            }
        }
        if (Twelve == true)
        {
            Kleidung = "Top(leo)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 12;
                twelve = true;
            }
        }
        if (Thirtheen == true)
        {
            Kleidung = "Hemd(blau) 2";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 13;
                thirtheen = true;
            }
        }
        if (Fourteen == true)
        {
            Kleidung = "Anzug 2";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 14;
                fourteen = true;
            }
        }
        if (Fifteen == true)
        {
            Kleidung = "Shirt";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 15;
                fifteen = true;
            }
        }
        if (Sixteen == true)
        {
            Kleidung = "Hemd(gestreift) 2";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 16;
                sixteen = true;
            }
        }
        if (Seventeen == true)
        {
            Kleidung = "Top(asymmetrisch)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 17;
                seventeen = true;
            }
        }
        if (Eighteen == true)
        {
            Kleidung = "Kleid(lila)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 18;
                eighteen = true;
            }
        }
        if (Nineteen == true)
        {
            Kleidung = "Top(Schmetterling)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 19;
                nineteen = true;
            }
        }
        if (Twenty == true)
        {
            Kleidung = "Kleid(schwarzrot)";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 20;
                twenty = true;
            }
        }
        if (Twentyone == true)
        {
            Kleidung = "Jeansjacke";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 21;
                twentyone = true;
            }
        }
        if (Twentytwo == true)
        {
            Kleidung = "Anzug 3";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 22;
                twentytwo = true;
            }
        }
        if (Twentythree == true)
        {
            Kleidung = "Hemd(blau) 3";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 23;
                twentythree = true;
            }
        }
        if (Twentyfour == true)
        {
            Kleidung = "Hemd(gestreift) 3";
            if (this.transform.GetComponent<PhotonView>().IsMine)
            {
                OutfitNummer = 24;
                twentyfour = true;
            }
        }

        // AllBufferedViaServer routes the call through the server to every client, the sender
        // included, and stores it so that players who join later also receive it. Each call adds
        // another buffered entry, and a joiner replays them in order, ending with the latest
        // values.
        GetComponent<PhotonView>().RPC("RPC_Kleidung_Alle", RpcTarget.AllBufferedViaServer, One, Two, Three, Four, Five, Six, Seven,
        Eight, Nine, Ten, Eleven, Twelve, Thirtheen, Fourteen, Fifteen, Sixteen, Seventeen, Eighteen, Nineteen, Twenty,
        Twentyone, Twentytwo, Twentythree, Twentyfour);
    }

    /// <summary>
    /// Sets and sends only the flags one to four, each through its own buffered RPC (Fuenf also
    /// sets five locally). The flags five to twentyfour are left unchanged otherwise.
    /// </summary>
    public void Spieler_Kleidung_Eins()
    {
        Kleidung = "Hemd(blau)";
        // Each flag goes out in its own buffered RPC, so one call sends four RPCs. Flags five to
        // twentyfour keep their values, so a higher true flag still outranks this one in
        // KleidungAnpassen. Example: with twelve true, Eins sets one, but the later twelve block
        // still shows Top(leo).
        one = true;
        GetComponent<PhotonView>().RPC("RPC_one", RpcTarget.AllBufferedViaServer, one);

        two = false;
        GetComponent<PhotonView>().RPC("RPC_two", RpcTarget.AllBufferedViaServer, two);

        three = false;
        GetComponent<PhotonView>().RPC("RPC_three", RpcTarget.AllBufferedViaServer, three);

        four = false;
        GetComponent<PhotonView>().RPC("RPC_four", RpcTarget.AllBufferedViaServer, four);

    }
    /// <summary>
    /// Same pattern as Spieler_Kleidung_Eins, with two as the one flag sent as true and Kleidung
    /// set to Hemd(gestreift).
    /// </summary>
    public void Spieler_Kleidung_Zwei()
    {
        Kleidung = "Hemd(gestreift)";
        one = false;
        GetComponent<PhotonView>().RPC("RPC_one", RpcTarget.AllBufferedViaServer, one);

        two = true;
        GetComponent<PhotonView>().RPC("RPC_two", RpcTarget.AllBufferedViaServer, two);

        three = false;
        GetComponent<PhotonView>().RPC("RPC_three", RpcTarget.AllBufferedViaServer, three);

        four = false;
        GetComponent<PhotonView>().RPC("RPC_four", RpcTarget.AllBufferedViaServer, four);
    }
    /// <summary>
    /// Same pattern, with three as the one flag sent as true and Kleidung set to Jacke.
    /// </summary>
    public void Spieler_Kleidung_Drei()
    {
        Kleidung = "Jacke";
        one = false;
        GetComponent<PhotonView>().RPC("RPC_one", RpcTarget.AllBufferedViaServer, one);
        two = false;
        GetComponent<PhotonView>().RPC("RPC_two", RpcTarget.AllBufferedViaServer, two);

        three = true;
        GetComponent<PhotonView>().RPC("RPC_three", RpcTarget.AllBufferedViaServer, three);

        four = false;
        GetComponent<PhotonView>().RPC("RPC_four", RpcTarget.AllBufferedViaServer, four);
    }
    /// <summary>
    /// Same pattern, with four as the one flag sent as true and Kleidung set to Anzug.
    /// </summary>
    public void Spieler_Kleidung_Vier()
    {
        Kleidung = "Anzug";
        one = false;
        GetComponent<PhotonView>().RPC("RPC_one", RpcTarget.AllBufferedViaServer, one);

        two = false;
        GetComponent<PhotonView>().RPC("RPC_two", RpcTarget.AllBufferedViaServer, two);

        three = false;
        GetComponent<PhotonView>().RPC("RPC_three", RpcTarget.AllBufferedViaServer, three);

        four = true;
        GetComponent<PhotonView>().RPC("RPC_four", RpcTarget.AllBufferedViaServer, four);

    }
    /// <summary>
    /// Sends the same four RPCs with all four flags false. five is set on this copy only, without
    /// an RPC, so other clients keep their current value of five.
    /// </summary>
    public void Spieler_Kleidung_Fuenf()
    {
        Kleidung = "Top(schwarz)";
        one = false;
        GetComponent<PhotonView>().RPC("RPC_one", RpcTarget.AllBufferedViaServer, one);

        two = false;
        GetComponent<PhotonView>().RPC("RPC_two", RpcTarget.AllBufferedViaServer, two);

        three = false;
        GetComponent<PhotonView>().RPC("RPC_three", RpcTarget.AllBufferedViaServer, three);

        four = false;
        GetComponent<PhotonView>().RPC("RPC_four", RpcTarget.AllBufferedViaServer, four);

        five = true;
    }

    /// <summary>
    /// Used in the Loading scene. It restores the camera and the child at path 1/0/6 and hides the
    /// menus. The shop, clothing and car-colour stations are released (Benutzer cleared).
    /// </summary>
    public void AlleFensterSchließen()
    {
        // Unlike the Escape path, this also hides menu, PausenMenu and Interaktionsmenu, and it
        // deactivates DemoCrazyMenu directly instead of invoking its button. The journal backdrop,
        // the Tot children, the tutorial and the cursor are not touched. The camera comes from
        // Spieler.AktiveKamera and needs a Camera component.
        if (transform.GetComponent<Spieler>().AktiveKamera.transform.GetComponent<Camera>().enabled == false)
        {
            transform.GetComponent<Spieler>().AktiveKamera.transform.GetComponent<Camera>().enabled = true;
        }

        // The child at path 1/0/6 is reached through the player's child order, so reordering the
        // player's children changes which object this switches on.
        if (transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject.activeSelf == false)
        {
            transform.GetChild(1).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(true);
        }

        // Every SetActive(false) here is unconditional. Update calls this method each frame in the
        // Loading scene while any listed window is open, and after one call all of them are
        // inactive, so it runs once each time a window is opened there.
        menu.SetActive(false);
        LVLAuswahl.SetActive(false);
        KleidungKaufenMenu.SetActive(false);
        KleidungKaufenMenu.transform.parent.transform.GetComponent<KleidungKaufen>().Benutzer = null;
        JoinHUD.SetActive(false);
        Buch.SetActive(false);
        KaufMenu.transform.parent.transform.GetComponent<Kaufen>().Benutzer = null;
        KaufMenu.SetActive(false);
        Fazit.SetActive(false);
        AutoMenu.SetActive(false);
        AutoMenu.transform.parent.transform.GetComponent<AutoFarbe>().Benutzer = null;
        PausenMenu.SetActive(false);
        Interaktionsmenu.SetActive(false);
        DemoCrazyMenu.SetActive(false);
    }

    /// <summary>
    /// Receiver of Spieler_Kleidung_Alles; it runs on every client, the sender included. It
    /// replaces all 24 flags, so the single true value passed by the calls in this class leaves
    /// exactly one flag set everywhere, and KleidungAnpassen shows it within ten frames. This is
    /// where the flag of a previously chosen outfit is cleared.
    /// </summary>
    [PunRPC]
    void RPC_Kleidung_Alle(bool One, bool Two, bool Three, bool Four, bool Five, bool Six, bool Seven, bool Eight, bool Nine, bool Ten, bool Eleven,
    bool Twelve, bool Thirtheen, bool Fourteen, bool Fifteen, bool Sixteen, bool Seventeen, bool Eighteen, bool Nineteen, bool Twenty, bool Twentyone, bool Twentytwo,
    bool Twentythree, bool Twentyfour)
    {
        // Assignments follow the parameter order one to one. Adding an outfit means extending this
        // method's parameters, the sender's parameters, the RPC call and KleidungAnpassen
        // together, since Photon looks up the RPC by name and matches its argument list.
        one = One;
        two = Two;
        three = Three;
        four = Four;
        five = Five;
        six = Six;
        seven = Seven;
        eight = Eight;
        nine = Nine;
        ten = Ten;
        eleven = Eleven;
        twelve = Twelve;
        thirtheen = Thirtheen;
        fourteen = Fourteen;
        fifteen = Fifteen;
        sixteen = Sixteen;
        seventeen = Seventeen;
        eighteen = Eighteen;
        nineteen = Nineteen;

        twenty = Twenty;
        twentyone = Twentyone;
        twentytwo = Twentytwo;
        twentythree = Twentythree;
        twentyfour = Twentyfour;
}
    /// <summary>
    /// RPC_one to RPC_four each set a single flag and are sent only by the Spieler_Kleidung_Eins to
    /// Fuenf methods. The other twenty flags are left unchanged by them.
    /// </summary>
    [PunRPC]
    void RPC_one(bool RPCbool)
    {
        one = RPCbool;
    }
    [PunRPC]
    void RPC_two(bool RPCbool)
    {
        two = RPCbool;
    }
    [PunRPC]
    void RPC_three(bool RPCbool)
    {
        three = RPCbool;
    }
    [PunRPC]
    void RPC_four(bool RPCbool)
    {
        four = RPCbool;
    }


}
