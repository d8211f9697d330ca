/*
 * Runs the held-item inventory of one networked player in a Photon PUN room. The owning client
 * reads the mouse wheel, number keys and the flashlight key into a selected slot. It turns a
 * change of slot into per-item InHand flags and sends each flag to every client by RPC. Each
 * frame, every copy of the player, owned or remote, reads those flags in NachUpdate and shows or
 * hides the first-person (Ego_) and third-person (Außen_) models, sets the arm IK weights and
 * switches lights and EMF lamps. Update must run input handling before NachUpdate. The same RPC
 * pattern also carries sounds, muzzle flashes, item drops and the saved item counts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using UnityEngine.Windows.Speech;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using UnityEngine.Animations.Rigging;

/// <summary>
/// One instance sits on each player object next to its PhotonView. Nearly every public flag below
/// is written both by local code and by RPC receivers, so a value seen on a remote copy is the last
/// one the owner broadcast.
/// </summary>
public class SteuerungInventar : MonoBehaviour
{ 
    public GameObject Player;

    /// <summary>
    /// Cached in Start. Every RPC wrapper in this class goes through it, so none of them may be
    /// called before Start has run.
    /// </summary>
    private PhotonView PV;

    /// <summary>
    /// Declared here but not read by this class; WechselPosObj takes the character list from the
    /// movementplayer component instead.
    /// </summary>
    public List<GameObject> SpielerCharakter;
    public int Geschlecht;

    public GameObject AußenInventar;

    [Header("Taschenlampen Variablen")]
    public bool Besitz_Taschenlampe;
    public GameObject Außen_Taschenlampe;
    public GameObject Ego_Taschenlampe;
    /// <summary>
    /// True while the flashlight is the selected main-hand item. The owner sets it in
    /// InventarInfoSenden, RPC_InHand_TL sets it elsewhere, and NachUpdate turns it into visible
    /// models and lights.
    /// </summary>
    public bool InHand_TL;
    /// <summary>
    /// Normal beam state. TLBenutzen toggles it and RPC_TL_LichtAN mirrors it. NachUpdate clears
    /// TL_AN_UV locally whenever this is true, so at most one beam stays on.
    /// </summary>
    public bool TL_AN;
    /// <summary>
    /// UV beam state. TLBenutzenUV toggles it and clears TL_AN before doing so.
    /// </summary>
    public bool TL_AN_UV;
    public GameObject TL_links;
    public GameObject TL_links_aussen;
    /// <summary>
    /// True while the flashlight is carried in the left hand beside the main-hand slot. It is set
    /// only through RPC_InHand_TL_links, and NachUpdate shows TL_links and TL_links_aussen while it
    /// holds.
    /// </summary>
    public bool TL_InHand_Links;
    /// <summary>
    /// Holds one of "TL", "TL_Links" or "TL_UV", copied each frame in NachUpdate from the three
    /// Soll_An flags. Those flags are checked in that order, so when several are true the last one
    /// checked wins.
    /// </summary>
    public string AktiveTL;
    /// <summary>
    /// While true, NachUpdate does not switch flashlight beams on. NachUpdate sets it from the
    /// ghost's hunt state every frame in game scenes and clears it in menu scenes.
    /// </summary>
    public bool TL_Verboten;
    public GameObject TL_LichtKegel;
    public GameObject TL_LichtKegelUV;
    public GameObject TL_LichtAußen;
    public GameObject TL_LichtAußenUV;
    /// <summary>
    /// Requested beam flags. They are set on all clients through RPC_Soll_An and only feed
    /// AktiveTL.
    /// </summary>
    public bool TL_Soll_An;
    public bool TL_UV_Soll_An;
    public bool TL_Links_Soll_An;


    [Header("Flinten Variablen")]
    public bool Besitz_Flinte;
    public GameObject Außen_Flinte;
    public GameObject Ego_Flinte;
    public bool InHand_Flinte;
    public GameObject Flinte_Feuerspawn;
    public GameObject FeuerObj_Buffer_Zum_Löschen_1;
    public GameObject FeuerObj_Buffer_Zum_Löschen_2;

    [Header("EMF_Messgerät Variablen")]
    public bool Besitz_EMF;
    public GameObject Außen_EMF;
    public GameObject Ego_EMF;
    public bool InHand_EMF;
    /// <summary>
    /// Number of lit EMF lamps, 0 to 5. NachUpdate lights lamps 1 to EMF_Stufe; any other value
    /// matches no branch there and leaves the lamps as they were.
    /// </summary>
    public int EMF_Stufe;
    /// <summary>
    /// Power state of the EMF device. NachUpdate shows EMF_An or EMF_Aus to match it.
    /// </summary>
    public bool EMF_AnOderAus;
    public GameObject EMF_An;
    public GameObject EMF_Aus;
    public GameObject EMF_Lampe_1_An;
    public GameObject EMF_Lampe_2_An;
    public GameObject EMF_Lampe_3_An;
    public GameObject EMF_Lampe_4_An;
    public GameObject EMF_Lampe_5_An;
    public GameObject EMF_Lampe_1_Aus;
    public GameObject EMF_Lampe_2_Aus;
    public GameObject EMF_Lampe_3_Aus;
    public GameObject EMF_Lampe_4_Aus;
    public GameObject EMF_Lampe_5_Aus;

    [Header("Salz Variablen")]
    public bool Besitz_Salz;
    public GameObject Außen_Salz;
    public GameObject Ego_Salz;
    public bool InHand_Salz;

    [Header("Thermometer Variablen")]
    public bool Besitz_Thermo;
    public GameObject Außen_Thermo;
    public GameObject Ego_Thermo;
    public bool InHand_Thermo;

    [Header("Kreide Variablen")]
    public bool Besitz_Kreide;
    public GameObject Ego_Kreide;
    public GameObject Außen_Kreide;
    public bool InHand_Kreide;

    [Header("BMelder Variablen")]
    public bool Besitz_BMelder;
    public GameObject Ego_BMelder;
    public GameObject Außen_BMelder;
    public bool InHand_BMelder;

    [Header("FZ Variablen")]
    public bool Besitz_FZ;
    public GameObject Außen_FZ;
    public GameObject Ego_FZ;
    public bool InHand_FZ;
    public bool FZ_An;

    [Header("Benzin Variablen")]
    public bool Besitz_Benzin;
    public GameObject Außen_Benzin;
    public GameObject Ego_Benzin;
    public bool InHand_Benzin;

    [Header("Schaufel Variablen")]
    public bool Besitz_Schaufel;
    public GameObject Außen_Schaufel;
    public GameObject Ego_Schaufel;
    public bool InHand_Schaufel;

    [Header("Katana Variablen")]
    public bool Besitz_Katana;
    public GameObject Außen_Katana;
    public GameObject Ego_Katana;
    public bool InHand_Katana;

    [Header("Exobuch Variablen")]
    public bool Besitz_Exobuch;
    public GameObject Außen_Exobuch;
    public GameObject Ego_Exobuch;
    public bool InHand_Exobuch;

    [Header("Radio Variablen")]
    public bool Besitz_Radio;
    public GameObject Außen_Radio;
    public GameObject Ego_Radio;
    public bool InHand_Radio;

    [Header("Weihwasser Variablen")]
    public bool Besitz_Weihwasser;
    public GameObject Außen_Weihwasser;
    public GameObject Ego_Weihwasser;
    public bool InHand_Weihwasser;

    [Header("Messer Variablen")]
    public bool Besitz_Messer;
    public GameObject Außen_Messer;
    public GameObject Ego_Messer;
    public bool InHand_Messer;

    [Header("Alk Variablen")]
    public bool Besitz_Alk;
    public GameObject Außen_Alk;
    public GameObject Ego_Alk;
    public bool InHand_Alk;

    [Header("Teppich Variablen")]
    public bool Besitz_Teppich;
    public GameObject Außen_Teppich;
    public GameObject Ego_Teppich;
    public bool InHand_Teppich;

    [Header("Koffer Variablen - Uneingeschränkt für Client/Host ")]
    public bool Besitz_Koffer;
    public GameObject Außen_Koffer;
    public GameObject Ego_Koffer;
    public bool InHand_Koffer;
    public GameObject AlleStellenKoffer;

    [Header("VideoCam Variablen - Uneingeschränkt für Client/Host ")]
    public bool Besitz_VideoCam;
    public GameObject Außen_VideoCam;
    public GameObject Ego_VideoCam;
    public bool InHand_VideoCam;
    /// <summary>
    /// Camera object that only the owning client activates while the video camera is held, so
    /// remote copies never render through it.
    /// </summary>
    public GameObject VideoKamCam;


    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    public int CamTargetNummer;
    /// <summary>
    /// Set false in Start and true after the first pass of the Inventarsuche coroutine.
    /// </summary>
    public bool InventarSucheAbgeschlossen;

    public Transform Inventar_Außen_Obj;
    public Transform[] Liste_Inventar_Außen;

    [Header("Inventarverwaltung")]
    public List<string> Inventar;
    public bool GeladenesInventarErhalten;

    /// <summary>
    /// Third-person item objects, one per inventory entry. Selection logic compares their
    /// gameObject.name against fixed strings such as "FlinteAußen", so renaming those objects in
    /// the scene breaks selection.
    /// </summary>
    public List<GameObject> Inventarslots;
    /// <summary>
    /// Selected slot. 0 means empty hands, and values 1 to Maximal_Inventar_Items select
    /// Inventarslots[value - 1].
    /// </summary>
    public int Aktiver_Inventarslot;
    public int Aktiver_Inventarslot_Zugriff;
    public GameObject Aktives_Objekt;
    /// <summary>
    /// Start overwrites any Inspector value with 5. This matches the five number-key handlers in
    /// InventarInfoSenden.
    /// </summary>
    public int Maximal_Inventar_Items; 

    public GameObject HandBewegung;
    public GameObject ArmPos;
    public GameObject ArmPosTargetItem;
    public GameObject ArmPosL;
    public GameObject ArmPos_TL_Links;
    /// <summary>
    /// Cached IK constraint of the left-hand flashlight arm. NachUpdate compares it with the live
    /// component and refreshes it when the rig has changed, for example after WechselPosObj.
    /// </summary>
    public TwoBoneIKConstraint ArmPos_TL_Links_TwoBoneIKConstraint;
    public GameObject ArmPos_L_Koffer;
    public GameObject ArmPos_R_Koffer;


    /// <summary>
    /// Slot selected on the previous pass of InventarInfoSenden. Comparing against it makes the
    /// InHand RPCs fire only on the frame the slot changes instead of every frame.
    /// </summary>
    public int Aktiver_Inventarslot_Buffer;

    /// <summary>
    /// Right-hand IK target pose for holding most items, copied from child 0 of ArmPos.
    /// </summary>
    public Vector3 ArmPosAktivPos;
    public Quaternion ArmPosAktivRot;
    /// <summary>
    /// Second holding pose, copied from child 3 of ArmPos. Only the shotgun uses it, together with
    /// the left-arm IK.
    /// </summary>
    public Vector3 ArmPosAktivPos2;
    public Quaternion ArmPosAktivRot2;

    /// <summary>
    /// Rest pose from child 1 of ArmPos, restored when nothing is held.
    /// </summary>
    public Vector3 ArmPosInktivPos;
    public Quaternion ArmPosInktivRot;

    public GameObject Muzzle1;
    public GameObject Muzzle2;
    public GameObject Muzzle1_Außen;
    public GameObject Muzzle2_Außen;
    /// <summary>
    /// Spawn anchor for dropped items. Normal drops use its full position; drops after death use
    /// only its height.
    /// </summary>
    public GameObject Drop;

    public GameObject Ego_cam;

    public AudioClip ShotSound;
    public AudioSource Shot_Source;
    public AudioClip NachladenSound;
    public AudioClip ShotLeerSound;


    public GameObject Menu_Pause;
    public GameObject Menu_Join;
    public GameObject Menu_Kauf;
    public GameObject Menu_Journal;
    public GameObject Menu_AutoFarbe;
    public GameObject Menu_Kleidung;
    public GameObject Menu_Levelauswahl;
    [Header("Geist")]
    public GameObject GeistObj;
    [Header("Anzahl Gegenstand")]
    public int AnzahlTL_Lokal;
    public int AnzahlFlinten_Lokal;
    public int AnzahlEMF_Lokal;
    public int AnzahlSalz_Lokal;
    public int AnzahlKreide_Lokal;
    public int AnzahlBMelder_Lokal;
    public int AnzahlThermo_Lokal;
    public int AnzahlFZ_Lokal;
    public int AnzahlBenzin_Lokal;
    public int AnzahlSchaufel_Lokal;
    public int AnzahlKatana_Lokal;
    public int AnzahlExoBuch_Lokal;
    public int AnzahlRadio_Lokal;
    public int AnzahlWeihwasser_Lokal;
    public int AnzahlMesser_Lokal;
    public int AnzahlAlk_Lokal;
    public int AnzahlTeppich_Lokal;
    public int AnzahlDosen_Lokal;
    public int AnzahlModeheft_Lokal;
    public int AnzahlKoffer_Lokal;

    /// <summary>
    /// Label object for the item-name fade-in. Its first child holds the Text, Sprache_Text and
    /// Animator used by TextEinblenden.
    /// </summary>
    public GameObject EinblendungGegenstand_Obj;
    public bool EinblendungGegenstand_Blende;

    /// <summary>
    /// Receives the counts sent by Sync_AnzahlObjekte_Lokal. The twenty parameters are positional,
    /// so their order must match the argument order of the sending call exactly.
    /// </summary>
    [PunRPC]
    public void RPC_Sync_AnzahlObjekte_Lokal(int RPC_AnzahlTL_Lokal, int RPC_AnzahlFlinten_Lokal, int RPC_AnzahlEMF_Lokal, int RPC_AnzahlSalz_Lokal, int RPC_AnzahlKreide_Lokal, int RPC_AnzahlBMelder_Lokal, int RPC_AnzahlThermo_Lokal, int RPC_AnzahlFZ_Lokal, int RPC_AnzahlBenzin_Lokal, int RPC_AnzahlSchaufel_Lokal, int RPC_AnzahlKatana_Lokal, int RPC_AnzahlExoBuch_Lokal, int RPC_AnzahlRadio_Lokal, int RPC_AnzahlWeihwasser_Lokal, int RPC_AnzahlMesser_Lokal, int RPC_AnzahlAlk_Lokal, int RPC_AnzahlTeppich_Lokal, int RPC_AnzahlDosen_Lokal, int RPC_AnzahlModeheft_Lokal, int RPC_AnzahlKoffer_Lokal)
    {
        AnzahlTL_Lokal = RPC_AnzahlTL_Lokal;
	    AnzahlFlinten_Lokal = RPC_AnzahlFlinten_Lokal;
        AnzahlEMF_Lokal = RPC_AnzahlEMF_Lokal;
        AnzahlSalz_Lokal = RPC_AnzahlSalz_Lokal;
        AnzahlKreide_Lokal = RPC_AnzahlKreide_Lokal;
        AnzahlBMelder_Lokal = RPC_AnzahlBMelder_Lokal;
        AnzahlThermo_Lokal = RPC_AnzahlThermo_Lokal;
        AnzahlFZ_Lokal = RPC_AnzahlFZ_Lokal;
        AnzahlBenzin_Lokal = RPC_AnzahlBenzin_Lokal;
        AnzahlSchaufel_Lokal = RPC_AnzahlSchaufel_Lokal;
        AnzahlKatana_Lokal = RPC_AnzahlKatana_Lokal;
        AnzahlExoBuch_Lokal = RPC_AnzahlExoBuch_Lokal;
        AnzahlRadio_Lokal = RPC_AnzahlRadio_Lokal;
        AnzahlWeihwasser_Lokal = RPC_AnzahlWeihwasser_Lokal;
        AnzahlMesser_Lokal = RPC_AnzahlMesser_Lokal;
        AnzahlAlk_Lokal = RPC_AnzahlAlk_Lokal;
        AnzahlTeppich_Lokal = RPC_AnzahlTeppich_Lokal;
        AnzahlDosen_Lokal = RPC_AnzahlDosen_Lokal;
        AnzahlModeheft_Lokal = RPC_AnzahlModeheft_Lokal;
        AnzahlKoffer_Lokal = RPC_AnzahlKoffer_Lokal;
    }

    /// <summary>
    /// Only the owner loads its counts from DataToSave, using "0" as the default for a missing key,
    /// and then broadcasts them. int.Parse throws FormatException if a stored value is not a plain
    /// integer, which stops the rest of the method and of Start.
    /// </summary>
    public void Sync_AnzahlObjekte_Lokal()
    {
        // Remote copies skip the load and receive the owner's values through
        // RPC_Sync_AnzahlObjekte_Lokal instead.
        if (transform.GetComponent<PhotonView>().IsMine)
        {
            AnzahlTL_Lokal = int.Parse(DataToSave.Load("AnzahlTL", "0"));
            AnzahlFlinten_Lokal = int.Parse(DataToSave.Load("AnzahlFlinten", "0"));
            AnzahlEMF_Lokal = int.Parse(DataToSave.Load("AnzahlEMF", "0"));
            AnzahlSalz_Lokal = int.Parse(DataToSave.Load("AnzahlSalz", "0"));
            AnzahlKreide_Lokal = int.Parse(DataToSave.Load("AnzahlKreide", "0"));
            AnzahlBMelder_Lokal = int.Parse(DataToSave.Load("AnzahlBMelder", "0"));
            AnzahlThermo_Lokal = int.Parse(DataToSave.Load("AnzahlThermo", "0"));
            AnzahlFZ_Lokal = int.Parse(DataToSave.Load("AnzahlFZ", "0"));
            AnzahlBenzin_Lokal = int.Parse(DataToSave.Load("AnzahlBenzin", "0"));
            AnzahlSchaufel_Lokal = int.Parse(DataToSave.Load("AnzahlSchaufel", "0"));
            AnzahlKatana_Lokal = int.Parse(DataToSave.Load("AnzahlKatana", "0"));
            AnzahlExoBuch_Lokal = int.Parse(DataToSave.Load("AnzahlExoBuch", "0"));
            AnzahlRadio_Lokal = int.Parse(DataToSave.Load("AnzahlRadio", "0"));
            AnzahlWeihwasser_Lokal = int.Parse(DataToSave.Load("AnzahlWeihwasser", "0"));
            AnzahlMesser_Lokal = int.Parse(DataToSave.Load("AnzahlMesser", "0"));
            AnzahlAlk_Lokal = int.Parse(DataToSave.Load("AnzahlAlk", "0"));
            AnzahlTeppich_Lokal = int.Parse(DataToSave.Load("AnzahlTeppich", "0"));
            AnzahlDosen_Lokal = int.Parse(DataToSave.Load("AnzahlDosen", "0"));
            AnzahlModeheft_Lokal = int.Parse(DataToSave.Load("AnzahlModeheft", "0"));
            AnzahlKoffer_Lokal = int.Parse(DataToSave.Load("AnzahlKoffer", "0"));

            // AllBufferedViaServer keeps this call in the room buffer, so players who join later
            // still get this player's counts. It also reaches the sender, which writes the same
            // values again.
            transform.GetComponent<PhotonView>().RPC("RPC_Sync_AnzahlObjekte_Lokal", RpcTarget.AllBufferedViaServer, AnzahlTL_Lokal, AnzahlFlinten_Lokal, AnzahlEMF_Lokal, AnzahlSalz_Lokal, AnzahlKreide_Lokal, AnzahlBMelder_Lokal, AnzahlThermo_Lokal, AnzahlFZ_Lokal, AnzahlBenzin_Lokal, AnzahlSchaufel_Lokal, AnzahlKatana_Lokal, AnzahlExoBuch_Lokal, AnzahlRadio_Lokal, AnzahlWeihwasser_Lokal, AnzahlMesser_Lokal, AnzahlAlk_Lokal, AnzahlTeppich_Lokal, AnzahlDosen_Lokal, AnzahlModeheft_Lokal, AnzahlKoffer_Lokal );
        }
    }
    

    /// <summary>
    /// Runs once per player object, on the owner and on every remote copy. It caches the
    /// PhotonView, fixes the slot limit, captures the arm poses, looks up the lobby menus, syncs
    /// the item counts and asks the AutoInventar object to recount ownership. GameObject.Find
    /// returns null when "PhotonNetzwerk" or "AutoInventar" is missing, and the chained calls then
    /// throw.
    /// </summary>
    void Start()
    {
        PV = GetComponent<PhotonView>();

        InventarSucheAbgeschlossen = false;

        // Five slots, matching the Alpha1 to Alpha5 handlers.
        Maximal_Inventar_Items = 5;
        Aktiver_Inventarslot = 0;
        

        int Inventargröße = Inventar.Count;

        int MaxItems = Maximal_Inventar_Items;

        int Inventarslotanzahl = Inventarslots.Count;

        int MaxInventarSlotItems = Maximal_Inventar_Items;

        // ArmPos may still be unassigned here. WechselPosObj assigns it later and captures the
        // same poses again.
        if (ArmPos != null)
        {
            // The pose children are read by index: 0 is the normal holding pose, 3 the shotgun
            // pose and 1 the rest pose. Reordering the children under ArmPos changes which pose
            // each item uses.
            ArmPosAktivPos = ArmPos.transform.GetChild(0).transform.localPosition;
            ArmPosAktivRot = ArmPos.transform.GetChild(0).transform.localRotation;
            ArmPosAktivPos2 = ArmPos.transform.GetChild(3).transform.localPosition;
            ArmPosAktivRot2 = ArmPos.transform.GetChild(3).transform.localRotation;
            

            ArmPosInktivPos = ArmPos.transform.GetChild(1).transform.localPosition;
            ArmPosInktivRot = ArmPos.transform.GetChild(1).transform.localRotation;
        }
       

        // Each menu field takes child 0 of the lobby's menu container; JoinHUD and Zeitung are
        // used as they are. InventarInfoSenden ignores all slot input while any of them is active.
        Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
        Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
        Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
        Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;

        // Must come after PV is cached. It checks ownership itself, so calling it on remote copies
        // does nothing.
        Sync_AnzahlObjekte_Lokal();

        // Runs on every client, each time a player object starts.
        GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().CountJedenBesitzNachJoin();
    }

    /// <summary>
    /// Re-reads the IK targets from the RigZuweisungen of the character model that movementplayer
    /// currently selects, SpielerCharakter[Geschlecht], and then captures the three arm poses
    /// again. It has to be called after the visible character model changes, otherwise NachUpdate
    /// keeps driving the old model's rig. A Geschlecht outside the list range throws.
    /// </summary>
    public void WechselPosObj()
    {
        ArmPos = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPos;
        ArmPosTargetItem = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPosTargetItem;

        ArmPosL = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPosL;

        ArmPos_TL_Links = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPos_TL_Links;

        ArmPos_L_Koffer = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPos_L_Koffer;
        ArmPos_R_Koffer = transform.GetComponent<movementplayer>().SpielerCharakter[transform.GetComponent<movementplayer>().Geschlecht].transform.GetComponent<RigZuweisungen>().ArmPos_R_Koffer;

        // Same child-index convention as in Start: 0 active, 3 second active, 1 inactive.
        ArmPosAktivPos = ArmPos.transform.GetChild(0).transform.localPosition;
        ArmPosAktivRot = ArmPos.transform.GetChild(0).transform.localRotation;
        ArmPosAktivPos2 = ArmPos.transform.GetChild(3).transform.localPosition;
        ArmPosAktivRot2 = ArmPos.transform.GetChild(3).transform.localRotation;


        ArmPosInktivPos = ArmPos.transform.GetChild(1).transform.localPosition;
        ArmPosInktivRot = ArmPos.transform.GetChild(1).transform.localRotation;
    }

    /// <summary>
    /// Broadcasts a muzzle-flash state so every client shows or hides the third-person flashes.
    /// </summary>
    public void MuzzleAnpassenAussen(bool Bool)
    {
        PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Bool);
    }

    /// <summary>
    /// Plays the shot sound on this player's AudioSource on every client. AllViaServer routes the
    /// call through the server to the sender as well, so all clients play it in the same order.
    /// </summary>
    public void Play_Audio_ShotSound()
    {
        PV.RPC("RPC_Play_Audio_ShotSound", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_Play_Audio_ShotSound()
    {
        Shot_Source.PlayOneShot(ShotSound);
    }
    public void Play_Audio_ShotSound_Leer()
    {
        PV.RPC("RPC_Play_Audio_ShotSound_Leer", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_Play_Audio_ShotSound_Leer()
    {
        Shot_Source.PlayOneShot(ShotLeerSound);
    }
    public void Play_Audio_ShotSound_Nachladen()
    {
        PV.RPC("RPC_Play_Audio_ShotSound_Nachladen", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_Play_Audio_ShotSound_Nachladen()
    {
        Shot_Source.PlayOneShot(NachladenSound);
    }

    /// <summary>
    /// Sets both third-person muzzle objects to the same state; the first-person Muzzle1 and
    /// Muzzle2 are set locally by the caller.
    /// </summary>
    [PunRPC]
    public void RPC_MuzzleAnpassenAussen(bool Bool)
    {
        Muzzle1_Außen.gameObject.SetActive(Bool);
        Muzzle2_Außen.gameObject.SetActive(Bool);
    }

    /// <summary>
    /// Polls every 0.1 seconds until the third-person left flashlight sits on the layer
    /// Spieler.LayerNummer + 6, then sends the left-hand flashlight off. Each failed pass starts a
    /// fresh copy of the coroutine instead of looping. InventarSucheAbgeschlossen becomes true
    /// after the first pass whether or not the layer matched.
    /// </summary>
    IEnumerator Inventarsuche()
    {
        yield return new WaitForSeconds(0.1f);
        if(TL_links_aussen.gameObject.layer == GetComponent<Spieler>().LayerNummer + 6)
        {
            TL_Links_Benutzen(false);
        }
        else
        {
            StartCoroutine(Inventarsuche());
        }
        if (!InventarSucheAbgeschlossen)
        {
            InventarSucheAbgeschlossen = true;
        }
    }


    /// <summary>
    /// Rebuilds slot objects from loaded item keys by appending the matching Außen_ object for each
    /// key found in Inventar. Existing entries in Inventarslots are kept, and the resulting order
    /// follows the order of the checks below, not the order of the keys in Inventar. "Koffer" has
    /// no check here, and the video camera key is "VideoCamera".
    /// </summary>
    public void InventarNachLadenAktualisieren()
    {
        if (Inventar.Contains("Taschenlampe"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Taschenlampe);
        }
        if (Inventar.Contains("Flinte"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Flinte);
        }
        if (Inventar.Contains("EMF"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_EMF);
        }
        if (Inventar.Contains("Salz"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Salz);
        }
        if (Inventar.Contains("Kreide"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Kreide);
        }
        if (Inventar.Contains("BMelder"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_BMelder);
        }
        if (Inventar.Contains("Thermo"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Thermo);
        }
        if (Inventar.Contains("FZ"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_FZ);
        }
        if (Inventar.Contains("Benzin"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Benzin);
        }
        if (Inventar.Contains("Schaufel"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Schaufel);
        }
        if (Inventar.Contains("Katana"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Katana);
        }
        if (Inventar.Contains("Exobuch"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Exobuch);
        }
        if (Inventar.Contains("Radio"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Radio);
        }
        if (Inventar.Contains("Weihwasser"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Weihwasser);
        }
        if (Inventar.Contains("Messer"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Messer);
        }
        if (Inventar.Contains("Alk"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Alk);
        }
        if (Inventar.Contains("Teppich"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_Teppich);
        }
        if (Inventar.Contains("VideoCamera"))
        {
            Inventarslots.Add(transform.GetComponent<SteuerungInventar>().Außen_VideoCam);
        }

    }

    /// <summary>
    /// Cleanup for an empty inventory. When Inventar has no entries but any item model is still
    /// visible or the arm is still posed, it hides every model and returns the right-hand target
    /// and both arm IK weights to rest. Only Ego_Taschenlampe is null-checked; every other
    /// referenced object must be assigned.
    /// </summary>
    public void MPSteuerungInventar()
    {


        if (Inventar.Count == 0)
        {
            if (Ego_Taschenlampe != null)
            {
                // Checking before writing avoids calling SetActive on thirty-six objects every
                // frame once everything is already hidden.
                if (Außen_Taschenlampe.activeSelf || Ego_Taschenlampe.activeSelf || Außen_Flinte.activeSelf || Ego_Flinte.activeSelf || Außen_EMF.activeSelf || Ego_EMF.activeSelf || Außen_Salz.activeSelf || Ego_Salz.activeSelf 
                    || Außen_Kreide.activeSelf || Ego_Kreide.activeSelf || Außen_BMelder.activeSelf || Ego_BMelder.activeSelf || Außen_Thermo.activeSelf || Ego_Thermo.activeSelf || Außen_FZ.activeSelf 
                    || Ego_FZ.activeSelf || Außen_Benzin.activeSelf || Ego_Benzin.activeSelf || Außen_Schaufel.activeSelf || Ego_Schaufel.activeSelf || Außen_Katana.activeSelf || Ego_Katana.activeSelf 
                    || Außen_Exobuch.activeSelf || Ego_Exobuch.activeSelf || Außen_Radio.activeSelf || Ego_Radio.activeSelf || Außen_Weihwasser.activeSelf || Ego_Weihwasser.activeSelf || Außen_Messer.activeSelf 
                    || Ego_Messer.activeSelf || Außen_Alk.activeSelf || Ego_Alk.activeSelf || Außen_Teppich.activeSelf || Ego_Teppich.activeSelf || Außen_Koffer.activeSelf || Ego_Koffer.activeSelf || ArmPosTargetItem.transform.localPosition != ArmPosInktivPos || ArmPosTargetItem.transform.localRotation != ArmPosInktivRot 
                    || ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight > 0 
                    || ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight > 0)
                {
                    Außen_Taschenlampe.SetActive(false);
                    Ego_Taschenlampe.SetActive(false);
                    Außen_Flinte.SetActive(false);
                    Ego_Flinte.SetActive(false);
                    Außen_EMF.SetActive(false);
                    Ego_EMF.SetActive(false);
                    Außen_Salz.SetActive(false);
                    Ego_Salz.SetActive(false);
                    Außen_Kreide.SetActive(false);
                    Ego_Kreide.SetActive(false);
                    Außen_BMelder.SetActive(false);
                    Ego_BMelder.SetActive(false);
                    Außen_Thermo.SetActive(false);
                    Ego_Thermo.SetActive(false);
                    Außen_FZ.SetActive(false);
                    Ego_FZ.SetActive(false);
                    Außen_Benzin.SetActive(false);
                    Ego_Benzin.SetActive(false);
                    Außen_Schaufel.SetActive(false);
                    Ego_Schaufel.SetActive(false);
                    Außen_Katana.SetActive(false);
                    Ego_Katana.SetActive(false);
                    Außen_Exobuch.SetActive(false);
                    Ego_Exobuch.SetActive(false);
                    Außen_Radio.SetActive(false);
                    Ego_Radio.SetActive(false);
                    Außen_Weihwasser.SetActive(false);
                    Ego_Weihwasser.SetActive(false);
                    Außen_Messer.SetActive(false);
                    Ego_Messer.SetActive(false);
                    Außen_Alk.SetActive(false);
                    Ego_Alk.SetActive(false);
                    Außen_Teppich.SetActive(false);
                    Ego_Teppich.SetActive(false);
                    Außen_Koffer.SetActive(false);
                    Ego_Koffer.SetActive(false);
                    ArmPosTargetItem.transform.localPosition = ArmPosInktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosInktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                }
            }
            
        }
        int Inventarzahl = Inventar.Count;
    }


  

    /// <summary>
    /// Clears the item label and starts the translation coroutine of the deepl_integration
    /// component, which writes its result into the same Text, so the label fills in after an
    /// unknown delay. This coroutine itself ends after one frame and does not wait for the
    /// translation.
    /// </summary>
    public IEnumerator TextEinblendenViaDeepl(string Was)
    {
        EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Text>().text = "";
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateString(Was, EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Text>()));
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Shows the name of the newly selected item. It maps the selected slot object's name to an
    /// English label, hands that to TextEinblendenViaDeepl, and then fires the label's fade
    /// animation. It requires Aktiver_Inventarslot to be no larger than Inventarslots.Count,
    /// otherwise the index throws.
    /// </summary>
    public void TextEinblenden()
    {
        EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Text>().text = "";
        
        // Slot 0 means empty hands, so there is no object to name and the else branch below runs.
        if (Aktiver_Inventarslot != 0)
        {
            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FlashlightAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("Flashlight"));
            }

            // The shotgun label depends on the ammo type on its ObjektFunktion: 0 gives salt, 1
            // gives silver. Any other value matches neither branch, and the label stays empty from
            // the clear above.
            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FlinteAußen")
            {
                if (Ego_Flinte.transform.GetComponent<ObjektFunktion>().MunitionsArt == 0)
                {
                    StartCoroutine(TextEinblendenViaDeepl("Shotgun (salt munition)"));
                }
                if (Ego_Flinte.transform.GetComponent<ObjektFunktion>().MunitionsArt == 1)
                {
                    StartCoroutine(TextEinblendenViaDeepl("Shotgun (silver munition)"));
                }
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "EMFAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("EMF device"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "SalzAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("salt"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KreideBoxAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("chalk"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "BewegungsmelderAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("motion detector"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "ThermometerAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("thermometer"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FeuerzeugAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("lighter"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "BenzinAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("gasoline"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "SchaufelAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("shovel"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KatanaAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("katana"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "ExoBuchAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("exorcism book"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "RadioAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("ghostbox"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "WeihwasserAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("holy water"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "MesserAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("knife"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "AlkAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("Sake"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "TeppichAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("carpet"));
            }

            // The case slot object gets the same label text as the video camera below.
            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KofferAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("videocamera"));
            }

            if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "VideoCameraAußen")
            {
                StartCoroutine(TextEinblendenViaDeepl("videocamera"));
            }

        }
        else
        {
            // Disabling and re-enabling Sprache_Text makes Unity call its OnDisable and OnEnable
            // handlers, if it defines them, after the label object has been renamed.
            EinblendungGegenstand_Obj.gameObject.name = "nichtsgarnichts";
            EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Sprache_Text>().enabled = false;
            EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Sprache_Text>().enabled = true;



        }

        // Runs for both branches, so the fade plays even when the label text ends up empty.
        EinblendungGegenstand_Obj.transform.GetChild(0).transform.GetComponent<Animator>().SetTrigger("Einblenden");
    }



    /// <summary>
    /// Runs only on the owning client: Update calls it under PV.IsMine, and DropGegenstand calls it
    /// before removing an item. It turns input into a selected slot and, when the slot changes,
    /// into InHand flags that are broadcast by RPC. NachUpdate then draws the result on every
    /// client.
    /// </summary>
    public void InventarInfoSenden()
    {
        // Resets models and arm pose when the inventory is empty before any input is read.
        MPSteuerungInventar();

        if (Ego_Taschenlampe != null)
        {
            // Repeats the empty-inventory model hide. Unlike MPSteuerungInventar, it leaves the
            // arm target and IK weights alone.
            if (Inventar.Count == 0)
            {
                if (Außen_Taschenlampe.activeSelf || Ego_Taschenlampe.activeSelf || Außen_Flinte.activeSelf || Ego_Flinte.activeSelf || Außen_EMF.activeSelf || Ego_EMF.activeSelf || Außen_Salz.activeSelf || Ego_Salz.activeSelf || Außen_Kreide.activeSelf || Ego_Kreide.activeSelf || Außen_BMelder.activeSelf || Ego_BMelder.activeSelf || Außen_Thermo.activeSelf || Ego_Thermo.activeSelf || Außen_FZ.activeSelf || Ego_FZ.activeSelf || Außen_Benzin.activeSelf || Ego_Benzin.activeSelf || Außen_Schaufel.activeSelf || Ego_Schaufel.activeSelf || Außen_Katana.activeSelf || Ego_Katana.activeSelf || Außen_Exobuch.activeSelf || Ego_Exobuch.activeSelf || Außen_Radio.activeSelf || Ego_Radio.activeSelf || Außen_Weihwasser.activeSelf || Ego_Weihwasser.activeSelf || Außen_Messer.activeSelf || Ego_Messer.activeSelf || Außen_Alk.activeSelf || Ego_Alk.activeSelf || Außen_Teppich.activeSelf || Ego_Teppich.activeSelf || Außen_Koffer.activeSelf || Ego_Koffer.activeSelf)
                {
                    Außen_Taschenlampe.SetActive(false);
                    Ego_Taschenlampe.SetActive(false);
                    Außen_Flinte.SetActive(false);
                    Ego_Flinte.SetActive(false);
                    Außen_EMF.SetActive(false);
                    Ego_EMF.SetActive(false);
                    Außen_Salz.SetActive(false);
                    Ego_Salz.SetActive(false);
                    Außen_Kreide.SetActive(false);
                    Ego_Kreide.SetActive(false);
                    Außen_BMelder.SetActive(false);
                    Ego_BMelder.SetActive(false);
                    Außen_Thermo.SetActive(false);
                    Ego_Thermo.SetActive(false);
                    Außen_FZ.SetActive(false);
                    Ego_FZ.SetActive(false);
                    Außen_Benzin.SetActive(false);
                    Ego_Benzin.SetActive(false);
                    Außen_Schaufel.SetActive(false);
                    Ego_Schaufel.SetActive(false);
                    Außen_Katana.SetActive(false);
                    Ego_Katana.SetActive(false);
                    Außen_Exobuch.SetActive(false);
                    Ego_Exobuch.SetActive(false);
                    Außen_Radio.SetActive(false);
                    Ego_Radio.SetActive(false);
                    Außen_Weihwasser.SetActive(false);
                    Ego_Weihwasser.SetActive(false);
                    Außen_Messer.SetActive(false);
                    Ego_Messer.SetActive(false);
                    Außen_Alk.SetActive(false);
                    Ego_Alk.SetActive(false);
                    Außen_Teppich.SetActive(false);
                    Ego_Teppich.SetActive(false);
                    Außen_Koffer.SetActive(false);
                    Ego_Koffer.SetActive(false);
                }
            }
        }



        // All slot handling sits inside this check, so InHand flags only change while at least one
        // item is carried. This is why DropGegenstand runs the slot-0 pass before removing the
        // item.
        if (Inventar.Count > 0)
        {
            // No slot input is read while any lobby menu is open; the flag-sync part below still
            // runs.
            if (!Menu_Pause.activeSelf && !Menu_Join.activeSelf && !Menu_Levelauswahl.activeSelf && !Menu_Journal.activeSelf && !Menu_Kauf.activeSelf && !Menu_Kleidung.activeSelf && !Menu_AutoFarbe.activeSelf)
            {
                // Wheel up moves one slot right, but only while the next slot exists in Inventar.
                // Example: with 3 items and slot 3 selected, 3 < 5 passes but 4 <= 3 fails, so the
                // slot stays at 3.
                if ((Input.GetAxis("Mouse ScrollWheel") > 0) && (Aktiver_Inventarslot < Maximal_Inventar_Items))
                {
                    if (Aktiver_Inventarslot + 1 <= Inventar.Count)
                    {
                        Aktiver_Inventarslot = Aktiver_Inventarslot + 1;
                        TextEinblenden();
                    }
                }

                else
                {
                    // Wheel down is only checked when the wheel-up condition failed. It can reach
                    // 0, which empties the hands.
                    if ((Input.GetAxis("Mouse ScrollWheel") < 0) && (Aktiver_Inventarslot > 0))
                    {
                        Aktiver_Inventarslot = Aktiver_Inventarslot - 1;
                        TextEinblenden();
                    }
                }

                // A number key selects its slot when that many items are carried, and otherwise
                // empties the hands without showing a label. Example: with 2 items, Alpha4 sets
                // slot 0.
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    if (Inventar.Count >= 1)
                    {
                        Aktiver_Inventarslot = 1;
                        TextEinblenden();
                    }
                    else
                    {
                        Aktiver_Inventarslot = 0;
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    if (Inventar.Count >= 2)
                    {
                        Aktiver_Inventarslot = 2;
                        TextEinblenden();
                    }
                    else
                    {
                        Aktiver_Inventarslot = 0;
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    if (Inventar.Count >= 3)
                    {
                        Aktiver_Inventarslot = 3;
                        TextEinblenden();
                    }
                    else
                    {
                        Aktiver_Inventarslot = 0;
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    if (Inventar.Count >= 4)
                    {
                        Aktiver_Inventarslot = 4;
                        TextEinblenden();
                    }
                    else
                    {
                        Aktiver_Inventarslot = 0;
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha5))
                {
                    if (Inventar.Count >= 5)
                    {
                        Aktiver_Inventarslot = 5;
                        TextEinblenden();
                    }
                    else
                    {
                        Aktiver_Inventarslot = 0;
                    }
                }

                // The flashlight key comes from the Steuerung.GM key bindings. It is ignored while
                // Steuerrung reports open menus or when no flashlight is carried.
                if (Input.GetKeyDown(Steuerung.GM.Flashlight) && PV.IsMine)
                {
                        if (!transform.GetComponent<Steuerrung>().MenüsOffen && Inventar.Contains("Taschenlampe"))
                        {
                            // With the main hand free of the flashlight, shotgun, case and book,
                            // the key toggles the left-hand flashlight. These four items block it
                            // because they occupy that hand or are the flashlight itself.
                            if (!InHand_Flinte && !InHand_TL && !InHand_Koffer && !InHand_Exobuch)
                            {
                                if (!TL_InHand_Links)
                                {
                                    TL_Links_Benutzen(true);
                                }
                                else
                                {
                                    TL_Links_Benutzen(false);
                                }
                            }
                            else
                            {
                                // With the flashlight already in the main hand, the key operates
                                // it through ObjektFunktion instead.
                                if (InHand_TL)
                                {
                                    Ego_Taschenlampe.transform.GetComponent<ObjektFunktion>().UseFlashLight_extern();
                                }
                            }
                        }
                }

            }

            if (Aktiver_Inventarslot > 0)
            {
                // Selecting the flashlight, shotgun or book puts the left-hand flashlight away,
                // since the same items block it in the key handler above.
                if (InHand_TL || InHand_Flinte || InHand_Exobuch)
                {
                    if (TL_InHand_Links)
                    {
                        if (PV.IsMine)
                        {
                            TL_Links_Benutzen(false);
                        }
                    }
                }

                

                // Only on the frame the slot changed, so each InHand RPC is sent once per switch
                // rather than every frame.
                if (Aktiver_Inventarslot != Aktiver_Inventarslot_Buffer)
                {
                    // Pattern used for every item below: when the new slot holds the item and its
                    // flag is false, set it and broadcast; when it does not hold the item and the
                    // flag is true, clear it and broadcast. Each flag is only sent when its value
                    // actually flips.
                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FlashlightAußen")
                    {
                        if (InHand_TL == false)
                        {
                            InHand_TL = true;
                            PV.RPC("RPC_InHand_TL", RpcTarget.AllViaServer, InHand_TL);
                        }
                    }
                    else
                    {
                        if (InHand_TL == true)
                        {
                            InHand_TL = false;
                            PV.RPC("RPC_InHand_TL", RpcTarget.AllViaServer, InHand_TL);

                        }
                        // Leaving the flashlight with a beam on resets its usage state on
                        // ObjektFunktion to 0.
                        if (TL_AN)
                        {
                            Ego_Taschenlampe.transform.GetComponent<ObjektFunktion>().TL_Benutzung = 0;
                        }

                        if (TL_AN_UV)
                        {
                            Ego_Taschenlampe.transform.GetComponent<ObjektFunktion>().TL_Benutzung = 0;
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FlinteAußen")
                    {
                        if (InHand_Flinte == false)
                        {
                            InHand_Flinte = true;
                            PV.RPC("RPC_InHand_Flinte", RpcTarget.AllViaServer, InHand_Flinte);
                        }
                    }
                    else
                    {
                        if (InHand_Flinte == true)
                        {
                            InHand_Flinte = false;
                            PV.RPC("RPC_InHand_Flinte", RpcTarget.AllViaServer, InHand_Flinte);
                            // Leaving the shotgun hides any visible first-person muzzle flash and
                            // broadcasts the third-person state.
                            if (Muzzle1.activeSelf == true)
                            {
                                Muzzle1.gameObject.SetActive(false);
                                PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                            }
                            if (Muzzle2.activeSelf == true)
                            {
                                Muzzle2.gameObject.SetActive(false);
                                PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                            }
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "EMFAußen")
                    {
                        if (InHand_EMF == false)
                        {
                            InHand_EMF = true;
                            PV.RPC("RPC_InHand_EMF", RpcTarget.AllViaServer, InHand_EMF);
                        }
                    }
                    else
                    {
                        if (InHand_EMF == true)
                        {
                            InHand_EMF = false;
                            PV.RPC("RPC_InHand_EMF", RpcTarget.AllViaServer, InHand_EMF);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "SalzAußen")
                    {
                        if (InHand_Salz == false)
                        {
                            InHand_Salz = true;
                            PV.RPC("RPC_InHand_Salz", RpcTarget.AllViaServer, InHand_Salz);
                        }
                    }
                    else
                    {
                        if (InHand_Salz == true)
                        {
                            InHand_Salz = false;
                            PV.RPC("RPC_InHand_Salz", RpcTarget.AllViaServer, InHand_Salz);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KreideBoxAußen")
                    {
                        if (InHand_Kreide == false)
                        {
                            InHand_Kreide = true;
                            PV.RPC("RPC_InHand_Kreide", RpcTarget.AllViaServer, InHand_Kreide);
                        }
                    }
                    else
                    {
                        if (InHand_Kreide == true)
                        {
                            InHand_Kreide = false;
                            PV.RPC("RPC_InHand_Kreide", RpcTarget.AllViaServer, InHand_Kreide);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "BewegungsmelderAußen")
                    {
                        if (InHand_BMelder == false)
                        {
                            InHand_BMelder = true;
                            PV.RPC("RPC_InHand_BMelder", RpcTarget.AllViaServer, InHand_BMelder);
                        }
                    }
                    else
                    {
                        if (InHand_BMelder == true)
                        {
                            InHand_BMelder = false;
                            PV.RPC("RPC_InHand_BMelder", RpcTarget.AllViaServer, InHand_BMelder);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "ThermometerAußen")
                    {
                        if (InHand_Thermo == false)
                        {
                            InHand_Thermo = true;
                            PV.RPC("RPC_InHand_Thermo", RpcTarget.AllViaServer, InHand_Thermo);
                        }
                    }
                    else
                    {
                        if (InHand_Thermo == true)
                        {
                            InHand_Thermo = false;
                            PV.RPC("RPC_InHand_Thermo", RpcTarget.AllViaServer, InHand_Thermo);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "FeuerzeugAußen")
                    {
                        if (InHand_FZ == false)
                        {
                            InHand_FZ = true;
                            PV.RPC("RPC_InHand_FZ", RpcTarget.AllViaServer, InHand_FZ);
                        }
                    }
                    else
                    {
                        if (InHand_FZ == true)
                        {
                            InHand_FZ = false;
                            PV.RPC("RPC_InHand_FZ", RpcTarget.AllViaServer, InHand_FZ);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "BenzinAußen")
                    {
                        if (InHand_Benzin == false)
                        {
                            InHand_Benzin = true;
                            PV.RPC("RPC_InHand_Benzin", RpcTarget.AllViaServer, InHand_Benzin);
                        }
                    }
                    else
                    {
                        if (InHand_Benzin == true)
                        {
                            InHand_Benzin = false;
                            PV.RPC("RPC_InHand_Benzin", RpcTarget.AllViaServer, InHand_Benzin);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "SchaufelAußen")
                    {
                        if (InHand_Schaufel == false)
                        {
                            InHand_Schaufel = true;
                            PV.RPC("RPC_InHand_Schaufel", RpcTarget.AllViaServer, InHand_Schaufel);
                        }
                    }
                    else
                    {
                        if (InHand_Schaufel == true)
                        {
                            InHand_Schaufel = false;
                            PV.RPC("RPC_InHand_Schaufel", RpcTarget.AllViaServer, InHand_Schaufel);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KatanaAußen")
                    {
                        if (InHand_Katana == false)
                        {
                            InHand_Katana = true;
                            PV.RPC("RPC_InHand_Katana", RpcTarget.AllViaServer, InHand_Katana);
                        }
                    }
                    else
                    {
                        if (InHand_Katana == true)
                        {
                            InHand_Katana = false;
                            PV.RPC("RPC_InHand_Katana", RpcTarget.AllViaServer, InHand_Katana);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "ExoBuchAußen")
                    {
                        if (InHand_Exobuch == false)
                        {
                            InHand_Exobuch = true;
                            PV.RPC("RPC_InHand_Exobuch", RpcTarget.AllViaServer, InHand_Exobuch);
                        }
                    }
                    else
                    {
                        if (InHand_Exobuch == true)
                        {
                            InHand_Exobuch = false;
                            PV.RPC("RPC_InHand_Exobuch", RpcTarget.AllViaServer, InHand_Exobuch);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "RadioAußen")
                    {
                        if (InHand_Radio == false)
                        {
                            InHand_Radio = true;
                            PV.RPC("RPC_InHand_Radio", RpcTarget.AllViaServer, InHand_Radio);
                        }
                    }
                    else
                    {
                        if (InHand_Radio == true)
                        {
                            InHand_Radio = false;
                            PV.RPC("RPC_InHand_Radio", RpcTarget.AllViaServer, InHand_Radio);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "WeihwasserAußen")
                    {
                        if (InHand_Weihwasser == false)
                        {
                            InHand_Weihwasser = true;
                            PV.RPC("RPC_InHand_Weihwasser", RpcTarget.AllViaServer, InHand_Weihwasser);
                        }
                    }
                    else
                    {
                        if (InHand_Weihwasser == true)
                        {
                            InHand_Weihwasser = false;
                            PV.RPC("RPC_InHand_Weihwasser", RpcTarget.AllViaServer, InHand_Weihwasser);
                        }
                    }


                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "MesserAußen")
                    {
                        if (InHand_Messer == false)
                        {
                            InHand_Messer = true;
                            PV.RPC("RPC_InHand_Messer", RpcTarget.AllViaServer, InHand_Messer);
                        }
                    }
                    else
                    {
                        if (InHand_Messer == true)
                        {
                            InHand_Messer = false;
                            PV.RPC("RPC_InHand_Messer", RpcTarget.AllViaServer, InHand_Messer);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "AlkAußen")
                    {
                        if (InHand_Alk == false)
                        {
                            InHand_Alk = true;
                            PV.RPC("RPC_InHand_Alk", RpcTarget.AllViaServer, InHand_Alk);
                        }
                    }
                    else
                    {
                        if (InHand_Alk == true)
                        {
                            InHand_Alk = false;
                            PV.RPC("RPC_InHand_Alk", RpcTarget.AllViaServer, InHand_Alk);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "TeppichAußen")
                    {
                        if (InHand_Teppich == false)
                        {
                            InHand_Teppich = true;
                            PV.RPC("RPC_InHand_Teppich", RpcTarget.AllViaServer, InHand_Teppich);
                        }
                    }
                    else
                    {
                        if (InHand_Teppich == true)
                        {
                            InHand_Teppich = false;
                            PV.RPC("RPC_InHand_Teppich", RpcTarget.AllViaServer, InHand_Teppich);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "KofferAußen")
                    {
                        if (InHand_Koffer == false)
                        {
                            InHand_Koffer = true;
                            PV.RPC("RPC_InHand_Koffer", RpcTarget.AllViaServer, InHand_Koffer);
                        }
                    }
                    else
                    {
                        if (InHand_Koffer == true)
                        {
                            InHand_Koffer = false;
                            PV.RPC("RPC_InHand_Koffer", RpcTarget.AllViaServer, InHand_Koffer);
                        }
                    }

                    if (Inventarslots[Aktiver_Inventarslot - 1].gameObject.name == "VideoCameraAußen")
                    {
                        if (InHand_VideoCam == false)
                        {
                            InHand_VideoCam = true;
                            PV.RPC("RPC_InHand_VideoCamera", RpcTarget.AllViaServer, InHand_VideoCam);
                        }
                    }
                    else
                    {
                        if (InHand_VideoCam == true)
                        {
                            InHand_VideoCam = false;
                            PV.RPC("RPC_InHand_VideoCamera", RpcTarget.AllViaServer, InHand_VideoCam);

                            // Leaving the video camera makes sure the first-person camera's
                            // InventarAußenFollow is active again.
                            if (Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                            {
                                Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                            }
                        }
                    }


                }
            }

            // Empty hands: every held flag is cleared and broadcast, beam usage is reset, camera
            // follow is restored and muzzle flashes are hidden.
            if (Aktiver_Inventarslot == 0)
            {


                if (Aktiver_Inventarslot != Aktiver_Inventarslot_Buffer)
                {
                    if (InHand_TL == true)
                    {
                        InHand_TL = false;
                        PV.RPC("RPC_InHand_TL", RpcTarget.AllViaServer, InHand_TL);
                    }
                    if (TL_AN)
                    {
                        Ego_Taschenlampe.transform.GetComponent<ObjektFunktion>().TL_Benutzung = 0;
                    }

                    if (TL_AN_UV)
                    {
                        Ego_Taschenlampe.transform.GetComponent<ObjektFunktion>().TL_Benutzung = 0;
                    }

                    if (InHand_Flinte == true)
                    {
                        InHand_Flinte = false;
                        PV.RPC("RPC_InHand_Flinte", RpcTarget.AllViaServer, InHand_Flinte);
                    }
                    if (InHand_EMF == true)
                    {
                        InHand_EMF = false;
                        PV.RPC("RPC_InHand_EMF", RpcTarget.AllViaServer, InHand_EMF);
                    }
                    if (InHand_Kreide == true)
                    {
                        InHand_Kreide = false;
                        PV.RPC("RPC_InHand_Kreide", RpcTarget.AllViaServer, InHand_Kreide);
                    }
                    if (InHand_Salz == true)
                    {
                        InHand_Salz = false;
                        PV.RPC("RPC_InHand_Salz", RpcTarget.AllViaServer, InHand_Salz);
                    }
                    if (InHand_BMelder == true)
                    {
                        InHand_BMelder = false;
                        PV.RPC("RPC_InHand_BMelder", RpcTarget.AllViaServer, InHand_BMelder);
                    }
                    if (InHand_Thermo == true)
                    {
                        InHand_Thermo = false;
                        PV.RPC("RPC_InHand_Thermo", RpcTarget.AllViaServer, InHand_Thermo);
                    }
                    if (InHand_FZ == true)
                    {
                        InHand_FZ = false;
                        PV.RPC("RPC_InHand_FZ", RpcTarget.AllViaServer, InHand_FZ);
                    }
                    if (InHand_Benzin == true)
                    {
                        InHand_Benzin = false;
                        PV.RPC("RPC_InHand_Benzin", RpcTarget.AllViaServer, InHand_Benzin);
                    }
                    if (InHand_Schaufel == true)
                    {
                        InHand_Schaufel = false;
                        PV.RPC("RPC_InHand_Schaufel", RpcTarget.AllViaServer, InHand_Schaufel);
                    }
                    if (InHand_Katana == true)
                    {
                        InHand_Katana = false;
                        PV.RPC("RPC_InHand_Katana", RpcTarget.AllViaServer, InHand_Katana);
                    }
                    if (InHand_Exobuch == true)
                    {
                        InHand_Exobuch = false;
                        PV.RPC("RPC_InHand_Exobuch", RpcTarget.AllViaServer, InHand_Exobuch);
                    }
                    
                    if (InHand_Radio == true)
                    {
                        InHand_Radio = false;
                        PV.RPC("RPC_InHand_Radio", RpcTarget.AllViaServer, InHand_Radio);
                    }
                    

                    if (InHand_Weihwasser == true)
                    {
                        InHand_Weihwasser = false;
                        PV.RPC("RPC_InHand_Weihwasser", RpcTarget.AllViaServer, InHand_Weihwasser);
                    }
                    if (InHand_Messer == true)
                    {
                        InHand_Messer = false;
                        PV.RPC("RPC_InHand_Messer", RpcTarget.AllViaServer, InHand_Messer);
                    }
                    if (InHand_Alk == true)
                    {
                        InHand_Alk = false;
                        PV.RPC("RPC_InHand_Alk", RpcTarget.AllViaServer, InHand_Alk);
                    }
                    if (InHand_Teppich == true)
                    {
                        InHand_Teppich = false;
                        PV.RPC("RPC_InHand_Teppich", RpcTarget.AllViaServer, InHand_Teppich);
                    }
                    if (InHand_Koffer == true)
                    {
                        InHand_Koffer = false;
                        PV.RPC("RPC_InHand_Koffer", RpcTarget.AllViaServer, InHand_Koffer);
                    }

                    if (InHand_VideoCam == true)
                    {
                        InHand_VideoCam = false;
                        PV.RPC("RPC_InHand_VideoCamera", RpcTarget.AllViaServer, InHand_VideoCam);
                    }

                    if (Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    }

                    if (Muzzle1.activeSelf == true)
                    {
                        Muzzle1.gameObject.SetActive(false);
                        PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                    }
                    if (Muzzle2.activeSelf == true)
                    {
                        Muzzle2.gameObject.SetActive(false);
                        PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                    }
                }
            }

            // Updated after both branches have compared against the old value, so the next frame
            // sees no change until input moves the slot again.
            if (Aktiver_Inventarslot_Buffer != Aktiver_Inventarslot)
            {
                Aktiver_Inventarslot_Buffer = Aktiver_Inventarslot;
            }
        }

    }

    /// <summary>
    /// Broadcasts the left-hand flashlight state. When it is taken into the left hand, whichever
    /// beam was on is toggled through TLBenutzen or TLBenutzenUV, which switches it off. Example:
    /// TL_AN true flips to false and is broadcast; if UV was also on, TLBenutzenUV clears TL_AN
    /// again and flips UV off.
    /// </summary>
    public void TL_Links_Benutzen(bool AnOderAus)
    {
        if (AnOderAus)
        {

            PV.RPC("RPC_InHand_TL_links", RpcTarget.AllViaServer, true);

            if (TL_AN)
            {
                TLBenutzen();
            }

            if (TL_AN_UV)
            {
                TLBenutzenUV();
            }

        }
        else
        {
            PV.RPC("RPC_InHand_TL_links", RpcTarget.AllViaServer, false);
        }
    }

    /// <summary>
    /// Fires the "Schwert" animator trigger on this player's movementplayer animator on every
    /// client.
    /// </summary>
    public void TriggerSchwert()
    {
        PV.RPC("RPC_TriggerSchwert", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_TriggerSchwert()
    {
        Player.GetComponent<movementplayer>().Anim.SetTrigger("Schwert");

    }

    /// <summary>
    /// Runs every frame on every copy of the player, owned or remote, because the condition below
    /// holds either way. It derives TL_Verboten from the ghost, drives the left-hand flashlight,
    /// and turns each InHand flag into visible models, arm IK weights, lights and device displays.
    /// It reads the flags set by InventarInfoSenden and the RPC receivers and never sends InHand
    /// RPCs itself.
    /// </summary>
    private void NachUpdate() 
    {
        if (PV.IsMine || !PV.IsMine)
        {
            // The ghost is only looked up outside the menu and loading scenes.
            // FindGameObjectWithTag returns null until a "Geist" object exists, so the search
            // repeats each frame until one is found.
            if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "MainMenuAfterStart" && SceneManager.GetActiveScene().name != "Loading")
            {
                if (GeistObj == null)
                {
                    GeistObj = GameObject.FindGameObjectWithTag("Geist");
                }
                else
                {
                    // Hunting with DeaktiviertTL set forbids the flashlight, and the end of the
                    // hunt allows it again. Hunting without DeaktiviertTL leaves the current
                    // value, including one set by TL_Verbieten.
                    if (GeistObj.transform.GetComponent<Geist>().JagdModus == true && GeistObj.transform.GetComponent<Geist>().DeaktiviertTL == true)
                    {
                        if (TL_Verboten == false)
                        {
                            TL_Verboten = true;
                        }
                    }
                    else if (GeistObj.transform.GetComponent<Geist>().JagdModus == false)
                    {
                        if (TL_Verboten == true)
                        {
                            TL_Verboten = false;
                        }
                    }
                }
            }
            else
            {
                // Menu and loading scenes always allow the flashlight.
                if (TL_Verboten == true)
                {
                    TL_Verboten = false;
                }
            }
            

            // Showing the left flashlight takes two frames. The first frame only caches the
            // current IK constraint if it differs from the stored one; the next frame sets its
            // weight to 1 and activates both models.
            if (true == TL_InHand_Links)
            {
                if (TL_links.activeSelf == false)
                {
                    if(ArmPos_TL_Links_TwoBoneIKConstraint != ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>())
                    {
                        ArmPos_TL_Links_TwoBoneIKConstraint = ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>();
                    }
                    else
                    {
                        if(ArmPos_TL_Links_TwoBoneIKConstraint.weight < 1 || !TL_links.gameObject.activeSelf || !TL_links_aussen.gameObject.activeSelf)
                        {
                            if (ArmPos_TL_Links_TwoBoneIKConstraint != ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>())
                            {
                                ArmPos_TL_Links_TwoBoneIKConstraint = ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>();
                            }

                            ArmPos_TL_Links_TwoBoneIKConstraint.weight = 1;
                        
                            TL_links.SetActive(true);
                            TL_links_aussen.SetActive(true);
                            
                        }
                    }

                }
                
            }
            else
            {
                // Hiding works the same way: refresh the cached constraint if needed, then zero
                // its weight and hide both models while any of them is still on.
                if (ArmPos_TL_Links_TwoBoneIKConstraint != ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>())
                {
                    ArmPos_TL_Links_TwoBoneIKConstraint = ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>();
                }
                else
                {
                    if (ArmPos_TL_Links_TwoBoneIKConstraint.weight > 0 || TL_links.gameObject.activeSelf || TL_links_aussen.gameObject.activeSelf) 
                    {
                        if (ArmPos_TL_Links_TwoBoneIKConstraint != ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>())
                        {
                            ArmPos_TL_Links_TwoBoneIKConstraint = ArmPos_TL_Links.transform.GetComponent<TwoBoneIKConstraint>();
                        }

                        ArmPos_TL_Links_TwoBoneIKConstraint.weight = 0;


                        TL_links.SetActive(false);
                        TL_links_aussen.SetActive(false);
                        
                    }

                }
                
            }

            // These only update the AktiveTL label and do not switch lights.
            if (TL_Soll_An)
            {
                if (AktiveTL != "TL")
                {
                    AktiveTL = "TL";
                }
            }

            if (TL_Links_Soll_An)
            {
                if (AktiveTL != "TL_Links")
                {
                    AktiveTL = "TL_Links";
                }
            }

            if (TL_UV_Soll_An)
            {
                if (AktiveTL != "TL_UV")
                {
                    AktiveTL = "TL_UV";
                }
            }
           

            //Gegenstand ist in der Hand

            if (InHand_TL)
            {
                // Unlike the other items, the flashlight re-applies its models, arm pose and
                // weights every frame while held, not only on the first frame.
                Außen_Taschenlampe.gameObject.SetActive(true);
                Ego_Taschenlampe.gameObject.SetActive(true);
                ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;

                AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;

                //Schalten: Normale Taschenlampe An = true:
                if (TL_AN == true)
                {
                    // The normal beam wins locally over UV. This clears TL_AN_UV on this copy only
                    // and sends no RPC.
                    if (TL_AN_UV)
                    {
                        TL_AN_UV = false;
                    }
                    // While forbidden, the beam is not switched on, but a beam that is already lit
                    // is not switched off here either.
                    if (TL_Verboten == false)
                    {
                        if (TL_LichtAußen.activeSelf == false)
                        {
                            TL_LichtKegel.transform.GetComponent<Light>().enabled = true;
                            TL_LichtAußen.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    if (TL_LichtAußen.activeSelf == true)
                    {
                        TL_LichtKegel.transform.GetComponent<Light>().enabled = false;
                        TL_LichtAußen.gameObject.SetActive(false);


                    }
                }

                //Schalten: UV Taschenlampe An = true:
                if (TL_AN_UV == true)
                {
                    if (TL_AN)
                    {
                        TL_AN = false;
                    }
                    if (TL_Verboten == false)
                    {
                        // Three parts must all be on for the UV beam: the cone light, its first
                        // child light and the outer UV object. Any one being off re-enables all
                        // three.
                        if (TL_LichtAußenUV.activeSelf == false || TL_LichtKegelUV.transform.GetComponent<Light>().enabled == false || TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled == false)
                        {


                            TL_LichtKegelUV.transform.GetComponent<Light>().enabled = true;
                            TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled = true;
                            TL_LichtAußenUV.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    if (TL_LichtAußenUV.activeSelf == true)
                    {
                        TL_LichtKegelUV.transform.GetComponent<Light>().enabled = false;
                        TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled = false;
                        TL_LichtAußenUV.gameObject.SetActive(false);
                    }
                }

                // Safety pass: with both beams off, every light object still lit is cleared.
                if (TL_AN == false && TL_AN_UV == false)
                {
                    if (TL_LichtAußenUV.activeSelf == true || TL_LichtAußen.activeSelf == true)
                    {
                        TL_LichtKegel.transform.GetComponent<Light>().enabled = false;
                        TL_LichtKegelUV.transform.GetComponent<Light>().enabled = false;
                        TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled = false;


                        TL_LichtAußenUV.gameObject.SetActive(false);
                        TL_LichtAußen.gameObject.SetActive(false);
                    }
                }

               

            }
            else
            {
                // The flashlight is not held: hide both models and disable all three beam lights.
                // The outer light objects are not touched here.
                if (Ego_Taschenlampe.gameObject.activeSelf == true)
                {
                    Ego_Taschenlampe.gameObject.SetActive(false);
                }

                if (Außen_Taschenlampe.activeSelf == true)
                {
                    Außen_Taschenlampe.gameObject.SetActive(false);
                }

                if (TL_LichtKegel.transform.GetComponent<Light>().enabled == true || TL_LichtKegelUV.transform.GetComponent<Light>().enabled == true || TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled == true)
                {
                    TL_LichtKegel.transform.GetComponent<Light>().enabled = false;
                    TL_LichtKegelUV.transform.GetComponent<Light>().enabled = false;
                    TL_LichtKegelUV.transform.GetChild(0).transform.GetComponent<Light>().enabled = false;
                }
            }


            // Checks for EMF
            if (InHand_EMF)
            {
                // Most items below only set up their models and arm pose on the first frame they
                // are held, detected by the Ego_ model still being inactive. The pose is then not
                // re-applied every frame.
                if (Ego_EMF.gameObject.activeSelf == false)
                {
                    Ego_EMF.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_EMF.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }




                // Lamp n is lit for EMF_Stufe >= n. Example: EMF_Stufe 3 shows An lamps 1 to 3 and
                // Aus lamps 4 and 5.
                if (EMF_Stufe == 0)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(true);
                    EMF_Lampe_2_Aus.gameObject.SetActive(true);
                    EMF_Lampe_3_Aus.gameObject.SetActive(true);
                    EMF_Lampe_4_Aus.gameObject.SetActive(true);
                    EMF_Lampe_5_Aus.gameObject.SetActive(true);


                    EMF_Lampe_1_An.gameObject.SetActive(false);
                    EMF_Lampe_2_An.gameObject.SetActive(false);
                    EMF_Lampe_3_An.gameObject.SetActive(false);
                    EMF_Lampe_4_An.gameObject.SetActive(false);
                    EMF_Lampe_5_An.gameObject.SetActive(false);
                }

                if (EMF_Stufe == 1)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(false);
                    EMF_Lampe_2_Aus.gameObject.SetActive(true);
                    EMF_Lampe_3_Aus.gameObject.SetActive(true);
                    EMF_Lampe_4_Aus.gameObject.SetActive(true);
                    EMF_Lampe_5_Aus.gameObject.SetActive(true);


                    EMF_Lampe_1_An.gameObject.SetActive(true);
                    EMF_Lampe_2_An.gameObject.SetActive(false);
                    EMF_Lampe_3_An.gameObject.SetActive(false);
                    EMF_Lampe_4_An.gameObject.SetActive(false);
                    EMF_Lampe_5_An.gameObject.SetActive(false);
                }

                if (EMF_Stufe == 2)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(false);
                    EMF_Lampe_2_Aus.gameObject.SetActive(false);
                    EMF_Lampe_3_Aus.gameObject.SetActive(true);
                    EMF_Lampe_4_Aus.gameObject.SetActive(true);
                    EMF_Lampe_5_Aus.gameObject.SetActive(true);


                    EMF_Lampe_1_An.gameObject.SetActive(true);
                    EMF_Lampe_2_An.gameObject.SetActive(true);
                    EMF_Lampe_3_An.gameObject.SetActive(false);
                    EMF_Lampe_4_An.gameObject.SetActive(false);
                    EMF_Lampe_5_An.gameObject.SetActive(false);
                }

                if (EMF_Stufe == 3)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(false);
                    EMF_Lampe_2_Aus.gameObject.SetActive(false);
                    EMF_Lampe_3_Aus.gameObject.SetActive(false);
                    EMF_Lampe_4_Aus.gameObject.SetActive(true);
                    EMF_Lampe_5_Aus.gameObject.SetActive(true);


                    EMF_Lampe_1_An.gameObject.SetActive(true);
                    EMF_Lampe_2_An.gameObject.SetActive(true);
                    EMF_Lampe_3_An.gameObject.SetActive(true);
                    EMF_Lampe_4_An.gameObject.SetActive(false);
                    EMF_Lampe_5_An.gameObject.SetActive(false);
                }

                if (EMF_Stufe == 4)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(false);
                    EMF_Lampe_2_Aus.gameObject.SetActive(false);
                    EMF_Lampe_3_Aus.gameObject.SetActive(false);
                    EMF_Lampe_4_Aus.gameObject.SetActive(false);
                    EMF_Lampe_5_Aus.gameObject.SetActive(true);


                    EMF_Lampe_1_An.gameObject.SetActive(true);
                    EMF_Lampe_2_An.gameObject.SetActive(true);
                    EMF_Lampe_3_An.gameObject.SetActive(true);
                    EMF_Lampe_4_An.gameObject.SetActive(true);
                    EMF_Lampe_5_An.gameObject.SetActive(false);
                }

                if (EMF_Stufe == 5)
                {
                    EMF_Lampe_1_Aus.gameObject.SetActive(false);
                    EMF_Lampe_2_Aus.gameObject.SetActive(false);
                    EMF_Lampe_3_Aus.gameObject.SetActive(false);
                    EMF_Lampe_4_Aus.gameObject.SetActive(false);
                    EMF_Lampe_5_Aus.gameObject.SetActive(false);


                    EMF_Lampe_1_An.gameObject.SetActive(true);
                    EMF_Lampe_2_An.gameObject.SetActive(true);
                    EMF_Lampe_3_An.gameObject.SetActive(true);
                    EMF_Lampe_4_An.gameObject.SetActive(true);
                    EMF_Lampe_5_An.gameObject.SetActive(true);
                }

                // The on and off display objects are swapped only when EMF_An disagrees with the
                // power state.
                if (EMF_AnOderAus == true)
                {
                    if (EMF_An.gameObject.activeSelf == false)
                    {
                        EMF_An.gameObject.SetActive(true);
                        EMF_Aus.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (EMF_An.gameObject.activeSelf == true)
                    {
                        EMF_An.gameObject.SetActive(false);
                        EMF_Aus.gameObject.SetActive(true);
                    }
                }


           
            }
            else
            {
                if (Ego_EMF.gameObject.activeSelf == true)
                {
                    Ego_EMF.gameObject.SetActive(false);
                    Außen_EMF.gameObject.SetActive(false);
                }
            }



            if (InHand_Flinte)
            {
                if (Ego_Flinte.activeSelf == false)
                {

                    // The shotgun uses the second holding pose and weights both arms to 1, so both
                    // hands grip it.
                    Ego_Flinte.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos2;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot2;


                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    Außen_Flinte.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Flinte.activeSelf == true)
                {
                    Ego_Flinte.gameObject.SetActive(false);
                    Außen_Flinte.gameObject.SetActive(false);
                }
                // The cartridge eject effect is switched off whenever the shotgun is not held, so
                // it cannot keep showing after a switch.
                if (Ego_Flinte.transform.GetComponent<ObjektFunktion>().CartridgeEjectEffect.activeSelf == true)
                {
                    Ego_Flinte.transform.GetComponent<ObjektFunktion>().CartridgeEjectEffect.gameObject.SetActive(false);
                }
            }

            // Checks for Salz
            if (InHand_Salz)
            {
                if (Ego_Salz.gameObject.activeSelf == false)
                {
                    Ego_Salz.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Salz.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Salz.gameObject.activeSelf == true)
                {
                    Ego_Salz.gameObject.SetActive(false);
                    Außen_Salz.gameObject.SetActive(false);
                }
            }



            //Checks for Kreide
            if (InHand_Kreide)
            {
                if (Ego_Kreide.gameObject.activeSelf == false)
                {
                    Ego_Kreide.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Kreide.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }



            }
            else
            {
                if (Ego_Kreide.gameObject.activeSelf == true)
                {
                    Ego_Kreide.gameObject.SetActive(false);
                    Außen_Kreide.gameObject.SetActive(false);
                }
            }


            //Check Thermometer
            if (InHand_Thermo)
            {
                if (Ego_Thermo.gameObject.activeSelf == false)
                {
                    Ego_Thermo.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Thermo.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }


            }
            else
            {
                if (Ego_Thermo.gameObject.activeSelf == true)
                {
                    Ego_Thermo.gameObject.SetActive(false);
                    Außen_Thermo.gameObject.SetActive(false);
                }
            }


            //Check BMelder
            if (InHand_BMelder)
            {
                if (Ego_BMelder.gameObject.activeSelf == false)
                {
                    Ego_BMelder.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_BMelder.gameObject.SetActive(true);
                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }



            }
            else
            {
                if (Ego_BMelder.gameObject.activeSelf == true)
                {
                    Ego_BMelder.gameObject.SetActive(false);
                    Außen_BMelder.gameObject.SetActive(false);
                }
            }


            //Check FZ
            if (InHand_FZ)
            {
                if (Ego_FZ.gameObject.activeSelf == false)
                {
                    Ego_FZ.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_FZ.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }


            }
            else
            {
                if (Ego_FZ.gameObject.activeSelf == true)
                {
                    Ego_FZ.gameObject.SetActive(false);
                    Außen_FZ.gameObject.SetActive(false);
                }
            }

            //Check Benzin
            if (InHand_Benzin)
            {
                if (Ego_Benzin.gameObject.activeSelf == false)
                {
                    Ego_Benzin.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Benzin.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Benzin.gameObject.activeSelf == true)
                {
                    Ego_Benzin.gameObject.SetActive(false);
                    Außen_Benzin.gameObject.SetActive(false);
                }
            }


            //Check Schaufel
            if (InHand_Schaufel)
            {
                if (Ego_Schaufel.gameObject.activeSelf == false)
                {
                    Ego_Schaufel.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Schaufel.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Schaufel.gameObject.activeSelf == true)
                {
                    Ego_Schaufel.gameObject.SetActive(false);
                    Außen_Schaufel.gameObject.SetActive(false);
                }
            }


            //Check Katana
            if (InHand_Katana)
            {
                if (Ego_Katana.gameObject.activeSelf == false)
                {

                    Ego_Katana.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Katana.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

                // While the base animator layer plays "2Hand-Sword-Attack2", the right-arm IK
                // weight is 0 so the attack animation moves the arm freely; afterwards it is set
                // back to 1.
                if (Player.GetComponent<movementplayer>().Anim.GetCurrentAnimatorStateInfo(0).IsName("2Hand-Sword-Attack2") == true)
                {
                    Player.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                }
                else
                {
                    if (Player.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight == 0)
                    {
                        Player.GetComponent<SteuerungInventar>().ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    }
                }


            }
            else
            {
                if (Ego_Katana.gameObject.activeSelf == true)
                {
                    Ego_Katana.gameObject.SetActive(false);
                    Außen_Katana.gameObject.SetActive(false);
                }
            }


            //Check ExoBuch
            if (InHand_Exobuch)
            {
                if (Ego_Exobuch.gameObject.activeSelf == false)
                {
                    Ego_Exobuch.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Exobuch.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    // Equipping the book starts its KeywordRecognizer from
                    // UnityEngine.Windows.Speech if one exists and is stopped; unequipping below
                    // stops it again.
                    if (Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer != null && Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer.IsRunning == false)
                    {
                        Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer.Start();
                    }
                }

            }
            else
            {
                if (Ego_Exobuch.gameObject.activeSelf == true)
                {
                    Ego_Exobuch.gameObject.SetActive(false);
                    Außen_Exobuch.gameObject.SetActive(false);
                    if (Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer != null && Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer.IsRunning == true)
                    {
                        Ego_Exobuch.transform.GetComponent<Stimmerkennung>().keywordRecognizer.Stop();
                    }
                }
            }



            //Check Radio
            if (InHand_Radio)
            {
                if (Ego_Radio.gameObject.activeSelf == false)
                {
                    Ego_Radio.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Radio.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    // The radio follows the same start and stop rule with its own recognizer,
                    // keywordRecognizer2.
                    if (Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2 != null && Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2.IsRunning == false)
                {
                        Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2.Start();

                    }
                }

            }
            else
            {
                if (Ego_Radio.gameObject.activeSelf == true)
                {
                    Ego_Radio.gameObject.SetActive(false);
                    Außen_Radio.gameObject.SetActive(false);
                    if (Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2 != null && Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2.IsRunning == true)
                    {
                        Ego_Radio.transform.GetComponent<RadioStimmerkennung>().keywordRecognizer2.Stop();

                    }
                }
            }


            //Check an Weihwasser
            if (InHand_Weihwasser)
            {
                if (Ego_Weihwasser.gameObject.activeSelf == false)
                {
                    Ego_Weihwasser.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Weihwasser.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Weihwasser.gameObject.activeSelf == true)
                {
                    Ego_Weihwasser.gameObject.SetActive(false);
                    Außen_Weihwasser.gameObject.SetActive(false);
                }
            }
            //Check zum Messer im Inventar:

            if (InHand_Messer)
            {
                if (Ego_Messer.gameObject.activeSelf == false)
                {
                    Ego_Messer.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Messer.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Messer.gameObject.activeSelf == true)
                {
                    Ego_Messer.gameObject.SetActive(false);
                    Außen_Messer.gameObject.SetActive(false);
                }
            }

            //Check zum Sake im Inventar:
            if (InHand_Alk)
            {
                if (Ego_Alk.gameObject.activeSelf == false)
                {

                    Ego_Alk.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Alk.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }


            }
            else
            {
                if (Ego_Alk.gameObject.activeSelf == true)
                {
                    Ego_Alk.gameObject.SetActive(false);
                    Außen_Alk.gameObject.SetActive(false);
                }
            }


            //Check Teppich 
            if (InHand_Teppich)
            {
                if (Ego_Teppich.gameObject.activeSelf == false)
                {
                    Ego_Teppich.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    Außen_Teppich.gameObject.SetActive(true);

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                }

            }
            else
            {
                if (Ego_Teppich.gameObject.activeSelf == true)
                {
                    Ego_Teppich.gameObject.SetActive(false);
                    Außen_Teppich.gameObject.SetActive(false);
                }
            }

            //Check Koffer 
            if (InHand_Koffer)
            {
                if (Ego_Koffer.gameObject.activeSelf == false)
                {
                    Ego_Koffer.gameObject.SetActive(true);
                    ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                    // The case uses its own left and right IK constraints instead of ArmPos and
                    // zeroes the normal left-arm IK.
                    ArmPos_R_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    ArmPos_L_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                    Außen_Koffer.gameObject.SetActive(true);
                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;

                }

            }
            else
            {
                // The hide condition also checks the case IK weights, so leftover weights are
                // cleared even when the model is already hidden.
                if (Ego_Koffer.gameObject.activeSelf == true || ArmPos_L_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight > 0 || ArmPos_R_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight > 0) 
                {
                    Ego_Koffer.gameObject.SetActive(false);
                    Außen_Koffer.gameObject.SetActive(false);
                    ArmPos_L_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    ArmPos_R_Koffer.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                }
            }

            //Check VideoCamera 
            if (InHand_VideoCam)
            {
                if (Ego_VideoCam.gameObject.activeSelf == false)
                {
                Ego_VideoCam.gameObject.SetActive(true);
                ArmPosTargetItem.transform.localPosition = ArmPosAktivPos;
                ArmPosTargetItem.transform.localRotation = ArmPosAktivRot;
                ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 1;
                ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                Außen_VideoCam.gameObject.SetActive(true);
                AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    // Only the owner activates the video camera's render camera.
                    if (PV.IsMine)
                    {
                        VideoKamCam.SetActive(true);
                    }
                }

            }
            else
            {
                if (Ego_VideoCam.gameObject.activeSelf == true)
                {
                Ego_VideoCam.gameObject.SetActive(false);
                Außen_VideoCam.gameObject.SetActive(false);
                // Unequipping also resets the zoom on the camera's ObjektFunktion and restores the
                // first-person camera follow.
                VideoKamCam.SetActive(false);
                    if (Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    }
                
                Ego_VideoCam.gameObject.transform.GetComponent<ObjektFunktion>().KameraZoom = false;
                }
                
            }

            

            // Nothing held and the right arm still posed: return to the rest pose, zero both arm
            // weights and switch the third-person follow off.
            if (InHand_TL == false && InHand_EMF == false && InHand_Flinte == false && InHand_Kreide == false && InHand_Salz == false && InHand_BMelder == false && InHand_Thermo == false && InHand_FZ == false && InHand_Benzin == false && InHand_Schaufel == false && InHand_Katana == false && InHand_Exobuch == false && InHand_Radio == false && InHand_Weihwasser == false && InHand_Messer == false && InHand_Alk == false && InHand_Teppich == false && InHand_Koffer == false && InHand_VideoCam == false)
            {
                if (ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight > 0)
                {
                    ArmPosTargetItem.transform.localPosition = ArmPosInktivPos;
                    ArmPosTargetItem.transform.localRotation = ArmPosInktivRot;
                    ArmPos.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;
                    ArmPosL.transform.GetComponent<TwoBoneIKConstraint>().weight = 0;

                    AußenInventar.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = false;

                    if (Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv == false)
                    {
                        Ego_cam.transform.GetComponent<InventarAußenFollow>().AußenInventarAktiv = true;
                    }

                    if (Muzzle1.activeSelf == true)
                    {
                        Muzzle1.gameObject.SetActive(false);
                        // This block runs on every copy, so only the owner broadcasts the muzzle
                        // state; remote copies only hide their own first-person flashes.
                        if (PV.IsMine)
                        {
                            PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                        }
                    }
                    if (Muzzle2.activeSelf == true)
                    {
                        Muzzle2.gameObject.SetActive(false);
                        if (PV.IsMine)
                        {
                            PV.RPC("RPC_MuzzleAnpassenAussen", RpcTarget.AllViaServer, Muzzle1.activeSelf);
                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        // The menu references are looked up again whenever any of them is null, for example after
        // the objects were destroyed. It fails in the same way as Start if "PhotonNetzwerk" is
        // missing.
        if(Menu_Pause == null || Menu_Join == null || Menu_Levelauswahl == null || Menu_Journal == null || Menu_Kauf == null || Menu_Kleidung == null || Menu_AutoFarbe == null)
        {
            Menu_Pause = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
            Menu_Join = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
            Menu_Levelauswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
            Menu_Journal = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JournalMenu.transform.GetChild(0).gameObject;
            Menu_Kauf = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KaufMenu.transform.GetChild(0).gameObject;
            Menu_Kleidung = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().KleidungMenu.transform.GetChild(0).gameObject;
            Menu_AutoFarbe = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().AutofabreMenu.transform.GetChild(0).gameObject;
        }

        // Input and slot changes come first and only on the owner, so NachUpdate already sees this
        // frame's local flags. Remote copies only react to flags received by RPC.
        if (PV.IsMine)
        {
            InventarInfoSenden();
        }
        
        NachUpdate();

    }



    /// <summary>
    /// Yields a single frame and ends without changing any state.
    /// </summary>
    public IEnumerator TLFlackertBeiJagd()
    {
        yield return null;
    }

    /// <summary>
    /// Broadcasts the naming and ammo data of a dropped object so every client applies the same
    /// values.
    /// </summary>
    public void RenameDropExtern(int ViewID, string NewName, int Munition, int vieIDAlterBesitzer, int Munitionsart)
    {
        PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, ViewID, NewName, Munition, vieIDAlterBesitzer, Munitionsart);
    }



    /// <summary>
    /// Looks up the dropped object by its PhotonView ID, renames it and stores the former owner and
    /// ammo type on its Drop component. Ammo is applied only for values below 665, and
    /// DropGegenstand passes 666 for the motion detector and the book so their ammo is left
    /// untouched. PhotonView.Find returns null for an unknown ID, and the next line then throws.
    /// </summary>
    [PunRPC]
    public void RPC_RenameDrop(int ViewID,string NewName, int Munition, int vieIDAlterBesitzer, int Munitionsart)
    {
        GameObject Dropobj = PhotonView.Find(ViewID).gameObject;
        Dropobj.gameObject.name = NewName;
        Dropobj.transform.GetComponent<Drop>().AlterBesitzer = PhotonView.Find(vieIDAlterBesitzer).gameObject;
        Dropobj.transform.GetComponent<Drop>().MunitionsArt = Munitionsart;
        if (Munition < 665)
        {
            Dropobj.transform.GetComponent<Drop>().Munition = Munition;
            Dropobj.gameObject.GetComponent<Drop>().MunitionVonObjFnk();
        }

        Dropobj.transform.GetComponent<Drop>().MuntionGesyncht = true;
    }

 

    /// <summary>
    /// Removes an item from the inventory and spawns its networked drop. The prefab path is
    /// "Drops/&lt;Bezeichnung&gt;" as used by PhotonNetwork.Instantiate. Death drops take x and z
    /// from NextPoint and the height from Drop; normal drops use Drop's full position. The rotation
    /// passes the player's world position to LookRotation as a direction.
    /// </summary>
    public void DropGegenstand(string Bezeichnung, GameObject Gegenstand, int MuntionAnzahl,bool FZ_Bool, bool DropNachTod, Vector3 NextPoint, int MunitionsArt)
    {
        if (DropNachTod)
        {
            if (Bezeichnung == "FZ")
            {
                // The slot is set to 0 and InventarInfoSenden runs while the item is still in
                // Inventar. Its slot-0 pass needs a non-empty inventory, so this order is what
                // clears and broadcasts the held flags even when this was the last item.
                Aktiver_Inventarslot = 0;
                InventarInfoSenden();
                Inventar.Remove(Bezeichnung);
                Inventarslots.Remove(Gegenstand);
                // A lit lighter spawns the "FZ_an" prefab; an unlit one uses the "FZ" prefab. Both
                // get the name "Feuerzeug" and the passed ammo.
                if (FZ_Bool == true)
                {
                    GameObject FZ_Obj = PhotonNetwork.Instantiate(Path.Combine("Drops", "FZ_an"), new Vector3(NextPoint.x, Drop.transform.position.y, NextPoint.z), Quaternion.LookRotation(Player.transform.position));
                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;

                    string BezeichnungObj = "Feuerzeug";
                    FZ_Obj.gameObject.name = BezeichnungObj;
                    FZ_Obj.transform.GetComponent<Drop>().Munition = MuntionAnzahl;
                    FZ_Obj.gameObject.GetComponent<Drop>().MunitionVonObjFnk();

                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, FZ_Obj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                else
                {
                    GameObject FZ_Obj = PhotonNetwork.Instantiate(Path.Combine("Drops", Bezeichnung), new Vector3(NextPoint.x, Drop.transform.position.y, NextPoint.z), Quaternion.LookRotation(Player.transform.position));
                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;
                    string BezeichnungObj = "Feuerzeug";
                    FZ_Obj.gameObject.name = BezeichnungObj;
                    FZ_Obj.transform.GetComponent<Drop>().Munition = MuntionAnzahl;
                    FZ_Obj.gameObject.GetComponent<Drop>().MunitionVonObjFnk();
                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, FZ_Obj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
            }
            else
            {
                Aktiver_Inventarslot = 0;
                InventarInfoSenden();
                // Remove is guarded by Contains here, unlike the lighter branch, so an item
                // missing from either list is skipped without error.
                if (Inventar.Contains(Bezeichnung))
                {
                    Inventar.Remove(Bezeichnung);
                }
                if (Inventarslots.Contains(Gegenstand))
                {
                    Inventarslots.Remove(Gegenstand);
                }


                GameObject Dropobj = PhotonNetwork.Instantiate(Path.Combine("Drops", Bezeichnung), new Vector3(NextPoint.x, Drop.transform.position.y, NextPoint.z), Quaternion.LookRotation(Player.transform.position));
                if (Bezeichnung == "Flinte")
                {
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, Bezeichnung, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                // This if chain is separate from the shotgun check above, so a shotgun drop also
                // reaches the final else and is renamed with the same values a second time.
                if (Bezeichnung == "BMelder")
                {
                    string BezeichnungObj = "Bewegungsmelder";
                    Dropobj.gameObject.name = BezeichnungObj;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, 666, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                else if (Bezeichnung == "Exobuch")
                {
                    string BezeichnungObj = "ExoBuch";
                    Dropobj.gameObject.name = BezeichnungObj;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, 666, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                else
                {
                    Dropobj.gameObject.name = Bezeichnung;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, Bezeichnung, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
            }
        }
        else
        {
            if (Bezeichnung == "FZ")
            {
                Aktiver_Inventarslot = 0;
                InventarInfoSenden();
                Inventar.Remove(Bezeichnung);
                Inventarslots.Remove(Gegenstand);

                if (FZ_Bool == true)
                {
                    GameObject FZ_Obj = PhotonNetwork.Instantiate(Path.Combine("Drops", "FZ_an"), new Vector3(Drop.transform.position.x, Drop.transform.position.y, Drop.transform.position.z), Quaternion.LookRotation(Player.transform.position));
                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;

                    string BezeichnungObj = "Feuerzeug";
                    FZ_Obj.gameObject.name = BezeichnungObj;
                    FZ_Obj.transform.GetComponent<Drop>().Munition = MuntionAnzahl;
                    FZ_Obj.gameObject.GetComponent<Drop>().MunitionVonObjFnk();

                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, FZ_Obj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                    // In normal drops the owner marks the ammo as synced right away instead of
                    // waiting for its own RPC to come back.
                    FZ_Obj.transform.GetComponent<Drop>().MuntionGesyncht = true;
                }
                else
                {
                    GameObject FZ_Obj = PhotonNetwork.Instantiate(Path.Combine("Drops", Bezeichnung), new Vector3(Drop.transform.position.x, Drop.transform.position.y, Drop.transform.position.z), Quaternion.LookRotation(Player.transform.position));
                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;

                    string BezeichnungObj = "Feuerzeug";
                    FZ_Obj.gameObject.name = BezeichnungObj;
                    FZ_Obj.transform.GetComponent<Drop>().Munition = MuntionAnzahl;
                    FZ_Obj.gameObject.GetComponent<Drop>().MunitionVonObjFnk();

                    FZ_Obj.gameObject.GetComponent<Drop>().AlterBesitzer = Player.gameObject;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, FZ_Obj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                    FZ_Obj.transform.GetComponent<Drop>().MuntionGesyncht = true;
                }
            }
            else
            {
                Aktiver_Inventarslot = 0;
                InventarInfoSenden();
                if (Inventar.Contains(Bezeichnung))
                {
                    Inventar.Remove(Bezeichnung);
                }
                if (Inventarslots.Contains(Gegenstand))
                {
                    Inventarslots.Remove(Gegenstand);
                }

                GameObject Dropobj = PhotonNetwork.Instantiate(Path.Combine("Drops", Bezeichnung), new Vector3(Drop.transform.position.x, Drop.transform.position.y, Drop.transform.position.z), Quaternion.LookRotation(Player.transform.position));
                if (Bezeichnung == "EMF")
                {
                    Dropobj.gameObject.name = Bezeichnung;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, Bezeichnung, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                    // For the EMF drop, FZ_Bool carries the device's on state and is passed to
                    // Drop_EMF.DeviceToggle.
                    Dropobj.gameObject.GetComponent<Drop_EMF>().DeviceToggle(FZ_Bool);
                }
                if (Bezeichnung == "Flinte")
                {
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, Bezeichnung, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                if (Bezeichnung == "BMelder")
                {
                    string BezeichnungObj = "Bewegungsmelder";
                    Dropobj.gameObject.name = BezeichnungObj;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, 666, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                else if (Bezeichnung == "Exobuch")
                {
                    string BezeichnungObj = "ExoBuch";
                    Dropobj.gameObject.name = BezeichnungObj;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, BezeichnungObj, 666, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                else
                {
                    Dropobj.gameObject.name = Bezeichnung;
                    PV.RPC("RPC_RenameDrop", RpcTarget.AllViaServer, Dropobj.gameObject.transform.GetComponent<PhotonView>().ViewID, Bezeichnung, MuntionAnzahl, gameObject.GetComponent<PhotonView>().ViewID, MunitionsArt);
                }
                Dropobj.transform.GetComponent<Drop>().MuntionGesyncht = true;
            }
        }

        
    }

    /// <summary>
    /// Broadcasts one requested-beam flag by its field name. RPC_Soll_An ignores any name other
    /// than the three it checks.
    /// </summary>
    public void Soll_An_Funktion(string Was, bool Bool) 
    {
        PV.RPC("RPC_Soll_An", RpcTarget.AllViaServer, Was, Bool);
    }
    [PunRPC]
    public void RPC_Soll_An(string Was, bool Bool)
    {
        if (Was == "TL_Soll_An")
        {
            TL_Soll_An = Bool;
        }
        if (Was == "TL_UV_Soll_An")
        {
            TL_UV_Soll_An = Bool;
        }
        if (Was == "TL_Links_Soll_An")
        {
            TL_Links_Soll_An = Bool;
        }
    }


    /// <summary>
    /// Only the owner toggles the normal beam; the new value reaches every client through
    /// RPC_TL_LichtAN.
    /// </summary>
    public void TLBenutzen()
    {
        if (PV.IsMine)
        {
            TL_AN = !TL_AN;
            PV.RPC("RPC_TL_LichtAN", RpcTarget.AllViaServer, TL_AN);
        }
       
    }

    /// <summary>
    /// Clears the normal beam locally before toggling UV, so switching UV on never leaves both
    /// beams set on the owner.
    /// </summary>
    public void TLBenutzenUV()
    {
        if (PV.IsMine)
        {
            if(TL_AN == true)
            {
                TL_AN = false;
            }
            TL_AN_UV = !TL_AN_UV;
            PV.RPC("RPC_TL_LichtAN_UV", RpcTarget.AllViaServer, TL_AN_UV);
        }
        
    }

    /// <summary>
    /// Toggles the lighter flame and broadcasts it. There is no ownership check here, so any copy
    /// that calls it sends the RPC.
    /// </summary>
    public void FZBenutzen()
    {
        FZ_An = !FZ_An;
        PV.RPC("RPC_FZ_AN", RpcTarget.AllViaServer, FZ_An);
    }

    /// <summary>
    /// Stores the EMF level locally and broadcasts it; NachUpdate turns it into lit lamps.
    /// </summary>
    public void EMFSynchro(int EMF_Level)
    {
        EMF_Stufe = EMF_Level;
        PV.RPC("RPC_EMF_Level", RpcTarget.AllViaServer, EMF_Stufe);
    }

    public void EMF_einschalten(bool EMFIstAnOderAus)
    {
        EMF_AnOderAus = EMFIstAnOderAus;
        PV.RPC("RPC_EMF_Einschalten", RpcTarget.AllViaServer, EMF_AnOderAus);
    }
    /// <summary>
    /// Toggles and broadcasts the flashlight ban. In game scenes NachUpdate overwrites the value
    /// every frame while a ghost exists and is hunting with DeaktiviertTL set or is not hunting, so
    /// the toggle only lasts otherwise, for example while no ghost has been found yet. Menu scenes
    /// reset it to false.
    /// </summary>
    public void TL_Verbieten()
    {
        TL_Verboten = !TL_Verboten;
        PV.RPC("RPC_TL_Verbieten", RpcTarget.AllViaServer, TL_Verboten);
    }

    [PunRPC]
    private void RPC_TL_Verbieten(bool RPCBool)
    {
        TL_Verboten = RPCBool;
    }

    [PunRPC]
    private void RPC_EMF_Einschalten(bool RPCBool)
    {
        EMF_AnOderAus = RPCBool;
    }

    [PunRPC]
    private void RPC_EMF_Level(int RPCInt)
    {
        EMF_Stufe = RPCInt;
    }

    [PunRPC]
    private void RPC_TL_LichtAN(bool RPCBool)
    {
        TL_AN = RPCBool;
    }

    [PunRPC]
    private void RPC_TL_LichtAN_UV(bool RPCBool)
    {
        TL_AN_UV = RPCBool;
    }

    [PunRPC]
    private void RPC_FZ_AN(bool RPCBool)
    {
        FZ_An = RPCBool;
    }

    /// <summary>
    /// Sets the left-hand flashlight flag on every client. When it turns on, the flashlight's sound
    /// plays if an AudioSource with a clip is present.
    /// </summary>
    [PunRPC]
    private void RPC_InHand_TL_links(bool RPCBool)
    {
        TL_InHand_Links = RPCBool;
        if(RPCBool == true)
        {
            if(TL_links.transform.GetComponent<AudioSource>() && TL_links.transform.GetComponent<AudioSource>().clip != null)
            {
                TL_links.transform.GetComponent<AudioSource>().Play();
            }
            
        }
    }

    /// <summary>
    /// Receivers for the held-item flags. Each only stores the value; NachUpdate applies it on the
    /// next frame.
    /// </summary>
    [PunRPC]
    private void RPC_InHand_TL(bool RPCBool)
    {
        InHand_TL = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_EMF(bool RPCBool)
    {
        InHand_EMF = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Flinte(bool RPCBool)
    {
        InHand_Flinte = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Salz(bool RPCBool)
    {
        InHand_Salz = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Kreide(bool RPCBool)
    {
        InHand_Kreide = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Thermo(bool RPCBool)
    {
        InHand_Thermo = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_BMelder(bool RPCBool)
    {
        InHand_BMelder = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_FZ(bool RPCBool)
    {
        InHand_FZ = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Benzin(bool RPCBool)
    {
        InHand_Benzin = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Schaufel(bool RPCBool)
    {
        InHand_Schaufel = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Katana(bool RPCBool)
    {
        InHand_Katana = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Exobuch(bool RPCBool)
    {
        InHand_Exobuch = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Radio(bool RPCBool)
    {
        InHand_Radio = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Weihwasser(bool RPCBool)
    {
        InHand_Weihwasser = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Messer(bool RPCBool)
    {
        InHand_Messer = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Alk(bool RPCBool)
    {
        InHand_Alk = RPCBool;
    }

    [PunRPC]
    private void RPC_InHand_Teppich(bool RPCBool)
    {
        InHand_Teppich = RPCBool;
    }

    /// <summary>
    /// The case flag makes NachUpdate use the dedicated case IK constraints.
    /// </summary>
    [PunRPC]
    private void RPC_InHand_Koffer(bool RPCBool)
    {
        InHand_Koffer = RPCBool;
    }

    /// <summary>
    /// The RPC name is "RPC_InHand_VideoCamera" while the field is InHand_VideoCam, so callers must
    /// use this method name exactly.
    /// </summary>
    [PunRPC]
    private void RPC_InHand_VideoCamera(bool RPCBool)
    {
        InHand_VideoCam = RPCBool;
    }



}
