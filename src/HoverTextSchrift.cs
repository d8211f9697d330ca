/*
 * Shows hover feedback for the player this client owns. Update checks every frame which
 * interaction icons are on screen. Every fifth frame, while neither the pause menu nor the
 * Steuerrung menu is open, HoverNachXFrames casts a ray from the main camera through the mouse
 * pointer, up to distance units, skipping the layers in IgnoriertesLayer. Based on the hit
 * collider's name or tag, it switches an icon set on through Einblenden and asks
 * deepl_integration.TranslateStringTMProHover for a label; CreateSchrift builds such a TextMeshPro
 * label from TextPrefab at an object. AngesehenesObj, ZuvorAngesehenesObj, AktuellerText and the
 * two UI_Symbol flags carry this state between Update, HoverNachXFrames and CreateSchrift, and
 * Start must fill the layer masks and settings before any hover pass runs.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class HoverTextSchrift : MonoBehaviour
{
    /// <summary>
    /// The label instance made by CreateSchrift. It is null until one exists. Unity's overloaded ==
    /// makes it compare equal to null again once the object has actually been destroyed, and the
    /// hover blocks use that test to decide when a new label may be requested.
    /// </summary>
    public GameObject AktuellerText;
    
    /// <summary>
    /// The object the player is looking at now, set by the hover blocks or by CreateSchrift. Update
    /// and HoverNachXFrames set it back to null when the ray misses or lands on a different object.
    /// </summary>
    public GameObject AngesehenesObj;

    /// <summary>
    /// Holds the value AngesehenesObj had before its latest assignment in CreateSchrift or in an
    /// item hover block. Whenever the two differ, HoverNachXFrames destroys the current label so
    /// that a fresh one can be requested for the new object.
    /// </summary>
    public GameObject ZuvorAngesehenesObj;

    /// <summary>
    /// Looked up by name in HoverNachXFrames on every pass while it is still null.
    /// </summary>
    public GameObject SpracheObj;

    public TMP_FontAsset Schrift_Asset;
    public TMP_FontAsset Font_Latin;
    public TMP_FontAsset Font_RU;
    public Material Text_mat;
    public Material Text_mat_Latin;
    public Material Text_mat_RU;

    public Font Schriftart;
    /// <summary>
    /// Maximum ray length in world units for both raycasts, 5 by default. A collider farther away
    /// counts as a miss and clears the hover state exactly as if nothing were there.
    /// </summary>
    public float distance = 5f;

    /// <summary>
    /// Icon objects that Einblenden switches on and off in fixed combinations. Update treats any
    /// one of them being active as "icons shown", so adding a new icon means adding it both to
    /// Einblenden and to both activeSelf lists in Update.
    /// </summary>
    public GameObject SchalterHover;
    public GameObject HandHover;
    public GameObject TürHover;
    public GameObject TürUnusedHover;
    public GameObject TürUsedHover;
    public GameObject TürLockedHover;
    public GameObject SchubladeHover;
    public GameObject TürPfeil;
    public GameObject TextLinks;
    public GameObject TextRechts;

    /// <summary>
    /// Each mask holds one player hit layer plus Ignore Raycast. Start and HoverNachXFrames build
    /// them with LayerMask.GetMask, which silently leaves out any layer name that does not exist in
    /// the project.
    /// </summary>
    public LayerMask SpielerH1;
    public LayerMask SpielerH2;
    public LayerMask SpielerH3;
    public LayerMask SpielerH4;
    public LayerMask SpielerH5;
    public LayerMask SpielerH6;
    /// <summary>
    /// A copy of the mask for this player's own hit layer. Raycasts pass its complement, so neither
    /// the player's own colliders nor Ignore Raycast objects can block or end the ray. While
    /// LayerNummer is outside 20 to 25 it keeps whatever value it already had.
    /// </summary>
    public LayerMask IgnoriertesLayer;

    /// <summary>
    /// True while any icon object is active. It is recomputed at the top of every Update from the
    /// icons themselves rather than from Einblenden calls, so it lags one frame behind a change
    /// made in HoverNachXFrames.
    /// </summary>
    public bool UI_Symbol_eingeblendet;
    /// <summary>
    /// Set by a hover block that wants an icon and cleared once nothing justifies one any more.
    /// When icons are shown but this flag is false, Update hides all of them.
    /// </summary>
    public bool UI_Symbol_soll_eingeblendet_werden;

    /// <summary>
    /// When true, HoverNachXFrames draws the ray up to its hit point and stores the hit object in
    /// Angeguckt.
    /// </summary>
    public bool DebugMode;
    public GameObject Angeguckt;

    public GameObject PausenMenu_Obj;

    /// <summary>
    /// The layer number last read from Spieler. HoverNachXFrames compares it with the current value
    /// to rebuild IgnoriertesLayer after the player's layer changes.
    /// </summary>
    public int LayerNummer;

    public GameObject PhotonNetworkObj;

    public GameObject AutoInventarObj;

    /// <summary>
    /// Must carry TextMeshPro and HoverTextDestNachZeit components, because CreateSchrift fetches
    /// both with GetComponent straight after instantiating it and would hit a
    /// NullReferenceException without them.
    /// </summary>
    public GameObject TextPrefab;

    /// <summary>
    /// Cached settings. CreateSchrift creates labels only while Hover_Text_Aktiviert is true, and
    /// Einblenden changes icons only while Hover_Symbole_Aktiviert is true.
    /// </summary>
    public bool Hover_Text_Aktiviert;
    public bool Hover_Symbole_Aktiviert;

    //Werden direkt ausgeführt, wenn User in Settings etwas ändert
    public void Update_Hover_Bools()
    {
        // "1" is passed as the default for the stored string, which is then parsed as an int. Only
        // exactly 1 enables the text, so "0" or "2" disables it, and a non-numeric stored value
        // makes int.Parse throw a FormatException.
        if (int.Parse(DataToSave.Load("Hover_Text", "1")) == 1)
        {
            Hover_Text_Aktiviert = true;
        }
        else
        {
            Hover_Text_Aktiviert = false;
        }

        // Same rule for the icon setting. For example, a stored "0" turns Hover_Symbole_Aktiviert
        // off, and from then on every Einblenden call, including code 0, returns without touching
        // the icons.
        if (int.Parse(DataToSave.Load("Hover_Symbol", "1")) == 1)
        {
            Hover_Symbole_Aktiviert = true;
        }
        else
        {
            Hover_Symbole_Aktiviert = false;
        }
    }

    /// <summary>
    /// Runs once per player instance. Every later hover pass depends on the masks, layer number and
    /// settings filled in here.
    /// </summary>
    void Start()
    {  
        // On copies of other clients' players this component is disabled, so Update and the hover
        // passes never run there. The rest of Start still executes for that copy, because
        // disabling a component does not end the method currently running.
        if (!transform.GetComponent<PhotonView>().IsMine)
        {
            //Gucken OB LOKALER SPIELER kommt so dass man vom Nachbarn immer True zurückbekommt, so wird die True Rückgabe aufgehoben
            transform.GetComponent<HoverTextSchrift>().enabled = false;
        }

        // GameObject.Find returns null when no active object has the given name. AutoInventarObj
        // is looked up again in CreateSchrift, while PhotonNetworkObj is read later by the Join
        // hover to check the Photon offline mode.
        PhotonNetworkObj = GameObject.Find("PhotonNetzwerk");
        AutoInventarObj = GameObject.Find("AutoInventar");

        // The pause menu object comes from the movementplayer component on the same GameObject,
        // and Update fetches it again for as long as it is null.
        PausenMenu_Obj = transform.GetComponent<movementplayer>().Pause;

        // Snapshot of the current layer number, so HoverNachXFrames can detect a later change.
        LayerNummer = gameObject.transform.GetComponent<Spieler>().LayerNummer;


        //Laden Text Einstellungen
        Update_Hover_Bools();
        //Text
        if (int.Parse(DataToSave.Load("Hover_Text", "1")) == 1)
        {
            Hover_Text_Aktiviert = true;
        }
        else
        {
            Hover_Text_Aktiviert = false;
        }

        //Symbol
        if (int.Parse(DataToSave.Load("Hover_Symbol", "1")) == 1)
        {
            Hover_Symbole_Aktiviert = true;
        }
        else
        {
            Hover_Symbole_Aktiviert = false;
        }

        // All six player masks are built first so that the matching one can be copied below. For
        // example, a player whose LayerNummer is 22 gets SpielerH3, so its rays pass through
        // Spieler3H and Ignore Raycast.
        SpielerH1 = LayerMask.GetMask("Spieler1H", "Ignore Raycast");
        SpielerH2 = LayerMask.GetMask("Spieler2H", "Ignore Raycast");
        SpielerH3 = LayerMask.GetMask("Spieler3H", "Ignore Raycast");
        SpielerH4 = LayerMask.GetMask("Spieler4H", "Ignore Raycast");
        SpielerH5 = LayerMask.GetMask("Spieler5H", "Ignore Raycast");
        SpielerH6 = LayerMask.GetMask("Spieler6H", "Ignore Raycast");
        // The checks are separate ifs on distinct values, so at most one matches. A layer number
        // outside 20 to 25 leaves IgnoriertesLayer unchanged.
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 20) //Host
        {
            IgnoriertesLayer = SpielerH1;
        }
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 21) //P2
        {
            IgnoriertesLayer = SpielerH2;
        }
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 22) //P3
        {
            IgnoriertesLayer = SpielerH3;
        }
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 23) //P4
        {
            IgnoriertesLayer = SpielerH4;
        }
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 24) //P5
        {
            IgnoriertesLayer = SpielerH5;
        }
        if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 25) //P6
        {
            IgnoriertesLayer = SpielerH6;
        }
    }

    /// <summary>
    /// Puts the icon set into one fixed state per code: 0 hides everything, 1 the switch icon, 2
    /// the hand, 3 the door with the locked marker, 4 the door with the unused marker, 5 the door
    /// with the used marker plus the arrow and both side texts, 6 the drawer. Every state sets all
    /// ten objects explicitly, so nothing from the previous state remains visible. A code outside 0
    /// to 6, or any call while icons are disabled in the settings, changes nothing.
    /// </summary>
    public void Einblenden(int Obj)
    {

        if (Hover_Symbole_Aktiviert)
        {
            //AUSBLENDEN

            if (Obj == 0)
            {
                // Code 0 is what Update and the miss paths call to clear the screen. It is the
                // only state with every object inactive.
                SchalterHover.SetActive(false);
                HandHover.SetActive(false);
                TürHover.SetActive(false);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(false);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                SchubladeHover.SetActive(false);
            }

            //SCHALTER
            if (Obj == 1)
            {
                // The switch icon is shared by the plain, fuse and TV switches in
                // HoverNachXFrames.
                SchalterHover.SetActive(true);
                HandHover.SetActive(false);
                TürHover.SetActive(false);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(false);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                SchubladeHover.SetActive(false);
            }

            //AUFnehmen
            if (Obj == 2)
            {
                SchalterHover.SetActive(false);
                // The hand icon is used by every pick-up item and by anything tagged Artefakt.
                HandHover.SetActive(true);
                TürHover.SetActive(false);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(false);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                SchubladeHover.SetActive(false);
            }

            //TÜR LOCKED
            if (Obj == 3)
            {
                SchalterHover.SetActive(false);
                HandHover.SetActive(false);
                // Code 3 pairs the generic door icon with the locked marker. Codes 4 and 5 below
                // keep the same door icon and swap the marker.
                TürHover.SetActive(true);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(true);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                SchubladeHover.SetActive(false);
            }

            //TÜR UNUSED
            if (Obj == 4)
            {
                SchalterHover.SetActive(false);
                HandHover.SetActive(false);
                TürHover.SetActive(true);
                TürUnusedHover.SetActive(true);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(false);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                SchubladeHover.SetActive(false);
            }

            //TÜR USED
            if (Obj == 5)
            {
                SchalterHover.SetActive(false);
                HandHover.SetActive(false);
                TürHover.SetActive(true);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(true);
                TürLockedHover.SetActive(false);
                // Only code 5 also shows the arrow and the left and right texts alongside the
                // used-door marker.
                TürPfeil.SetActive(true);
                TextLinks.SetActive(true);
                TextRechts.SetActive(true);
                SchubladeHover.SetActive(false);
            }

            //SCHUBLADE HOVER
            if (Obj == 6)
            {
                SchalterHover.SetActive(false);
                HandHover.SetActive(false);
                TürHover.SetActive(false);
                TürUnusedHover.SetActive(false);
                TürUsedHover.SetActive(false);
                TürLockedHover.SetActive(false);
                TürPfeil.SetActive(false);
                TextLinks.SetActive(false);
                TextRechts.SetActive(false);
                // Code 6 is requested only by the Schublade hover.
                SchubladeHover.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Builds a world-space label for GegestandObj that shows Gegenstand. The looked-at pair is
    /// shifted first, even when text is disabled, so the ZuvorAngesehenesObj and AngesehenesObj
    /// comparison in HoverNachXFrames reflects this call. The new label replaces the reference in
    /// AktuellerText without destroying an earlier one. The hover blocks in HoverNachXFrames start
    /// a translation request only while AktuellerText is null.
    /// </summary>
    public void CreateSchrift(string Gegenstand, GameObject GegestandObj)
    {
        ZuvorAngesehenesObj = AngesehenesObj;
        AngesehenesObj = GegestandObj;

        if (Hover_Text_Aktiviert)
        {
            // Despite its name, this is the target object's position. It is captured before any
            // change and restored near the end of the method.
            Vector3 player_Position = GegestandObj.gameObject.transform.position;

            AktuellerText = Instantiate(TextPrefab);
            // The label's HoverTextDestNachZeit receives this player here as DieserSpieler, and
            // again at the end as SpielerHover.
            AktuellerText.transform.GetComponent<HoverTextDestNachZeit>().DieserSpieler = transform.gameObject;

            AktuellerText.transform.LookAt(transform);

            if(Gegenstand == "Katana" || Gegenstand == "Schaufel" || Gegenstand == "shovel" || Gegenstand == "katana"
               || Gegenstand == "Pala" || Gegenstand == "Katana" || Gegenstand == "лопата" || Gegenstand == "катана" || Gegenstand == "Levelauswahl"
               || Gegenstand == "beitreten" || Gegenstand == "Choose Level" || Gegenstand == "join" || Gegenstand == "Selección de la misión" || Gegenstand == "únete" || Gegenstand == "выбор миссии" || Gegenstand == "вступить"
               || Gegenstand == "Auftrag beenden" || Gegenstand == "end mission" || Gegenstand == "terminar la misión" || Gegenstand == "закончить миссию" || Gegenstand == "online gehen"
               || Gegenstand == "go online" || Gegenstand == "ir a internet" || Gegenstand == "выйти в сеть")
            {
                if(Gegenstand == "SP" || Gegenstand == "beitreten" || Gegenstand == "Join" || Gegenstand == "únete" || Gegenstand == "вступить" || Gegenstand == "online gehen" || Gegenstand == "go online" || Gegenstand == "ir a internet" || Gegenstand == "выйти в сеть")
                {
                    AktuellerText.transform.position = new Vector3(GegestandObj.gameObject.transform.position.x, GegestandObj.gameObject.transform.position.y, GegestandObj.gameObject.transform.position.z - 0.3f);

                } else
                {
                    AktuellerText.transform.position = GegestandObj.gameObject.transform.position;
                }

            } else
            {
                AktuellerText.transform.position = new Vector3(GegestandObj.gameObject.transform.position.x, GegestandObj.gameObject.transform.position.y + 0.3f, GegestandObj.gameObject.transform.position.z);
            }

            // Every label is centred at font size 2 and uses the Font_RU asset, whatever language
            // its text is in.
            AktuellerText.transform.GetComponent<TextMeshPro>().text = Gegenstand;
            AktuellerText.transform.GetComponent<TextMeshPro>().alignment = TextAlignmentOptions.Center;
            AktuellerText.transform.GetComponent<TextMeshPro>().fontSize = 2;
            AktuellerText.transform.GetComponent<TextMeshPro>().font = Font_RU;

            // Repeats the AutoInventar lookup from Start while the reference is still null.
            if (AutoInventarObj == null)
            {
                AutoInventarObj = GameObject.Find("AutoInventar");
            }

            // LookAt points the label's forward axis at the player, but TextMeshPro glyphs read
            // correctly only when seen from behind that axis. That is why the x scale of -1 set
            // next mirrors the text back into readable order.
            AktuellerText.transform.LookAt(transform);

            //Text soll nicht rückwärts erscheinen!
            AktuellerText.transform.localScale = new Vector3(-1, 1, 1);

            AktuellerText.transform.LookAt(transform);

            //Wieder auf alte position setzen
            AktuellerText.transform.position = player_Position;
            // The label ends up at the object's position captured at the start. This last LookAt
            // fixes its rotation from there, and HoverNachXFrames later turns only labels that
            // have a parent, and only around the vertical axis.
            AktuellerText.transform.LookAt(transform);


            AktuellerText.transform.GetComponent<HoverTextDestNachZeit>().SpielerHover = gameObject;
        }
    }

    /// <summary>
    /// One hover pass, called from Update every fifth frame while no menu is open, and callable
    /// directly since it is public. It first keeps the layer masks current and then raycasts. On a
    /// hit, it clears the label and look state for unlisted objects, runs the block for each
    /// matching name or the Artefakt tag, and finally hides the icons for anything not handled. On
    /// a miss, or without a main camera, it clears AngesehenesObj and hides the icons.
    /// </summary>
    public void HoverNachXFrames()
    {
        //MaskUpdate nach Umklamerung
        if(LayerNummer != gameObject.transform.GetComponent<Spieler>().LayerNummer)
        {
            // Runs only when Spieler reports a different layer than last seen. For example, a
            // change from 21 to 23 switches IgnoriertesLayer from SpielerH2 to SpielerH4 on the
            // next pass, at most five frames later.
            LayerNummer = gameObject.transform.GetComponent<Spieler>().LayerNummer;
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 20) //Host
            {
                IgnoriertesLayer = SpielerH1;
            }
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 21) //P2
            {
                IgnoriertesLayer = SpielerH2;
            }
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 22) //P3
            {
                IgnoriertesLayer = SpielerH3;
            }
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 23) //P4
            {
                IgnoriertesLayer = SpielerH4;
            }
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 24) //P5
            {
                IgnoriertesLayer = SpielerH5;
            }
            if (gameObject.transform.GetComponent<Spieler>().LayerNummer == 25) //P6
            {
                IgnoriertesLayer = SpielerH6;
            }
        }
        //SICHERHEITS NETZ

        if (SpielerH1 != LayerMask.GetMask("Spieler1H", "Ignore Raycast")
            || SpielerH2 != LayerMask.GetMask("Spieler2H", "Ignore Raycast")
            || SpielerH3 != LayerMask.GetMask("Spieler3H", "Ignore Raycast")
            || SpielerH4 != LayerMask.GetMask("Spieler4H", "Ignore Raycast")
            || SpielerH5 != LayerMask.GetMask("Spieler5H", "Ignore Raycast")
            || SpielerH6 != LayerMask.GetMask("Spieler6H", "Ignore Raycast"))
        {
            // If any cached mask no longer equals a fresh GetMask result, all six are rebuilt
            // together. IgnoriertesLayer is a struct copy, so it is refreshed only by the
            // layer-change check above, not by this rebuild.
            SpielerH1 = LayerMask.GetMask("Spieler1H", "Ignore Raycast");
            SpielerH2 = LayerMask.GetMask("Spieler2H", "Ignore Raycast");
            SpielerH3 = LayerMask.GetMask("Spieler3H", "Ignore Raycast");
            SpielerH4 = LayerMask.GetMask("Spieler4H", "Ignore Raycast");
            SpielerH5 = LayerMask.GetMask("Spieler5H", "Ignore Raycast");
            SpielerH6 = LayerMask.GetMask("Spieler6H", "Ignore Raycast");
        }

        if (SpracheObj == null)
        {
            // Retried on every pass until an object with this name exists.
            SpracheObj = GameObject.Find("Spracheinstellungen");
        }

        
        //Raycast
        if (Camera.main != null)
        {
            // The ray runs from the main camera through the current mouse pointer position on
            // screen.
            Ray rayo = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit cast;

            //distance = distance rein geben, maximale Distanz die weg ist!
            if (Physics.Raycast(rayo, out cast, distance, ~IgnoriertesLayer))
            {

                //drawRay
                if (DebugMode)
                {
                    // With the default duration the line lasts a single frame, so it appears only
                    // on frames where a pass runs.
                    Debug.DrawLine(rayo.origin, cast.point);

                    Angeguckt = cast.transform.gameObject;
                }

                if (AktuellerText != null)
                {
                    // Keeps any existing label facing the player on each pass that hits something.
                    AktuellerText.transform.LookAt(transform);
                }

                // Both fields still hold the values from their last assignment, so the label is
                // dropped once the last two recorded objects differed. Destroy is deferred to the
                // end of the frame and AktuellerText stays non-null until then, so the blocks
                // below cannot request a replacement in this same pass; the next pass can.
                if (AktuellerText != null && ZuvorAngesehenesObj != AngesehenesObj)
                {
                    Destroy(AktuellerText);
                }

                //Alles was nicht im Array ist, wird gedelied
                if (cast.collider.gameObject.name != "Taschenlampe" &&
                    cast.collider.gameObject.name != "Flinte" && cast.collider.gameObject.name != "EMF" &&
                    cast.collider.gameObject.name != "Salz" && cast.collider.gameObject.name != "Kreide" &&
                    cast.collider.gameObject.name != "Bewegungsmelder" && cast.collider.gameObject.name != "BMelder" &&
                    cast.collider.gameObject.name != "Thermo" && cast.collider.gameObject.name != "Feuerzeug" &&
                    cast.collider.gameObject.name != "Benzin" && cast.collider.gameObject.name != "Schaufel" &&
                    cast.collider.gameObject.name != "Heft" && cast.collider.gameObject.name != "ModeHeft" &&
                    cast.collider.gameObject.name != "Dosen" && cast.collider.gameObject.name != "Katana" &&
                    cast.collider.gameObject.name != "ExoBuch" && cast.collider.gameObject.name != "Radio" &&
                    cast.collider.gameObject.name != "Weihwasser" && cast.collider.gameObject.name != "Messer" && 
                    cast.collider.gameObject.name != "Alk" && cast.collider.gameObject.name != "Teppich" && 
                    cast.collider.gameObject.name != "SP" && cast.collider.gameObject.name != "Join" &&
                    cast.collider.gameObject.name != "VideoCamera" && 
                    cast.collider.gameObject.name != "Nachladen" && cast.collider.gameObject.name != "NachladenSilber" &&
                    cast.collider.gameObject.tag != "Artefakt" && cast.collider.gameObject.name != "GeldDrop")
                {
                    // Reached for any hit whose name and tag are not in the item list, including
                    // switches, drawers and doors. Those objects get AngesehenesObj set again by
                    // their own blocks further down in the same pass, but their label is gone.
                    if (AngesehenesObj != null)
                    {
                        AngesehenesObj = null;
                    }
                    if (AktuellerText != null)
                    {
                        Destroy(AktuellerText.gameObject);
                    }
                }

                //Artefakt

                if (cast.collider.gameObject.tag == "Artefakt")
                {
                    // Matched by tag rather than name, so any object tagged Artefakt gets the hand
                    // icon and the artifact label, whatever it is called.
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        // The hand icon is switched on only if it is not already showing, and the
                        // flag tells Update that a hover still wants icons so they are not hidden.
                        // Every item block below repeats this pattern.
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        // The coroutine runs on this player's deepl_integration component with an
                        // English key, this player, the hit object and a number. The number is 0
                        // here and in every item block except the money drop.
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("artifact", gameObject, cast.collider.gameObject, 0));
                    }
                }

                //Startbild Kram
                if (cast.collider.gameObject.name == "SP")
                {
                    // SP updates the look state but shows no icon. Its label depends on the
                    // player's role and the active scene.
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;
                    
                    if (AktuellerText == null)
                    {
                        if (PhotonNetwork.IsMasterClient)
                        {
                            // The host gets the mission choice in the two main-menu scenes and the
                            // end-mission label everywhere else.
                            if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("Choose mission", gameObject, cast.collider.gameObject, 0));
                            }
                            else
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("end mission", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else
                        {
                            if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                            {
                                // Other clients get a host-only notice in the main-menu scenes,
                                // and outside them the same end-mission label as the host.
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("Only the host can choose a mission", gameObject, cast.collider.gameObject, 0));
                            }
                            else
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("end mission", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                    }
                }

                if (cast.collider.gameObject.name == "Join")
                {
                    // Join shows no icon. In the main-menu scenes its label depends on the offline
                    // mode flag of PhotonLobby on the PhotonNetzwerk object found in Start.
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    if (AktuellerText == null)
                    {
                        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                        {
                            if (PhotonNetworkObj.transform.GetComponent<PhotonLobby>().Photon_OfflineMode)
                            {
                                // In offline mode the label offers going online; otherwise it
                                // offers joining.
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("go online", gameObject, cast.collider.gameObject, 0));
                            } else
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("join", gameObject, cast.collider.gameObject, 0));
                            }

                        }
                        else
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                //Wenn man was vom Inventory sieht. Bis jetzt Magazine gegen Geister und Taschenlampe. Einfach Start mit if (cast.collider.gameObject.name == ) und Ende mit ); hinzufügen
                if (cast.collider.gameObject.name == "Taschenlampe")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("flashlight", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "GeldDrop")
                {
                    // The hand icon appears for any GeldDrop, but a label is requested only when
                    // the object is also tagged Drop. The Drop's Munition count is passed as the
                    // number; for example, a drop holding 250 passes 250.
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        if (AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("Money", gameObject, cast.collider.gameObject, cast.collider.gameObject.transform.GetComponent<Drop>().Munition));
                        }
                    }

                }

                if (cast.collider.gameObject.name == "Flinte")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    // Shotgun drops are classed by Munition against Maxmunition and by
                    // MunitionsArt, where 0 means salt and 1 silver. For example, Munition 1 of
                    // Maxmunition 2 with MunitionsArt 1 gives "shotgun (not fully loaded,
                    // silver)". Any other MunitionsArt value requests no label.
                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        // Equality is tested first, so a drop with Maxmunition 0 and Munition 0
                        // counts as loaded, not empty.
                        if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition == cast.collider.gameObject.transform.GetComponent<Drop>().Maxmunition)
                        {
                            if (AktuellerText == null)
                            {
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 0)
                                {
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (loaded, salt)", gameObject, cast.collider.gameObject, 0));
                                }
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 1)
                                {
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (loaded, silver)", gameObject, cast.collider.gameObject, 0));
                                }
                            }
                        }
                        else if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition > 0)
                        {
                            if (AktuellerText == null)
                            {
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 0)
                                {
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (not fully loaded, salt)", gameObject, cast.collider.gameObject, 0));
                                }
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 1)
                                {
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (not fully loaded, silver)", gameObject, cast.collider.gameObject, 0));
                                }
                            }
                        }
                        else
                        {
                            if (AktuellerText == null)
                            {
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 0)
                                {
                                    // Reached when Munition is 0 or below without equalling
                                    // Maxmunition.
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (not loaded, salt)", gameObject, cast.collider.gameObject, 0));
                                }
                                if (cast.collider.gameObject.transform.GetComponent<Drop>().MunitionsArt == 1)
                                {
                                    StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun (not loaded, silver)", gameObject, cast.collider.gameObject, 0));
                                }
                            }
                        }

                    }
                    else
                    {
                        // Without the Drop tag, only the plain shotgun label is requested,
                        // whatever the ammo state.
                        if (AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shotgun", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                if (cast.collider.gameObject.name == "EMF")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("EMF device", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Salz")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    // Same three-way split as the shotgun, without an ammo type. For example,
                    // Munition 3 of 5 gives "salt (opened)", 5 of 5 gives "salt (full)" and 0
                    // gives "salt (empty)".
                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition == cast.collider.gameObject.transform.GetComponent<Drop>().Maxmunition)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("salt (full)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition > 0)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("salt (opened)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("salt (empty)", gameObject, cast.collider.gameObject, 0));
                            }
                        }

                    }
                    else
                    {
                        if (AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("salt", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                if (cast.collider.gameObject.name == "Kreide")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    // Chalk has only two states: anything short of Maxmunition, for example 4 of
                    // 5, is labelled empty.
                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition == cast.collider.gameObject.transform.GetComponent<Drop>().Maxmunition)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("chalk (full)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("chalk (empty)", gameObject, cast.collider.gameObject, 0));
                            }
                        }

                    }
                    else
                    {
                        if (AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("chalk", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                // Both object names share the motion detector label.
                if (cast.collider.gameObject.name == "Bewegungsmelder" || cast.collider.gameObject.name == "BMelder")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("motion detector", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Thermo")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("thermometer", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Feuerzeug")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    // Lighters use the same three states as salt: equal to Maxmunition, above 0,
                    // or neither.
                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition == cast.collider.gameObject.transform.GetComponent<Drop>().Maxmunition)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("lighter (full)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition > 0)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("lighter (not full anymore)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("lighter (empty)", gameObject, cast.collider.gameObject, 0));
                            }
                        }

                    }
                    else
                    {
                        if (AktuellerText == null && AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("lighter", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                if (cast.collider.gameObject.name == "Benzin")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    // Gasoline has two states like chalk. For example, Munition 2 of Maxmunition 4
                    // requests "gasoline (empty)".
                    if (cast.collider.gameObject.tag == "Drop")
                    {
                        if (cast.collider.gameObject.transform.GetComponent<Drop>().Munition == cast.collider.gameObject.transform.GetComponent<Drop>().Maxmunition)
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("gasoline (full)", gameObject, cast.collider.gameObject, 0));
                            }
                        }
                        else
                        {
                            if (AktuellerText == null)
                            {
                                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("gasoline (empty)", gameObject, cast.collider.gameObject, 0));
                            }
                        }

                    }
                    else
                    {
                        if (AktuellerText == null && AktuellerText == null)
                        {
                            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("gasoline", gameObject, cast.collider.gameObject, 0));
                        }
                    }
                }

                if (cast.collider.gameObject.name == "Schaufel")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shovel", gameObject, cast.collider.gameObject, 0));
                    }
                }

                // Heft objects are labelled with the shopping menu key.
                if (cast.collider.gameObject.name == "Heft")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("shopping menu", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "ModeHeft")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("fashion magazine", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Dosen")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("spray paint", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Katana")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("katana", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "ExoBuch")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("exorcism book", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Radio")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("ghostbox", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Weihwasser")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("holy water", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Messer")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("knife", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Alk")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("sake", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "Teppich")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("carpet", gameObject, cast.collider.gameObject, 0));
                    }
                }

                if (cast.collider.gameObject.name == "VideoCamera")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("video camera", gameObject, cast.collider.gameObject, 0));
                    }
                }

                //NACHLADEN
                if (cast.collider.gameObject.name == "Nachladen")
                {
                    // The salt and silver reload stations each get the hand icon and their own
                    // reload label.
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("reload salt ammo", gameObject, cast.collider.gameObject, 0));
                    }
                }

                //NACHLADEN SILBER
                if (cast.collider.gameObject.name == "NachladenSilber")
                {
                    ZuvorAngesehenesObj = AngesehenesObj;
                    AngesehenesObj = cast.collider.gameObject;

                    //Einblenden
                    if (!HandHover.activeSelf)
                    {
                        Einblenden(2);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }

                    if (AktuellerText == null)
                    {
                        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMProHover("reload silver ammo", gameObject, cast.collider.gameObject, 0));
                    }
                }
                //Schalter
                if (cast.collider.gameObject.name == "SchalterGeist")
                {
                    // Switch objects set only AngesehenesObj, not ZuvorAngesehenesObj, and never
                    // request a label. They share code 1 with the fuse and TV switches below.
                    AngesehenesObj = cast.collider.gameObject;

                    if (!SchalterHover.activeSelf)
                    {
                        Einblenden(1);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }
                }

                //Schublade
                if (cast.collider.gameObject.name == "Schublade")
                {
                    AngesehenesObj = cast.collider.gameObject;
                    // Sets the drawer's MausDrüber flag on every pass that hits it. Nothing in
                    // this class sets the flag back to false.
                    cast.collider.gameObject.transform.GetComponent<Schublade>().MausDrüber = true;

                    if (!SchubladeHover.activeSelf)
                    {
                        Einblenden(6);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }
                }

                //Schalter Sicherung
                if (cast.collider.gameObject.name == "SchalterGeistSicherung")
                {
                    AngesehenesObj = cast.collider.gameObject;

                    if (!SchalterHover.activeSelf)
                    {
                        Einblenden(1);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }
                }

                //TV Schalter
                if (cast.collider.gameObject.name == "SchalterGeistTV")
                {
                    AngesehenesObj = cast.collider.gameObject;

                    if (!SchalterHover.activeSelf)
                    {
                        Einblenden(1);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }
                }

                //Türen
                if (cast.collider.gameObject.name == "doorWingDeko")
                {
                    AngesehenesObj = cast.collider.gameObject;

                    // The OR re-applies code 3 unless both the door icon and the locked marker are
                    // already shown. A door that was showing another state therefore switches over
                    // to the locked combination.
                    if (!TürHover.activeSelf || !TürLockedHover.activeSelf)
                    {
                        Einblenden(3);
                        UI_Symbol_soll_eingeblendet_werden = true;
                    }
                }

                if (cast.collider.gameObject.name == "doorWing")
                {
                    AngesehenesObj = cast.collider.gameObject;

                    // doorWing takes its state from the door component: locked comes first, then
                    // unused when HandDrauf is false, otherwise the used state with the arrow and
                    // side texts. For example, an unlocked door with HandDrauf true shows code 5.
                    if (cast.collider.gameObject.transform.GetComponent<door>().verschlossen == true)
                    {
                        if (!TürHover.activeSelf || !TürLockedHover.activeSelf)
                        {
                            Einblenden(3);
                            UI_Symbol_soll_eingeblendet_werden = true;
                        }
                    }
                    else if (cast.collider.gameObject.transform.GetComponent<door>().HandDrauf == false)
                    {
                        if (!TürHover.activeSelf || !TürUnusedHover.activeSelf)
                        {
                            Einblenden(4);
                            UI_Symbol_soll_eingeblendet_werden = true;
                        }
                    }
                    else
                    {
                        if (!TürHover.activeSelf || !TürUsedHover.activeSelf)
                        {
                            Einblenden(5);
                            UI_Symbol_soll_eingeblendet_werden = true;
                        }
                    }
                }

                
                //Ausblenden wenn nichts hovered
                if (cast.collider.gameObject.name != "doorWing" && cast.collider.gameObject.name != "doorWingDeko" && cast.collider.gameObject.name != "SchalterGeistTV" && cast.collider.gameObject.name != "SchalterGeistSicherung" && cast.collider.gameObject.name != "SchalterGeist" && cast.collider.gameObject.name != "Schublade"
                    && cast.collider.gameObject.name != "VideoCamera" && cast.collider.gameObject.name != "Teppich" && cast.collider.gameObject.name != "Alk" && cast.collider.gameObject.name != "Messer" && cast.collider.gameObject.name != "Weihwasser"
                    && cast.collider.gameObject.name != "Radio" && cast.collider.gameObject.name != "ExoBuch" && cast.collider.gameObject.name != "Katana" && cast.collider.gameObject.name != "Dosen"
                    && cast.collider.gameObject.name != "ModeHeft" && cast.collider.gameObject.name != "Heft" && cast.collider.gameObject.name != "Schaufel" && cast.collider.gameObject.name != "Benzin" && cast.collider.gameObject.name != "Feuerzeug"
                    && cast.collider.gameObject.name != "Thermo" && cast.collider.gameObject.name != "Bewegungsmelder" && cast.collider.gameObject.name != "BMelder"
                    && cast.collider.gameObject.name != "Kreide" && cast.collider.gameObject.name != "Salz" && cast.collider.gameObject.name != "EMF" && cast.collider.gameObject.name != "Flinte" && cast.collider.gameObject.name != "Taschenlampe"
                    && cast.collider.gameObject.name != "Nachladen" && cast.collider.gameObject.name != "NachladenSilber"
                    && cast.collider.gameObject.tag != "Artefakt" && cast.collider.gameObject.name != "GeldDrop")
                {
                    //Wird nur ausgeführt wenn komplett UI aus ist
                    if (UI_Symbol_eingeblendet)
                    {
                        // Hits on objects that none of the blocks above handles hide the icons and
                        // clear the want flag, but only while icons are actually shown. SP and
                        // Join are missing from this list too, so looking at them also hides the
                        // icons.
                        Einblenden(0);
                        UI_Symbol_soll_eingeblendet_werden = false;
                    }
                }

            }
            else
            {
                //Wird nur ausgeführt wenn komplett UI aus ist
                if (AngesehenesObj)
                {
                    // A miss within distance clears the looked-at object and hides any icons. The
                    // label itself is left to the parent check at the end of the method.
                    AngesehenesObj = null;
                }
                if (UI_Symbol_eingeblendet)
                {
                    Einblenden(0);
                    UI_Symbol_soll_eingeblendet_werden = false;
                }
            }
        }
        else
        {
            //Wird nur ausgeführt wenn komplett UI aus ist
            if (AngesehenesObj)
            {
                // Camera.main is null when no camera is tagged MainCamera, so nothing can be hit
                // and the miss handling is repeated.
                AngesehenesObj = null;
            }
            if (UI_Symbol_eingeblendet)
            {
                Einblenden(0);
                UI_Symbol_soll_eingeblendet_werden = false;
            }
        }

        //Für Hovertext
        //Als wäre es Child, so kann es auch mit Schütteln etc einer Gruppe gemacht werden!
        if (AktuellerText != null)
        {
            // Only a label with a parent is handled here. It is destroyed once its parent is no
            // longer the looked-at object, and in the same pass it is turned toward the camera,
            // because Destroy takes effect only at the end of the frame.
            if(AktuellerText.transform.parent != null)
            {
                if (AngesehenesObj != AktuellerText.transform.parent.gameObject)
                {
                    Destroy(AktuellerText.gameObject);
                }

                if (Camera.main != null)
                {
                    // The target point keeps the label's own height, so the label only turns
                    // around the vertical axis. For example, a camera at (2, 1.8, 4) and a label
                    // at y 1.2 give a target of (2, 1.2, 4), which keeps the label upright.
                    Vector3 lookPos = new Vector3(Camera.main.transform.position.x, AktuellerText.transform.position.y, Camera.main.transform.position.z);
                    AktuellerText.transform.LookAt(lookPos);
                }
            }
        }
    }

    public void DestroyText()
    {
        //Wird über Language_Change_info Triggerd. Ansonsten Text kommt 2mal

        if (AktuellerText != null)
        {
            // As with every Destroy in this class, AktuellerText compares equal to null only after
            // Unity finishes the destruction at the end of the frame.
            Destroy(AktuellerText);
        }
    }

    /// <summary>
    /// Runs every frame on the local player only. It syncs UI_Symbol_eingeblendet with the icons,
    /// checks the looked-at object again with a per-frame raycast while icons are up, hides icons
    /// that nothing wants, and schedules HoverNachXFrames.
    /// </summary>
    void Update()
    {
        //UI ist eingeblendet und soll eingeblendet werden
        if (SchalterHover.activeSelf || HandHover.activeSelf || TürHover.activeSelf ||
            TürUnusedHover.activeSelf || TürUsedHover.activeSelf || TürLockedHover.activeSelf || 
            TürPfeil.activeSelf || TextLinks.activeSelf || TextRechts.activeSelf || SchubladeHover.activeSelf)
        {
            // Derived from the icons themselves, so an icon change made by any Einblenden call is
            // noticed on the next frame.
            if (!UI_Symbol_eingeblendet)
                UI_Symbol_eingeblendet = true;
        }
        else
        {
            if (UI_Symbol_eingeblendet)
                UI_Symbol_eingeblendet = false;
        }

        //Wenn UI eingeblendet wurde und es ein Objekt gibt was es einblenden soll, überprüfen ob das angeschaute
        //Objekt immer noch geupdated wird. Da es passieren kann, dass UI Anzeige stehen bleibt, weil Objekt als
        //AngezeigtesObj auf null teleportiert wurde.
        if (UI_Symbol_eingeblendet)
        {
            if (AngesehenesObj != null)
            {
                // Unlike the five-frame pass, this check runs every frame while icons are shown.
                // Moving the pointer off an object therefore drops AngesehenesObj at once, even
                // between passes.
                Ray rayo = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit cast;

                if (Physics.Raycast(rayo, out cast, distance, ~IgnoriertesLayer))
                {
                    // Objects are compared by name, not identity. Moving from one object to
                    // another with the same name, for example between two Salz drops, keeps
                    // AngesehenesObj on the first one.
                    if (AngesehenesObj.name != cast.transform.gameObject.name)
                    {
                        AngesehenesObj = null;
                    }
                }
                else
                {
                    // A miss here clears the looked-at object, which the two steps below turn into
                    // hidden icons within the same frame.
                    AngesehenesObj = null;
                }
            }
        }

        //Falls es kein Objekt gibt was Ausgeblendet werden muss, wird der flag der besagt ob es das tun soll wieder
        //auf false gesetzt.
        if (!AngesehenesObj)
        {
            // !AngesehenesObj is also true for a destroyed object, through Unity's bool
            // conversion, so an object destroyed while being looked at also clears the want flag.
            if (UI_Symbol_soll_eingeblendet_werden)
            {
                UI_Symbol_soll_eingeblendet_werden = false;
            }
        }

        //Wenn UI eingeblendet ist und es ein Objekt gibt was ausgeblendet werden soll, wird der flag der besagt ob es
        //das Tun soll auch auf false gesetzt und die 2. Methode für die 0 aka Aus Variante wird aufgerufen.
        if (UI_Symbol_eingeblendet)
        {
            if (!UI_Symbol_soll_eingeblendet_werden)
            {
                // Traced for a lost target: AngesehenesObj becomes null, so the flag is cleared
                // above, so code 0 hides all icons in the same frame.
                Einblenden(0);
            }
        }

        //Update PausMenu_ObjCheck.
        if (PausenMenu_Obj == null)
        {
            // Fetched again from movementplayer while it is still null, because it is read on the
            // next line.
            PausenMenu_Obj = transform.GetComponent<movementplayer>().Pause;
        }

        //Überprüft alle 5 Frames ob der Raycast mit irgendwas sichtbar auf ein Objekt trifft
        if (!PausenMenu_Obj.activeSelf && !transform.GetComponent<Steuerrung>().MenüOffen)
        {
            // Time.frameCount % 5 runs the pass on frames 0, 5, 10 and so on, which is about
            // twelve passes per second at sixty frames per second.
            if (Time.frameCount % 5 == 0)
            {
                HoverNachXFrames();
            }
        }
        else
        {
            //Falls das Menü offen ist, werden die Symbole ausgeblendet
            if (SchalterHover.activeSelf || HandHover.activeSelf || TürHover.activeSelf || TürUnusedHover.activeSelf || TürUsedHover.activeSelf || TürLockedHover.activeSelf || TürPfeil.activeSelf || TextLinks.activeSelf || TextRechts.activeSelf || SchubladeHover.activeSelf)
            {
                // While the pause menu or the Steuerrung menu is open, no hover pass runs and any
                // shown icon is hidden on every frame. Existing labels are left untouched here.
                Einblenden(0);
            }
        }
    }
}
