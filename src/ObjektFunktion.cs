/*
 * Runs the first-person logic of whichever tool the GameObject it sits on represents. Update
 * branches on the GameObject's name and runs only the matching tool's input and display code, and
 * only while none of the seven menus fetched from PhotonLobby is showing. Consumable tools keep a
 * count in Munition. In the two main-menu scenes that count is reset to the Start_Mun_ value;
 * otherwise each use lowers it, and the drop key hands it to SteuerungInventar.DropGegenstand.
 * Placement tools raycast from the mouse each frame to move a local preview, then create the real
 * object through PhotonNetwork.Instantiate on the use key; OnDisable clears those previews. Timed
 * effects such as the shotgun cooldown, the delayed knife charge and the thermometer reading run
 * as coroutines that share boolean flags with Update.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the state of every tool type in one component. Any one instance only uses the fields
/// touched by its own name branch in Update, so on a given object most fields stay at their
/// defaults.
/// </summary>
public class ObjektFunktion : MonoBehaviour
{
    public GameObject Player;
    /// <summary>
    /// Start sets this to the object itself, replacing any inspector value.
    /// </summary>
    public GameObject Außen_Objekt;
    public GameObject Ego_Objekt;
    /// <summary>
    /// Start fetches this from the object itself, except on RadioInnen, which keeps the inspector
    /// reference. Several tools check isPlaying on it, so a new use is ignored until the previous
    /// sound has finished.
    /// </summary>
    public AudioSource Audio;

    /// <summary>
    /// Start writes all Start_Mun_ values again, so editing them in the inspector has no effect at
    /// run time. They are the counts restored while a main-menu scene is active.
    /// </summary>
    public int Start_Mun_Flinte = 2;
    public int Start_Mun_Kreide = 1;
    public int Start_Mun_Salz = 3;
    public int Start_Mun_BMelder = 1;
    public int Start_Mun_Benzin = 1;
    public int Start_Mun_FZ = 1800;
    public int Start_Mun_Messer = 1;
    /// <summary>
    /// Remaining uses of this tool. At 0, use is blocked. For the motion detector, knife and
    /// carpet, 0 also removes the item from the inventory.
    /// </summary>
    public int Munition;
    /// <summary>
    /// Passed unchanged to Geist.MitFlinteAngeschossen on a shotgun hit, and to DropGegenstand when
    /// the shotgun is dropped.
    /// </summary>
    public int MunitionsArt;
    /// <summary>
    /// Flashlight mode, cycling 0, 1, 2, 0 on each use press. Entering or leaving 1 calls
    /// TLBenutzen; entering or leaving 2 calls TLBenutzenUV.
    /// </summary>
    public int TL_Benutzung;
    public GameObject CartridgeEjectEffect;
    public GameObject MuzzleFlashEffect;
    /// <summary>
    /// Start assigns these local pose values; Nachladen reads the two positions.
    /// </summary>
    public Vector3 VornePos;
    public Vector3 HintenPos;
    public Quaternion VorneRot;
    public Quaternion HintenRot;
    public GameObject FeuerPosObj;
    public GameObject HülsePosObj;
    public GameObject FeuerPosObjAußen;
    public GameObject HülsePosObjAußen;
    public Animator animator;
    public GameObject FeuerObj_Buffer_Zum_Löschen;
    /// <summary>
    /// True from the moment a shot is fired until Nachladen finishes about two seconds later.
    /// Update refuses a new shot while it is set, and OnEnable clears it.
    /// </summary>
    public bool Geschossen;

    public GameObject Feuer_Parent_Außen;
    public GameObject Feuer1_Außen;
    public GameObject Feuer2_Außen;
    /// <summary>
    /// Compared with Feuer1_Außen's child count. When the two differ, every child gets
    /// Feuer_Parent_Außen's layer and this counter rises by one per child. Example: starting at 0
    /// with three children, the counter becomes 3 and the loop stops running.
    /// </summary>
    public int Feuer1_childCount_Changed;

    public bool ThermoAN;
    public float TempMax;
    public float TempMin;
    /// <summary>
    /// Each frame Raum is compared with AlleZimmer.GeistImZimmer. Raum_Buffer and
    /// GeistInDeinemZimmer_Buffer hold last frame's values, so a change in either starts
    /// TemperaturWechsel.
    /// </summary>
    public string Raum;
    public string Raum_Buffer;
    public GameObject AlleRäumeObj;
    public bool GeistInDeinemZimmer;
    public bool GeistInDeinemZimmer_Buffer;
    /// <summary>
    /// Temperatur is the displayed reading, drawn from MindestTemp up to but not including MaxTemp.
    /// TemperaturZuErmitteln requests a draw; TemperaturWirdErmittelt is true while a drawn value
    /// is being held.
    /// </summary>
    public int Temperatur;
    public int MindestTemp;
    public int MaxTemp;
    public bool TemperaturZuErmitteln;
    public bool TemperaturWirdErmittelt;

    /// <summary>
    /// Distance thresholds in scene units for the EMF lamp bands. They are rewritten on every frame
    /// that the ghost qualifies for a reading.
    /// </summary>
    public float Distanz_1;
    public float Distanz_2;
    public float Distanz_3;
    public float Distanz_4;
    public float Distanz_5;
    public float Distanz_0;
    public bool EMFan;
    public GameObject EMFZeiger;
    /// <summary>
    /// Needle yaw limits in degrees, assigned again every frame in the EMF branch. -56 is the rest
    /// position and 56 is full deflection.
    /// </summary>
    public float ZeigerMin;
    public float ZeigerMax;
    public float ZeigerAnzeigeMin;
    public float ZeigerAnzeigeMax;
    /// <summary>
    /// Needle yaw computed from the ghost distance in the EMF branch.
    /// </summary>
    public float WechselZeiger;
    public GameObject EMFZeigerAußen;
    /// <summary>
    /// Number of lit EMF lamps, from 0 to 5. It is sent to SteuerungInventar.EMFSynchro whenever it
    /// differs from EMF_Stufe.
    /// </summary>
    public int EMF_LampenStufe;
    public GameObject Geist;
    public float DistanzZumGeist;
    public GameObject LampeAn1;
    public GameObject LampeAn2;
    public GameObject LampeAn3;
    public GameObject LampeAn4;
    public GameObject LampeAn5;
    public GameObject LampeAus1;
    public GameObject LampeAus2;
    public GameObject LampeAus3;
    public GameObject LampeAus4;
    public GameObject LampeAus5;

    public GameObject Pentagram;
    public GameObject KreideStifte;
    public GameObject KreideStifte_Außen;
    public GameObject Kreide_Penta_Vorschau;
    public float KleinsteDistanzZumNächstenPenta = 2f;
    public GameObject Kreide_Penta_Vorschau_Prefab;

    public GameObject BMelderWand;
    /// <summary>
    /// Both masks are inverted in the placement and shot raycasts, together with the Fallschutz
    /// layer, so colliders on these layers do not block aiming.
    /// </summary>
    public LayerMask Triggers;
    public GameObject BMelderVorschau;
    /// <summary>
    /// Each Vorschau field holds a live preview that exists only on this client, built from its
    /// matching _Prefab. It is destroyed or hidden when the tool is used, aimed away, or disabled.
    /// </summary>
    public GameObject BMelderVorschau_Prefab;

    public GameObject SalzHaufen;
    public LayerMask FallschutzLM;
    public GameObject SalzVorschau;
    /// <summary>
    /// The salt object of a dug grave, shown as a preview. It belongs to the grave, so it is hidden
    /// rather than destroyed, and its Grab component sits two transform levels above it.
    /// </summary>
    public GameObject SalzVorschau_Grab;
    public GameObject SalzVorschau_PreFab;

    public GameObject Fleisch;
    public GameObject Holz;
    public GameObject Metall;

    public bool FeuerZeugAn;
    public GameObject FeuerZeugFlamme;
    public GameObject An;
    public GameObject Aus;

    public GameObject RadioScreen;
    public bool RadioAn;
    public AudioClip Rauschen;
    public AudioSource GeistStimme;
    public GameObject RadioExtern_Obj;
    public GameObject RadioLvL;

    public GameObject KameraParent;

    public GameObject[] AllePentas;
    /// <summary>
    /// Read by TeppichHinlegen; the Pentagram component is on this object's parent.
    /// </summary>
    public GameObject NächstesPenta;
    /// <summary>
    /// Reach in scene units: 50 for placing and shooting, 2 for knife, holy water and case, and 3
    /// for the katana.
    /// </summary>
    public float distance = 50f;
    public float distanceMesser = 2f;
    public float distanceKatana = 3f;

    public bool TeppicheSuchen;
    public GameObject Teppich_Vorschau;
    public GameObject Teppich_Obj;

    public int RenderTextureNummer;

    public RenderTexture[] RenderTextrues;
    public RenderTexture AktuelleRenderTexture;

    public GameObject KameraAufStativ;
    /// <summary>
    /// KameraZoom is the requested state. KameraBereitsGezoomt records that the zoom target was
    /// reached. ZoomImGange is true while the holder is still moving, and the use key only toggles
    /// KameraZoom while it is false.
    /// </summary>
    public bool KameraZoom;
    public bool KameraBereitsGezoomt;
    /// <summary>
    /// World positions copied from the two marker objects whenever the markers move. The zoom
    /// movement itself reads the markers' local positions.
    /// </summary>
    public Vector3 KameraNormalPos;
    public Vector3 KameraZoomPos;
    public GameObject KameraNormalPosObj;
    public GameObject KameraZoomPosObj;
    public GameObject KameraBeweglichImInventarObj;
    public bool ZoomImGange;

    public GameObject CameraObj;
    public GameObject StellPlaetzeMother;

    public int Photon_ID_Kam1;
    public int Photon_ID_Kam2;
    public int Photon_ID_Kam3;

    public GameObject Ego_cam;
    public GameObject Drop;
    public GameObject DropKamera;

    /// <summary>
    /// Root objects of the seven menus. Tool input runs only while all of them are inactive. Start
    /// fetches them, and Update fetches them again whenever any of them is null.
    /// </summary>
    public GameObject Menu_Pause;
    public GameObject Menu_Join;
    public GameObject Menu_Kauf;
    public GameObject Menu_Journal;
    public GameObject Menu_AutoFarbe;
    public GameObject Menu_Kleidung;
    public GameObject Menu_Levelauswahl;
    /// <summary>
    /// Runs when the object is deactivated and clears what its tool left in the scene, since Update
    /// no longer runs to remove it. Previews are destroyed or hidden, and the radio's outer noise
    /// is stopped.
    /// </summary>
    void OnDisable()
    {
        if (gameObject.name == "RadioInnen")
        {
            // Audio still playing means the radio was on, so RadioExtern is told to stop its
            // noise.
            if (Audio.isPlaying)
            {
                RadioExtern_Obj.transform.GetComponent<RadioExtern>().Rauschen(false);
            }
        }
        if (gameObject.name == "SalzInnen")
        {
            if(SalzVorschau != null)
            {
                Destroy(SalzVorschau);
            }
            if(SalzVorschau_Grab != null)
            {
                // The Grab sits two levels above the salt object. Clearing SalzVorschau_aktiv and
                // hiding the salt returns the grave to how it looked before it was aimed at.
                SalzVorschau_Grab.transform.parent.transform.parent.GetComponent<Grab>().SalzVorschau_aktiv = false;
                SalzVorschau_Grab.SetActive(false);
                SalzVorschau_Grab = null;
            }
        }
        if (gameObject.name == "KreideBoxInnen")
        {
            if (Kreide_Penta_Vorschau != null)
            {
                Destroy(Kreide_Penta_Vorschau);
            }
        }
        if (gameObject.name == "TeppichInnen")
        {
            if (Teppich_Vorschau != null)
            {
                // The carpet preview is a child of the pentagram's carpet object, so it is hidden
                // and the references dropped rather than destroyed.
                if (Teppich_Vorschau.activeSelf)
                {
                    Teppich_Vorschau.SetActive(false);
                }
                Teppich_Vorschau = null;
                Teppich_Obj = null;
            }
        }
        if(gameObject.name == "BewegungsmelderInnen")
        {
            if(BMelderVorschau != null)
            {
                Destroy(BMelderVorschau);
            }
        }
    }

    /// <summary>
    /// Caches references and fixed values. The menu lookups expect an object named PhotonNetzwerk
    /// carrying PhotonLobby; Update repeats them if any reference is lost later.
    /// </summary>
    private void Start()
    {
        Außen_Objekt = this.gameObject;

        // RadioInnen keeps the AudioSource assigned in the inspector; every other tool uses the
        // one on its own object.
        if(this.gameObject.name != "RadioInnen")
        {
            Audio = this.GetComponent<AudioSource>();
        }

        VornePos = new Vector3(0.301f, -0.272f, 0.297f);
        VorneRot = new Quaternion(0, 90, 0, 1);
        
        HintenPos = new Vector3(0.301f, -0.272f, 0.097f);
        HintenRot = new Quaternion(22, 90, -3, 1);

        // These literal counts overwrite any inspector values, so they are the ones the main-menu
        // scenes restore.
        Start_Mun_Flinte = 2;
        Start_Mun_Kreide = 1;
        Start_Mun_Salz = 3;
        Start_Mun_BMelder = 1;
        Start_Mun_Benzin = 1;
        Start_Mun_FZ = 1800;
        Start_Mun_Messer = 1;

        // For every menu except Join and Levelauswahl, the reference stored is the first child of
        // the object that PhotonLobby exposes.
        Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
        Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
        Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
        Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;
    }

    /// <summary>
    /// Only the animation trigger affects callers. StartCoroutine returns at the wait, and nothing
    /// follows the wait.
    /// </summary>
    IEnumerator BenzinBenutzen()
    {
        
        animator.SetTrigger("BenzinUse");
        yield return new WaitForSeconds(2f);
    }
    /// <summary>
    /// Shared use animation for the shovel, katana, knife, holy water and drink. The wait after the
    /// trigger holds nothing back.
    /// </summary>
    IEnumerator Use()
    {
        animator.SetTrigger("Use");
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// After two seconds, takes one use from the knife only; for any other tool it does nothing. The
    /// knife's use key starts it.
    /// </summary>
    public IEnumerator MinutionEntfernenNachZeit()
    {

        yield return new WaitForSeconds(2f);
        if(this.gameObject.name == "MesserInnen")
        {
            Munition--;
        }
    }

    /// <summary>
    /// Fires one shot. It lowers the count, plays the animation and sound, and shows the muzzle
    /// flash on both the held and the outer model for one second, then hands the rest of the
    /// cooldown to Nachladen. Update already sets Geschossen before starting this, so a second
    /// press in the same frame is blocked.
    /// </summary>
    IEnumerator Shot()
    {
        Geschossen = true;
        Munition--;
        animator.SetTrigger("Shoot");

        Player.transform.GetComponent<SteuerungInventar>().Play_Audio_ShotSound();
        MuzzleFlashEffect.gameObject.SetActive(true);
        Player.transform.GetComponent<SteuerungInventar>().MuzzleAnpassenAussen(true);

        yield return new WaitForSeconds(1f);
        MuzzleFlashEffect.gameObject.SetActive(false);
        Player.transform.GetComponent<SteuerungInventar>().MuzzleAnpassenAussen(false);
        // Nachladen ends the cooldown one more second later, so shots are about two seconds apart.
        StartCoroutine(Nachladen());

    }

    /// <summary>
    /// Forces a fresh reading after a room or ghost change. Clearing TemperaturWirdErmittelt lets
    /// the next TemperaturFestlegen draw at once. The call started here usually finds
    /// TemperaturZuErmitteln already cleared by Update's call earlier in the same frame, so the new
    /// value is drawn on the next frame. A wait coroutine still running from before keeps going and
    /// clears the flag again when it ends.
    /// </summary>
    public IEnumerator TemperaturWechsel()
    {
        TemperaturWirdErmittelt = false;
        StartCoroutine(TemperaturFestlegen());
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Consumes one request and draws a new reading only when no reading is being held. Update
    /// requests a draw every frame while the thermometer is on, so a new value is drawn as soon as
    /// TemperaturWarten releases the old one. The integer Random.Range excludes its maximum: with
    /// -10 and 5 the reading lies between -10 and 4.
    /// </summary>
    public IEnumerator TemperaturFestlegen()
    {
        if (TemperaturZuErmitteln == true)
        {
            TemperaturZuErmitteln = false;

            if (TemperaturWirdErmittelt == false)
            {
                TemperaturWirdErmittelt = true;
                Temperatur = UnityEngine.Random.Range(MindestTemp, MaxTemp);
                StartCoroutine(TemperaturWarten());
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Holds the reading for a whole number of seconds from 7 to 14, because the integer
    /// Random.Range excludes 15.
    /// </summary>
    public IEnumerator TemperaturWarten()
    {
        int Warten = UnityEngine.Random.Range(7, 15);
        yield return new WaitForSeconds(Warten);

        TemperaturWirdErmittelt = false;
    }

    /// <summary>
    /// If the Pentagram on NächstesPenta's parent has no carpet yet, lays one on it and uses up one
    /// carpet. The one-second wait afterwards holds nothing back.
    /// </summary>
    public IEnumerator TeppichHinlegen()
    {
        if (NächstesPenta != null)
        {
            if (!NächstesPenta.transform.parent.GetComponent<Pentagram>().TeppichDrauf)
            {
                NächstesPenta.transform.parent.GetComponent<Pentagram>().TeppichRaufFK();
                Munition--;
            }
        }
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Second half of the shot cooldown: shows the cartridge ejection for one second, then clears
    /// Geschossen.
    /// </summary>
    IEnumerator Nachladen()
    {
        Debug.Log("Schuss: Cooldown vorbei. Setzte Geschossen wieder auf false..");
        // A Lerp factor of Time.deltaTime lands close to VornePos. At 60 frames per second t is
        // about 0.017, so z is about 0.297 − 0.2 × 0.017 ≈ 0.2937.
        transform.localPosition = Vector3.Lerp(VornePos, HintenPos, Time.deltaTime);

        CartridgeEjectEffect.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CartridgeEjectEffect.gameObject.SetActive(false);

        Geschossen = false;
    }

    /// <summary>
    /// Places the cut mark 0.3 seconds after the swing. PhotonNetwork.Instantiate creates it for
    /// every client in the room, and it is then parented to the struck transform so it moves with
    /// that object. Players and objects named GroundCheck get no mark.
    /// </summary>
    public IEnumerator KatanaDecalNachZeit(RaycastHit hit)
    {
        yield return new WaitForSeconds(0.3f);
        if(hit.transform.gameObject.tag != "Player" && hit.transform.gameObject.name != "GroundCheck")
        {
            GameObject DecalKatana_System = PhotonNetwork.Instantiate(Path.Combine("Schuss", "DecalKatana"), hit.point
            , Quaternion.LookRotation(hit.normal), 0);
            DecalKatana_System.transform.SetParent(hit.transform);
        }
    }

    /// <summary>
    /// Entry point used by the katana branch; the delay is handled in KatanaDecalNachZeit.
    /// </summary>
    public void Katana_Decal(RaycastHit hit)
    {
        StartCoroutine(KatanaDecalNachZeit(hit));
    }

    /// <summary>
    /// Same mode cycle as the flashlight's use key in Update, but without the scene or ghost
    /// checks. It is public, so other components can drive it.
    /// </summary>
    public void UseFlashLight_extern()
    {

        if (TL_Benutzung == 0)
        {
            Audio.Play();
            TL_Benutzung = 1;
            Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
        }
        else if (TL_Benutzung == 1)
        {
            Audio.Play();
            TL_Benutzung = 2;
            Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
            Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();

        }
        else if (TL_Benutzung == 2)
        {
            Audio.Play();
            TL_Benutzung = 0;
            Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();
        }
    }

    /// <summary>
    /// Coroutines stop when their GameObject is deactivated. A shotgun put away during the cooldown
    /// would therefore never reach the end of Nachladen, and resetting Geschossen here keeps it
    /// able to fire after it is taken out again.
    /// </summary>
    private void OnEnable()
    {
        Geschossen = false;
    }

    /// <summary>
    /// Only the branch whose name matches this GameObject does anything. All of them, including the
    /// drop key, are skipped while any menu is showing.
    /// </summary>
    void Update()
    {
        // Unity reports destroyed objects as equal to null, so this also fetches the menus again
        // after any of them has been destroyed.
        if (Menu_Pause == null || Menu_Join == null || Menu_Levelauswahl == null || Menu_Journal == null || Menu_Kauf == null || Menu_Kleidung == null || Menu_AutoFarbe == null)
        {
            Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
            Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
            Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
            Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
            Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
            Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
            Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;
            
        }
        // Everything below, including dropping, is ignored while any of the seven menus is active.
        if (!Menu_Pause.activeSelf && !Menu_Join.activeSelf && !Menu_Levelauswahl.activeSelf && !Menu_Journal.activeSelf && !Menu_Kauf.activeSelf && !Menu_Kleidung.activeSelf && !Menu_AutoFarbe.activeSelf)
        {
            //Inventar1 Objekt-Funktion
            if (gameObject.name == "FlashlightInnen")
            {
                // In scenes whose name contains Haus, the ghost is looked up until it is found. In
                // other scenes TL_Verboten is cleared on each frame that it is set.
                if (SceneManager.GetActiveScene().name.Contains("Haus"))
                {
                    if (Geist == null)
                    {
                        if (GameObject.FindGameObjectWithTag("Geist") != null)
                        {
                            Geist = GameObject.FindGameObjectWithTag("Geist").transform.gameObject;
                        }
                    }
                }
                else
                {
                    if (Player.transform.GetComponent<SteuerungInventar>().TL_Verboten == true)
                    {
                        Player.transform.GetComponent<SteuerungInventar>().TL_Verboten = false;
                    }
                }

                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (SceneManager.GetActiveScene().name.Contains("Haus"))
                    {
                        // In a Haus scene, a press while no ghost is cached only looks the ghost
                        // up; the mode changes from the next press on.
                        if (Geist == null)
                        {
                            Geist = GameObject.FindGameObjectWithTag("Geist").transform.gameObject;
                        }
                        else
                        {
                            if (TL_Benutzung == 0)
                            {
                                Audio.Play();
                                TL_Benutzung = 1;
                                Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
                            }
                            else if (TL_Benutzung == 1)
                            {
                                Audio.Play();
                                TL_Benutzung = 2;
                                Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
                                Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();
                            }
                            else if (TL_Benutzung == 2)
                            {
                                Audio.Play();
                                TL_Benutzung = 0;
                                Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();
                            }
                        }

                    }
                    else
                    {
                        // Outside Haus scenes, the mode cycles on every press with no ghost
                        // lookup.
                        if (TL_Benutzung == 0)
                        {
                            Audio.Play();
                            TL_Benutzung = 1;
                            Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
                        }
                        else if (TL_Benutzung == 1)
                        {
                            Player.transform.GetComponent<SteuerungInventar>().TLBenutzen();
                            Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();
                            Audio.Play();
                            TL_Benutzung = 2;

                        }
                        else if (TL_Benutzung == 2)
                        {
                            Audio.Play();
                            TL_Benutzung = 0;
                            Player.transform.GetComponent<SteuerungInventar>().TLBenutzenUV();
                        }

                    }

                }
                
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    // Passes a fixed number in place of Munition, because the flashlight branch
                    // never counts uses.
                    Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("Taschenlampe", Player.transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe, 666, false, false,transform.position,0);
                }
            }
            if (this.gameObject.name == "FlinteInnen")
            {
                // Child 0 is read again every frame as the cartridge ejection effect that
                // Nachladen toggles.
                CartridgeEjectEffect = transform.GetChild(0).transform.gameObject;
                // Keeps the outer fire effects on the same layer as Feuer_Parent_Außen. The
                // counter limits the child loop to frames where the child count has changed.
                if (Feuer1_childCount_Changed != Feuer1_Außen.transform.childCount)
                {
                    foreach (Transform Feuer in Feuer1_Außen.transform)
                    {
                        Feuer.gameObject.layer = Feuer_Parent_Außen.layer;
                        Feuer1_childCount_Changed++;
                    }
                }
                if (Feuer1_Außen.layer != Feuer_Parent_Außen.layer)
                {
                    Feuer1_Außen.layer = Feuer_Parent_Außen.layer;

                }
                if (Feuer2_Außen.layer != Feuer_Parent_Außen.layer)
                {
                    Feuer2_Außen.layer = Feuer_Parent_Außen.layer;
                    Feuer2_Außen.transform.GetChild(0).gameObject.layer = Feuer_Parent_Außen.layer;
                }
            
                //Munition Resetten, wenn MainMenu aktiv.
                if(SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    // In the main-menu scenes the gun is refilled to Start_Mun_Flinte, which is 2,
                    // on every frame.
                    if(Munition != Start_Mun_Flinte)
                    {
                        Munition = Start_Mun_Flinte;
                    }
                }

                if (Munition != 0)
                {
                    //Schuss
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        Debug.Log("Schuss: Rechtsklick. Spieler hat geschossen");

                        // A press during the cooldown is logged and otherwise ignored.
                        if(Geschossen == false)
                        {
                            Debug.Log("Schuss: Rechtsklick. Geschossen == false. Leite Schuss ein.");
                            
                            Geschossen = true;
                            Debug.Log("Schuss: Rechtsklick. Geschossen = true. Starte Cooldown.");
                            StartCoroutine(Shot());

                            RaycastHit hit;
                            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                            // The mask hits every layer except these three.
                            if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                            {
                                // Anything that is not a ghost, trigger or player gets a networked
                                // impact effect. Players and ghosts go to the hit logic below, and
                                // a Trigger-tagged hit does nothing.
                                if (hit.transform.gameObject.tag != "Geist" && hit.transform.gameObject.tag != "Trigger"
                                            && hit.transform.gameObject.tag != "Player")
                                {
                                    GameObject Concrete = PhotonNetwork.Instantiate(Path.Combine("Schuss", "ConcreteImpact"), hit.point
                                    , Quaternion.LookRotation(hit.normal), 0);
                                }
                                else
                                {
                                    // Dead players are skipped. The achievement check reads HP
                                    // before the 50 damage is applied, so it runs when the target
                                    // has 50 HP or less before this hit.
                                    if (hit.transform.gameObject.tag == "Player" && hit.transform.GetComponent<Spieler>().gestorben == false)
                                    {
                                        GameObject Blut = PhotonNetwork.Instantiate(Path.Combine("Schuss", "Blood5"), hit.point
                                        , Quaternion.LookRotation(hit.normal), 0);

                                        if (hit.transform.GetComponent<Spieler>().HP <= 50)
                                        {
                                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().SteamAchievment("Spieler", 0);
                                        }

                                        hit.transform.GetComponent<Spieler>().TakeDamage(50);
                                        hit.transform.GetComponent<Spieler>().AktiviereDamageObj();
                                    }

                                    if (hit.transform.gameObject.tag == "Geist")
                                    {
                                        Debug.Log("Experte Formwandler Danach: " + DataToSave.Load("Experte_Formwandler", "0"));
                                        Debug.Log("Experte Arachne Danach: " + DataToSave.Load("Experte_Arachne", "0"));
                                        Debug.Log("Experte Ghul Danach: " + DataToSave.Load("Experte_Ghul", "0"));

                                        hit.transform.GetComponent<Geist>().MitFlinteAngeschossen(MunitionsArt);
                                        // A ghost held in a pentagram uses that pentagram up when
                                        // shot. VerbrauchePenta is called only while verbraucht is
                                        // still false, so the pentagram is used up once.
                                        if (hit.transform.GetComponent<Geist>().PentaInDemGefangen != null)
                                        {
                                            if (hit.transform.GetComponent<Geist>().PentaInDemGefangen.transform.GetComponent<Pentagram>().verbraucht == false)
                                            {
                                                hit.transform.GetComponent<Geist>().PentaInDemGefangen.transform.GetComponent<Pentagram>().VerbrauchePenta();
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
                else
                {
                    // With no rounds left, the use key plays only the empty-gun sound.
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        Player.transform.GetComponent<SteuerungInventar>().Play_Audio_ShotSound_Leer();
                    }


                }
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    // The remaining rounds and MunitionsArt are passed along with the dropped gun.
                    Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("Flinte", Player.transform.GetComponent<SteuerungInventar>().Außen_Flinte, Munition, false,false, this.transform.position,MunitionsArt);
                }
            }
            if (this.gameObject.name == "BewegungsmelderInnen")
            {
                
                // The detector can only be aimed and placed while the player's Raum is neither
                // empty nor Draußen. The removal at zero and the drop key below still run outside
                // those rooms.
                if(Player.transform.GetComponent<Spieler>().Raum != "" && Player.transform.GetComponent<Spieler>().Raum != "Draußen")
                {
                    if (Munition != 0)
                    {
                        Ray SetupRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                        RaycastHit SetupRay_Hit;
                        // The preview is built on the first frame the aim hits an allowed surface
                        // and is only moved after that. Aiming at an excluded tag destroys it.
                        // Destroy leaves a reference that reads as null from the next frame on, so
                        // this null branch builds a new preview when the aim returns.
                        if (BMelderVorschau == null)
                        {
                            Physics.Raycast(SetupRay, out SetupRay_Hit, distance);
                            if (Physics.Raycast(SetupRay, out SetupRay_Hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                            {
                                // Surfaces with any of these tags cannot hold a detector; the same
                                // list is checked again when placing.
                                if(SetupRay_Hit.transform.gameObject.tag != "NoSetupOnWall" && SetupRay_Hit.transform.gameObject.tag != "SetupGround" && SetupRay_Hit.transform.gameObject.tag != "Salz"
                                && SetupRay_Hit.transform.gameObject.tag != "Geist" && SetupRay_Hit.transform.gameObject.tag != "GeistInteractive" && SetupRay_Hit.transform.gameObject.tag != "Player")
                                {
                                    GameObject BMelderVorschau_Prefab_Object = Instantiate(BMelderVorschau_Prefab, SetupRay_Hit.point, Quaternion.LookRotation(SetupRay_Hit.normal));

                                    BMelderVorschau_Prefab_Object.name = "BMelderVorschau";
                                    BMelderVorschau = BMelderVorschau_Prefab_Object;
                                }
                                
                            }
                        }
                        else
                        {
                            if (Physics.Raycast(SetupRay, out SetupRay_Hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                            {
                                if(SetupRay_Hit.transform.gameObject.tag != "NoSetupOnWall" && SetupRay_Hit.transform.gameObject.tag != "SetupGround" && SetupRay_Hit.transform.gameObject.tag != "Salz"
                                && SetupRay_Hit.transform.gameObject.tag != "Geist" && SetupRay_Hit.transform.gameObject.tag != "GeistInteractive" && SetupRay_Hit.transform.gameObject.tag != "Player")
                                {
                                    BMelderVorschau.transform.position = SetupRay_Hit.point;
                                    BMelderVorschau.transform.rotation = Quaternion.LookRotation(SetupRay_Hit.normal);
                                }
                                else
                                {
                                    Destroy(BMelderVorschau);
                                }
                            }
                        }

                        RaycastHit Hit;
                        if (Input.GetKeyDown(Steuerung.GM.UseObject))
                        {
                            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                            // The placing ray masks out only the Triggers layers.
                            if (Physics.Raycast(ray, out Hit, distance, ~(Triggers)))
                            {
                                if (Hit.transform.gameObject.tag != "NoSetupOnWall" && Hit.transform.gameObject.tag != "SetupGround" && Hit.transform.gameObject.tag != "Salz"
                                && Hit.transform.gameObject.tag != "Geist" && Hit.transform.gameObject.tag != "GeistInteractive" && Hit.transform.gameObject.tag != "Player")
                                {
                                    // The real detector is created through PhotonNetwork, and
                                    // AngedocktAuf records the surface it was placed on.
                                    GameObject BMelderObjekt = PhotonNetwork.Instantiate(Path.Combine("MultiplayerInst", "Bewegungsmelder"), Hit.point
                                    , Quaternion.LookRotation(Hit.normal), 0);

                                    BMelderObjekt.transform.GetComponent<BMelder>().AngedocktAuf = Hit.transform.gameObject;
                                    if (BMelderVorschau != null)
                                    {
                                        Destroy(BMelderVorschau);
                                        BMelderVorschau = null;
                                    }
                                    Munition--;

                                }
                            }

                        }
                    }
                }
                // At zero the detector leaves the inventory. The active slot returns to 0, the
                // change is sent, and both the name and the outer object are removed from the
                // lists. This repeats on each frame the object stays active with zero.
                if(Munition == 0)
                {
                    Player.transform.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;
                    Player.transform.GetComponent<SteuerungInventar>().InventarInfoSenden();
                    Player.transform.GetComponent<SteuerungInventar>().Inventar.Remove("BMelder");
                    Player.transform.GetComponent<SteuerungInventar>().Inventarslots.Remove(Player.transform.GetComponent<SteuerungInventar>().Außen_BMelder);

                }

                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("BMelder", Player.transform.GetComponent<SteuerungInventar>().Außen_BMelder, Munition, false , false, this.transform.position,0);
                }
            }
            if (this.gameObject.name == "SalzInnen")
            {
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    if (Munition != Start_Mun_Salz)
                    {
                        Munition = Start_Mun_Salz;
                    }
                }
                // While salt is left, the preview follows the aim. SetupGround gets a loose-pile
                // preview, and a BenzinZone over a grave dug to Stufe 2 or more shows that grave's
                // own salt object instead.
                if (Munition != 0)
                {
                    if (SalzVorschau == null)
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        Physics.Raycast(ray, out hit, distance);

                        if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                        {
                            if(hit.transform.gameObject.tag == "SetupGround")
                            {

                                // The preview sits 0.25 below the hit point, the same offset the
                                // real pile is created at.
                                GameObject SalzVorschauObjekt = Instantiate(SalzVorschau_PreFab, (new Vector3(hit.point.x, hit.point.y - 0.25f, hit.point.z)),
                                    new Quaternion(0, 0, 0, 0));

                                SalzVorschauObjekt.name = "SalzhaufenVorschau";
                                SalzVorschau = SalzVorschauObjekt;
                                
                            }
                            // BenzinZone colliders carry a SchaufelZiel that points at their Grab.
                            // The grave preview is taken only when no grave preview is held, the
                            // grave is at Stufe 2 or more, and its salt is not already showing.
                            if (hit.transform.gameObject.tag == "BenzinZone")
                            {
                                if(SalzVorschau_Grab == null && hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Stufe >= 2 && hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Salz.gameObject.activeSelf == false)
                                {
                                    hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().SalzVorschau_aktiv = true;
                                    hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Salz.gameObject.SetActive(true);
                                    SalzVorschau_Grab = hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Salz.gameObject;
                                }
                                
                            }
                            else
                            {
                                // Aiming at anything other than a BenzinZone hides the grave
                                // preview again and clears its flag on the Grab.
                                if(SalzVorschau_Grab != null)
                                {
                                    SalzVorschau_Grab.transform.parent.transform.parent.GetComponent<Grab>().SalzVorschau_aktiv = false;
                                    SalzVorschau_Grab.SetActive(false);
                                    SalzVorschau_Grab = null;
                                }

                            }
                            
                        }
                    }
                    else
                    {

                        // Once a pile preview exists, this branch only moves or destroys it; the
                        // grave preview is not updated while a pile preview is held.
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                        {
                            if (hit.transform.gameObject.tag == "SetupGround")
                            {
                                SalzVorschau.transform.position = new Vector3(hit.point.x, hit.point.y - 0.25f, hit.point.z);
                                SalzVorschau.transform.rotation = new Quaternion(0, 0, 0, 0);
                            }
                            else
                            {
                                Destroy(SalzVorschau);
                            }
                        }
                    }

                    // A use needs the previous sound to have finished, so the length of the sound
                    // paces the placements.
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        Physics.Raycast(ray, out hit, distance);

                        if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                        {
                            if (hit.transform.gameObject.tag == "SetupGround" && !Audio.isPlaying)
                            {
                                Audio.Play();
                                GameObject SalzObjekt = PhotonNetwork.Instantiate(Path.Combine("MultiplayerInst", "Salzhaufen"), new Vector3(hit.point.x, hit.point.y - 0.25f, hit.point.z),
                                    new Quaternion(0, 0, 0, 0), 0);

                                SalzObjekt.name = "Salzhaufen";
                                Munition--;

                                if (SalzVorschau != null)
                                {
                                    Destroy(SalzVorschau);
                                    SalzVorschau = null;
                                }
                            }
                            // On a grave the sound plays whatever the Stufe, but salt is used up
                            // only when SalzRaufDa is called at Stufe 2 or more.
                            if (hit.transform.gameObject.tag == "BenzinZone" && !Audio.isPlaying)
                            {
                                Audio.Play();
                                if (hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Stufe >= 2)
                                {
                                    hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().SalzRaufDa();
                                    Munition--;
                                }

                                if (SalzVorschau != null)
                                {
                                    Destroy(SalzVorschau);
                                    SalzVorschau = null;
                                }

                                // Only the flag is cleared and the reference dropped here; the
                                // grave's salt object stays active.
                                if (SalzVorschau_Grab != null)
                                {
                                    SalzVorschau_Grab.transform.parent.transform.parent.GetComponent<Grab>().SalzVorschau_aktiv = false;
                                    SalzVorschau_Grab = null;
                                }
                            }

                        }

                    }
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("Salz", Player.transform.GetComponent<SteuerungInventar>().Außen_Salz, Munition, false, false,transform.position,0);
                }
            }
            if(this.gameObject.name == "KreideBoxInnen")
            {
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    if (Munition != Start_Mun_Kreide)
                    {
                        Munition = Start_Mun_Kreide;
                    }
                }
                if (Munition != 0)
                {
                    if (Kreide_Penta_Vorschau == null)
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        Physics.Raycast(ray, out hit, distance);

                        if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                        {
                            // Chalk only goes on SetupGround. The pentagram preview sits 0.04
                            // above the hit point, the same height the real one is drawn at.
                            if (hit.transform.gameObject.tag == "SetupGround")
                            {
                                GameObject KreidePenta_Vorschau_Prefab_Object = Instantiate(Kreide_Penta_Vorschau_Prefab, (new Vector3(hit.point.x, hit.point.y + 0.04f, hit.point.z)),
                                    new Quaternion(0, 0, 0, 0));

                                KreidePenta_Vorschau_Prefab_Object.name = "PentaKreideVorschau";
                                Kreide_Penta_Vorschau = KreidePenta_Vorschau_Prefab_Object;
                            }
                        }
                    }
                    else
                    {

                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(ray, out hit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                        {
                            if (hit.transform.gameObject.tag == "SetupGround")
                            {
                                Kreide_Penta_Vorschau.transform.position = new Vector3(hit.point.x, hit.point.y + 0.04f, hit.point.z);
                                Kreide_Penta_Vorschau.transform.rotation = new Quaternion(0, 0, 0, 0);
                            }
                            else
                            {
                                Destroy(Kreide_Penta_Vorschau);
                            }
                        }
                    }

                    // The chalk sticks on both models are shown while any chalk is left; the block
                    // below hides them once the count reaches 0.
                    if (KreideStifte.gameObject.activeSelf == false)
                    {
                        KreideStifte.gameObject.SetActive(true);
                    }
                    if (KreideStifte_Außen.gameObject.activeSelf == false)
                    {
                        KreideStifte_Außen.gameObject.SetActive(true);
                    }




                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        // The drawing ray masks out only the Triggers layers.
                        if (Physics.Raycast(ray, out hit, distance, ~(Triggers)))
                        {
                            if (hit.transform.gameObject.tag == "SetupGround" && !Audio.isPlaying)
                            {
                                Audio.Play();
                                // Created through PhotonNetwork, then activated and renamed before
                                // one chalk use is taken.
                                GameObject PentagramObjekt = PhotonNetwork.Instantiate(Path.Combine("MultiplayerInst", "Pentagram"), new Vector3(hit.point.x, hit.point.y + 0.04f, hit.point.z),
                                    new Quaternion(0, 0, 0, 0), 0);

                                PentagramObjekt.gameObject.SetActive(true);

                                PentagramObjekt.name = "PentaKreide";
                                Munition--;

                                if (Kreide_Penta_Vorschau != null)
                                {
                                    Destroy(Kreide_Penta_Vorschau);
                                    Kreide_Penta_Vorschau = null;
                                }
                            }

                        }

                    }
                }
                if(Munition == 0)
                {
                    if(KreideStifte.gameObject.activeSelf == true)
                    {
                        KreideStifte.gameObject.SetActive(false);

                    }

                    if (KreideStifte_Außen.gameObject.activeSelf == true)
                    {
                        KreideStifte_Außen.gameObject.SetActive(false);
                    }
                    
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("Kreide", Player.transform.GetComponent<SteuerungInventar>().Außen_Kreide, Munition, false, false,transform.position,0);
                }
            }
            if (this.gameObject.name == "EMFInnen")
            {
                // FindGameObjectWithTag returns null if there is no ghost; in scenes without one
                // (menu, Loading) the meter then reads nothing, but it can still be used and dropped.
                if (Geist == null)
                {
                    // The ghost is looked up on every frame until one is found.
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }
                // Needle and lamp objects are read by child index every frame. Child 6 is the
                // needle. Under child 9, each lamp has its off object at an even index and its on
                // object at the following odd index.
                EMFZeiger = transform.GetChild(6).gameObject;
                if (Geist != null)
                {
                    DistanzZumGeist = Vector3.Distance(Geist.transform.position, transform.position);
                }
                LampeAn1 = transform.GetChild(9).transform.GetChild(1).transform.gameObject;
                LampeAus1 = transform.GetChild(9).transform.GetChild(0).transform.gameObject;

                LampeAn2 = transform.GetChild(9).transform.GetChild(3).transform.gameObject;
                LampeAus2 = transform.GetChild(9).transform.GetChild(2).transform.gameObject;

                LampeAn3 = transform.GetChild(9).transform.GetChild(5).transform.gameObject;
                LampeAus3 = transform.GetChild(9).transform.GetChild(4).transform.gameObject;

                LampeAn4 = transform.GetChild(9).transform.GetChild(7).transform.gameObject;
                LampeAus4 = transform.GetChild(9).transform.GetChild(6).transform.gameObject;

                LampeAn5 = transform.GetChild(9).transform.GetChild(9).transform.gameObject;
                LampeAus5 = transform.GetChild(9).transform.GetChild(8).transform.gameObject;

                // Needle range in degrees: -56 is rest and +56 is full deflection.
                ZeigerMin = -56f;
                ZeigerMax = 56f;
                ZeigerAnzeigeMin = 0f;
                ZeigerAnzeigeMax = 112f;

                // Use toggles EMFan and swaps children 2 and 3, the on and off looks.
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if(EMFan == false)
                    {
                        EMFan = true;
                        transform.GetChild(2).gameObject.SetActive(true);
                        transform.GetChild(3).gameObject.SetActive(false);

                    }
                    else
                    {
                        EMFan = false;
                        transform.GetChild(2).gameObject.SetActive(false);
                        transform.GetChild(3).gameObject.SetActive(true);
                    }
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    // The on state goes with the dropped meter through the fourth argument.
                    if (EMFan == true)
                    {
                        Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("EMF", Player.transform.GetComponent<SteuerungInventar>().Außen_EMF, 666, true, false, transform.position,0);
                    }
                    else
                    {
                        Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("EMF", Player.transform.GetComponent<SteuerungInventar>().Außen_EMF, 666, false, false, transform.position, 0);
                    }
                }

                // While the meter is on, the player's SteuerungInventar is told only when its on
                // flag differs, so the call is made once per change rather than every frame.
                if (EMFan == true)
                {
                    if (Player.transform.GetComponent<SteuerungInventar>().EMF_AnOderAus != EMFan)
                    {
                        Player.transform.GetComponent<SteuerungInventar>().EMF_einschalten(EMFan);
                    }

                    if (!Audio.isPlaying)
                    {
                        Audio.Play();
                    }

                    // A reading needs all four ghost flags: it reacts to EMF, shows evidence, is
                    // not destroyed, and shows EMF. Otherwise the lamps and needle are reset once.
                    if (Geist != null && Geist.transform.GetComponent<Geist>() as Component != null)
                    {
                        if (Geist.transform.GetComponent<Geist>().ReagiertAufEMF == true && Geist.transform.GetComponent<Geist>().ZeigtBeweise == true && Geist.transform.GetComponent<Geist>().Zerstört == false && Geist.transform.GetComponent<Geist>().ZeigtEMF == true)
                        {
                            // The needle turns 28 degrees per unit of distance: -56 at 8 units, 0
                            // at 6 units, +56 at 4 units. The two checks below pin it to the
                            // limits when the ghost is nearer than 4 or at 8 and beyond.
                            WechselZeiger = ((-DistanzZumGeist + 8f) * 28f - 56f);
                            // EMF5 sets the top threshold to 4 so that level 5 can be reached.
                            // Without it, Distanz_5 is 0, level 4 covers everything under 5 units,
                            // and the level-5 check cannot be true because a distance is never
                            // negative.
                            if (Geist.transform.GetComponent<Geist>().EMF5)
                            {
                                Distanz_1 = 8f;
                                Distanz_2 = 7f;
                                Distanz_3 = 6f;
                                Distanz_4 = 5f;
                                Distanz_5 = 4f;
                                Distanz_0 = 0f;
                            }
                            else
                            {
                                Distanz_1 = 8f;
                                Distanz_2 = 7f;
                                Distanz_3 = 6f;
                                Distanz_4 = 5f;
                                Distanz_5 = 0f;
                                Distanz_0 = 0f;
                            }
                            EMFZeiger.transform.localRotation = Quaternion.Euler(0, WechselZeiger, 0);

                            if (DistanzZumGeist < 4f)
                            {
                                EMFZeiger.transform.localRotation = Quaternion.Euler(0, ZeigerMax, 0);

                            }

                            if (DistanzZumGeist >= Distanz_1)
                            {
                                EMFZeiger.transform.localRotation = Quaternion.Euler(0, ZeigerMin, 0);
                            }




                            // The bands use strict comparisons, so a distance of exactly 7, 6 or 5
                            // (or 4 with EMF5) falls into no band and the lamps keep last frame's
                            // level. Example: at 6.5 units lamps 1 and 2 light, giving level 2 and
                            // a pitch of 1.8.
                            if (DistanzZumGeist >= Distanz_1)
                            {
                                LampeAn1.SetActive(false);
                                LampeAus1.SetActive(true);

                                LampeAn2.SetActive(false);
                                LampeAus2.SetActive(true);

                                LampeAn3.SetActive(false);
                                LampeAus3.SetActive(true);

                                LampeAn4.SetActive(false);
                                LampeAus4.SetActive(true);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);

                                EMF_LampenStufe = 0;
                                Audio.pitch = 1f;
                            }

                            if (DistanzZumGeist < Distanz_1 && DistanzZumGeist > Distanz_2)
                            {
                                LampeAn1.SetActive(true);
                                LampeAus1.SetActive(false);

                                LampeAn2.SetActive(false);
                                LampeAus2.SetActive(true);

                                LampeAn3.SetActive(false);
                                LampeAus3.SetActive(true);

                                LampeAn4.SetActive(false);
                                LampeAus4.SetActive(true);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);
                                EMF_LampenStufe = 1;
                                Audio.pitch = 1.4f;
                            }

                            if (DistanzZumGeist < Distanz_2 && DistanzZumGeist > Distanz_3)
                            {
                                LampeAn1.SetActive(true);
                                LampeAus1.SetActive(false);

                                LampeAn2.SetActive(true);
                                LampeAus2.SetActive(false);

                                LampeAn3.SetActive(false);
                                LampeAus3.SetActive(true);

                                LampeAn4.SetActive(false);
                                LampeAus4.SetActive(true);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);
                                EMF_LampenStufe = 2;
                                Audio.pitch = 1.8f;
                            }

                            if (DistanzZumGeist < Distanz_3 && DistanzZumGeist > Distanz_4)
                            {
                                LampeAn1.SetActive(true);
                                LampeAus1.SetActive(false);

                                LampeAn2.SetActive(true);
                                LampeAus2.SetActive(false);

                                LampeAn3.SetActive(true);
                                LampeAus3.SetActive(false);

                                LampeAn4.SetActive(false);
                                LampeAus4.SetActive(true);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);
                                EMF_LampenStufe = 3;
                                Audio.pitch = 2.2f;
                            }

                            if (DistanzZumGeist < Distanz_4 && DistanzZumGeist > Distanz_5)
                            {
                                LampeAn1.SetActive(true);
                                LampeAus1.SetActive(false);

                                LampeAn2.SetActive(true);
                                LampeAus2.SetActive(false);

                                LampeAn3.SetActive(true);
                                LampeAus3.SetActive(false);

                                LampeAn4.SetActive(true);
                                LampeAus4.SetActive(false);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);
                                EMF_LampenStufe = 4;
                                Audio.pitch = 2.6f;
                            }
                            if (DistanzZumGeist < Distanz_5)
                            {
                                LampeAn1.SetActive(true);
                                LampeAus1.SetActive(false);

                                LampeAn2.SetActive(true);
                                LampeAus2.SetActive(false);

                                LampeAn3.SetActive(true);
                                LampeAus3.SetActive(false);

                                LampeAn4.SetActive(true);
                                LampeAus4.SetActive(false);


                                LampeAn5.SetActive(true);
                                LampeAus5.SetActive(false);
                                EMF_LampenStufe = 5;
                                Audio.pitch = 3f;
                            }

                            // The outer model copies the needle angle directly. The level is sent
                            // to SteuerungInventar only when it has changed.
                            EMFZeigerAußen.transform.localRotation = EMFZeiger.transform.localRotation;

                            if (Player.transform.GetComponent<SteuerungInventar>().EMF_Stufe != EMF_LampenStufe)
                            {
                                Player.transform.GetComponent<SteuerungInventar>().EMFSynchro(EMF_LampenStufe);
                            }

                        }
                        else
                        {
                            // Resets only while a lamp is still lit, so this runs once after the
                            // ghost stops qualifying.
                            if (LampeAn1.activeSelf || LampeAn2.activeSelf || LampeAn3.activeSelf || LampeAn4.activeSelf || LampeAn5.activeSelf)
                            {
                                LampeAn1.SetActive(false);
                                LampeAus1.SetActive(true);

                                LampeAn2.SetActive(false);
                                LampeAus2.SetActive(true);

                                LampeAn3.SetActive(false);
                                LampeAus3.SetActive(true);

                                LampeAn4.SetActive(false);
                                LampeAus4.SetActive(true);

                                LampeAn5.SetActive(false);
                                LampeAus5.SetActive(true);
                                EMF_LampenStufe = 0;
                                Audio.pitch = 1f;

                                EMFZeiger.transform.localRotation = Quaternion.Euler(0, ZeigerMin, 0);
                            }
                        }
                    }
                    else
                    {
                        // No ghost object in the scene: the lamps stay off and the needle at rest
                        // on every frame.
                        LampeAn1.SetActive(false);
                        LampeAus1.SetActive(true);

                        LampeAn2.SetActive(false);
                        LampeAus2.SetActive(true);

                        LampeAn3.SetActive(false);
                        LampeAus3.SetActive(true);

                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);

                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 0;
                        Audio.pitch = 1f;

                        EMFZeiger.transform.localRotation = Quaternion.Euler(0, ZeigerMin, 0);
                    }





                }
                else
                {
                    // Meter off: audio stops and everything returns to rest. The outer needle and
                    // the level are synced, and SteuerungInventar is called only when its copies
                    // differ.
                    if(Player.transform.GetComponent<SteuerungInventar>().EMF_AnOderAus != EMFan)
                    {
                        
                        Player.transform.GetComponent<SteuerungInventar>().EMF_einschalten(EMFan);
                        
                        
                    }
                    Audio.Stop();

                    EMFZeiger.transform.localRotation = Quaternion.Euler(0, ZeigerMin, 0);

                    LampeAn1.SetActive(false);
                    LampeAus1.SetActive(true);

                    LampeAn2.SetActive(false);
                    LampeAus2.SetActive(true);

                    LampeAn3.SetActive(false);
                    LampeAus3.SetActive(true);

                    LampeAn4.SetActive(false);
                    LampeAus4.SetActive(true);

                    LampeAn5.SetActive(false);
                    LampeAus5.SetActive(true);

                    EMFZeigerAußen.transform.localRotation = EMFZeiger.transform.localRotation;

                    EMF_LampenStufe = 0;

                    if (Player.transform.GetComponent<SteuerungInventar>().EMF_Stufe != EMF_LampenStufe)
                    {
                        Player.transform.GetComponent<SteuerungInventar>().EMFSynchro(EMF_LampenStufe);
                    }
                    Audio.pitch = 1f;

                    
                }



            }
            if (this.gameObject.name == "ThermometerInnen")
            {
                if (Geist == null)
                {
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }

                // Use toggles ThermoAN and swaps children 6 and 7. Child 6 also holds the TextMesh
                // that shows the reading.
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (ThermoAN == false)
                    {
                        ThermoAN = true;
                        transform.GetChild(6).gameObject.SetActive(true);
                        transform.GetChild(7).gameObject.SetActive(false);

                    }
                    else
                    {
                        ThermoAN = false;
                        transform.GetChild(6).gameObject.SetActive(false);
                        transform.GetChild(7).gameObject.SetActive(true);
                    }
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Thermo", Player.transform.GetComponent<SteuerungInventar>().Außen_Thermo, 666, false, false,transform.position,0);
                }

                //Temperatur Evaluieren
                if (ThermoAN == true)
                {

                    // Room detection is skipped in the MainMenu, Loading and MainMenuAfterStart
                    // scenes, where GeistInDeinemZimmer keeps its last value.
                    if (SceneManager.GetActiveScene().name != "MainMenu")
                    {
                        if (SceneManager.GetActiveScene().name != "Loading")
                        {
                            if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                            {
                                // AlleZimmer on the object named ZimmerErkennung names the room
                                // the ghost is in; matching it against Raum decides whether the
                                // ghost shares the player's room.
                                if (AlleRäumeObj == null)
                                {
                                    AlleRäumeObj = GameObject.Find("ZimmerErkennung");
                                }

                                if (AlleRäumeObj.transform.GetComponent<AlleZimmer>().GeistImZimmer == Raum)
                                {
                                    GeistInDeinemZimmer = true;
                                }
                                else
                                {
                                    GeistInDeinemZimmer = false;
                                }
                            }
                        }
                    }



                    // Draw ranges: a qualifying ghost in the room gives -10 to 4 when MinusGrade
                    // is set and 1 to 17 otherwise; every other case gives 15 to 17. A draw is
                    // requested every frame, but TemperaturFestlegen only draws when no reading is
                    // being held.
                    if (GeistInDeinemZimmer == true && Geist != null && Geist.transform.GetComponent<Geist>().Zerstört == false)
                    {
                        if (Geist.transform.GetComponent<Geist>().ReagiertAufTemp == true && Geist.transform.GetComponent<Geist>().ZeigtBeweise == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().MinusGrade == true)
                            {
                                MindestTemp = -10;
                                MaxTemp = 5;
                                TemperaturZuErmitteln = true;
                                StartCoroutine(TemperaturFestlegen());
                            }
                            else
                            {
                                MindestTemp = 1;
                                MaxTemp = 18;
                                TemperaturZuErmitteln = true;
                                StartCoroutine(TemperaturFestlegen());
                            }
                        }
                        else
                        {
                            MindestTemp = 15;
                            MaxTemp = 18;
                            TemperaturZuErmitteln = true;
                            StartCoroutine(TemperaturFestlegen());
                        }
                    }
                    else
                    {
                        MindestTemp = 15;
                        MaxTemp = 18;
                        TemperaturZuErmitteln = true;
                        StartCoroutine(TemperaturFestlegen());
                    }

                    // A change of room or of ghost presence since last frame forces a new draw
                    // through TemperaturWechsel.
                    if (Raum_Buffer != Raum || GeistInDeinemZimmer_Buffer != GeistInDeinemZimmer)
                    {

                        StartCoroutine(TemperaturWechsel());

                    }
                    

                    Raum_Buffer = Raum;
                    GeistInDeinemZimmer_Buffer = GeistInDeinemZimmer;

                    // The display is refreshed only while the thermometer is on.
                    transform.GetChild(6).gameObject.transform.GetChild(0).GetComponent<TextMesh>().text = Temperatur.ToString();
                }

            }
            if (this.gameObject.name == "FeuerzeugInnen")
            {
                // The on state lives in SteuerungInventar.FZ_An and is copied here every frame;
                // the use key only asks FZBenutzen to change it.
                FeuerZeugAn = Player.transform.GetComponent<SteuerungInventar>().FZ_An;

                //Munition Resetten, wenn MainMenu aktiv.
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    if (Munition != Start_Mun_FZ)
                    {
                        Munition = Start_Mun_FZ;
                    }
                }

                if (Munition != 0)
                {
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        Player.transform.GetComponent<SteuerungInventar>().FZBenutzen();


                    }
                }

                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    if (FeuerZeugAn == true)
                    {
                        Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("FZ", Player.transform.GetComponent<SteuerungInventar>().Außen_FZ, Munition, true, false,transform.position,0);
                    }
                    else
                    {
                        Player.transform.GetComponent<SteuerungInventar>().
                        DropGegenstand("FZ", Player.transform.GetComponent<SteuerungInventar>().Außen_FZ, Munition, false, false, transform.position,0);
                    }
                }
                // While the lighter is lit, the count drops by one per frame. The 1800 starting
                // units therefore last 30 seconds at 60 frames per second, and less at higher
                // frame rates. At 0, FZBenutzen is called on each frame the lighter is still lit.
                if (FeuerZeugAn == true)
                {
                    transform.GetChild(5).gameObject.SetActive(true);
                
                    if(Munition != 0)
                    {
                        Munition--;
                    }
                    else
                    {
                        Player.transform.GetComponent<SteuerungInventar>().FZBenutzen();
                    }
                    
                }
                else
                {
                    transform.GetChild(5).gameObject.SetActive(false);
                }


            }
            if(this.gameObject.name == "BenzinInnen")
            {
                //Munition Resetten, wenn MainMenu aktiv.
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    if (Munition != Start_Mun_Benzin)
                    {
                        Munition = Start_Mun_Benzin;
                    }
                }
                if (Munition != 0)
                {
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(ray, out hit, distance, ~(Triggers)))
                        {
                            // The animation and sound play at any Stufe, but fuel is used up only
                            // at exactly Stufe 2.
                            if (hit.transform.gameObject.tag == "BenzinZone" && !Audio.isPlaying)
                            {
                                StartCoroutine(BenzinBenutzen());
                                Audio.Play();
                                if (hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().Stufe == 2)
                                {
                                    hit.transform.GetComponent<SchaufelZiel>().Grab.transform.GetComponent<Grab>().BenzinRaufDa();
                                    Munition--;
                                }
                                
                                
                            }

                        }

                    }
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Benzin", Player.transform.GetComponent<SteuerungInventar>().Außen_Benzin, Munition, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "SchaufelInnen")
            {
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(ray, out hit, distance, ~(Triggers)))
                    {
                        // Each use raises the grave by one Stufe while it is below 2. The shovel
                        // therefore brings a grave to Stufe 2, the level that fuel and grave salt
                        // need.
                        if (hit.transform.gameObject.tag == "Grab_Erde" && !Audio.isPlaying)
                        {
                            StartCoroutine(Use());
                            if(hit.transform.GetComponent<SchaufelZiel>().Grab.GetComponent<Grab>().Stufe < 2)
                            {
                                hit.transform.GetComponent<SchaufelZiel>().Grab.GetComponent<Grab>().StufeSteigern();
                            }
                            
                        }

                    }

                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Schaufel", Player.transform.GetComponent<SteuerungInventar>().Außen_Schaufel, 666, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "KatanaInnen")
            {
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (!Audio.isPlaying)
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        // The katana ray has no layer mask, so trigger and Fallschutz colliders
                        // can stop it within its 3-unit reach.
                        if (Physics.Raycast(ray, out hit, distanceKatana))
                        {
                            if (hit.transform.gameObject.tag != "Geist" && hit.transform.gameObject.tag != "Trigger"
                                && hit.transform.gameObject.tag != "Player")
                            {
                                Katana_Decal(hit);
                            }
                            else
                            {
                                // The ghost is struck only when the katana can hurt it and it is
                                // hunting.
                                if (hit.transform.gameObject.tag == "Geist")
                                {
                                    if (hit.transform.GetComponent<Geist>().MitKatanaVerletzbar == true && hit.transform.GetComponent<Geist>().JagdModus == true)
                                    {
                                        hit.transform.GetComponent<Geist>().MitKatanaAbgestochen();
                                    }
                                }
                                // The same 50-point hit as the shotgun: blood is created through
                                // PhotonNetwork, and the achievement check uses HP before the
                                // damage.
                                if(hit.transform.gameObject.tag == "Player")
                                {
                                    if (hit.transform.GetComponent<Spieler>().gestorben == false)
                                    {
                                        GameObject Blut = PhotonNetwork.Instantiate(Path.Combine("Schuss", "Blood5"), hit.point
                                        , Quaternion.LookRotation(hit.normal), 0);

                                        if (hit.transform.GetComponent<Spieler>().HP <= 50)
                                        {
                                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().SteamAchievment("Spieler", 0);
                                        }

                                        hit.transform.GetComponent<Spieler>().TakeDamage(50);
                                        hit.transform.GetComponent<Spieler>().AktiviereDamageObj();
                                    }
                                }
                                
                            }

                        }

                        

                        // The swing animation, outer-model trigger and sound run on every press
                        // whose previous sound has finished, hit or miss.
                        Player.GetComponent<SteuerungInventar>().TriggerSchwert();
                        
                        StartCoroutine(Use());
                        Audio.Play();
                    }
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Katana", Player.transform.GetComponent<SteuerungInventar>().Außen_Katana, 666, false, false, transform.position,0);
                }
            }
            // The book has no use action here; only dropping is handled.
            if (this.gameObject.name == "ExoBuchInnen")
            {
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Exobuch", Player.transform.GetComponent<SteuerungInventar>().Außen_Exobuch, 666, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "RadioInnen")
            {
                if (SceneManager.GetActiveScene().name != "MainMenu")
                {
                    if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                    {
                        if (SceneManager.GetActiveScene().name != "Loading")
                        {
                            // Outside the menu and Loading scenes, the object named
                            // StimmerkennungLVL is looked up until it is found.
                            if (RadioLvL == null)
                            {
                                RadioLvL = GameObject.Find("StimmerkennungLVL");
                            }
                        }
                    }
                }
                

                // The clip is set back to Rauschen on every frame.
                if (Audio.clip != Rauschen)
                {
                    Audio.clip = Rauschen;
                }

                // Radio off: the Aus model is shown and the An model hidden. RadioExtern is told
                // to stop the noise while Audio still reports playing, and the level's ghost voice
                // is stopped.
                if (RadioAn == false)
                {
                    if(Aus.activeSelf == false)
                    {
                        Aus.SetActive(true);
                    }

                    if (An.activeSelf == true)
                    {
                        An.SetActive(false);
                    }

                    if(Audio.isPlaying == true)
                    {
                        RadioExtern_Obj.transform.GetComponent<RadioExtern>().Rauschen(false);
                    }
                    if (RadioLvL != null)
                    {
                        if (RadioLvL.transform.GetComponent<StimmerkennungLvL>().GeistStimme.isPlaying == true)
                        {
                            RadioLvL.transform.GetComponent<StimmerkennungLvL>().GeistStimme.Stop();
                        }
                    }
                }
                else
                {
                    // Radio on: the An model is shown unless RadioScreen is active, in which case
                    // both models are hidden. RadioExtern is asked to start the noise while Audio
                    // reports not playing.
                    if (Aus.activeSelf == true && RadioScreen.activeSelf == false)
                    {
                        Aus.SetActive(false);
                    }

                    if (An.activeSelf == false && RadioScreen.activeSelf == false)
                    {
                        An.SetActive(true);
                    }

                    if (RadioScreen.activeSelf == true)
                    {
                        An.SetActive(false);
                        Aus.SetActive(false);
                    }

                    if (Audio.isPlaying == false)
                    {
                        RadioExtern_Obj.transform.GetComponent<RadioExtern>().Rauschen(true);
                    }
                }

                //Benutzen
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    // Use only flips RadioAn; the models and sound follow from the checks above on
                    // the next frame.
                    if (RadioAn == false)
                    {
                        RadioAn = true;
                        
                    }
                    else
                    {
                        RadioAn = false;
                    }
                    
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Radio", Player.transform.GetComponent<SteuerungInventar>().Außen_Radio, 666, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "MesserInnen")
            {
                //Munition Resetten, wenn MainMenu aktiv.
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    if (Munition != Start_Mun_Messer)
                    {
                        Munition = Start_Mun_Messer;
                    }
                }

                if (Munition != 0)
                {
                    //Benutzen
                    if (Input.GetKeyDown(Steuerung.GM.UseObject))
                    {
                        if (!Audio.isPlaying)
                        {
                            RaycastHit RaycastHit;
                            Ray Ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                            if (Physics.Raycast(Ray, out RaycastHit, distanceMesser, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                            {
                                // Only ghosts and players are acted on; a Trigger-tagged hit does
                                // nothing.
                                if ( RaycastHit.transform.gameObject.tag == "Geist" || RaycastHit.transform.gameObject.tag == "Trigger"
                                    || RaycastHit.transform.gameObject.tag == "Player")
                                {
                                    if (RaycastHit.transform.gameObject.tag == "Geist")
                                    {
                                        if (RaycastHit.transform.GetComponent<Geist>().MitMesserVerletzbar == true && RaycastHit.transform.GetComponent<Geist>().JagdModus == true)
                                        {
                                            RaycastHit.transform.GetComponent<Geist>().MitMesserAbgestochen();
                                        }
                                    }
                                    if (RaycastHit.transform.gameObject.tag == "Player")
                                    {
                                        if (RaycastHit.transform.GetComponent<Spieler>().gestorben == false)
                                        {
                                            GameObject Blut = PhotonNetwork.Instantiate(Path.Combine("Schuss", "Blood5"), RaycastHit.point
                                            , Quaternion.LookRotation(RaycastHit.normal), 0);

                                            if (RaycastHit.transform.GetComponent<Spieler>().HP <= 50)
                                            {
                                                GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().SteamAchievment("Spieler", 0);
                                            }

                                            RaycastHit.transform.GetComponent<Spieler>().TakeDamage(50);
                                            RaycastHit.transform.GetComponent<Spieler>().AktiviereDamageObj();
                                        }
                                    }

                                }

                            }
                            StartCoroutine(Use());
                            // The count drops two seconds later through MinutionEntfernenNachZeit.
                            // With the starting count of 1, the else branch then removes the knife
                            // from the inventory.
                            StartCoroutine(MinutionEntfernenNachZeit());
                            Audio.Play();
                        }
                    }
                }
                else
                {
                    // With no uses left, the knife is removed from the inventory on each frame
                    // this object stays active.
                    Player.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;
                    Player.transform.GetComponent<SteuerungInventar>().InventarInfoSenden();
                    Player.transform.GetComponent<SteuerungInventar>().Inventar.Remove("Messer");
                    Player.transform.GetComponent<SteuerungInventar>().Inventarslots.Remove(Player.transform.GetComponent<SteuerungInventar>().Außen_Messer);
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Messer", Player.transform.GetComponent<SteuerungInventar>().Außen_Messer, Munition, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "WeihwasserInnen")
            {
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (!Audio.isPlaying)
                    {
                        RaycastHit RaycastHit;
                        Ray Ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        // Reach is 2 units with no layer mask. A ghost reacts only when
                        // ReagiertAufWW is set, and Trigger-tagged hits do nothing.
                        if (Physics.Raycast(Ray, out RaycastHit, distanceMesser))
                        {
                            if (RaycastHit.transform.gameObject.tag == "Geist" || RaycastHit.transform.gameObject.tag == "Trigger")
                            {
                                if (RaycastHit.transform.gameObject.tag == "Geist")
                                {
                                    if (RaycastHit.transform.GetComponent<Geist>().ReagiertAufWW == true)
                                    {
                                        RaycastHit.transform.GetComponent<Geist>().MitWWBespritztFnkt();
                                    }
                                }
                            }

                        }
                        StartCoroutine(Use());
                        Audio.Play();

                        // The water effect is created through PhotonNetwork at child 2 of
                        // Ego_Objekt on every use, whether or not a ghost was hit.
                        PhotonNetwork.Instantiate(Path.Combine("Schuss", "Wasser"),
                            Ego_Objekt.transform.GetChild(2).transform.position,
                            Ego_Objekt.transform.GetChild(2).transform.rotation, 0);
                    }
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Weihwasser", Player.transform.GetComponent<SteuerungInventar>().Außen_Weihwasser, 666, false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "AlkInnen")
            {

                //Benutzen
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (!Audio.isPlaying)
                    {
                        // Outside the two main-menu scenes the drink has no count. Every use whose
                        // sound has finished starts the drunk camera animation and
                        // post-processing; alkoholisiert is set only when the ghost has its Alk
                        // flag.
                        if (SceneManager.GetActiveScene().name != "MainMenu")
                        {
                            if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                            {
                                if (Geist == null)
                                {
                                    Geist = GameObject.FindGameObjectWithTag("Geist");
                                }

                                if (Geist != null && Geist.transform.GetComponent<Geist>().Alk == true)
                                {
                                    Player.transform.GetComponent<Spieler>().alkoholisiert = true;
                                }

                                StartCoroutine(Use());

                                KameraParent.transform.GetComponent<Animator>().SetBool("betrunken", true);
                                GameObject.Find("PostProcessing").transform.GetComponent<besoffen>().betrunken = true;
                            }
                        }
                    }
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("Alk", Player.transform.GetComponent<SteuerungInventar>().Außen_Alk, 666,false, false, transform.position,0);
                }
            }
            if (this.gameObject.name == "TeppichInnen")
            {
                //RayCast
                Ray TeppichRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit TeppichRayHit;
                Physics.Raycast(TeppichRay, out TeppichRayHit, distance);

                if (Physics.Raycast(TeppichRay, out TeppichRayHit, distance, ~(LayerMask.GetMask("Fallschutz") | Triggers | FallschutzLM)))
                {
                    // A Teppich collider qualifies only while its parent pentagram is neither used
                    // up nor active. Its first child becomes the preview, and Teppich_Obj becomes
                    // the third child of that pentagram object, so TeppichRaufFK is later called
                    // on the same Pentagram.
                    if (TeppichRayHit.transform.gameObject.tag == "Teppich")
                    {
                        //Prüfe ob schon verwendet ODER ob Pentagram verwendet wird
                        if (TeppichRayHit.transform.parent.transform.GetComponent<Pentagram>().verbraucht == false && TeppichRayHit.transform.parent.transform.GetComponent<Pentagram>().PentaAktiv == false)
                        {
                            if (TeppichRayHit.transform.GetChild(0).gameObject.activeSelf == false)
                            {
                                TeppichRayHit.transform.GetChild(0).gameObject.SetActive(true);
                                Teppich_Vorschau = TeppichRayHit.transform.GetChild(0).gameObject;
                                Teppich_Obj = Teppich_Vorschau.transform.parent.transform.parent.GetChild(2).gameObject;
                            }

                        }

                    }
                    else
                    {
                        // Any non-carpet hit hides the preview and drops both references, so the
                        // use key below does nothing until a carpet is aimed at again.
                        if (Teppich_Vorschau != null)
                        {
                            if(Teppich_Vorschau.activeSelf == true)
                            {
                                Teppich_Vorschau.SetActive(false);
                            }

                            Teppich_Vorschau = null;
                            Teppich_Obj = null;
                        }
                    }
                }


                //Munition Resetten, wenn MainMenu aktiv.
                if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
                {
                    // In the main-menu scenes the carpet count is held at 1.
                    if (Munition != 1)
                    {
                        Munition = 1;
                    }
                }

                if (Munition != 0)
                {
                    //Benutzen
                    if (Input.GetKeyDown(Steuerung.GM.UseObject) && Teppich_Vorschau != null && Teppich_Obj != null)
                    {


                        Teppich_Obj.transform.parent.GetComponent<Pentagram>().TeppichRaufFK();

                        if (Teppich_Vorschau.activeSelf == true)
                        {
                            Teppich_Vorschau.SetActive(false);
                        }

                        Teppich_Vorschau = null;
                        Teppich_Obj = null;

                        Munition--;
                    }
                }

                // At zero the carpet is removed from the inventory and Munition goes straight back
                // to 1, so this block runs only on the frame the carpet is used.
                if (Munition == 0)
                {
                    Player.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;
                    Player.transform.GetComponent<SteuerungInventar>().InventarInfoSenden();
                    Player.transform.GetComponent<SteuerungInventar>().Inventar.Remove("Teppich");
                    Munition = 1;
                    Player.transform.GetComponent<SteuerungInventar>().Inventarslots.Remove(Player.transform.GetComponent<SteuerungInventar>().Außen_Teppich);
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                     DropGegenstand("Teppich", Player.transform.GetComponent<SteuerungInventar>().Außen_Teppich, Munition, false, false,transform.position, 0);
                }
            }
            if (this.gameObject.name == "KofferInnen")
            {
                //Benutzt

                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (!Audio.isPlaying)
                    {
                        RaycastHit MediaHit;
                        Ray MediaRay = Camera.main.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(MediaRay, out MediaHit, distanceMesser))
                        {
                            // The case is placed by aiming at an object named StellPlatz within 2
                            // units. MediaMother sits three levels above the hit and the chosen
                            // place is the object two levels above it; SynchAusgewaehlt is called
                            // before the case leaves the inventory.
                            if (MediaHit.transform.gameObject.name == "StellPlatz")
                            {
                                MediaHit.transform.parent.transform.parent.transform.parent.transform.GetComponent<MediaMother>().AusgewaehlterPlatz = MediaHit.transform.parent.transform.parent.gameObject;
                                MediaHit.transform.parent.transform.parent.transform.parent.transform.GetComponent<MediaMother>().SynchAusgewaehlt();

                                Player.GetComponent<SteuerungInventar>().Aktiver_Inventarslot = 0;
                                Player.transform.GetComponent<SteuerungInventar>().InventarInfoSenden();
                                Player.transform.GetComponent<SteuerungInventar>().Inventar.Remove("Koffer");
                                Player.transform.GetComponent<SteuerungInventar>().Inventarslots.Remove(Player.transform.GetComponent<SteuerungInventar>().Außen_Koffer);

                            }
                        }
                    }
                }
                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject) && Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                {
                    Player.transform.GetComponent<SteuerungInventar>().
                         DropGegenstand("Koffer", Player.transform.GetComponent<SteuerungInventar>().Außen_Koffer, 666, false, false,transform.position, 0);
                }
            }
            if (this.gameObject.name == "VideoCameraInnen")
            {
                //Benutzen

                if (KameraNormalPos != KameraNormalPosObj.transform.position)
                {
                    // The marker world positions are copied when the markers move; the zoom
                    // movement below works on their local positions.
                    KameraNormalPos = KameraNormalPosObj.transform.position;
                }
                if (KameraZoomPos != KameraZoomPosObj.transform.position)
                {
                    KameraZoomPos = KameraZoomPosObj.transform.position;
                }
                // Zoomed: the outer-inventory follow is switched off, and the camera holder moves
                // toward the zoom marker. Once all three position axes match to the thousandth,
                // KameraBereitsGezoomt is set and the hover text is disabled.
                if (KameraZoom == true)
                {
                    if(Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == true)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = false;
                    }



                    if (KameraBereitsGezoomt == false)
                    {
                        // The camera keeps moving while any axis differs, rounded to thousandths.
                        if (Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.x * 1000) != Mathf.Round(KameraZoomPosObj.transform.localPosition.x * 1000) ||
                     Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.y * 1000) != Mathf.Round(KameraZoomPosObj.transform.localPosition.y * 1000) ||
                     Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.z * 1000) != Mathf.Round(KameraZoomPosObj.transform.localPosition.z * 1000))
                        {
                            // Each frame closes deltaTime × 3 of the remaining gap on each axis,
                            // about 0.05 of it at 60 frames per second, so the movement slows as
                            // it nears the marker. Rotation is eased the same way but is not part
                            // of the stop test.
                            KameraBeweglichImInventarObj.transform.localPosition =
                                new Vector3(Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.x, KameraZoomPosObj.transform.localPosition.x, Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.y, KameraZoomPosObj.transform.localPosition.y, Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.z, KameraZoomPosObj.transform.localPosition.z, Time.deltaTime * 3));
                            KameraBeweglichImInventarObj.transform.localEulerAngles =
                                new Vector3(Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.x, KameraZoomPosObj.transform.localEulerAngles.x, Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.y, KameraZoomPosObj.transform.localEulerAngles.y, Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.z, KameraZoomPosObj.transform.localEulerAngles.z, Time.deltaTime * 3));
                            if(ZoomImGange == false)
                            {
                                ZoomImGange = true;
                            }
                            
                        }
                        else
                        {
                            KameraBereitsGezoomt = true;

                            if (Player.transform.GetComponent<HoverTextSchrift>().enabled == true)
                            {
                                Player.transform.GetComponent<HoverTextSchrift>().enabled = false;
                            }
                            if (ZoomImGange == true)
                            {
                                ZoomImGange = false;
                            }
                        }
                    }
                    
                }
                else
                {
                    
                    // Not zoomed: the outer follow is switched back on. After a zoom, the holder
                    // moves back to the normal marker the same way, then the flag is cleared and
                    // the hover text re-enabled.
                    if(Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    }

                    if (KameraBereitsGezoomt == true)
                    {
                        if (Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.x * 1000) != Mathf.Round(KameraNormalPosObj.transform.localPosition.x * 1000) || 
                            Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.y * 1000) != Mathf.Round(KameraNormalPosObj.transform.localPosition.y * 1000) || 
                            Mathf.Round(KameraBeweglichImInventarObj.transform.localPosition.z * 1000) != Mathf.Round(KameraNormalPosObj.transform.localPosition.z * 1000))
                        {
                            KameraBeweglichImInventarObj.transform.localPosition = new Vector3(Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.x, KameraNormalPosObj.transform.localPosition.x, Time.deltaTime * 3), 
                                Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.y,  KameraNormalPosObj.transform.localPosition.y, Time.deltaTime * 3), 
                                Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localPosition.z, KameraNormalPosObj.transform.localPosition.z, Time.deltaTime * 3));

                            KameraBeweglichImInventarObj.transform.localEulerAngles 
                                = new Vector3(Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.x, KameraNormalPosObj.transform.localEulerAngles.x,
                                Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.y, KameraNormalPosObj.transform.localEulerAngles.y, 
                                Time.deltaTime * 3), Mathf.LerpAngle(KameraBeweglichImInventarObj.transform.localEulerAngles.z, KameraNormalPosObj.transform.localEulerAngles.z, Time.deltaTime * 3));

                            if (ZoomImGange == false)
                            {
                                ZoomImGange = true;
                            }
                            
                        }
                        else
                        {
                            KameraBereitsGezoomt = false;
                            if (Player.transform.GetComponent<HoverTextSchrift>().enabled == false)
                            {
                                Player.transform.GetComponent<HoverTextSchrift>().enabled = true;
                            }
                            if (ZoomImGange == true)
                            {
                                ZoomImGange = false;
                            }
                        }
                    }
                }

                // Zoom can be toggled only while no move is in progress, no sound is playing, and
                // movementplayer.Laufen is false.
                if (Input.GetKeyDown(Steuerung.GM.UseObject))
                {
                    if (!Audio.isPlaying)
                    {
                        if(ZoomImGange == false)
                        {
                            if(Player.transform.GetComponent<movementplayer>().Laufen == false)
                            {
                                
                                if (KameraZoom == true)
                                {
                                    KameraZoom = false;


                                }
                                else
                                {
                                    KameraZoom = true;

                                }
                            }
                            
                        }
                        

                    }
                }

                //Fallenlassen
                if (Input.GetKeyDown(Steuerung.GM.DropObject))
                {
                    // The drop key restores the outer-inventory follow first, even when
                    // Steuerrung.MenüOffen blocks the drop itself.
                    if (Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    }
                    if(Player.transform.GetComponent<Steuerrung>().MenüOffen == false)
                    {

                        Player.transform.GetComponent<SteuerungInventar>().
                    DropGegenstand("VideoCamera", Player.transform.GetComponent<SteuerungInventar>().Außen_VideoCam, 666, false, false, transform.position, 0);
                    }
                    
                }

            }
        }

    }
}
