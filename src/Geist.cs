/*
 * Drives one networked creature of a Photon match, from its type setup to its death. The master
 * client rolls the random numbers, and every client builds the same creature from them through
 * RPCs in the order BefehlZu_RPC_GeistEigenschaften, RPC_ZufallsNummern_Aussehen,
 * GeistEigenschaften with GeistAussehen, and then RPC_SyncSonstigeGeistEigenschaften. Update calls
 * UpdateNachXFrames every tenth frame. There the master alone grows AggroLevel and Macht while
 * players are inside, reads the sight and hearing sensors, spends Macht_Verwendbar on tricks,
 * starts and ends hunts, and works through the string task queue Jobs, while every client applies
 * visibility, burning and the fortschritt summary. Weapon methods send RPCs that lower aggro or
 * HP, and HP at zero or exorcism stage 4 sets Zerstört, which stops the creature and shows it
 * burning.
 */
using SensorToolkit;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Animations.Rigging;
using UnityEngine.Scripting;
using Photon.Pun;

/// <summary>
/// Most methods follow one pattern: a public method sends an RPC with RpcTarget.AllViaServer, and
/// the matching [PunRPC] method then runs on every client, the sender included, in the order the
/// server relays them. Work that must happen once, such as rolling random values, changing Macht or
/// AggroLevel, or driving the task queue, sits behind PhotonNetwork.IsMasterClient checks, so the
/// master decides and the other clients mirror. Every client still runs parts of UpdateNachXFrames
/// locally: names, orb, burning look, visibility layers and the fortschritt summary.
/// </summary>
public class Geist : MonoBehaviour
{
    /// <summary>
    /// View IDs, stored as strings, of the players the master counted as inside during its last
    /// recount. RPC_SpielerListe adds and removes entries on every client, so all copies match.
    /// MerkePosSpieler and StarteJagd only react to players whose ID is listed here.
    /// </summary>
    public List<string> AlleSpielerImHaus;
    /// <summary>
    /// Marker cubes for places where a player was seen, oldest at index 0. MerkePosSpieler appends
    /// to this list and to AlleGemerktenPos together and trims both from the front. After each
    /// visited marker the task queue replaces this list with a copy of AlleGemerktenPos.
    /// </summary>
    public List<GameObject> LetzteBekanntePositionenSpieler;
    /// <summary>
    /// Numeric id written per type in GeistEigenschaften, for example 1 for "Geist" and 32 for
    /// "Ghul"; this class only passes it on to the fortschritt object.
    /// </summary>
    public int Geist_Typ_Int;

    /// <summary>
    /// Readable state text written at decision points such as "Suche neues Ziel" or "Jage". This
    /// class writes it but never branches on it.
    /// </summary>
    public string ToDo;
    public NavMeshAgent Agent;
    /// <summary>
    /// Rolled as an int, 3 or 4, in GeistEigenschaften. RPC_SyncSonstigeGeistEigenschaften then
    /// replaces it on every client with the master's roll times 1, 1.05 or 1.10 and copies it into
    /// Agent.speed.
    /// </summary>
    public float Speed;
    public float Speed_Boost;
    /// <summary>
    /// True while CoolDownJagd runs on the master. While it is set, AggroLevel at 100 starts no
    /// hunt, and outside a hunt the aggro drops by 20 each tick.
    /// </summary>
    public bool JagdCoolDown;
    public bool aggressiv;
    /// <summary>
    /// Main meter. The master raises it every tick while SpielerImHaus is set and clamps it to at
    /// least 0. At BeweiseTrigger evidence starts, at AbWannSichtbar the body turns visible, and at
    /// 100 with no cooldown a hunt starts and the value is clamped to 100.
    /// </summary>
    public float AggroLevel;
    /// <summary>
    /// Outcome of the master's last recount: true if at least one living player was in a room other
    /// than "Draußen" or an empty room name. Aggro and Macht grow only while it is set, and a hunt
    /// only starts with it.
    /// </summary>
    public bool SpielerImHaus;
    /// <summary>
    /// Request flag for that recount. RPC_SpielerImHausNachguckenFnkt and a landed hit in
    /// SpielerDamage set it, and the master clears it once the count is done, so each request costs
    /// one pass over all players.
    /// </summary>
    public bool SpielerImHausNachgucken;
    public int SpielerImHausCount;
    /// <summary>
    /// Multiplier in the aggro and Macht growth formulas. GeistEigenschaften and a teleport in
    /// SpielerErwischtFkt both set it to 1.
    /// </summary>
    public float ForceAggroLevel;
    /// <summary>
    /// Sight boost that AggroBoostBeiSicht takes whenever a living player is in view. It is 1, 1.1
    /// or 1.2 by difficulty from the sync RPC, or 500 for as long as SofortAggroBeiSicht is set.
    /// </summary>
    public float AggroBoostBeiSichtStart;
    /// <summary>
    /// Current boost term in the growth formula. It becomes AggroBoostBeiSichtStart when the sensor
    /// reports a living player and goes back to 1 only when the sensor reports nothing at all; a
    /// sensor hit with no player in it leaves the value unchanged.
    /// </summary>
    public float AggroBoostBeiSicht;
    public bool SofortAggroBeiSicht;
    /// <summary>
    /// Copy of the difficulty's sight boost made in the sync RPC. Each tick restores
    /// AggroBoostBeiSichtStart from it once SofortAggroBeiSicht is switched off again.
    /// </summary>
    public float AggroZwischenSpeicher;
    /// <summary>
    /// Integer factor rolled per type, 2 to 4 or 3 to 4 because the int upper bound is excluded,
    /// and then overwritten with the master's roll. It scales the passive aggro and Macht growth
    /// and the bonus in GeistAggroSteigerungRadio.
    /// </summary>
    public int AggroZufallBonus;
    public bool GeistSiehtSpieler;
    /// <summary>
    /// Sight sensor. Its nearest detection drives player spotting. The objects it detects by name
    /// ("Penta", "Kreuz", "SchalterGeist" and others) are the ones the creature may act on each
    /// tick.
    /// </summary>
    public RangeSensor sensor;
    /// <summary>
    /// Hearing sensor. During a hunt its nearest "LautheitOBJ" detection queues an
    /// "UntersucheGeräusch" job toward that position.
    /// </summary>
    public RangeSensor Ohren;
    /// <summary>
    /// Seconds ZielErreicht idles before it asks for a new target; Start sets 10.
    /// </summary>
    public float IdleZeit;
    /// <summary>
    /// Difficulty, compared against 1, 2 and 3 throughout. Any other value matches no branch, so
    /// bonuses, HP and cooldown lengths then keep their previous or default values.
    /// </summary>
    public float Schwierigkeitsgrad;
    /// <summary>
    /// Root of the visible model. RPC_Geistsichtbar and RPC_Geistunsichtbar put it and every child
    /// on layer 14 or 15. UpdateNachXFrames compares its layer with Sichtbar to decide whether to
    /// send either RPC.
    /// </summary>
    public GameObject Außen;
    public GameObject Auge1;
    public GameObject Auge2;
    public bool Sichtbar;
    /// <summary>
    /// Aggro from which the master marks the body visible. It is 100 for most types and 999 for
    /// "Shojo" and "Domowoj", well above the 100 that starting a hunt clamps aggro to.
    /// </summary>
    public float AbWannSichtbar;
    /// <summary>
    /// FindeGräberUndNamen sets SucheNamenImGange. UpdateNachXFrames clears it and sets
    /// SucheNamenAbgeschlossen once Vorname and Nachname both hold text.
    /// </summary>
    public bool SucheNamenImGange;
    public bool SucheNamenAbgeschlossen;
    public bool Idle;
    public bool SpielerErwischt;
    public bool GeistTötetSpieler;
    public int Zufall;
    public float ZeitAnfang;
    public float ZeitMax;
    /// <summary>
    /// Every active object tagged "Ziel" when Start ran. NeuesZielSuchen picks a random entry as
    /// the next walk target.
    /// </summary>
    public GameObject[] AlleZiele;
    public GameObject AktuellesZiel;
    /// <summary>
    /// Position sampled by CheckObGeistStillsteht to tell whether the creature stood still for 20
    /// seconds.
    /// </summary>
    public Vector3 EigenePosition_Buffer;

    /// <summary>
    /// Scream set in use. GeistAussehen or RPC_AussehenFormwandler copies one of the sets below
    /// into it to match the chosen model. RPC_Schrei indexes it with the master's roll, so every
    /// client must hold a set of the same length; since the model comes from synced numbers, all
    /// clients pick the same set.
    /// </summary>
    public AudioClip[] Schreie;
    public AudioClip[] Schreie_W;
    public AudioClip[] Schreie_M;
    public AudioClip[] Schreie_K_W;
    public AudioClip[] Schreie_K_M;
    public AudioClip[] Schreie_NM;

    /// <summary>
    /// Gates for screams and breaths. Each is cleared when a scream or breath fires and set again
    /// 60 seconds later by Schrei_Cooldown or Hauch_Cooldown.
    /// </summary>
    public bool BereitZumSchreien;
    public bool BereitZumHauchen;

    /// <summary>
    /// Light switches whose LichtSollFlackern flag RPC_Flackern sets on every client.
    /// </summary>
    public List<GameObject> LichtschalterImZimmer;

    public Animator Anim;


    /// <summary>
    /// True when Agent.velocity is non-zero. The master feeds it into the "Walk" animator bool and
    /// uses it to start and stop the footstep loop.
    /// </summary>
    public bool Bewegung;
    public Vector3 Geschwindigkeit;


    /// <summary>
    /// Set on every client by RPC_ZeigtBeweise once the master sees AggroLevel reach
    /// BeweiseTrigger, and cleared by RPC_SynchDestroy. Breaths, screams, EMF, cross turning and
    /// wall writing all require it.
    /// </summary>
    public bool ZeigtBeweise;
    /// <summary>
    /// True while the EMF evidence shows. The master sets it through ZeigeEMFJetzt, or holds it on
    /// during a hunt through ForceEMFDuringHunt.
    /// </summary>
    public bool ZeigtEMF;
    public bool ForceEMFDuringHunt;
    /// <summary>
    /// False from the moment an EMF attempt is made until that attempt's cooldown ends, so every
    /// attempt, shown or not, is followed by a wait.
    /// </summary>
    public bool EMF_Verfügbar;
    /// <summary>
    /// Range for BeweiseTrigger. It is drawn with the upper bound excluded and then raised by 10,
    /// 20 or 40 by difficulty.
    /// </summary>
    public int MinBeweiseTrigger;
    public int MaxBeweiseTrigger;
    public int BeweiseTrigger;


    /// <summary>
    /// Trait flags written per type in GeistEigenschaften. In this class they gate the tricks: EMF,
    /// cross turning, wall writing, screams, throwing, switches, knocks and the form change after a
    /// teleport.
    /// </summary>
    public bool ReagiertAufEMF;
    public bool ReagiertAufSalz;
    public bool ReagiertAufBMelder;
    public bool ReagiertAufGhostBox;
    public bool ReagiertAufKreide;
    /// <summary>
    /// A pentagram the sensor sees is activated only when this is set and the pentagram is neither
    /// used up nor active.
    /// </summary>
    public bool SiehtKreide;
    public bool ReagiertAufTemp;
    public bool MinusGrade;
    public bool EMF5;
    public bool ReagiertAufWand_Blut;
    public bool Schreit;
    public bool GibtFingerabdruck;
    public bool KannGegenständeWerfen;
    public bool ÄndertFormNachTeleport;
    /// <summary>
    /// Walls already written on. The writing branch checks that the list holds fewer than four
    /// entries before each add, and this class only adds to it, so at most four writings are made.
    /// </summary>
    public List<GameObject> WandBlutBereitsGenutzt;


    public bool angeschossen;
    public bool AbgestochenMesser;
    public bool AbgestochenKatana;
    public bool MitWWBespritzt;
    /// <summary>
    /// The shot RPC reads MitFlinteVerletzbar for ammunition 0 and MitFlinteVerletzbar_Silber for
    /// ammunition 1. The knife and katana RPCs in this class check only JagdModus and, for the
    /// knife, the Dschinn case.
    /// </summary>
    public bool MitFlinteVerletzbar;
    public bool MitMesserVerletzbar;
    public bool MitKatanaVerletzbar;
    public bool MitFlinteVerletzbar_Silber;
    /// <summary>
    /// Objects tagged "Grab", collected one second after Start.
    /// </summary>
    public GameObject[] Gräber;
    public GameObject AusgewähltesGrab;
    /// <summary>
    /// Holds "w" or "m" once RPC_GeschlechtFestlegen has run. In most pools GeistAussehen picks
    /// child 0 for "w" and child 1 for "m", and StarteHauch picks its breath set from it.
    /// </summary>
    public string Geschlecht;
    /// <summary>
    /// Age class. GeistAussehen sets 2 for the old pool and for "Baba Yaga" and 1 inside the child
    /// pool; StarteHauch takes 1 as the cue for child breaths.
    /// </summary>
    public int Alter;
    public string NameDesGeistes;
    public string Vorname;
    public string Nachname;
    /// <summary>
    /// Both are set by the name RPCs, and fortschritt is only filled once both are true.
    /// </summary>
    public bool VornameErhalten;
    public bool NachnameErhalten;

    public float ReichweiteSpielerAngriffTrigger;
    /// <summary>
    /// Hunt flag. The master sets it directly when it starts or ends a hunt, and every client
    /// mirrors it through RPC_JagdViaServer. Knife, katana and holy water only take effect while it
    /// is set.
    /// </summary>
    public bool JagdModus;
    public bool JagdModusBuffer;
    public bool JagdImGange;
    public bool HatOpfer;
    public GameObject[] AlleSpieler;
    /// <summary>
    /// Current victim, set on every client by RPC_SetzeOpfer from a view ID, where 0 clears it.
    /// SpielerDamage and SpielerErwischtFkt hit or teleport this object.
    /// </summary>
    public GameObject Opfer;

    /// <summary>
    /// LetztePosSpieler holds the latest seen position, while the marker itself is placed at
    /// ZuletztGesehenerSpieler. The sensor path sets both from the same player just before the
    /// call.
    /// </summary>
    public Vector3 LetztePosSpieler;
    public GameObject ZuletztGesehenerSpieler;
    /// <summary>
    /// Gate for MerkePosSpieler: while it is set, further sightings record nothing.
    /// MerkePosSpielerCoolDown clears it two seconds later.
    /// </summary>
    public bool MerkePosSpielerImGange;
    /// <summary>
    /// Player currently in view, or null once the sensor reports no player. During a hunt the
    /// sensor block also makes this player the victim.
    /// </summary>
    public GameObject GesehenerSpieler;
    public bool SpielerInReichweite;
    /// <summary>
    /// Every marker still in play. Null entries are pruned at the start of each tick, and the
    /// newest entry, at the end of the list, is the next one a hunt walks to.
    /// </summary>
    public List<GameObject> AlleGemerktenPos;

    /// <summary>
    /// Positions stored when a teleporting type catches a player. TeleportBack and TeleportBackTot
    /// warp both back to them. TeleportierterSpieler is the player that was sent away;
    /// TeleportBackTot clears it on return.
    /// </summary>
    public Vector3 PreTeleportPos_Geist;
    public Vector3 PreTeleportPos_Spieler;
    public GameObject TeleportierterSpieler;
    /// <summary>
    /// Object named "TP_Ort". GeistEigenschaften switches its four children so that only the child
    /// matching a teleporting type stays active: 0 for Dschinn, 1 for Nonne, 2 for Baba Yaga, 3 for
    /// Arachne.
    /// </summary>
    public GameObject Teleport_Manager_obj;


    //Schritte
    public AudioClip SchritteGeist;

    //Poltergeist Macht
    public float Macht;
    /// <summary>
    /// Macht fills on the master together with aggro. When it reaches Macht_Ziel, a random goal of
    /// 15 to 79, it is moved whole into Macht_Verwendbar, the budget every trick is paid from.
    /// Example: goal 40 and Macht 40.2 give 40.2 more to spend, and Macht restarts at 0.
    /// </summary>
    public float Macht_Ziel;
    public float Macht_Verwendbar;
    public float Macht_Sparschwein;
    /// <summary>
    /// True while a Macht_Neues_Ziel coroutine is waiting. When it clears, the next tick rolls a
    /// new goal.
    /// </summary>
    public bool Macht_NeuesZielGesetzt;


    /// <summary>
    /// Prices taken from Macht_Verwendbar. Each trick compares its price with the budget before
    /// paying, except StarteHauch, whose price OnTriggerEnter checks before calling it.
    /// </summary>
    public float Macht_Preis_Schrei;
    public float Macht_Preis_KreuzDrehen;
    public float Macht_Preis_LichtSchalter;
    public float Macht_Preis_LightBreak;
    public float Macht_Preis_TV;
    public float Macht_Preis_Klopfen;
    public float Macht_Preis_Sicherung;
    public float Macht_Preis_BlutSchrift;
    public float Macht_Preis_Hauch;
    public float Macht_Preis_Ghostbox;
    public float Macht_Preis_EMF;
    public float Macht_Preis_WurfGegenstand;
    /// <summary>
    /// Enters the Macht growth formula as (Artefakte_aktiv + 1) / 2. With 0 active artefacts Macht
    /// grows at half the base rate, and each artefact adds another half. Example: 1 artefact
    /// doubles the growth reached with 0.
    /// </summary>
    public int Artefakte_aktiv;





    //Geisteigenschaften
    public bool AddiereAngstZuSpielern;
    public bool ReagiertAufKreuz;
    public bool ReagiertAufWW;
    public bool SchaltetLichtAus;
    public bool SchaltetSicherungAus;
    public bool SchaltetTVan;
    public bool ReagiertAufKlopf;
    public bool HatOrb;
    /// <summary>
    /// Types with this set call StarteHauch when a player walks into the creature's trigger outside
    /// a hunt.
    /// </summary>
    public bool HautSpielerAn;
    public bool DeaktiviertTL;
    public bool TL_BereitsDeaktiviert;

    /// <summary>
    /// Types with ZerstoertLampen break lit lamps the sensor sees. CoolDown_ZerstoertLampen blocks
    /// further tries for Dauer_CoolDown_ZerstoertLampen seconds, which GeistEigenschaften sets to
    /// 60.
    /// </summary>
    public bool ZerstoertLampen;
    public bool CoolDown_ZerstoertLampen;
    public int Dauer_CoolDown_ZerstoertLampen;

    /// <summary>
    /// Breath clips for male, female and child voices. RPC_StarteHauch picks from them with gender
    /// codes 1, 2 and 3.
    /// </summary>
    public AudioClip[] GeistHauch_M;
    public AudioClip[] GeistHauch_W;
    public AudioClip[] GeistHauch_K;
    public AudioClip[] GeistHauch_A;

    public GameObject[] AlleLichtSchalter;
    public GameObject NächsterLichtSchalter;

    public GameObject[] AlleSicherungsSchalter;
    public GameObject NächsterSicherungsschalter;

    public GameObject[] AlleTVSchalter;
    public GameObject NächsterTVSchalter;

    public float InteraktionsDistanzSchalter;

    public float InteraktionsTimerLicht;
    public float InteraktionsCoolDownLicht;

    public float InteraktionsTimerTV;
    public float InteraktionsCoolDownTV;

    public float InteraktionsTimerSicherung;
    public float InteraktionsCoolDownSicherung;


    /// <summary>
    /// Objects tagged "EingangsTür". They are fetched again whenever the array is empty. RPC_Tür
    /// only acts on the ones whose DoorEigenschaften marks them as a real entrance.
    /// </summary>
    public GameObject[] Eingangstüren;
    public GameObject Gefunden;
    public GameObject GesehenerSpielerSensor;
    public GameObject GehörterSpieler;

    /// <summary>
    /// After destruction Feuer_obj is switched on once, and Feuer_Mat_Array replaces every material
    /// of the chosen model's renderers.
    /// </summary>
    public GameObject Feuer_obj;
    public Material Feuer_Mat;
    public Material[] Feuer_Mat_Array;
    public SkinnedMeshRenderer[] OptikAlles;
    public MeshRenderer[] OptikAllesAndere;

    /// <summary>
    /// For types with this set (only "Arachne" in GeistEigenschaften), a silver shot costs half the
    /// full HP, but only while a caught player is away.
    /// </summary>
    public bool TodFlinteNachTeleport;
    public bool GrabTod;
    public bool SalzGrab;
    /// <summary>
    /// Teleporting types send a caught player away instead of hitting them. This happens once,
    /// until TeleportBack clears BereitsTeleportiert.
    /// </summary>
    public bool Teleport;
    public bool Exo;
    public bool Katana;
    public bool Alk;
    public bool BereitsTeleportiert;
    public bool ExoNachTeleport;
    public string Geist_Typ;
    /// <summary>
    /// Set once HP falls to 0 or exorcism stage 4 is reached. It stops targeting, resets aggro and
    /// starts the burning look; Gebrannt follows ten seconds later.
    /// </summary>
    public bool Zerstört;
    public bool Gebrannt;
    /// <summary>
    /// Synced through Sync_ImPentaGefangen. While it is set, the master drives the "GefangenPenta"
    /// animator bool, and silver shots on non-teleport types cost HP instead of aggro.
    /// </summary>
    public bool ImPentaGefangen;
    public GameObject PentaInDemGefangen;
    /// <summary>
    /// Line sets for wall writing. A writing takes one random entry from each list.
    /// </summary>
    public List<string> Wand_Texte_1;
    public List<string> Wand_Texte_2;
    /// <summary>
    /// Orb object shown by the OrbFunktion loop for types with HatOrb.
    /// </summary>
    public GameObject Orb;
    public bool Orb_aktiviert;

    /// <summary>
    /// Hit points. The master destroys the creature on the tick it sees HP at or below 0; HP_Voll
    /// keeps the starting value for the silver half-damage rule.
    /// </summary>
    public int HP;
    public int HP_Voll;
    public bool AngriffMöglich;
    /// <summary>
    /// Task queue of strings. Each master tick looks only at Jobs[0] and acts on the names it
    /// knows; a handler removes the head when it is done and may append follow-ups, so the order of
    /// the Add calls is the order of the tasks. More than five entries count as piled up: the queue
    /// is cleared and restarted with "NeuesZiel".
    /// </summary>
    public List<string> Jobs;
    /// <summary>
    /// Remaining path length minus the stopping distance, reset to 0 when the agent has no path.
    /// </summary>
    public float DistanzZuZiel;
    /// <summary>
    /// True while WarteAufNeueAufgabe is waiting, so the master does not start a second wait.
    /// </summary>
    public bool WarteAufAufgabe;
    /// <summary>
    /// Position of the last heard player. The "UntersucheGeräusch" job walks there.
    /// </summary>
    public Vector3 QuelleGeräusch;
    /// <summary>
    /// Sound for teleporting types, chosen per type in GeistEigenschaften.
    /// </summary>
    public AudioClip TeleportSound;
    public AudioClip TeleportSound_Nonne;
    public AudioClip TeleportSound_Dschinn;
    public AudioClip TeleportSound_BabaYaga;
    public AudioClip TeleportSound_Arachne;

    /// <summary>
    /// Last stage received through RPC_Exorzismus. Stage 4 destroys the creature.
    /// </summary>
    public int Exorzismus_Stufe;

    /// <summary>
    /// Movement styles allowed for the type: only 0, or 0 and 1. ZufallBewegung indexes this list,
    /// and GeistAussehen maps 0, 1 and 2 to AnimStandard, AnimOverride_1 and AnimOverride_2.
    /// </summary>
    public List<int> BewegungsArten;
    public int BewegungsArt;
    public AnimatorOverrideController AnimOverride_1;
    public AnimatorOverrideController AnimOverride_2;
    public RuntimeAnimatorController AnimStandard;

    /// <summary>
    /// Appearance rolls from the master, 0 to 2 and 0 to 1. GeistAussehen uses the first for the
    /// five classic types and the second for the types with two pools.
    /// </summary>
    public int ZufallAussehenModel_3;
    public int ZufallAussehenModel_2;
    /// <summary>
    /// Active model. It supplies Anim, and the burning materials and form change apply to it.
    /// </summary>
    public GameObject Chosen_Aussehen;
    /// <summary>
    /// Every appearance pool. GeistAussehen switches them all off before activating the chosen one.
    /// </summary>
    public GameObject[] AllePools;
    public GameObject Pool_A_1;
    public GameObject Pool_Dschinn;
    public GameObject Pool_B_1;
    public GameObject Pool_B_2;
    public GameObject Pool_Nachtmahr;
    public GameObject Pool_Nonne;
    public GameObject Pool_Drak;
    public GameObject Pool_Domowoj;
    public GameObject Pool_Kind;
    public GameObject Pool_Alt;
    public GameObject Pool_BabaYaga;
    public GameObject Pool_Phantom;
    public GameObject Pool_Formwandler;
    public GameObject Pool_Arachne;
    public GameObject Pool_Ghul;

    /// <summary>
    /// Alternative model for types that change form after a teleport. In GeistAussehen only Arachne
    /// assigns it, as child 1 of its pool.
    /// </summary>
    public GameObject FormNachTeleport;
    public int ZufallBewegung;
    /// <summary>
    /// Object whose SkinChangeJagd switches skins when BereitsTeleportiert changes. Only the
    /// Dschinn branch of GeistAussehen assigns it.
    /// </summary>
    public GameObject SkinChangeObj;

    /// <summary>
    /// Set on the first locking RPC_Tür; this class does not clear it.
    /// </summary>
    public bool EingangBereitsZu;

    /// <summary>
    /// Audio source for the burning scream. The clip is drawn locally on each client, so clients
    /// may end up with different clips.
    /// </summary>
    public AudioSource VerbrennenSchreiObj;
    public List<AudioClip> Verbrennen_Schreie_M;
    public List<AudioClip> Verbrennen_Schreie_W;
    public List<AudioClip> Verbrennen_Schreie_K;
    public List<AudioClip> Verbrennen_Schreie_MO;

    //Andere Rollen
    public bool SonstigeGeistEigenschaftenVomHostErhalten;

    //Formwandler
    public bool Formwandler_Aussehen_Angepasst;
    /// <summary>
    /// Players considered for the Formwandler outfit. The host coroutine fills it and picks the one
    /// farthest from the creature.
    /// </summary>
    public List<GameObject> InFrageKommendeAussehen;
    public List<float> InFrageKommendeAussehen_Abstand; 
    /// <summary>
    /// Player chosen as the outfit source, and the Kleidung string read from that player.
    /// </summary>
    public GameObject ErwählterSpielerAussehen;
    public string Formwandler_Aussehen_Kleidung;

    //Arachne
    public List<GameObject> Arachne_Spinnennetze;
    public bool SpinnenMöglich;
    public bool SpinnennetzMöglich;

    /// <summary>
    /// While true, the queue block in UpdateNachXFrames is skipped and WarteAufNeueAufgabe adds no
    /// "NeuesZiel". GhulAngriff clears it when the attack clip is over.
    /// </summary>
    public bool AnimiertAngriff;

    /// <summary>
    /// Runs on every client. It finds scene objects, opens the gates and queues the first
    /// "NeuesZiel". Type traits, appearance and difficulty values are not set here; they arrive
    /// later through BefehlZu_RPC_GeistEigenschaften and the sync RPCs.
    /// </summary>
    void Start()
    {
        Teleport_Manager_obj = GameObject.Find("TP_Ort");
        Eingangstüren = GameObject.FindGameObjectsWithTag("EingangsTür");
        AlleZiele = GameObject.FindGameObjectsWithTag("Ziel");
        // Aggro starts at 1 rather than 0, and the gates for attacks, screams, breaths and EMF
        // start open.
        IdleZeit = 10;
        AggroLevel = 1;
        AngriffMöglich = true;
        BereitZumSchreien = true;
        BereitZumHauchen = true;
        EMF_Verfügbar = true;
        // The coroutine waits one second before it collects the "Grab" objects.
        StartCoroutine(FindeGräberUndNamen());
        // This first job makes the master's queue pick a random target on its first tick.
        Jobs.Add("NeuesZiel");
    }
    
    
    /// <summary>
    /// Stores a difficulty sent from elsewhere. GeistEigenschaften reads it for the evidence bonus
    /// and then overwrites it from GeistCreator.
    /// </summary>
    [PunRPC]
    public void RPC_SyncSchwierigkeitsgrad(float RPC_Schwierigkeitsgrad)
    {
        Schwierigkeitsgrad = RPC_Schwierigkeitsgrad;

    }
    

    /// <summary>
    /// Entry point for the setup. Only the master rolls the two appearance numbers, 0 to 2 and 0 to
    /// 1, because int Random.Range excludes the upper bound. It sends them to all clients, so each
    /// builds the same look and the same type settings from the same numbers.
    /// </summary>
    public void BefehlZu_RPC_GeistEigenschaften()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            ZufallAussehenModel_3 = Random.Range(0, 3);
            ZufallAussehenModel_2 = Random.Range(0, 2);
            transform.GetComponent<PhotonView>().RPC("RPC_ZufallsNummern_Aussehen", RpcTarget.AllViaServer, ZufallAussehenModel_3, ZufallAussehenModel_2);
        }
    }

    /// <summary>
    /// Runs on every client. The numbers must be stored before RPC_GeistEigenschaften, because
    /// GeistAussehen reads them to choose the pool.
    /// </summary>
    [PunRPC]
    public void RPC_ZufallsNummern_Aussehen(int Zufall_3, int Zufall_2)
    {
        ZufallAussehenModel_3 = Zufall_3;
        ZufallAussehenModel_2 = Zufall_2;
        RPC_GeistEigenschaften();
    }

    /// <summary>
    /// Plays a random breath for the spirit's age or gender with a 50% chance. Old spirits and
    /// children use separate clip sets; a gender other than "m" or "w" plays nothing. The power and
    /// the fear event are paid only when the roll lets the breath go out.
    /// </summary>
    public void StarteHauch()
    {
        // No breath starts while the audio source is playing anything, including footsteps or a
        // scream.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            if(BereitZumHauchen && ZeigtBeweise)
            {
                if(Random.value > 0.5)
                {
                    // The price is taken here without a budget check; OnTriggerEnter compares
                    // Macht_Verwendbar with Macht_Preis_Hauch before calling this. The fear event
                    // adds 15.
                    Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_Hauch;
                    Start_SpookyEvent(15);
                    // Age 1 always sends code 3, so every client plays a child clip whatever the
                    // gender. The index is rolled from the length of this client's child set.
                    if(Alter == 1)
                    {
                        int RandomSchrei = Random.Range(0, GeistHauch_K.Length);
                        int Geschlecht = 3;
                        transform.GetComponent<PhotonView>().RPC("RPC_StarteHauch", RpcTarget.AllViaServer, RandomSchrei, Geschlecht);
                    }
                    else
                    {
                        if (Geschlecht == "m")
                        {
                            int RandomSchrei = Random.Range(0, GeistHauch_M.Length);
                            int Geschlecht = 1;
                            transform.GetComponent<PhotonView>().RPC("RPC_StarteHauch", RpcTarget.AllViaServer, RandomSchrei, Geschlecht);
                        }

                        if (Geschlecht == "w")
                        {
                            int RandomSchrei = Random.Range(0, GeistHauch_W.Length);
                            int Geschlecht = 2;
                            transform.GetComponent<PhotonView>().RPC("RPC_StarteHauch", RpcTarget.AllViaServer, RandomSchrei, Geschlecht);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reopens the breath gate 60 seconds after a breath was played.
    /// </summary>
    public IEnumerator Hauch_Cooldown()
    {
        yield return new WaitForSeconds(60);
        BereitZumHauchen = true;
    }

    /// <summary>
    /// Runs on each client. Each client starts its own 60-second cooldown, so BereitZumHauchen
    /// clears on every client that played the clip.
    /// </summary>
    [PunRPC]
    public void RPC_StarteHauch(int RandomValue, int GeschlechtNr)
    {
        if(!GetComponent<AudioSource>().isPlaying)
        {
            // Forces a fully 3D sound before playing, so the breath is heard from the creature's
            // position.
            if(GetComponent<AudioSource>().spatialBlend != 1)
            {
                GetComponent<AudioSource>().spatialBlend = 1;
            }
            // Codes 1, 2 and 3 select male, female and child clips. Any other code plays nothing
            // and starts no cooldown, and a busy audio source skips the whole RPC the same way.
            if(GeschlechtNr == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(GeistHauch_M[RandomValue]);
                BereitZumHauchen = false;
                StartCoroutine(Hauch_Cooldown());
            }
            if (GeschlechtNr == 2)
            {
                GetComponent<AudioSource>().PlayOneShot(GeistHauch_W[RandomValue]);
                BereitZumHauchen = false;
                StartCoroutine(Hauch_Cooldown());
            }
            if (GeschlechtNr == 3)
            {
                GetComponent<AudioSource>().PlayOneShot(GeistHauch_K[RandomValue]);
                BereitZumHauchen = false;
                StartCoroutine(Hauch_Cooldown());
            }
        }
    }

    /// <summary>
    /// Only the master adds, since AggroLevel is decided there: 0, 20 or 30 for difficulty 1, 2 or
    /// 3. Example: at difficulty 3, aggro 75 becomes 105, enough for the next tick to try a hunt.
    /// </summary>
    [PunRPC]
    public void RPC_addaggro_zettel()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            if (Schwierigkeitsgrad == 1)
            {
                AggroLevel += 0;
            }
            if (Schwierigkeitsgrad == 2)
            {
                AggroLevel += 20;
            }
            if (Schwierigkeitsgrad == 3)
            {
                AggroLevel += 30;
            }
        }
    }

    /// <summary>
    /// Sends the aggro bonus to all clients; only the master's copy of the RPC changes anything.
    /// </summary>
    public void addaggro_zettel()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_addaggro_zettel", RpcTarget.AllViaServer);
    }

    /// <summary>
    /// The order matters: GeistEigenschaften fills BewegungsArten and ZufallBewegung, which
    /// GeistAussehen then indexes.
    /// </summary>
    [PunRPC]
    public void RPC_GeistEigenschaften()
    {
        GeistEigenschaften();
        GeistAussehen();
    }

    /// <summary>
    /// 0 sets "w" and 1 sets "m"; any other value leaves Geschlecht as it was.
    /// </summary>
    [PunRPC]
    public void RPC_GeschlechtFestlegen(int G)
    {
        if(G == 0)
        {
            Geschlecht = "w";
        }
        if (G == 1)
        {
            Geschlecht = "m";
        }
    }

    /// <summary>
    /// Both names arrive together, so both received flags are set at once.
    /// </summary>
    [PunRPC]
    public void RPC_NamenFestlegen(string RPC_Vorname, string RPC_Nachname)
    {
        Vorname = RPC_Vorname;
        Nachname = RPC_Nachname;
        VornameErhalten = true;
        NachnameErhalten = true;
    }

    /// <summary>
    /// Sends the gender code to all clients. GeistAussehen calls this for types with a fixed
    /// gender.
    /// </summary>
    public void GeschlechtFestlegen(int G)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_GeschlechtFestlegen", RpcTarget.AllViaServer, G);
    }

    public void NamenFestlegen(string RPC_Vorname, string RPC_Nachname)
    {
        Debug.Log("Namensfestlegung: Geist lege Namen fest: " + RPC_Vorname + " " + RPC_Nachname);
        transform.GetComponent<PhotonView>().RPC("RPC_NamenFestlegen", RpcTarget.AllViaServer, RPC_Vorname, RPC_Nachname);
    }

    /// <summary>
    /// Builds the model on this client from Geist_Typ, Geschlecht and the two synced random
    /// numbers. The type's pool is switched on and one child model chosen: child 0 for "w" and
    /// child 1 for "m" where the pool holds both. The chosen child becomes Chosen_Aussehen and
    /// supplies Anim, and the scream set follows the model. At the end the movement style selects
    /// the animator controller and the local speed is applied.
    /// </summary>
    public void GeistAussehen()
    {

        // Every pool is switched off first, so afterwards only the pool chosen below is active.
        // Each pool branch only runs when its pool was inactive.
        foreach(GameObject g in AllePools)
        {
            g.SetActive(false);
        }  
        
        //Verbrennungsschreie reinladen immer
        if (Geist_Typ == "Geist" || Geist_Typ == "Dämon" || Geist_Typ == "Poltergeist" || Geist_Typ == "Wiedergänger" || Geist_Typ == "Banshee")
        {
            //Geist & Dämon Pool
            if (ZufallAussehenModel_3 == 0)
            {
                // For these five types ZufallAussehenModel_3 picks the pool: 0 is the adult pool
                // A_1, 1 the child pool, 2 the old pool. Example: "Dämon" with roll 1 and
                // Geschlecht "m" activates Pool_Kind child 1 with Schreie_K_M.
                if(!Pool_A_1.activeSelf)
                {
                    Pool_A_1.SetActive(true);
                    if (Geschlecht == "w" && !Pool_A_1.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_A_1.transform.GetChild(0).gameObject;
                        Pool_A_1.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_A_1.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_W;
                        // Random.Range with an int count excludes the count, so any listed burning
                        // scream can be drawn. The draw is local, and an empty list would throw
                        // when indexed.
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_A_1.transform.GetChild(1).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_A_1.transform.GetChild(1).gameObject;
                        Pool_A_1.transform.GetChild(1).gameObject.SetActive(true);
                        Anim = Pool_A_1.transform.GetChild(1).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }
            }

            if (ZufallAussehenModel_3 == 1)
            {
                if (!Pool_Kind.activeSelf)
                {
                    Pool_Kind.SetActive(true);
                    if (Geschlecht == "w" && !Pool_Kind.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Kind.transform.GetChild(0).gameObject;
                        Pool_Kind.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Kind.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_K_W;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_K.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_K[RandomValue_Verbrennen];
                    }
                    if (Geschlecht == "m" && !Pool_Kind.transform.GetChild(1).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Kind.transform.GetChild(1).gameObject;
                        Pool_Kind.transform.GetChild(1).gameObject.SetActive(true);
                        Anim = Pool_Kind.transform.GetChild(1).transform.GetComponent<Animator>();
                        Schreie = Schreie_K_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_K.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_K[RandomValue_Verbrennen];
                    }
                    // Age 1 marks a child model; StarteHauch then plays child breaths.
                    Alter = 1;
                }
            }

            if (ZufallAussehenModel_3 == 2)
            {
                if (!Pool_Alt.activeSelf)
                {
                    Pool_Alt.SetActive(true);
                    if (Geschlecht == "w" && !Pool_Alt.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Alt.transform.GetChild(0).gameObject;
                        Pool_Alt.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Alt.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_W;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_Alt.transform.GetChild(1).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Alt.transform.GetChild(1).gameObject;
                        Pool_Alt.transform.GetChild(1).gameObject.SetActive(true);
                        Anim = Pool_Alt.transform.GetChild(1).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }
                // Age 2 marks the old model.
                Alter = 2;
            }
        }

        if (Geist_Typ == "Dschinn")
        {
            if (!Pool_Dschinn.activeSelf)
            {
                // The Dschinn models keep a second child, stored as SkinChangeObj, whose skin
                // RPC_BereitsTeleportiert_Bool_Sync switches. The burning scream is loaded but
                // muted with volume 0.
                Pool_Dschinn.SetActive(true);
                if (Geschlecht == "w" && !Pool_Dschinn.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Dschinn.transform.GetChild(0).gameObject;
                    Pool_Dschinn.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Dschinn.transform.GetChild(0).transform.GetComponent<Animator>();
                    SkinChangeObj = Pool_Dschinn.transform.GetChild(0).transform.GetChild(1).gameObject;
                    Schreie = Schreie_W;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                    VerbrennenSchreiObj.volume = 0;
                }

                if (Geschlecht == "m" && !Pool_Dschinn.transform.GetChild(1).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Dschinn.transform.GetChild(1).gameObject;
                    Pool_Dschinn.transform.GetChild(1).gameObject.SetActive(true);
                    Anim = Pool_Dschinn.transform.GetChild(1).transform.GetComponent<Animator>();
                    SkinChangeObj = Pool_Dschinn.transform.GetChild(1).transform.GetChild(1).gameObject;
                    Schreie = Schreie_M;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    VerbrennenSchreiObj.volume = 0;
                }
            }
            
        }

        if (Geist_Typ == "Nachtmahr" || Geist_Typ == "Domowoj")
        {
            // "Nachtmahr" and "Domowoj" share the two pools chosen by ZufallAussehenModel_2. Both
            // genders use child 0 and the Schreie_NM set.
            if (ZufallAussehenModel_2 == 0)
            {
                if(!Pool_Nachtmahr.activeSelf)
                {
                    Pool_Nachtmahr.SetActive(true);
                    if (Geschlecht == "w" && !Pool_Nachtmahr.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Nachtmahr.transform.GetChild(0).gameObject;
                        Pool_Nachtmahr.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Nachtmahr.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_NM;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_Nachtmahr.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Nachtmahr.transform.GetChild(0).gameObject;
                        Pool_Nachtmahr.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Nachtmahr.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_NM;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                    }
                }
                
            }

            if (ZufallAussehenModel_2 == 1)
            {
                if(!Pool_Domowoj.activeSelf)
                {
                    Pool_Domowoj.SetActive(true);
                    if (Geschlecht == "w" && !Pool_Domowoj.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Domowoj.transform.GetChild(0).gameObject;
                        Pool_Domowoj.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Domowoj.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_NM;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_Domowoj.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Domowoj.transform.GetChild(0).gameObject;
                        Pool_Domowoj.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Domowoj.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_NM;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                    }
                }  
                
            }
        }

        if (Geist_Typ == "Baba Yaga")
        {
            if(!Pool_BabaYaga.activeSelf)
            {
                // Types with a fixed gender overwrite Geschlecht locally and also broadcast it.
                // Every client runs this method, so every client sends the gender RPC. Baba Yaga
                // is also marked as old.
                Pool_BabaYaga.SetActive(true);
                Geschlecht = "w";
                GeschlechtFestlegen(0);
                Alter = 2;
                if (Geschlecht == "w" && !Pool_BabaYaga.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_BabaYaga.transform.GetChild(0).gameObject;
                    Pool_BabaYaga.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_BabaYaga.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_W;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                }
            }
        }

        if (Geist_Typ == "Drak")
        {
            if(!Pool_Drak.activeSelf)
            {
                // The Drak pool has one model, used for both genders.
                Pool_Drak.SetActive(true);
                if (Geschlecht == "w" && !Pool_Drak.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Drak.transform.GetChild(0).gameObject;
                    Pool_Drak.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Drak.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_NM;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                }
                if (Geschlecht == "m" && !Pool_Drak.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Drak.transform.GetChild(0).gameObject;
                    Pool_Drak.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Drak.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_NM;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                }
            }
        }

        if (Geist_Typ == "Nonne")
        {
            if(!Pool_Nonne.activeSelf)
            {
                Pool_Nonne.SetActive(true);
                Geschlecht = "w";
                GeschlechtFestlegen(0);
                if (Geschlecht == "w" && !Pool_Nonne.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Nonne.transform.GetChild(0).gameObject;
                    Pool_Nonne.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Nonne.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_W;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                }
            }
        }

        if(Geist_Typ == "Shojo" || Geist_Typ == "Yuki Onna" || Geist_Typ == "Buruburu")
        {
            if(ZufallAussehenModel_2 == 0)
            {
                // "Shojo", "Yuki Onna" and "Buruburu" share the two B pools chosen by
                // ZufallAussehenModel_2, with a female and a male child in each.
                if(!Pool_B_1.activeSelf)
                {
                    Pool_B_1.SetActive(true);
                    if (Geschlecht == "w" && !Pool_B_1.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_B_1.transform.GetChild(0).gameObject;
                        Pool_B_1.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_B_1.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_W;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_B_1.transform.GetChild(1).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_B_1.transform.GetChild(1).gameObject;
                        Pool_B_1.transform.GetChild(1).gameObject.SetActive(true);
                        Anim = Pool_B_1.transform.GetChild(1).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }
                
            }

            if (ZufallAussehenModel_2 == 1)
            {
                if(!Pool_B_2.activeSelf)
                {
                    Pool_B_2.SetActive(true);
                    if (Geschlecht == "w" && !Pool_B_2.transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_B_2.transform.GetChild(0).gameObject;
                        Pool_B_2.transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_B_2.transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_W;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                    }

                    if (Geschlecht == "m" && !Pool_B_2.transform.GetChild(1).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_B_2.transform.GetChild(1).gameObject;
                        Pool_B_2.transform.GetChild(1).gameObject.SetActive(true);
                        Anim = Pool_B_2.transform.GetChild(1).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }           
            }
        }

        if(Geist_Typ == "Phantom")
        {
            if(!Pool_Phantom.activeSelf)
            {
                // Phantom is fixed to male and uses child 0 with male screams.
                Pool_Phantom.SetActive(true);
                Geschlecht = "m";
                GeschlechtFestlegen(1);
                if (Geschlecht == "m" && !Pool_Phantom.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Phantom.transform.GetChild(0).gameObject;
                    Pool_Phantom.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Phantom.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_M;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                }
            }
        }

        if(Geist_Typ == "Formwandler")
        {
            if(!Pool_Formwandler.activeSelf)
            {
                // The Formwandler starts on the first outfit of group 0. Geschlecht has just been
                // forced to "m", so the first branch runs, and both branches do the same.
                // RPC_AussehenFormwandler swaps the outfit later.
                Pool_Formwandler.SetActive(true);
                Geschlecht = "m";
                GeschlechtFestlegen(1);
                if (Geschlecht == "m")
                {
                    if (!Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject;
                        Pool_Formwandler.transform.GetChild(0).gameObject.SetActive(true);
                        Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }
                else
                {
                    if (!Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject.activeSelf)
                    {
                        Chosen_Aussehen = Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject;
                        Pool_Formwandler.transform.GetChild(0).gameObject.SetActive(true);
                        Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                        Anim = Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Animator>();
                        Schreie = Schreie_M;
                        int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                        VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
                    }
                }
            }
        }

        if(Geist_Typ == "Arachne")
        {
            if(!Pool_Arachne.activeSelf)
            {
                // Child 1 of the Arachne pool is kept as FormNachTeleport, the form shown while a
                // caught player is away.
                Pool_Arachne.SetActive(true);
                Geschlecht = "w";
                GeschlechtFestlegen(0);
                if (Geschlecht == "w" && !Pool_Arachne.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Arachne.transform.GetChild(0).gameObject;
                    FormNachTeleport = Pool_Arachne.transform.GetChild(1).gameObject;
                    Pool_Arachne.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Arachne.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_W;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
                }
            }
        }

        if (Geist_Typ == "Ghul")
        {
            if (!Pool_Ghul.activeSelf)
            {
                // Ghul is fixed to male and uses the Schreie_NM set.
                Pool_Ghul.SetActive(true);
                Geschlecht = "m";
                GeschlechtFestlegen(1);
                if (Geschlecht == "m" && !Pool_Ghul.transform.GetChild(0).gameObject.activeSelf)
                {
                    Chosen_Aussehen = Pool_Ghul.transform.GetChild(0).gameObject;
                    Pool_Ghul.transform.GetChild(0).gameObject.SetActive(true);
                    Anim = Pool_Ghul.transform.GetChild(0).transform.GetComponent<Animator>();
                    Schreie = Schreie_NM;
                    int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_MO.Count);
                    VerbrennenSchreiObj.clip = Verbrennen_Schreie_MO[RandomValue_Verbrennen];
                } 
            }
        }

        // BewegungsArten must hold more entries than ZufallBewegung, and a branch above must have
        // assigned Anim. Both hold when GeistEigenschaften ran first and Geschlecht is "w" or "m".
        BewegungsArt = BewegungsArten[ZufallBewegung];
        
        // 0, 1 and 2 select the standard controller and the two overrides. The controller is only
        // replaced when it differs, so the animator keeps its state otherwise.
        if(BewegungsArt == 0 && Anim.runtimeAnimatorController != AnimStandard)
        {
            Anim.runtimeAnimatorController = AnimStandard;
        }

        if (BewegungsArt == 1 && Anim.runtimeAnimatorController != AnimOverride_1)
        {
            Anim.runtimeAnimatorController = AnimOverride_1;
        }

        if (BewegungsArt == 2 && Anim.runtimeAnimatorController != AnimOverride_2)
        {
            Anim.runtimeAnimatorController = AnimOverride_2;
        }

        // Speed here is the local roll. RPC_SyncSonstigeGeistEigenschaften sets Agent.speed again
        // from the master's value when it arrives.
        Agent.speed = Speed;

    }

    /// <summary>
    /// Writes the trait table for Geist_Typ: evidence range, every reaction and vulnerability flag,
    /// kill-method flags, rolled aggro bonus and speed, visibility threshold, allowed movement
    /// styles and the active TP_Ort child. An unknown type matches no block and keeps earlier
    /// values. After the table, values shared by all types are derived, and the master sends its
    /// rolls so every client ends up with the master's bonus, evidence trigger, cooldown, movement
    /// style, speed and difficulty.
    /// </summary>
    public void GeistEigenschaften()
    {
        // The outer model root must be active, because the visibility RPCs and the layer check
        // read it.
        if(!Außen.gameObject.activeSelf)
        {
            Außen.gameObject.SetActive(true);
        }
        if (Geist_Typ == "Geist")
        {
            // Speed is drawn as an int, 3 or 4, and AggroZufallBonus as 2 to 4, because int upper
            // bounds are excluded.
            Geist_Typ_Int = 1;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = true;
            EMF5 = true;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = true;
            GibtFingerabdruck = false;
            HautSpielerAn = true;
            DeaktiviertTL = true;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = true;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            // Each block switches TP_Ort's four children so that at most the type's own teleport
            // place stays active; types that do not teleport switch all four off.
            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Dschinn")
        {
            // Teleporting types (Dschinn, Nonne, Baba Yaga and Arachne) also set their own
            // TeleportSound.
            Geist_Typ_Int = 3;
            MinBeweiseTrigger = 5;
            MaxBeweiseTrigger = 10;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = false;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = true;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = true;
            ZerstoertLampen = true;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = true;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            // Dschinn and Nonne allow only movement style 0, so they always use AnimStandard.
            BewegungsArten.Add(0);

            TeleportSound = TeleportSound_Dschinn;

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(true);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Nachtmahr")
        {
            // Nachtmahr rolls its aggro bonus from 2 to 3 only, lower than the other types.
            Geist_Typ_Int = 8;
            MinBeweiseTrigger = 10;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = true;
            EMF5 = true;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = true;
            SchaltetSicherungAus = true;
            SchaltetTVan = true;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = true;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = true;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 4);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Nonne")
        {
            // Nonne shows evidence from the lowest range, 0 to 4 before the difficulty bonus.
            Geist_Typ_Int = 5;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 5;
            ReagiertAufEMF = true;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = false;
            ReagiertAufKreide = true;
            SiehtKreide = true;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = true;
            ZerstoertLampen = false;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = true;
            Exo = true;
            Katana = false;
            Alk = false;

            ExoNachTeleport = true;

            AggroZufallBonus = Random.Range(3, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);

            TeleportSound = TeleportSound_Nonne;

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(true);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Dämon")
        {
            Geist_Typ_Int = 6;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 10;
            ReagiertAufEMF = true;
            EMF5 = true;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = true;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = true;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = true;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(3, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Poltergeist")
        {
            Geist_Typ_Int = 9;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 5;
            ReagiertAufEMF = true;
            EMF5 = true;
            ReagiertAufTemp = false;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = true;
            SchaltetSicherungAus = true;
            SchaltetTVan = true;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = false;
            HatOrb = true;
            GibtFingerabdruck = true;
            HautSpielerAn = true;
            DeaktiviertTL = true;
            ZerstoertLampen = false;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = true;
            SalzGrab = true;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(3, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Wiedergänger")
        {
            Geist_Typ_Int = 11;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = true;
            HatOrb = true;
            GibtFingerabdruck = false;
            HautSpielerAn = true;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = true;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        // Artefakt: Katana
        if (Geist_Typ == "Shojo")
        {
            // Shojo uses AbWannSichtbar 999, far above the 100 a hunt clamps aggro to, so rising
            // aggro does not mark it visible.
            Geist_Typ_Int = 13;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = true;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = true;
            HautSpielerAn = true;
            DeaktiviertTL = true;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = true;
            Alk = true;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 999;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Yuki Onna")
        {
            Geist_Typ_Int = 14;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = true;
            EMF5 = true;
            ReagiertAufTemp = false;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = true;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = true;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = true;
            DeaktiviertTL = false;
            ZerstoertLampen = true;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = true;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Banshee")
        {
            Geist_Typ_Int = 15;
            MinBeweiseTrigger = 5;
            MaxBeweiseTrigger = 10;
            ReagiertAufEMF = true;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = false;
            ReagiertAufKreide = true;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = true;
            SchaltetSicherungAus = true;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = true;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = true;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(3, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Buruburu")
        {
            Geist_Typ_Int = 17;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = true;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = true;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = true;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = true;
            GibtFingerabdruck = true;
            HautSpielerAn = true;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = true;
            SalzGrab = true;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Domowoj")
        {
            Geist_Typ_Int = 20;
            // Domowoj's evidence range, 15 to 49, starts higher than most, and AbWannSichtbar 999
            // keeps it from turning visible through aggro.
            MinBeweiseTrigger = 15;
            MaxBeweiseTrigger = 50;
            ReagiertAufEMF = true;
            EMF5 = false;
            ReagiertAufTemp = false;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = false;
            ReagiertAufKreide = false;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = true;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = true;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = true;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = true;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 999;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Baba Yaga")
        {
            Geist_Typ_Int = 22;
            MinBeweiseTrigger = 10;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = false;
            ReagiertAufKreide = true;
            SiehtKreide = true;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = true;
            GibtFingerabdruck = true;
            HautSpielerAn = false;
            DeaktiviertTL = true;
            ZerstoertLampen = true;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = true;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = true;

            AggroZufallBonus = Random.Range(3, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            TeleportSound = TeleportSound_BabaYaga;

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(true);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Drak")
        {
            Geist_Typ_Int = 24;
            MinBeweiseTrigger = 0;
            MaxBeweiseTrigger = 15;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = false;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = false;
            ReagiertAufKreide = true;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = true;
            SchaltetSicherungAus = false;
            SchaltetTVan = true;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = true;
            MitMesserVerletzbar = true;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = true;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = true;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if (Geist_Typ == "Phantom")
        {
            Geist_Typ_Int = 26;
            // The later types draw evidence from 40 to 59 before the difficulty bonus, so much
            // more aggro builds up before they show evidence.
            MinBeweiseTrigger = 40;
            MaxBeweiseTrigger = 60;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = true;
            ReagiertAufSalz = true;
            ReagiertAufKreide = false;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = false;
            ReagiertAufWW = false;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = true;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = true;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if(Geist_Typ == "Formwandler")
        {
            Geist_Typ_Int = 28;
            MinBeweiseTrigger = 40;
            MaxBeweiseTrigger = 60;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = false;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = false;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = true;
            SchaltetSicherungAus = true;
            SchaltetTVan = true;
            MitFlinteVerletzbar = true;
            MitFlinteVerletzbar_Silber = true;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = true;
            HautSpielerAn = false;
            DeaktiviertTL = false;
            ZerstoertLampen = false;
            KannGegenständeWerfen = false;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if(Geist_Typ == "Arachne")
        {
            Geist_Typ_Int = 30;
            MinBeweiseTrigger = 40;
            MaxBeweiseTrigger = 60;
            ReagiertAufEMF = true;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = false;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = true;
            ReagiertAufKreuz = false;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = true;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = true;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = true;
            ReagiertAufKlopf = true;
            Schreit = true;
            HatOrb = false;
            GibtFingerabdruck = false;
            HautSpielerAn = false;
            DeaktiviertTL = true;
            ZerstoertLampen = true;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = true;

            TodFlinteNachTeleport = true;
            GrabTod = false;
            SalzGrab = false;
            Teleport = true;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            TeleportSound = TeleportSound_Arachne;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(true);
        }

        if (Geist_Typ == "Ghul")
        {
            Geist_Typ_Int = 32;
            MinBeweiseTrigger = 40;
            MaxBeweiseTrigger = 60;
            ReagiertAufEMF = false;
            EMF5 = false;
            ReagiertAufTemp = true;
            MinusGrade = false;
            ReagiertAufBMelder = true;
            ReagiertAufGhostBox = false;
            ReagiertAufSalz = true;
            ReagiertAufKreide = true;
            SiehtKreide = false;
            ReagiertAufKreuz = true;
            SchaltetLichtAus = false;
            SchaltetSicherungAus = false;
            SchaltetTVan = false;
            MitFlinteVerletzbar = false;
            MitFlinteVerletzbar_Silber = true;
            ReagiertAufWW = true;
            MitMesserVerletzbar = false;
            MitKatanaVerletzbar = false;
            ReagiertAufWand_Blut = false;
            ReagiertAufKlopf = false;
            Schreit = false;
            HatOrb = false;
            GibtFingerabdruck = true;
            HautSpielerAn = false;
            DeaktiviertTL = true;
            ZerstoertLampen = false;
            KannGegenständeWerfen = true;
            ÄndertFormNachTeleport = false;

            TodFlinteNachTeleport = false;
            GrabTod = false;
            SalzGrab = false;
            Teleport = false;
            Exo = false;
            Katana = false;
            Alk = false;

            ExoNachTeleport = false;

            AggroZufallBonus = Random.Range(2, 5);
            Speed = Random.Range(3, 5);
            AbWannSichtbar = 100;

            BewegungsArten.Clear();
            BewegungsArten.Add(0);
            BewegungsArten.Add(1);

            Teleport_Manager_obj = GameObject.Find("TP_Ort");
            Teleport_Manager_obj.transform.GetChild(0).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(1).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(2).gameObject.SetActive(false);
            Teleport_Manager_obj.transform.GetChild(3).gameObject.SetActive(false);
        }

        if(PhotonNetwork.IsMasterClient)
        {
            // Only the master spawns webs, because PhotonNetwork.Instantiate creates each web for
            // all clients. The coroutine keeps restarting itself.
            if(Geist_Typ == "Arachne")
            {
                StartCoroutine(Fkt_Arachne_Spinnennetze());
            }
        }

        // The wall lines are appended each time this runs, not replaced. A writing later picks one
        // entry from each list.
        if (ReagiertAufWand_Blut)
        {
            GameObject Texte = GameObject.Find("Spracheinstellungen");
            Wand_Texte_1.Add("Stirb,");
            Wand_Texte_1.Add("Verschwinde");
            Wand_Texte_1.Add("");
            Wand_Texte_1.Add("Stirb!");
            Wand_Texte_2.Add("ich werde dich umbringen!");
            Wand_Texte_2.Add("du wirst hier sterben!");
            Wand_Texte_2.Add("Stirb! Stirb! Stirb! Stirb! Stirb!");
            Wand_Texte_2.Add("verrecke!");
            Wand_Texte_2.Add("kein Gott kann dir helfen!");
        }

        // Worked example: "Geist" draws 0 to 14; at difficulty 2 it adds 20, giving 20 to 34. The
        // difficulty used is whatever the field held before the GeistCreator read below.
        BeweiseTrigger = Random.Range(MinBeweiseTrigger, MaxBeweiseTrigger);

        if(Schwierigkeitsgrad == 1)
        {
            BeweiseTrigger = BeweiseTrigger + 10;
        }

        if (Schwierigkeitsgrad == 2)
        {
            BeweiseTrigger = BeweiseTrigger + 20;
        }

        if (Schwierigkeitsgrad == 3)
        {
            BeweiseTrigger = BeweiseTrigger + 40;
        }

        InteraktionsDistanzSchalter = 3;

        InteraktionsTimerLicht = 0;
        InteraktionsTimerTV = InteraktionsTimerLicht;
        InteraktionsTimerSicherung = InteraktionsTimerLicht;

        InteraktionsCoolDownLicht = Random.Range(10, 30);
        InteraktionsCoolDownTV = InteraktionsCoolDownLicht;
        InteraktionsCoolDownSicherung = InteraktionsCoolDownLicht;

        // Breaking a lamp blocks the next break for 60 seconds.
        Dauer_CoolDown_ZerstoertLampen = 60;

        // Random.Range with int bounds excludes the upper bound, so every entry can be chosen.
        ZufallBewegung = Random.Range(0, BewegungsArten.Count);




        // Every client reads the difficulty from the object named "GeistCreator"; the master's
        // value replaces it once more through the sync RPC.
        Schwierigkeitsgrad = GameObject.Find("GeistCreator").transform.GetComponent<GeistCreator>().SchwierigkeitsGrad;
        if (PhotonNetwork.IsMasterClient)
        {
            // Only the master broadcasts. The RPC also runs on the master, which there applies the
            // difficulty scaling to its own rolled speed.
            transform.GetComponent<PhotonView>().RPC("RPC_SyncSonstigeGeistEigenschaften", RpcTarget.AllViaServer, AggroZufallBonus, BeweiseTrigger, InteraktionsCoolDownLicht, ZufallBewegung, Speed, Schwierigkeitsgrad);
        }
        // Growth starts with a multiplier of 1.
        ForceAggroLevel = 1;

    }


    /// <summary>
    /// Spawns one networked spider object at the creature's position, then ends after three
    /// seconds.
    /// </summary>
    public IEnumerator Fkt_Arachne_Spinnen()
    {
        PhotonNetwork.Instantiate(Path.Combine("MultiplayerInst", "Spiders"), new Vector3(transform.position.x, transform.position.y, transform.position.z), new Quaternion(0,0,0,1));
        yield return new WaitForSeconds(3);
    }

    public IEnumerator Fkt_Arachne_Spinnennetze()
    {
        // Master-only loop in 20-second rounds: 10 seconds after the start of a round, a web is
        // spawned where the creature stands if aggro is above 50, and 10 seconds after that the
        // next round starts.
        SpinnennetzMöglich = false;
        yield return new WaitForSeconds(10);
        if(AggroLevel > 50)
        {
            if(Random.value > 0)
            {
                // The web is created on all clients. Its view ID is then sent so that each client
                // adds its own copy of the same web to Arachne_Spinnennetze.
                GameObject Spinnennetz = PhotonNetwork.Instantiate(Path.Combine("MultiplayerInst", "SpinnenNetz"),
                    new Vector3(transform.position.x, transform.position.y, transform.position.z),
                    Quaternion.LookRotation(transform.position)); 
                transform.GetComponent<PhotonView>().RPC("RPC_ArachneAddSpinnennetz", RpcTarget.AllViaServer, Spinnennetz.transform.GetComponent<PhotonView>().ViewID);
                SpinnennetzMöglich = false;
            }
        }
        yield return new WaitForSeconds(10);
        SpinnennetzMöglich = true;
        StartCoroutine(Fkt_Arachne_Spinnennetze());
    }

    [PunRPC]
    public void RPC_ArachneAddSpinnennetz(int PVNummer)
    {
        // PhotonNetwork.GetPhotonView resolves the ID on each client to that client's copy of the
        // web.
        Arachne_Spinnennetze.Add(PhotonNetwork.GetPhotonView(PVNummer).gameObject);
    }

    [PunRPC]
    public void RPC_SpinnennetzeSichtbar(bool BOOL)
    {
        // Layer 14 shows a web's first child and layer 15 hides it, the same layers the body uses;
        // destroyed webs are null and skipped. Showing the webs also spawns spiders once, on the
        // master of an Arachne.
        if(BOOL)
        {
            if(Geist_Typ == "Arachne" && PhotonNetwork.IsMasterClient)
            {
                StartCoroutine(Fkt_Arachne_Spinnen());
            }
            foreach (GameObject G in Arachne_Spinnennetze)
            {
                if(G != null)
                {
                    if(G.transform.GetChild(0).gameObject.layer != 14)
                    {
                        G.transform.GetChild(0).gameObject.layer = 14;
                    }
                }
            }
        }
        else
        {
            foreach (GameObject G in Arachne_Spinnennetze)
            {
                if(G != null)
                {
                    if(G.transform.GetChild(0).gameObject.layer != 15)
                    {
                        G.transform.GetChild(0).gameObject.layer = 15;
                    }
                }
            }
        }
    }

    public void Sync_ImPentaGefangen(bool BOOL)
    {
        // Sends the trap state to all clients, so the silver-shot rule and the animator agree
        // everywhere.
        transform.GetComponent<PhotonView>().RPC("RPC_Sync_ImPentaGefangen", RpcTarget.AllViaServer, BOOL);
    }

    [PunRPC]
    public void RPC_Sync_ImPentaGefangen(bool BOOL)
    {
        Debug.Log("RPC: Geist RPC_Sync_ImPentaGefangen: " + BOOL);
        ImPentaGefangen = BOOL;
    }

    [PunRPC]
    public void RPC_SyncSonstigeGeistEigenschaften(int RPC_AggroZufallBonus, int RPC_BeweiseTrigger,
        float RPC_InteraktionsCoolDownLicht, int RPC_ZufallBewegung, float RPC_Speed, float RPC_Schwierigkeitsgrad)
    {
        // Runs on every client with the master's rolls. Example: a master Speed of 4 at difficulty
        // 3 becomes 4.4 everywhere, with HP 300 and a sight boost of 1.2.
        AggroZufallBonus = RPC_AggroZufallBonus;
        BeweiseTrigger = RPC_BeweiseTrigger;
        InteraktionsCoolDownLicht = RPC_InteraktionsCoolDownLicht;
        // TV and fuse share the light cooldown, so all three interaction cooldowns stay equal.
        InteraktionsCoolDownTV = InteraktionsCoolDownLicht;
        InteraktionsCoolDownSicherung = InteraktionsCoolDownLicht;
        ZufallBewegung = RPC_ZufallBewegung;
        Schwierigkeitsgrad = RPC_Schwierigkeitsgrad;
        if(Schwierigkeitsgrad == 1)
        {
            Speed = RPC_Speed*1;
        }
        if (Schwierigkeitsgrad == 2)
        {
            Speed = RPC_Speed*1.05f;
        }
        if (Schwierigkeitsgrad == 3)
        {
            Speed = RPC_Speed*1.10f;
        }
        Agent.speed = Speed;

        ReichweiteSpielerAngriffTrigger = 2.07f;
        if (Schwierigkeitsgrad == 1)
        {
            HP = 100;
        }
        if (Schwierigkeitsgrad == 2)
        {
            HP = 150;
        }
        if (Schwierigkeitsgrad == 3)
        {
            HP = 300;
        }
        // HP_Voll keeps the starting HP; the silver rule for teleporting types subtracts half of
        // it per hit.
        HP_Voll = HP;
        if (Schwierigkeitsgrad == 1)
        {
            AggroBoostBeiSichtStart = 1f;
        }
        if(Schwierigkeitsgrad == 2)
        {
            AggroBoostBeiSichtStart = 1.1f;
        }
        if(Schwierigkeitsgrad == 3)
        {
            AggroBoostBeiSichtStart = 1.2f;
        }
        // Stored so the sight boost can be restored after SofortAggroBeiSicht overrides it.
        AggroZwischenSpeicher = AggroBoostBeiSichtStart;

        // Once this is set, UpdateNachXFrames may fill the fortschritt summary.
        SonstigeGeistEigenschaftenVomHostErhalten = true;
    }

    /// <summary>
    /// Changes HP only on the client that calls it, since it sends no RPC. On the master, HP
    /// reaching 0 leads to Angezündet on the next tick.
    /// </summary>
    public void ErhalteSchaden(int Schaden)
    {
        HP = HP - Schaden;
    }

    public IEnumerator FindeGräberUndNamen()
    {
        // Only collects the graves. The name flag it sets is cleared in UpdateNachXFrames once
        // both names have arrived.
        SucheNamenImGange = true;
        yield return new WaitForSeconds(1);
        Gräber = GameObject.FindGameObjectsWithTag("Grab");
    }


    /// <summary>
    /// Shows the orb for 10 to 49 whole seconds and hides it for a separately rolled 10 to 49, then
    /// restarts itself by name so StopCoroutine("OrbFunktion") can end the chain. Each client runs
    /// its own loop with its own rolls.
    /// </summary>
    public IEnumerator OrbFunktion()
    {
        Orb_aktiviert = true;
        Orb.SetActive(true);
        float timer = Random.Range(10, 50);
        yield return new WaitForSeconds(timer);
        Orb.SetActive(false);
        float timer2 = Random.Range(10, 50);
        yield return new WaitForSeconds(timer2);
        StartCoroutine("OrbFunktion");
    }

    public IEnumerator MerkePosSpielerCoolDown()
    {
        // Reopens the sighting gate two seconds after a marker attempt.
        yield return new WaitForSeconds(2);
        MerkePosSpielerImGange = false;
    }

    public IEnumerator CheckObGeistStillsteht()
    {
        // Compares the position at the start and at the end of a 20-second span. An exact match
        // outside a teleport asks for a new target, and each round starts the next.
        EigenePosition_Buffer = transform.position;
        yield return new WaitForSeconds(20);
        if (EigenePosition_Buffer == transform.position)
        {
            if(!BereitsTeleportiert)
            {
                StartCoroutine(NeuesZielSuchen());
            }
        }
        StartCoroutine(CheckObGeistStillsteht());
    }


    public void GeistKriegtMacht(float MachtDazu)
    {
        // Both wrappers send to all clients, but only the master applies the change, since Macht
        // is kept there.
        transform.GetComponent<PhotonView>().RPC("RPC_GeistKriegtMacht", RpcTarget.AllViaServer, MachtDazu);
    }

    public void GeistVerliertMacht(float MachtDazu)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_GeistVerliertMacht", RpcTarget.AllViaServer, MachtDazu);
    }

    [PunRPC]
    public void RPC_GeistKriegtMacht(float MachtDazu)
    {
        if(PhotonNetwork.IsMasterClient)
        {
            Macht = Macht + MachtDazu;
        }
    }

    [PunRPC]
    public void RPC_GeistVerliertMacht(float MachtDazu)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            Macht = Macht - MachtDazu;
        }
    }

    public void SetzeOpfer(int IDvomOpfer)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_SetzeOpfer", RpcTarget.AllViaServer, IDvomOpfer);
    }

    [PunRPC]
    public void RPC_SetzeOpfer(int IDvomOpfer)
    {
        // 0 clears victim and target. Any other value is looked up with PhotonView.Find on this
        // client, and the same object also becomes the walk target.
        if (IDvomOpfer != 0)
        {
            Opfer = PhotonView.Find(IDvomOpfer).gameObject;
            AktuellesZiel = PhotonView.Find(IDvomOpfer).gameObject;
        }
        else
        {
            Opfer = null;
            AktuellesZiel = null;
        }
        
    }

    public void SyncForce()
    {
        // Copies the master's position to every client. RPC_SpawnToTP uses it right after a warp.
        if(PhotonNetwork.IsMasterClient)
        {
            float neuX = this.transform.position.x;
            float neuY = this.transform.position.y;
            float neuZ = this.transform.position.z;
            transform.GetComponent<PhotonView>().RPC("RPC_SyncForce", RpcTarget.AllViaServer, neuX, neuY, neuZ);
        }
    }

    [PunRPC]
    public void RPC_SyncForce(float a, float b, float c)
    {
        Vector3 TPPos = new Vector3(a, b, c);
        transform.position = TPPos;
    }

    public void MerkePosSpieler(GameObject Merke)
    {
        // Records at most one marker per sighting every two seconds, and only for a player listed
        // as inside while SpielerImHaus is set.
        if(!MerkePosSpielerImGange)
        {
            MerkePosSpielerImGange = true;
            if (SpielerImHaus)
            {
                if(Merke != null)
                {
                    if (AlleSpielerImHaus.Contains(Merke.transform.GetComponent<PhotonView>().ViewID.ToString()))
                    {
                        if (SpielerImHaus)
                        {
                            // Keeps at most six markers. With six present, the oldest is destroyed
                            // and removed from both lists before the new one is added.
                            if (AlleGemerktenPos.Count > 5)
                            {
                                Destroy(AlleGemerktenPos[0]);
                                AlleGemerktenPos.RemoveAt(0);
                                LetzteBekanntePositionenSpieler.RemoveAt(0);
                            }
                            LetztePosSpieler = Merke.transform.position;
                            // The marker is an invisible trigger cube on layer 2, which Unity
                            // reserves as Ignore Raycast, tagged "GemerktePos".
                            GameObject Markierung = GameObject.CreatePrimitive(PrimitiveType.Cube);
                            Markierung.gameObject.layer = 2;
                            Markierung.transform.GetComponent<MeshRenderer>().enabled = false;
                            Markierung.transform.position = ZuletztGesehenerSpieler.transform.position;
                            Markierung.transform.GetComponent<BoxCollider>().isTrigger = true;
                            Markierung.gameObject.name = "Geist Markierung";
                            Markierung.tag = "GemerktePos";
                            LetzteBekanntePositionenSpieler.Add(Markierung);
                            AlleGemerktenPos.Add(Markierung);
                        }
                    } 
                }
            }
            // The gate reopens two seconds later; once the creature is destroyed, it stays shut.
            if(!Zerstört)
            {
                StartCoroutine(MerkePosSpielerCoolDown());
            }
            
        }
    }

    public IEnumerator SucheGeräuschAbbrechen()
    {
        // Ten seconds after a noise check, outside a hunt and teleport, the creature picks a new
        // target.
        yield return new WaitForSeconds(10);
        if(!JagdModus)
        {
            if(!BereitsTeleportiert)
            {
                StartCoroutine(NeuesZielSuchen());
            }
            
        }
    }

    public void CheckGeräusch(GameObject Quelle)
    {
        // Only the owner of the view acts, and AktuellesZiel must be set. A noise interrupts
        // walking toward an object but not a chase of a player: the creature walks to the source
        // and then falls back to a new target.
        if(transform.GetComponent<PhotonView>().IsMine)
        {
            if(AktuellesZiel.gameObject.tag != "Player")
            {
                Agent.isStopped = true;
                StopCoroutine(NeuesZielSuchen());
                ToDo = "Geist überprüft Geräusch";
                Agent.ResetPath();
                AktuellesZiel = Quelle;
                Agent.SetDestination(AktuellesZiel.transform.position);
                Agent.isStopped = false;
                StartCoroutine(SucheGeräuschAbbrechen());
            }
        }

        
    }
    
    public void Start_SpookyEvent(float AngstDazu)
    {
        // The flag blocks further events on this client until SpookyEvent resets it; only the
        // master's copy of SpookyEvent resets it.
        if(!AddiereAngstZuSpielern)
        {
            AddiereAngstZuSpielern = true;
            transform.GetComponent<PhotonView>().RPC("RPC_Start_SpookyEvent", RpcTarget.AllViaServer, AngstDazu);
        }
    }

    [PunRPC]
    public void RPC_Start_SpookyEvent(float AngstDazu)
    {
        SpookyEvent(AngstDazu);
    }

    public void SpookyEvent(float AngstDazu)
    {
        // Each client applies fear only to the player it owns, and only if that player is alive
        // and in a room other than "Draußen" or an empty room name. AngstDazu is the amount, for
        // example 20 for a turned cross.
        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
        foreach(GameObject Spieler in AlleSpieler)
        {
            if(Spieler.transform.GetComponent<PhotonView>().IsMine && !Spieler.transform.GetComponent<Spieler>().gestorben
                && Spieler.transform.GetComponent<Spieler>().Raum != "" && Spieler.transform.GetComponent<Spieler>().Raum != "Draußen")
            {
                Spieler.transform.GetComponent<Spieler>().SpielerKriegtAngst(AngstDazu);
            }
        }
        if (PhotonNetwork.IsMasterClient)
        {
            AddiereAngstZuSpielern = false;
        }
        
    }


    void StarteJagd()
    {
        // Chooses a hunt goal when none is marked as running: the seen player if listed as inside
        // and in view, otherwise one of the remembered markers, otherwise a new random target. If
        // a hunt is marked as running and a player is in view, the mark is reset and the choice
        // made again.
        if (JagdImGange == false)
        {
            Agent.ResetPath();
            ToDo = "Jage";
            AktuellesZiel = null;
            if (GesehenerSpieler != null)
            {
                if (AlleSpielerImHaus.Contains((GesehenerSpieler.transform.GetComponent<PhotonView>().ViewID.ToString())) && GeistSiehtSpieler == true)
                {
                    ToDo = "Jage und gehe zum Spieler";
                    Agent.ResetPath();
                    Agent.SetDestination(GesehenerSpieler.transform.position);
                    AktuellesZiel = GesehenerSpieler;
                    Opfer = AktuellesZiel;
                    HatOpfer = true;
                }
                else if (LetzteBekanntePositionenSpieler.Count != 0)
                {
                    if (!GeistSiehtSpieler)
                    {
                        if (AktuellesZiel != null)
                        {
                            if (AktuellesZiel.gameObject.tag == "Player")
                            {
                                Opfer = null;
                                HatOpfer = false;
                                int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                                ToDo = "Breche jagd nach Spieler ab und gehe zur Letzten Position vom Spieler";
                                Agent.ResetPath();
                                AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                                Agent.SetDestination(AktuellesZiel.transform.position);

                            }
                        }
                        else
                        {
                            Opfer = null;
                            HatOpfer = false;
                            int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                            ToDo = "Jage und gehe zur Letzten Position vom Spieler";
                            Agent.ResetPath();
                            AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                            Agent.SetDestination(AktuellesZiel.transform.position);
                        }
                    }
                    else
                    {
                        if (!LetzteBekanntePositionenSpieler.Contains(AktuellesZiel))
                        {
                            Opfer = null;
                            HatOpfer = false;
                            int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                            ToDo = "Jagd Geist: Letzte Bekannte Position ist nicht das Ziel. Setze es als Ziel";
                            Agent.ResetPath();
                            AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                            Agent.SetDestination(AktuellesZiel.transform.position);
                        }
                    }
                    
                }
                else
                {
                    Opfer = null;
                    HatOpfer = false;
                    ToDo = "Jage und suche Spieler";
                    if (!Zerstört && !BereitsTeleportiert)
                    {
                        StartCoroutine(NeuesZielSuchen());
                    }
                }
                JagdImGange = true;
            }
            else
            {
                if (LetzteBekanntePositionenSpieler.Count != 0)
                {
                    if (!GeistSiehtSpieler)
                    {
                        if (AktuellesZiel != null)
                        {
                            if (AktuellesZiel.gameObject.tag == "Player")
                            {
                                Opfer = null;
                                HatOpfer = false;
                                int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                                ToDo = "Breche jagd nach Spieler ab und gehe zur Letzten Position vom Spieler";
                                Agent.ResetPath();
                                AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                                Agent.SetDestination(AktuellesZiel.transform.position);
                            }
                        }
                        else
                        {
                            Opfer = null;
                            HatOpfer = false;
                            int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                            ToDo = "Jage und gehe zur Letzten Position vom Spieler";
                            Agent.ResetPath();
                            AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                            Agent.SetDestination(AktuellesZiel.transform.position);
                        }
                    }
                    else
                    {
                        if (!LetzteBekanntePositionenSpieler.Contains(AktuellesZiel))
                        {
                            Opfer = null;
                            HatOpfer = false;
                            int zufall = UnityEngine.Random.Range(0, LetzteBekanntePositionenSpieler.Count - 1);
                            ToDo = "Jagd Geist: Letzte Bekannte Position ist nicht das Ziel. Setze es als Ziel";
                            Agent.ResetPath();
                            AktuellesZiel = LetzteBekanntePositionenSpieler[zufall];
                            Agent.SetDestination(AktuellesZiel.transform.position);
                        }
                    }

                }
                else
                {
                    Opfer = null;
                    HatOpfer = false;
                    ToDo = "Jage und suche Spieler";
                    if (!Zerstört && !BereitsTeleportiert)
                    {
                        StartCoroutine(NeuesZielSuchen());
                    }
                }
            }
        }
        else
        {
            if (GeistSiehtSpieler == true)
            {
                JagdImGange = false;
                if (!Zerstört)
                {
                    StarteJagd();
                }

            }
        }

    }

    IEnumerator ZielErreicht()
    {
        // Stops and clears the path, idles IdleZeit seconds, then asks for a new target unless the
        // creature is destroyed or teleported.
        Agent.isStopped = true;
        Agent.ResetPath();
        AktuellesZiel = null;
        yield return new WaitForSeconds(IdleZeit);
        if (!Zerstört && !BereitsTeleportiert)
        {
            StartCoroutine(NeuesZielSuchen());
        }
    }

    public void NeuesZielRemoteBefehl()
    {
        // Lets other objects trigger a new target, with the same destroyed and teleported checks.
        if (!Zerstört && !BereitsTeleportiert)
        {
            StartCoroutine(NeuesZielSuchen());
        }
    }

    [PunRPC]
    public void RPC_Tür(bool RPCbool)
    {
        // Runs on every client. The door list is fetched again if Start found none.
        if(Eingangstüren.Length == 0)
        {
            Eingangstüren = GameObject.FindGameObjectsWithTag("EingangsTür");
        }
        foreach(GameObject g in Eingangstüren)
        {
            if(g.transform.GetComponent<DoorEigenschaften>().WirklicherEingang)
            {
                // The client that owns the door's view closes it, and every client sets the lock
                // flag to the sent value, so locking and unlocking follow JagdViaServer.
                if (g.transform.parent.transform.parent.transform.GetComponent<PhotonView>().IsMine)
                {
                    StartCoroutine(g.transform.parent.transform.GetComponent<door>().CloseDoor());
                }
                g.transform.parent.transform.GetComponent<door>().verschlossen = RPCbool;
            }
        }
        if(RPCbool)
        {
            EingangBereitsZu = true;
        }
        
    }



    public IEnumerator BeendeJagd()
    {
        // Ends a hunt by removing 20 to 49 aggro and clearing the victim. Example: aggro 100 with
        // a roll of 35 ends at 65.
        int AggroMinus = UnityEngine.Random.Range(20, 50);
        AggroLevel = AggroLevel - AggroMinus;
        JagdModus = false;
        JagdImGange = false;
        SetzeOpfer(0);

        yield return new WaitForSeconds(1);
        if (!Zerstört && !BereitsTeleportiert)
        {
            StartCoroutine(NeuesZielSuchen());
        }
    }

    public void GoTo(GameObject ZielObj)
    {
        // Starts the walk and appends the job whose arrival check lives in the queue block.
        Agent.SetDestination(ZielObj.transform.position);
        Jobs.Add("GeheZuZielEingeleitet");
    }

    public IEnumerator NeuesZielSuchen()
    {
        // Waits one second, then picks a random "Ziel" object and appends "GeheZuZiel". The
        // "NeuesZiel" job that started it was already removed, so the queue may be empty during
        // that second. With no targets it tries again after another second.
        yield return new WaitForSeconds(1);
        if (!Zerstört && !BereitsTeleportiert)
        {
            if (AlleZiele.Length != 0)
            {
                ToDo = "Suche neues Ziel";
                // The excluded upper bound is the count, so every target can be chosen.
                Zufall = UnityEngine.Random.Range(0, AlleZiele.Length);
                AktuellesZiel = AlleZiele[Zufall].gameObject;

                ToDo = "Gehe zum neuen Ziel";
                Jobs.Add("GeheZuZiel");

            }
            else
            {
                StartCoroutine(NeuesZielSuchen());
            }
        }

    }

    public void SpielerImHausNachguckenFnkt()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_SpielerImHausNachguckenFnkt", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_SpielerImHausNachguckenFnkt()
    {
        // Only the master acts on the recount request; the flag is read on its next tick.
        if (PhotonNetwork.IsMasterClient)
        {
            SpielerImHausNachgucken = true;
        }
    }

    /// <summary>
    /// Only one shot is handled at a time; the RPC clears the flag again once the shot is handled,
    /// with or without an effect. Silver hits also increase local expert counters, which are capped at 30.
    /// </summary>
    public void MitFlinteAngeschossen(int ArtDerMunition)
    {
        // The gate lets one shot RPC be in flight at a time. The expert counters below are updated
        // on the shooting client whether or not the RPC does damage.
        if(!angeschossen)
        {
            Debug.Log("Schuss: Funktion MitFlinteAngeschossen. Angeschossen == false. Korrekt. Munitionsart: " + ArtDerMunition);
            angeschossen = true;
            transform.GetComponent<PhotonView>().RPC("RPC_MitFlinteAngeschossen", RpcTarget.AllViaServer, ArtDerMunition);
        }
        else
        {
            Debug.Log("Schuss: Funktion MitFlinteAngeschossen. Angeschossen == false. Kreatur ist derzeit schon angeschossen. Munitionsart: " + ArtDerMunition);
        }
        // Silver counters: Formwandler and Ghul count only when trapped in a pentagram and Arachne
        // only after teleporting, the same cases in which the silver RPC costs HP.
        if (ArtDerMunition == 1)
        {
            if (Geist_Typ == "Formwandler")
            {
                Debug.Log("Experte Formwandler: " + DataToSave.Load("Experte_Formwandler", "0"));
                // The counter is loaded with a fallback of "0", parsed and saved one higher.
                // Example: "12" becomes "13"; at "30" nothing is saved.
                if (ImPentaGefangen && int.Parse(DataToSave.Load("Experte_Formwandler", "0")) < 30)
                {
                    int ArachneInt = int.Parse(DataToSave.Load("Experte_Formwandler", "0"));
                    DataToSave.Save("Experte_Formwandler", (ArachneInt + 1).ToString());
                }
            }

            if(Geist_Typ == "Arachne")
            {
                Debug.Log("Experte Arachne: " + DataToSave.Load("Experte_Arachne", "0"));
                if (BereitsTeleportiert && int.Parse(DataToSave.Load("Experte_Arachne", "0")) < 30)
                {
                    int ArachneInt = int.Parse(DataToSave.Load("Experte_Arachne", "0"));
                    DataToSave.Save("Experte_Arachne", (ArachneInt + 1).ToString());
                }
            }

            if (Geist_Typ == "Ghul")
            {
                Debug.Log("Experte Ghul: " + DataToSave.Load("Experte_Ghul", "0"));
                if(ImPentaGefangen)
                {
                    if (int.Parse(DataToSave.Load("Experte_Ghul", "0")) < 30)
                    {
                        Debug.Log("Experte Ghul innerhalb 1: " + DataToSave.Load("Experte_Ghul", "0"));
                        int ArachneInt = int.Parse(DataToSave.Load("Experte_Ghul", "0"));
                        DataToSave.Save("Experte_Ghul", (ArachneInt + 1).ToString());
                        Debug.Log("Experte Ghul innerhalb 2: " + DataToSave.Load("Experte_Ghul", "0"));
                    }
                    else
                    {
                        Debug.Log("Experte Ghul: größer als 30");
                    }
                }
                else
                {
                    Debug.Log("Experte Ghul: nicht im Penta gefangen");
                }
                
                
            }
        }
    }

    [PunRPC]
    public void RPC_MitFlinteAngeschossen(int ArtDerMunition)
    {
        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: ArtDerMunition: " + ArtDerMunition);
        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: ImPentaGefangen: " + ImPentaGefangen);
        // Ammunition 0: vulnerable types play the hit, lose 50 aggro and 5 HP. Example: aggro 100
        // drops to 50, which ends a running hunt on the master's next tick.
        if (ArtDerMunition == 0)
        {
            if (MitFlinteVerletzbar == true)
            {
                Anim.SetTrigger("Hit");
                AggroLevel = AggroLevel - 50;
                Debug.Log("RPC_MitFlinteAngeschossen: MitFlinteVerletzbar = true. Abzug AggroLevel");
                angeschossen = false;
                HP = HP - 5;
            }
            else
            {
                Debug.Log("Schuss: Funktion RPC_MitFlinteAngeschossen. MitFlinteVerletzbar == false. Munitionsart: " + ArtDerMunition);
            }
        }

        if (ArtDerMunition == 1)
        {
            if (MitFlinteVerletzbar_Silber == true)
            {
                // Ammunition 1 on a type that dies after teleport: while a caught player is away
                // the hit costs half the full HP, otherwise only 10 aggro.
                if (TodFlinteNachTeleport)
                {
                    Anim.SetTrigger("Hit");
                    if (BereitsTeleportiert)
                    {
                        angeschossen = false;
                        // Example: HP_Voll 150 takes 75 per hit, so two hits reach 0; integer
                        // division rounds odd values down.
                        HP = HP - (HP_Voll / 2);
                        Debug.Log("Schuss: BereitsTeleportiert == true. Arachne ist korrekt teleportiert. Mit Silber angeschossen juhu! HP_Voll: " + HP_Voll + " " + "(HP - (HP_Voll / 2): " + (HP_Voll / 2) + ")");
                    }
                    else
                    {
                        angeschossen = false;
                        AggroLevel = AggroLevel - 10;
                        Debug.Log("Schuss: BereitsTeleportiert == false. Arachne ist nicht teleportiert! RPC_MitFlinteAngeschossen: Abzug AggroLevel");
                    }
                    
                }
                else
                {
                    Debug.Log("Schuss: RPC_MitFlinteAngeschossen: ImPentaGefangen: " + ImPentaGefangen);
                    Anim.SetTrigger("Hit");
                    // A trapped creature loses 50 HP and is freed, so every further HP hit needs a
                    // new trap; untrapped it loses 10 aggro.
                    if (ImPentaGefangen)
                    {
                        angeschossen = false;
                        HP = HP - 50;
                        ImPentaGefangen = false;
                        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: ImPentaGefangen: " + ImPentaGefangen);
                        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: Abzug HP");

                    }
                    else
                    {
                        angeschossen = false;
                        AggroLevel = AggroLevel - 10;
                        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: ImPentaGefangen: " + ImPentaGefangen);
                        Debug.Log("Schuss: RPC_MitFlinteAngeschossen: Abzug AggroLevel");
                    }
                }
                
            }
            else
            {
                Debug.Log("Schuss: Funktion RPC_MitFlinteAngeschossen. MitFlinteVerletzbar_Silber == false. Munitionsart: " + ArtDerMunition);
            }
            
        }

        // Cleared in every case, so the next shot can be sent even when this one did nothing.
        angeschossen = false;

    }

    public void MitMesserAbgestochen()
    {
        // Counts expert progress locally, capped at 30, then sends the stab to all clients. The
        // count happens even outside a hunt, when the RPC itself changes nothing.
        if (Geist_Typ == "Dschinn")
        {
            if(int.Parse(DataToSave.Load("Experte_Dschinn", "0")) < 30)
            {
                int DschinnInt = int.Parse(DataToSave.Load("Experte_Dschinn", "0"));
                
                    DataToSave.Save("Experte_Dschinn", (DschinnInt + 1).ToString());
                
            }
            
        }

        if (Geist_Typ == "Domowoj")
        {
            if (int.Parse(DataToSave.Load("Experte_Domowoj", "0")) < 30)
            {
                int DomowojInt = int.Parse(DataToSave.Load("Experte_Domowoj", "0"));
                
                    DataToSave.Save("Experte_Domowoj", (DomowojInt + 1).ToString());
                
            }
            
        }

        if (Geist_Typ == "Drak")
        {
            if (int.Parse(DataToSave.Load("Experte_Drak", "0")) < 30)
            {
                int DrakInt = int.Parse(DataToSave.Load("Experte_Drak", "0"));
                
                    DataToSave.Save("Experte_Drak", (DrakInt + 1).ToString());
                
            }
           
        }

        transform.GetComponent<PhotonView>().RPC("RPC_MitMesserAbgestochen", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_MitMesserAbgestochen()
    {
        // Stabs only count during a hunt. A Dschinn is finished outright, aggro and HP set to 0,
        // but only while a caught player is away; other types lose 50 HP. The master's next tick
        // sees HP at or below 0 and destroys the creature.
        if (JagdModus == true)
        {
            if (Geist_Typ == "Dschinn")
            {
                if (BereitsTeleportiert)
                {
                    Anim.SetTrigger("Hit");
                    AbgestochenMesser = false;
                    AggroLevel = 0;
                    HP = 0;
                }
                else
                {
                    AbgestochenMesser = false;
                }
            }
            else
            {
                Anim.SetTrigger("Hit");
                AbgestochenMesser = false;
                HP = HP - 50;
            }


        }
    }

    public void MitKatanaAbgestochen()
    {
        // Counts expert progress for Shojo and Yuki Onna locally, capped at 30, then sends the
        // hit.
        if (Geist_Typ == "Shojo")
        {
            if(int.Parse(DataToSave.Load("Experte_Shojo", "0")) < 30)
            {
                int ShojoInt = int.Parse(DataToSave.Load("Experte_Shojo", "0"));
                DataToSave.Save("Experte_Shojo", (ShojoInt + 1).ToString());
            }
            else
            {
                Debug.Log("ExpertenDebug: Shojo: ist bereits über 30!");
            }
            
        }
        else
        {
            Debug.Log("ExpertenDebug: Shojo: Geist_Typ ist kein Shojo!");
        }

        if (Geist_Typ == "Yuki Onna")
        {
            if(int.Parse(DataToSave.Load("Experte_YukiOnna", "0")) < 30)
            {
                int YukiOnnaInt = int.Parse(DataToSave.Load("Experte_YukiOnna", "0"));
                DataToSave.Save("Experte_YukiOnna", (YukiOnnaInt + 1).ToString());
            }
            
        }

        transform.GetComponent<PhotonView>().RPC("RPC_MitKatanaAbgestochen", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_MitKatanaAbgestochen()
    {
        // Only during a hunt, a katana hit costs 50 HP. Example: HP 150 at difficulty 2 needs
        // three hits.
        if (JagdModus == true)
        {
            Anim.SetTrigger("Hit");
            AbgestochenKatana = false;
            HP = HP - 50;
        }
    }

    public void MitWWBespritztFnkt()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_MitWWBespritztFnkt", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_MitWWBespritztFnkt()
    {
        // Only during a hunt, holy water removes 50 aggro and 5 HP. From the clamped 100 one
        // splash drops aggro to 50, which ends the hunt on the master's next tick.
        if (JagdModus == true)
        {
            Anim.SetTrigger("Hit");
            MitWWBespritzt = false;
            AggroLevel = AggroLevel - 50;
            HP = HP - 5;
        }
    }

    public void JagdViaServer(float AggroL, bool JaNein)
    {
        // Sends the hunt state and the door lock with the same bool, so doors lock when a hunt
        // starts and unlock when it ends. Only the master starts the cooldown after an end.
        transform.GetComponent<PhotonView>().RPC("RPC_JagdViaServer", RpcTarget.AllViaServer, AggroL, JaNein);
        transform.GetComponent<PhotonView>().RPC("RPC_Tür", RpcTarget.AllViaServer, JaNein);
        if(PhotonNetwork.IsMasterClient)
        {
            if(!JaNein)
            {
                // A running cooldown is stopped first, so two cooldowns never overlap.
                StopCoroutine("CoolDownJagd");
                StartCoroutine("CoolDownJagd");
            }
        }
    }

    [PunRPC]
    public void RPC_AussehenFormwandler(string Aussehen)
    {
        // Every outfit group is switched off first. Only a non-empty name then maps to a group
        // (outer index) and a model (inner index), switches all models off and the chosen one on,
        // and makes it Chosen_Aussehen and the source of Anim. A name that matches no case falls
        // back to group 0, model 0.
        Pool_Formwandler.transform.GetChild(0).gameObject.SetActive(false);
        Pool_Formwandler.transform.GetChild(1).gameObject.SetActive(false);
        Pool_Formwandler.transform.GetChild(2).gameObject.SetActive(false);
        Pool_Formwandler.transform.GetChild(3).gameObject.SetActive(false);
        Pool_Formwandler.transform.GetChild(4).gameObject.SetActive(false);
        Pool_Formwandler.transform.GetChild(5).gameObject.SetActive(false);
        int OuterPoolNR = 0;
        int InnerPoolNR = 0;
        if(Aussehen != "")
        {
            // Groups 1, 3 and 5 hold male outfits and take male screams; groups 0, 2 and 4 hold
            // female outfits. Example: "Abendkleid" is group 2, model 1, with female screams.
            if (Aussehen == "Hemd(blau)")
            {
                OuterPoolNR = 1;
                InnerPoolNR = 0;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Hemd(gestreift)")
            {
                OuterPoolNR = 1;
                InnerPoolNR = 1;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Jacke")
            {
                OuterPoolNR = 1;
                InnerPoolNR = 2;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Anzug")
            {
                OuterPoolNR = 1;
                InnerPoolNR = 3;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(schwarz)")
            {
                OuterPoolNR = 0;
                InnerPoolNR = 0;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Party-Outfit")
            {
                OuterPoolNR = 0;
                InnerPoolNR = 1;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Bikerjacke")
            {
                OuterPoolNR = 0;
                InnerPoolNR = 2;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(pink)")
            {
                OuterPoolNR = 0;
                InnerPoolNR = 3;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(grün)")
            {
                OuterPoolNR = 2;
                InnerPoolNR = 0;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Abendkleid")
            {
                OuterPoolNR = 2;
                InnerPoolNR = 1;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(weiß)")
            {
                OuterPoolNR = 2;
                InnerPoolNR = 2;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(leo)")
            {
                OuterPoolNR = 2;
                InnerPoolNR = 3;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Hemd(blau) 2")
            {
                OuterPoolNR = 3;
                InnerPoolNR = 0;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Anzug 2")
            {
                OuterPoolNR = 3;
                InnerPoolNR = 1;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Shirt")
            {
                OuterPoolNR = 3;
                InnerPoolNR = 2;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Hemd(gestreift) 2")
            {
                OuterPoolNR = 3;
                InnerPoolNR = 3;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(asymmetrisch)")
            {
                OuterPoolNR = 4;
                InnerPoolNR = 0;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Kleid(lila)")
            {
                OuterPoolNR = 4;
                InnerPoolNR = 1;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Top(Schmetterling)")
            {
                OuterPoolNR = 4;
                InnerPoolNR = 2;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Kleid(schwarzrot)")
            {
                OuterPoolNR = 4;
                InnerPoolNR = 3;
                Schreie = Schreie_W;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_W.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_W[RandomValue_Verbrennen];
            }
            if (Aussehen == "Jeansjacke")
            {
                OuterPoolNR = 5;
                InnerPoolNR = 0;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Anzug 3")
            {
                OuterPoolNR = 5;
                InnerPoolNR = 1;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Hemd(blau) 3")
            {
                OuterPoolNR = 5;
                InnerPoolNR = 2;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }
            if (Aussehen == "Hemd(gestreift) 3")
            {
                OuterPoolNR = 5;
                InnerPoolNR = 3;
                Schreie = Schreie_M;
                int RandomValue_Verbrennen = Random.Range(0, Verbrennen_Schreie_M.Count);
                VerbrennenSchreiObj.clip = Verbrennen_Schreie_M[RandomValue_Verbrennen];
            }


            Pool_Formwandler.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);

            Pool_Formwandler.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(false);

            Pool_Formwandler.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(2).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);

            Pool_Formwandler.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);

            Pool_Formwandler.transform.GetChild(4).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(4).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(4).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(4).transform.GetChild(3).gameObject.SetActive(false);

            Pool_Formwandler.transform.GetChild(5).transform.GetChild(0).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(5).transform.GetChild(1).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(5).transform.GetChild(2).gameObject.SetActive(false);
            Pool_Formwandler.transform.GetChild(5).transform.GetChild(3).gameObject.SetActive(false);


            // The group is switched on as well, because a child under an inactive parent stays
            // hidden.
            Chosen_Aussehen = Pool_Formwandler.transform.GetChild(OuterPoolNR).transform.GetChild(InnerPoolNR).gameObject;
            Pool_Formwandler.transform.GetChild(OuterPoolNR).gameObject.SetActive(true);
            Pool_Formwandler.transform.GetChild(OuterPoolNR).transform.GetChild(InnerPoolNR).gameObject.SetActive(true);
            Anim = Pool_Formwandler.transform.GetChild(OuterPoolNR).transform.GetChild(InnerPoolNR).transform.GetComponent<Animator>();
        }
    }

    public IEnumerator HostAussehenFormwandlerCoroutine()
    {
        // Master only: collects every player, one per frame, and keeps the one farthest from the
        // creature. That player's Steuerrung.Kleidung becomes the outfit every client shows.
        // Example: players at 4 and 12 units give the one at 12.
        yield return new WaitForEndOfFrame();
        if (PhotonNetwork.IsMasterClient)
        {
            string AussehenSpieler = "";
            GameObject[] SpielerOBJ = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject G in SpielerOBJ)
            {
                InFrageKommendeAussehen.Add(G);
                yield return new WaitForEndOfFrame();
            }
            float MaxAbstand = 0;
            if (InFrageKommendeAussehen.Count > 0)
            {
                foreach (GameObject G in InFrageKommendeAussehen)
                {
                    if (MaxAbstand < Vector3.Distance(G.transform.position, transform.position))
                    {
                        MaxAbstand = Vector3.Distance(G.transform.position, transform.position);
                        ErwählterSpielerAussehen = G;
                    }
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
                if (ErwählterSpielerAussehen != null)
                {
                    Formwandler_Aussehen_Kleidung = ErwählterSpielerAussehen.transform.GetComponent<Steuerrung>().Kleidung;
                    AussehenSpieler = Formwandler_Aussehen_Kleidung;
                    yield return new WaitForEndOfFrame();
                    transform.GetComponent<PhotonView>().RPC("RPC_AussehenFormwandler", RpcTarget.AllViaServer, AussehenSpieler);
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }
    public void HostAussehenFormwandler()
    {
        // The flag is set before the coroutine starts, so further hunt RPCs in the same hunt do
        // not start another one.
        Formwandler_Aussehen_Angepasst = true;
        StartCoroutine(HostAussehenFormwandlerCoroutine());
    }

    [PunRPC]
    public void RPC_JagdViaServer(float AggroL, bool JaNein)
    {
        // Every client takes the master's aggro and hunt flag. The master starts the Formwandler
        // outfit change once per hunt; Formwandler_Aussehen_Angepasst blocks repeats until the end
        // of the hunt clears it.
        Debug.Log("RPC: Geist: JagdViaServer: Aggrolevel: " + AggroL + " Bool: " + JaNein);
        if (JaNein == true)
        {
            AggroLevel = AggroL;
            JagdModus = true;
            if (PhotonNetwork.IsMasterClient)
            {
                if(Geist_Typ == "Formwandler" && !Formwandler_Aussehen_Angepasst)
                {
                    HostAussehenFormwandler();
                }
            }
            
        }
        else
        {
            AggroLevel = AggroL;
            JagdModus = false;
            if (PhotonNetwork.IsMasterClient)
            {
                if (Geist_Typ == "Formwandler" && Formwandler_Aussehen_Angepasst)
                {
                    Formwandler_Aussehen_Angepasst = false;
                }
            }
        }
    }

    [PunRPC]
    public void RPC_ZeigtBeweise()
    {
        // Set on every client once the master sees aggro reach BeweiseTrigger.
        ZeigtBeweise = true;
    }

    public IEnumerator JagdModusDauer()
    {
        // Limits a hunt. After 60 to 119 seconds it removes 20 to 49 aggro, which from the clamped
        // 100 leaves 51 to 80; unless something raises it back to 100, the next master tick ends
        // the hunt.
        int Zufall = UnityEngine.Random.Range(60, 120);
        Debug.Log("Jagddauer in Sekunden: " + Zufall);
        yield return new WaitForSeconds(Zufall);
        int AggroMinus = UnityEngine.Random.Range(20, 50);
        Debug.Log("Beende Jagd. Ziehe Aggro ab: " + AggroMinus);
        AggroLevel = AggroLevel - AggroMinus;
    }

    public void TeleportBackTot()
    {
        // Warps the creature back and returns the caught player. If the victim has a Tot object,
        // that object is moved back too; the teleport flag is then cleared on all clients and the
        // form restored.
        Agent.Warp(PreTeleportPos_Geist);
        TeleportierterSpieler.transform.GetComponent<Teleport>().TeleportAusTraumland(PreTeleportPos_Spieler);
        if(Opfer.transform.GetComponent<Spieler>().Tot != null)
        {
            TeleportierterSpieler.transform.GetComponent<Teleport>().TeleportTodObjekt(PreTeleportPos_Spieler);
        }
        transform.GetComponent<PhotonView>().RPC("RPC_BereitsTeleportiert_Bool_Sync", RpcTarget.AllViaServer, false);
        TeleportierterSpieler = null;
        if(ÄndertFormNachTeleport)
        {
            ÄndereFormNachTeleportFunktion(false);
        }
    }



    public void TeleportBack()
    {
        // Returns from a teleport only while a caught player is away and the creature is either
        // destroyed or no longer hunting, the same conditions under which the master queues
        // "TeleportBack".
        if (BereitsTeleportiert && Zerstört)
        {
            Agent.Warp(PreTeleportPos_Geist);
            TeleportierterSpieler.transform.GetComponent<Teleport>().TeleportAusTraumland(PreTeleportPos_Spieler);
            transform.GetComponent<PhotonView>().RPC("RPC_BereitsTeleportiert_Bool_Sync", RpcTarget.AllViaServer, false);
            if (TeleportierterSpieler.transform.GetComponent<Spieler>().Tot != null)
            {
                TeleportBackTot();
            }
            if (ÄndertFormNachTeleport)
            {
                ÄndereFormNachTeleportFunktion(false);
            }
        }
        else if (BereitsTeleportiert && JagdModus == false)
        {
            Agent.Warp(PreTeleportPos_Geist);
            TeleportierterSpieler.transform.GetComponent<Teleport>().TeleportAusTraumland(PreTeleportPos_Spieler);
            transform.GetComponent<PhotonView>().RPC("RPC_BereitsTeleportiert_Bool_Sync", RpcTarget.AllViaServer, false);
            if (TeleportierterSpieler.transform.GetComponent<Spieler>().Tot != null)
            {
                TeleportBackTot();
            }
            if (ÄndertFormNachTeleport)
            {
                ÄndereFormNachTeleportFunktion(false);
            }
        }
        if (ÄndertFormNachTeleport)
        {
            ÄndereFormNachTeleportFunktion(false);
        }
    }

    public IEnumerator WartenSekunden(int Sekunden)
    {
        // Renames the head from "Warten" to "WartenImGange" before the first yield, so the next
        // tick does not start a second wait. After the delay the head is removed if it is still
        // that entry.
        Jobs[0] = "WartenImGange";
        yield return new WaitForSeconds(Sekunden);
        if (Jobs.Count > 0)
        {
            if (Jobs[0] == "WartenImGange" && Jobs[0] == "WartenImGange")
            {
                Jobs.RemoveAt(0);
            }
        }
    }

    public void SichtbarMachen()
    {
        // Visibility is switched by RPC, so every client moves the body to the same layer.
        transform.GetComponent<PhotonView>().RPC("RPC_Geistsichtbar", RpcTarget.AllViaServer);
    }

    public void Unsichtbarmachen()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_Geistunsichtbar", RpcTarget.AllViaServer);
    }

    public void GeistAggroSteigerungRadio(int Bonus)
    {
        // The bonus is multiplied by the creature's own factor before sending. Example:
        // AggroZufallBonus 3 and Bonus 5 add 15 on the master.
        int Wert = AggroZufallBonus * Bonus;
        Debug.Log("Geist Jagd vor RPC erstelle Zufallswert für Aggro-Addition: " + AggroZufallBonus + " * " + Bonus + " = " + Wert);
        transform.GetComponent<PhotonView>().RPC("RPC_GeistAggroSteigerungRadio", RpcTarget.AllViaServer, Wert);
    }

    [PunRPC]
    public void RPC_GeistAggroSteigerungRadio(int Wert)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            Debug.Log("Geist Jagd steigere Aggro von " + AggroLevel + " zu " + (AggroLevel + Wert) + " (Bonus von " + Wert + ")");
            AggroLevel = AggroLevel + Wert;
        }
    }

    public IEnumerator WarteAufNeueAufgabe()
    {
        // Fallback for an empty queue: after 30 seconds, if the queue is still empty and no
        // animated attack runs, "NeuesZiel" is queued. WarteAufAufgabe stops the master from
        // starting a second wait in the meantime.
        if (Jobs.Count == 0 && !Zerstört)
        {
            WarteAufAufgabe = true;
            yield return new WaitForSeconds(30);
            if (Jobs.Count == 0 && !Zerstört)
            {
                if(!AnimiertAngriff)
                {
                    Jobs.Add("NeuesZiel");
                }
                WarteAufAufgabe = false;
            }
            else
            {
                WarteAufAufgabe = false;
            }
        }
        else
        {
            WarteAufAufgabe = false;
        }
    }

    [PunRPC]
    public void RPC_Sync_sichtbarBool(bool SichtbarBool)
    {
        // Mirrors the master's visibility, which UpdateNachXFrames then turns into layer changes
        // on each client.
        Sichtbar = SichtbarBool;
    }

    public void ZeigeEMFJetzt(int Dauer)
    {
        // Sends the EMF display to all clients, so the evidence shows everywhere for the same
        // length of time.
        transform.GetComponent<PhotonView>().RPC("RPC_ZeigeEMFJetzt", RpcTarget.AllViaServer, Dauer);
    }

    public IEnumerator ZeigeEMFJetzt_Fkt(int Dauer)
    {
        // Example: Dauer 10 shows EMF for 10 seconds and keeps it unavailable for 50 more, 60
        // seconds in all.
        EMF_Verfügbar = false;
        ZeigtEMF = true;
        yield return new WaitForSeconds(Dauer);
        ZeigtEMF = false;
        yield return new WaitForSeconds(Dauer*5);
        EMF_Verfügbar = true;
    }

    public IEnumerator NurEMFCoolDown(int Dauer)
    {
        // Cooldown without showing anything. Example: Dauer 8 gives 40 seconds without a new
        // attempt.
        EMF_Verfügbar = false;
        if(ZeigtEMF)
        {
            ZeigtEMF = false;
        }
        yield return new WaitForSeconds(Dauer*5);
        EMF_Verfügbar = true;
    }

    [PunRPC]
    public void RPC_ZeigeEMFJetzt(int Dauer)
    {
        StartCoroutine(ZeigeEMFJetzt_Fkt(Dauer));   
    }

    public IEnumerator Macht_Neues_Ziel()
    {
        // The goal is set before the first yield, so the tick that starts this coroutine already
        // has the new goal. After 60 to 119 seconds the flag clears and the next tick rolls again,
        // even if the goal was never reached.
        Macht_Ziel = UnityEngine.Random.Range(15, 80);

        int Dauer = UnityEngine.Random.Range(60, 120);
        yield return new WaitForSeconds(Dauer);
        Macht_NeuesZielGesetzt = false;
    }

    public IEnumerator CoolDownJagd()
    {
        // Waits in real time, so Time.timeScale does not stretch it: 60, 45 or 15 seconds by
        // difficulty. Any other difficulty gives a wait of 0.
        JagdCoolDown = true;
        int WarteZeit = 0;
        if (Schwierigkeitsgrad == 1)
        {
            WarteZeit = 60;
        }
        if (Schwierigkeitsgrad == 2)
        {
            WarteZeit = 45;
        }
        if (Schwierigkeitsgrad == 3)
        {
            WarteZeit = 15;
        }
        Debug.Log("Geist Jagd: Starte Cooldown von " + WarteZeit + " Sekunden");
        yield return new WaitForSecondsRealtime(WarteZeit);
        Debug.Log("Geist Jagd: Cooldown von " + WarteZeit + " Sekunden abgelaufen");
        JagdCoolDown = false;
    }

    void UpdateNachXFrames()
    {
        // Main tick, every tenth frame. The master first sets visibility, Macht and EMF. Every
        // client then handles names, orb, doors and the burning look. The master runs animator,
        // task queue, hunt switching, sensors, aggro growth and player recount. Finally every
        // client fills the fortschritt summary, matches the body layer to Sichtbar and refreshes
        // the movement style.
        if(AlleGemerktenPos.Count > 0)
        {
            // Markers destroyed elsewhere leave null entries; they are pruned before any index is
            // used.
            AlleGemerktenPos.RemoveAll(GameObject => GameObject == null);
        }

        if(PhotonNetwork.IsMasterClient)
        {
            if(!Zerstört)
            {
                // Visibility follows aggro: while it is at or above AbWannSichtbar the master
                // sends the state every tick, and when it drops only the change is sent. A
                // destroyed creature is always sent as visible.
                if(AggroLevel>=AbWannSichtbar)
                {
                    Sichtbar = true;
                    if (PhotonNetwork.IsMasterClient)
                    {
                        transform.GetComponent<PhotonView>().RPC("RPC_Sync_sichtbarBool", RpcTarget.AllViaServer, Sichtbar);
                    }
                    
                }
                else
                {
                    if(Sichtbar)
                    {
                        Sichtbar = false;
                        if (PhotonNetwork.IsMasterClient)
                        {
                            transform.GetComponent<PhotonView>().RPC("RPC_Sync_sichtbarBool", RpcTarget.AllViaServer, Sichtbar);
                        }
                    }
                    
                }
            }
            else
            {
                Sichtbar = true;
                if (PhotonNetwork.IsMasterClient)
                {
                    transform.GetComponent<PhotonView>().RPC("RPC_Sync_sichtbarBool", RpcTarget.AllViaServer, Sichtbar);
                }
            }
            



            if (!Zerstört)
            {
                // Example: goal 30 and Macht 31 add 31 to the budget and reset Macht to 0, and the
                // block below rolls a new goal in the same tick.
                if (Macht - Macht_Ziel >= 0)
                {
                    Macht_Verwendbar = Macht_Verwendbar + Macht;
                    Macht = 0;
                    // The running Macht_Neues_Ziel is stopped, so only the next one resets the flag.
                    StopCoroutine("Macht_Neues_Ziel");
                    Macht_NeuesZielGesetzt = false;
                }

                if (!Macht_NeuesZielGesetzt)
                {
                    Macht_NeuesZielGesetzt = true;
                    StartCoroutine("Macht_Neues_Ziel");
                }

                if(ZeigtBeweise)
                {
                    if (ReagiertAufEMF)
                    {
                        if (EMF_Verfügbar && !ZeigtEMF)
                        {
                            // About 75% of attempts are tried, for values above 0.25. If the
                            // budget covers the price, all clients show EMF for 5 to 19 seconds;
                            // otherwise, and after a failed roll, only a cooldown of five times
                            // that length runs.
                            if(UnityEngine.Random.value > 0.25)
                            {
                                if (Macht_Verwendbar >= Macht_Preis_EMF)
                                {
                                    EMF_Verfügbar = false;
                                    int ZeitEMF = UnityEngine.Random.Range(5, 20);
                                    ZeigeEMFJetzt(ZeitEMF);
                                    Macht_Verwendbar -= Macht_Preis_EMF;
                                }
                                else
                                {
                                    EMF_Verfügbar = false;
                                    int ZeitEMF = UnityEngine.Random.Range(5, 20);
                                    StartCoroutine(NurEMFCoolDown(ZeitEMF));
                                }
                            }    
                            else
                            {
                                EMF_Verfügbar = false;
                                int ZeitEMF = UnityEngine.Random.Range(5, 20);
                                StartCoroutine(NurEMFCoolDown(ZeitEMF));
                            }
                        }

                        // During a hunt, EMF-reacting types show EMF without pause and Macht is
                        // kept at 50 or more. When the hunt ends, a cooldown starts and the forced
                        // display ends.
                        if (ForceEMFDuringHunt && !ZeigtEMF)
                        {
                            ZeigtEMF = true;
                        }

                        if (JagdModus)
                        {
                            if (!ForceEMFDuringHunt)
                            {
                                ForceEMFDuringHunt = true;
                            }
                            if(Macht < 50)
                            {
                                Macht = 50;
                            }
                        }
                        else
                        {
                            if(ForceEMFDuringHunt)
                            {
                                EMF_Verfügbar = false;
                                int ZeitEMF = UnityEngine.Random.Range(5, 20);
                                StartCoroutine(NurEMFCoolDown(ZeitEMF));
                                ForceEMFDuringHunt = false;
                            }

                        }
                    }
                    
                }
                else
                {
                    // Before evidence starts, and after destruction, EMF is switched off.
                    if(ReagiertAufEMF)
                    {
                        if(ZeigtEMF)
                        {
                            ZeigtEMF = false;
                        }
                    }
                }
            }
            else
            {
                if(ReagiertAufEMF)
                {
                    if(ZeigtEMF)
                    {
                        ZeigtEMF = false;
                    }
                }
            }
        }
        
        
        if(Vorname != "" && Nachname != "")
        {
            // Both names hold text, so the name search is over.
            if(SucheNamenImGange)
            {
                SucheNamenImGange = false;
            }

            if(!SucheNamenAbgeschlossen)
            {
                SucheNamenAbgeschlossen = true;
            }
        }

        // Orb_aktiviert is set but never cleared in this class, so the orb loop starts once. Layer
        // 16 is reapplied whenever it differs, and destruction stops the loop and hides the orb.
        if (HatOrb)
        {
            if (!Zerstört)
            {
                if (!Orb_aktiviert)
                {
                    StartCoroutine("OrbFunktion");
                }
                if (Orb.layer != 16)
                {
                    Orb.layer = 16;
                }
            }
            else
            {
                if (Orb.activeSelf)
                {
                    Orb.SetActive(false);
                    StopCoroutine("OrbFunktion");
                }
            }
        }
        else
        {
            if (Orb.activeSelf)
            {
                Orb.SetActive(false);
            }
        }
        if (Eingangstüren.Length == 0)
        {
            Eingangstüren = GameObject.FindGameObjectsWithTag("EingangsTür");
        }

        if(Zerstört)
        {
            // On the first tick after destruction the "tot" animator bool is set and every
            // material of the chosen model's renderers is replaced by the fire set. The bool keeps
            // this from running twice.
            if(!Anim.GetBool("tot"))
            {
                Anim.SetBool("tot", true);
                OptikAlles = Chosen_Aussehen.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
                OptikAllesAndere = Chosen_Aussehen.transform.GetComponentsInChildren<MeshRenderer>();
                foreach (SkinnedMeshRenderer X in OptikAlles)
                {
                    X.materials = Feuer_Mat_Array;
                }
                if(OptikAllesAndere.Length != 0)
                {
                    foreach (MeshRenderer X in OptikAllesAndere)
                    {
                        X.materials = Feuer_Mat_Array;
                    }
                }
                
            }
            // Fire, stop and aggro −100 happen once. Once WarteDannGebrannt sets Gebrannt ten
            // seconds later, the fire is not switched on again here.
            if (!Feuer_obj.gameObject.activeSelf && !Gebrannt)
            {
                Feuer_obj.gameObject.SetActive(true);
                Agent.isStopped = true;
                Agent.ResetPath();
                AggroLevel = -100;
                StartCoroutine(WarteDannGebrannt());
            }
        }
        else
        {
            if (Feuer_obj.gameObject.activeSelf)
            {
                Feuer_obj.gameObject.SetActive(false);
            }
        }

        if(PhotonNetwork.IsMasterClient)
        {
            // The master drives walking and the trap pose on the animator; other clients only get
            // the triggers sent by RPC.
            if(Anim)
            {
                Anim.SetBool("Walk", Bewegung);
                if(ImPentaGefangen)
                {
                    if(!Anim.GetBool("GefangenPenta"))
                    {
                        Anim.SetBool("GefangenPenta", true);
                    }
                }
                else
                {
                    if (Anim.GetBool("GefangenPenta"))
                    {
                        Anim.SetBool("GefangenPenta", false);
                    }
                }
            }           
            Geschwindigkeit = Agent.velocity;
            // An empty queue on a living creature starts the 30-second fallback once.
            if(Jobs.Count == 0 && !Zerstört)
            {
                if(!WarteAufAufgabe)
                {
                    StartCoroutine(WarteAufNeueAufgabe());
                }
                
            }
            else
            {
                StopCoroutine(WarteAufNeueAufgabe());
            }

            // Both conditions queue a single "TeleportBack"; the Contains check keeps it from
            // being added twice.
            if (BereitsTeleportiert && Zerstört)
            {
                if(!Jobs.Contains("TeleportBack"))
                {
                    Jobs.Add("TeleportBack");
                }
            }
            if (BereitsTeleportiert && JagdModus == false)
            {
                if(!Jobs.Contains("TeleportBack"))
                {
                    Jobs.Add("TeleportBack");
                }
            } 

            // Any non-zero agent velocity counts as moving.
            if(Agent.velocity == new Vector3(0,0,0))
            {
                Bewegung = false;
            }
            else
            {
                Bewegung = true;
            }

            if (PhotonNetwork.IsMasterClient)
            {
                // Footsteps loop only while moving during a hunt and only when the audio source is
                // free, so they do not cut off a breath or scream. They stop only when the
                // footstep clip is the one playing.
                if (Bewegung && JagdModus)
                {
                    if (!GetComponent<AudioSource>().isPlaying)
                    {
                        GetComponent<AudioSource>().clip = SchritteGeist;
                        transform.GetComponent<PhotonView>().RPC("RPC_SchritteSound", RpcTarget.AllViaServer, true);
                    }
                }
                else
                {
                    if (GetComponent<AudioSource>().isPlaying)
                    {
                        if (GetComponent<AudioSource>().clip == SchritteGeist)
                        {
                            transform.GetComponent<PhotonView>().RPC("RPC_SchritteSound", RpcTarget.AllViaServer, false);
                        }
                    }
                }
            }
            

            if (AggroLevel >= 100)
            {
                // Hunt start needs aggro at 100 or more, no cooldown and a player inside. Aggro is
                // clamped to 100, doors lock, webs show and JagdModusDauer limits the hunt. A hunt
                // that no longer has anyone inside ends at once, and with nobody inside aggro
                // drops by 20 per tick.
                if (JagdCoolDown == false)
                {
                    AggroLevel = 100;
                    if (!JagdModus && SpielerImHaus)
                    {
                        //RPC JagdModus an
                        JagdViaServer(AggroLevel, true);
                        JagdModus = true;
                        if(Arachne_Spinnennetze.Count > 0)
                        {
                            transform.GetComponent<PhotonView>().RPC("RPC_SpinnennetzeSichtbar", RpcTarget.AllViaServer, true);
                        }
                        
                        StartCoroutine(JagdModusDauer());
                    }
                    if (JagdModus && !SpielerImHaus)
                    {
                        // RPC JagdModus aus
                        JagdViaServer(AggroLevel, false);
                        JagdModus = false;
                        SetzeOpfer(0);
                    }
                    if (!SpielerImHaus)
                    {
                        AggroLevel = AggroLevel - 20;
                    }
                }
                else
                {
                    // During the cooldown, aggro drops by 20 per tick outside a hunt, so it cannot
                    // stay at 100 waiting for the cooldown to end.
                    Debug.Log("Geist Jagd: Die Kreatur würde gerne eine Jagd starten, muss aber den Cooldown abwarten");
                    if (!JagdModus)
                    {
                        AggroLevel = AggroLevel - 20;
                    }

                }
            }
            else
            {
                // Aggro below 100 ends a running hunt: doors unlock, webs hide, the cooldown
                // starts through JagdViaServer, and the victim is cleared on all clients.
                if (JagdModus)
                {
                    JagdViaServer(AggroLevel, false);
                    JagdModus = false;
                    if (Arachne_Spinnennetze.Count > 0)
                    {
                        transform.GetComponent<PhotonView>().RPC("RPC_SpinnennetzeSichtbar", RpcTarget.AllViaServer, false);
                    }
                    SetzeOpfer(0);
                }
            }
            if (Agent.hasPath)
            {
                // Remaining distance minus stopping distance. It is 0 when the agent has no path.
                DistanzZuZiel = Agent.remainingDistance - Agent.stoppingDistance;
            }
            else
            {
                if(DistanzZuZiel > 0)
                {
                    DistanzZuZiel = 0;
                }
            }


            // The queue is worked only while no animated attack runs; each block checks that its
            // job is at the head.
            if(!AnimiertAngriff)
            {
                if (Jobs.Count > 0)
                {
                    // More than five entries means tasks are piling up; the queue restarts with a
                    // fresh target.
                    if (Jobs.Count > 5)
                    {
                    Jobs.Clear();
                    if(!AnimiertAngriff)
                    {
                        Jobs.Add("NeuesZiel");
                    }
                    }
                    // The job is removed at once, while the coroutine waits a second before adding
                    // "GeheZuZiel".
                    if (Jobs.Count > 0 && Jobs[0] == "NeuesZiel")
                    {
                        StartCoroutine(NeuesZielSuchen());
                        if (Jobs[0] == "NeuesZiel")
                        {
                            Jobs.RemoveAt(0);
                        }
                    }

                    // With a target, the walk starts and "GeheZuZielEingeleitet" is appended;
                    // without one, the job is just dropped.
                    if(Jobs.Count > 0 && Jobs[0] == "GeheZuZiel")
                    {
                        if(AktuellesZiel != null)
                        {
                            GoTo(AktuellesZiel.gameObject);
                            if (Jobs[0] == "GeheZuZiel")
                            {
                                Jobs.RemoveAt(0);
                            }
                        }
                        else
                        {
                            if (Jobs[0] == "GeheZuZiel")
                            {
                                Jobs.RemoveAt(0);
                            }
                        }
                        
                    }

                    //If DistanceCheck
                    if (Agent.hasPath)
                    {
                        // On arrival the target is forgotten, and the creature waits 2 to 9
                        // seconds ("Warten") before the next "NeuesZiel".
                        if (Jobs.Count > 0 && Jobs[0] == "GeheZuZielEingeleitet")
                        {
                            if (Agent.remainingDistance <= Agent.stoppingDistance)
                            {
                                AktuellesZiel = null;
                                if (Jobs.Count > 0 && Jobs[0] == "GeheZuZielEingeleitet")
                                {
                                    Jobs.RemoveAt(0);
                                }
                                Agent.ResetPath();
                                Jobs.Add("Warten");
                                Jobs.Add("NeuesZiel");

                            }
                        }
                    }

                    // The path to the noise is rebuilt every tick. Once within stopping distance,
                    // a new target is queued and the job removed.
                    if (Jobs.Count > 0 && Jobs[0] == "UntersucheGeräusch")
                    {
                        AktuellesZiel = null;
                        Agent.ResetPath();
                        Agent.SetDestination(QuelleGeräusch);
                        if (Agent.remainingDistance <= Agent.stoppingDistance)
                        {
                            Agent.ResetPath();
                            Jobs.Add("NeuesZiel");
                            if (Jobs.Count > 0 && Jobs[0] == "UntersucheGeräusch")
                            {
                                Jobs.RemoveAt(0);
                            }
                        }
                    }

                    if (Jobs.Count > 0 && Jobs[0] == "Warten")
                    {
                        // The wait length is rolled as an int, 2 to 9 seconds.
                        int WarteZeit = UnityEngine.Random.Range(2, 10);
                        StartCoroutine(WartenSekunden(WarteZeit));
                    }

                    // Chase: the destination follows the seen player. Within stopping distance and
                    // 3 units of a player target this counts as a catch, handled by
                    // SpielerErwischtFkt. Example: at 2.5 units, 2.5 − 3 ≤ 0 gives a catch.
                    if (Jobs.Count > 0 && Jobs[0] == "VerfolgeSpieler")
                    {
                        if (GesehenerSpieler != null)
                        {
                            Agent.SetDestination(GesehenerSpieler.transform.position);
                        }

                        if (Agent.remainingDistance <= Agent.stoppingDistance)
                        {
                            if (AktuellesZiel != null)
                            {
                                if (AktuellesZiel.gameObject.tag == "Player")
                                {
                                    if (Vector3.Distance(transform.position, AktuellesZiel.transform.position) - 3 <= 0)
                                    {
                                        SpielerInReichweite = true;
                                        SpielerErwischtFkt();
                                    }
                                    else
                                    {
                                        SpielerInReichweite = false;
                                    }
                                }
                                else
                                {
                                    SpielerInReichweite = false;
                                }
                            }
                            else
                            {
                                SpielerInReichweite = false;
                            }
                        }
                        else
                        {
                            SpielerInReichweite = false;
                        }
                    }

                    if (Jobs.Count > 0 && Jobs[0] == "GeheZurLetztenSpielerPos")
                    {
                        // Walks to the newest marker once the agent has no path. A null newest
                        // entry is dropped, and with no markers left a new target is queued.
                        if (!Agent.hasPath)
                        {
                            if (AlleGemerktenPos.Count > 0)
                            {
                                if (AlleGemerktenPos[AlleGemerktenPos.Count - 1] != null)
                                {
                                    Agent.SetDestination(AlleGemerktenPos[AlleGemerktenPos.Count - 1].transform.position);
                                }
                                else
                                {
                                    AlleGemerktenPos.RemoveAt(AlleGemerktenPos.Count - 1);
                                }
                            }
                            else
                            {
                                Jobs.Add("NeuesZiel");
                                if (Jobs.Count > 0 && Jobs[0] == "GeheZurLetztenSpielerPos")
                                {
                                    Jobs.RemoveAt(0);
                                }
                            }
                        }

                    }

                    if (Jobs.Count > 0 && Jobs[0] == "TeleportBack")
                    {
                        // The return runs once, and its head entry is then removed.
                        TeleportBack();
                        if (Jobs.Count > 0 && Jobs[0] == "TeleportBack")
                        {
                            Jobs.RemoveAt(0);
                        }
                    }

                    
                    if (Agent.hasPath)
                    {
                        // On reaching the newest marker, the job is popped, the marker destroyed
                        // and the remaining markers copied. Example: with three markers, the
                        // newest is reached and destroyed, two remain, and the job is queued again
                        // for the next newest.
                        if (Jobs.Count > 0 && Jobs[0] == "GeheZurLetztenSpielerPos")
                        {
                            if (Agent.remainingDistance <= Agent.stoppingDistance)
                            {
                                if (Jobs.Count > 0 && Jobs[0] == "GeheZurLetztenSpielerPos")
                                {
                                    Jobs.RemoveAt(0);
                                }

                                GameObject Letzte = AlleGemerktenPos[AlleGemerktenPos.Count - 1];
                                AlleGemerktenPos.RemoveAt(AlleGemerktenPos.Count - 1);
                                Destroy(Letzte);

                                // A copy, so the two lists stay apart.
                                LetzteBekanntePositionenSpieler = new List<GameObject>(AlleGemerktenPos);

                                AktuellesZiel = null;
                                Agent.ResetPath();

                                if (AlleGemerktenPos.Count > 0)
                                {
                                    Jobs.Add("GeheZurLetztenSpielerPos");
                                }
                                else
                                {
                                    Jobs.Add("NeuesZiel");
                                }
                            }
                        } 
                    }
                }

                // Outside a hunt, chase and marker jobs are replaced by a new target.
                if (!JagdModus)
                {
                    if (Jobs.Contains("GeheZurLetztenSpielerPos") || Jobs.Contains("VerfolgeSpieler"))
                    {
                        Jobs.Clear();
                        AktuellesZiel = null;
                        Agent.ResetPath();
                        Jobs.Add("NeuesZiel");
                    }
                }
                // In a hunt with markers left, any other work is replaced by walking to the newest
                // marker unless a chase or marker job is already queued.
                if (JagdModus)
                {
                    if(AlleGemerktenPos.Count > 0)
                    {
                        if (!Jobs.Contains("GeheZurLetztenSpielerPos") && !Jobs.Contains("VerfolgeSpieler"))
                        {
                            Jobs.Clear();
                            AktuellesZiel = null;
                            Agent.ResetPath();
                            Jobs.Add("GeheZurLetztenSpielerPos");
                        }
                    }
                }

            }
                
                





            // Hearing during a hunt: a living player's loudness object queues one noise check
            // toward its position, unless a chase or a noise check is already queued.
            if (Ohren.GetNearest() != null && !Zerstört)
            {
                GehörterSpieler = Ohren.GetNearest().gameObject;
                if(GehörterSpieler.gameObject.name == "LautheitOBJ")
                {
                    if (!Zerstört && JagdModus && !GehörterSpieler.transform.parent.transform.GetComponent<Spieler>().gestorben)
                    {
                        if(!Jobs.Contains("VerfolgeSpieler") && !Jobs.Contains("UntersucheGeräusch"))
                        {
                            QuelleGeräusch = GehörterSpieler.transform.position;
                            Jobs.Add("UntersucheGeräusch");
                        }
                    }
                }
            }


            // Sight: the nearest detection counts, and a player is looked up by tag. Each living
            // player in view updates the last seen player, may leave a marker, and sets the sight
            // boost.
            if (sensor.GetNearest() != null && !Zerstört)
            {
                Gefunden = sensor.GetNearest();
                GesehenerSpielerSensor = sensor.GetNearestByTag("Player");
                if (GesehenerSpielerSensor != null)
                {
                    if (GesehenerSpielerSensor.gameObject.tag == "Player" || GesehenerSpielerSensor.gameObject.name == "LautheitOBJ")
                    {
                        if (!GesehenerSpielerSensor.gameObject.transform.GetComponent<Spieler>().gestorben)
                        {
                            if (ZuletztGesehenerSpieler != GesehenerSpielerSensor.gameObject)
                            {
                                ZuletztGesehenerSpieler = GesehenerSpielerSensor.gameObject;
                            }

                            if(!MerkePosSpielerImGange)
                            {
                                MerkePosSpieler(GesehenerSpielerSensor.gameObject);
                            }

                            if (GeistSiehtSpieler == false)
                            {
                                GeistSiehtSpieler = true;
                            }


                            // During a hunt the switch below sets the new player and victim.
                            if (GesehenerSpieler != GesehenerSpielerSensor.gameObject && !JagdModus)
                            {
                                GesehenerSpieler = GesehenerSpielerSensor.gameObject;
                            }

                            AggroBoostBeiSicht = AggroBoostBeiSichtStart;

                            // Screaming types that already show evidence try a scream on each
                            // sighting; Schrei_Funktion applies its own gates.
                            if (Schreit && ZeigtBeweise)
                            {
                                Schrei_Funktion();
                            }
                            

                            // A newly seen player replaces the victim on all clients, and the
                            // queue is reset to a chase. The same player is only chased again if
                            // no chase job is queued.
                            if (JagdModus && !GesehenerSpielerSensor.gameObject.transform.GetComponent<Spieler>().gestorben)
                            {
                                if (GesehenerSpieler != GesehenerSpielerSensor.gameObject)
                                {
                                    GesehenerSpieler = GesehenerSpielerSensor.gameObject;
                                    SetzeOpfer(GesehenerSpielerSensor.transform.GetComponent<PhotonView>().ViewID);
                                    Jobs.Clear();
                                    Agent.ResetPath();
                                    Jobs.Add("VerfolgeSpieler");
                                }
                                else
                                {
                                    if (!Jobs.Contains("VerfolgeSpieler"))
                                    {
                                        SetzeOpfer(GesehenerSpielerSensor.transform.GetComponent<PhotonView>().ViewID);
                                        Jobs.Clear();
                                        Agent.ResetPath();
                                        Jobs.Add("VerfolgeSpieler");
                                    }
                                    
                                }
                            }
                        }
                    }
                        
                }
                else
                {
                    // A sensor hit without any player ends sight. A running chase turns into
                    // walking to the markers during a hunt, or into a new target otherwise.
                    GeistSiehtSpieler = false;
                    GesehenerSpieler = null;
                    if(Jobs.Contains("VerfolgeSpieler"))
                    {
                        Jobs.Clear();
                        Agent.ResetPath();
                        if(JagdModus)
                        {
                            Jobs.Add("GeheZurLetztenSpielerPos");
                        }
                        else
                        {
                            Jobs.Add("NeuesZiel");
                        }
                    }
                }

                if(sensor.GetDetectedByName("Penta").Count > 0)
                {
                    // A random one of the seen pentagrams is activated, for types that see chalk,
                    // if it is neither used up nor active.
                    var obj = sensor.GetDetectedByName("Penta")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("Penta").Count)];
                    if (!obj.transform.parent.transform.GetComponent<Pentagram>().verbraucht && !obj.transform.parent.transform.GetComponent<Pentagram>().PentaAktiv && SiehtKreide)
                    {
                        obj.transform.parent.transform.GetComponent<Pentagram>().AktivierePenta();
                    }
                    
                }

                
                if (sensor.GetDetectedByName("Kreuz").Count > 0 && ReagiertAufKreuz && ZeigtBeweise)
                {
                    // A random seen cross is turned once the creature shows evidence and can pay,
                    // if that cross has not been used; the fear event adds 20.
                    var obj = sensor.GetDetectedByName("Kreuz")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("Kreuz").Count)];
                    if(Macht_Verwendbar >= Macht_Preis_KreuzDrehen)
                    {
                        if (!obj.transform.parent.transform.GetComponent<Kruzefix>().BereitsBenutzt)
                        {
                            obj.transform.parent.transform.GetComponent<Kruzefix>().KreuzDrehen();
                            Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_KreuzDrehen;
                            Start_SpookyEvent(20);
                        }
                    }
                    
                }
                

                if (sensor.GetDetectedByName("WurfGegenstand_Kugel").Count > 0)
                {
                    // Throwing types either throw a random available object, with a 50% roll and
                    // enough budget, or else start the object's cooldown. A successful throw also
                    // starts that cooldown and adds fear 5.
                    var obj = sensor.GetDetectedByName("WurfGegenstand_Kugel")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("WurfGegenstand_Kugel").Count)];
                    if (KannGegenständeWerfen)
                    {
                        if(obj.transform.parent.transform.GetComponent<Gegenstand_Geist>().verfügbar)
                        {
                            if(UnityEngine.Random.value > 0.5)
                            {
                                if(Macht_Verwendbar >= Macht_Preis_WurfGegenstand)
                                {
                                    obj.transform.parent.transform.GetComponent<Gegenstand_Geist>().Geistwirft(this.transform.position);
                                    StartCoroutine(obj.transform.parent.transform.GetComponent<Gegenstand_Geist>().CoolDown());
                                    Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_WurfGegenstand;
                                    Start_SpookyEvent(5);
                                }
                            }
                            else
                            {
                                if (obj.transform.parent.transform.GetComponent<Gegenstand_Geist>().verfügbar)
                                {
                                    StartCoroutine(obj.transform.parent.transform.GetComponent<Gegenstand_Geist>().CoolDown());
                                }
                            }
                            
                        }
                    }
                }

                if (sensor.GetDetectedByName("SchalterGeist").Count > 0)
                {
                    // Switch tricks follow one pattern: a random seen switch, a 50% roll, and on
                    // success the action if the budget allows; on a failed roll only the switch's
                    // cooldown starts.
                    if (SchaltetLichtAus)
                    {
                        var obj = sensor.GetDetectedByName("SchalterGeist")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("SchalterGeist").Count)];
                        if (obj.transform.GetComponent<Lichtschalter>().Verfügbar)
                        {
                            if (UnityEngine.Random.value > 0.5)
                            {
                                if (Macht_Verwendbar >= Macht_Preis_LichtSchalter)
                                {
                                    obj.transform.GetComponent<Lichtschalter>().LichtBenutzen();
                                    Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_LichtSchalter;
                                    Start_SpookyEvent(10);
                                }
                            }
                            else
                            {
                                obj.transform.GetComponent<Lichtschalter>().CoolDownStarten();
                            }
                        }
                    }

                    if(ZerstoertLampen)
                    {
                        // Lamp breaking picks its own random switch, which may differ from the one
                        // above. Only a lit lamp is considered; both a break and a failed roll
                        // start the 60-second lamp cooldown, and a break adds fear 20.
                        var obj = sensor.GetDetectedByName("SchalterGeist")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("SchalterGeist").Count)];
                        if (!CoolDown_ZerstoertLampen)
                        {
                            if (obj.transform.GetComponent<Lichtschalter>().Lichtan)
                            {
                                if (UnityEngine.Random.value > 0.5)
                                {
                                    if (Macht_Verwendbar >= Macht_Preis_LightBreak)
                                    {
                                        obj.transform.GetComponent<Lichtschalter>().Break_Light();
                                        StartCoroutine(Cooldown_ZerstoereLampen_Starten());
                                        Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_LightBreak;
                                        Start_SpookyEvent(20);
                                    }
                                }
                                else
                                {
                                    StartCoroutine(Cooldown_ZerstoereLampen_Starten());
                                }
                            }
                            
                        }
                    }
                    
                }

                if (sensor.GetDetectedByName("SchalterGeistTV").Count > 0)
                {
                    if (SchaltetTVan)
                    {
                        // TV switches use the same Lichtschalter component and pattern, with their
                        // own price.
                        var obj = sensor.GetDetectedByName("SchalterGeistTV")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("SchalterGeistTV").Count)];
                        if (obj.transform.GetComponent<Lichtschalter>().Verfügbar)
                        {
                            if (UnityEngine.Random.value > 0.5)
                            {
                                if (Macht_Verwendbar >= Macht_Preis_TV)
                                {
                                    obj.transform.GetComponent<Lichtschalter>().LichtBenutzen();
                                    Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_TV;
                                    Start_SpookyEvent(10);
                                }
                            }
                            else
                            {
                                obj.transform.GetComponent<Lichtschalter>().CoolDownStarten();
                            }
                        }
                    }
                }

                if (sensor.GetDetectedByName("Knock").Count > 0 && ReagiertAufKlopf)
                {
                    // Knocks use the Klopfen component with the same roll, price and cooldown
                    // pattern.
                    var obj = sensor.GetDetectedByName("Knock")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("Knock").Count)];
                    if (obj.transform.GetComponent<Klopfen>().Verfügbar)
                    {
                        if (UnityEngine.Random.value > 0.5)
                        {
                            if (Macht_Verwendbar >= Macht_Preis_Klopfen)
                            {
                                obj.transform.GetComponent<Klopfen>().SpieleKlopfen();
                                Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_Klopfen;
                                Start_SpookyEvent(10);
                            }
                        }
                        else
                        {
                            obj.transform.GetComponent<Klopfen>().CoolDownStarten();
                        }
                    }
                }



                // SchalterGeistSicherung
                if (sensor.GetDetectedByName("SchalterGeistSicherung").Count > 0)
                {
                    if (SchaltetSicherungAus)
                    {
                        var obj = sensor.GetDetectedByName("SchalterGeistSicherung")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("SchalterGeistSicherung").Count)];
                        // The creature only puts the fuse out; one that is out stays so until a
                        // player switches it on.
                        if (obj.transform.parent.transform.parent.transform.GetComponent<Sicherung>().Verfügbar && obj.transform.parent.transform.parent.transform.GetComponent<Sicherung>().SicherungAn)
                        {
                            // Half the rolls switch the fuse off when the budget allows; the other
                            // half only start the fuse's cooldown.
                            if (UnityEngine.Random.value > 0.5)
                            {
                                if (Macht_Verwendbar >= Macht_Preis_Sicherung)
                                {
                                    obj.transform.parent.transform.parent.transform.GetComponent<Sicherung>().SicherungBenutzen();
                                    Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_Sicherung;
                                    Start_SpookyEvent(10);
                                }
                            }
                            else
                            {
                                obj.transform.parent.transform.parent.transform.GetComponent<Sicherung>().CoolDownStarten();
                               
                            }
                        }
                    }
                }


                if (sensor.GetDetectedByName("Schrift").Count > 0 && ReagiertAufWand_Blut && ZeigtBeweise)
                {
                    // Wall writing needs evidence and a trait flag. With a 50% roll, an unwritten,
                    // available wall is written with one random line from each list and a random
                    // player's name, up to four walls; on a failed roll an unwritten wall only
                    // starts its cooldown.
                    var obj = sensor.GetDetectedByName("Schrift")[UnityEngine.Random.Range(0, sensor.GetDetectedByName("Schrift").Count)];
                    if (UnityEngine.Random.value > 0.5)
                    {
                        if(WandBlutBereitsGenutzt.Count < 4)
                        {
                            if(!obj.transform.parent.transform.GetComponent<MeshRenderer>().enabled)
                            {
                                if (obj.transform.GetComponent<WandSchrift>().Verfügbar)
                                {
                                    if(Macht_Verwendbar >= Macht_Preis_BlutSchrift)
                                    {
                                        // The name is taken from all objects tagged "Player",
                                        // alive or not.
                                        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
                                        int Zufall1 = UnityEngine.Random.Range(0, AlleSpieler.Length);
                                        string Spielername = AlleSpieler[Zufall1].transform.GetComponent<Spieler>().Spielername;
                                        obj.transform.parent.transform.GetComponent<MeshRenderer>().enabled = true;
                                        string Random_Text_1 = Wand_Texte_1[UnityEngine.Random.Range(0, Wand_Texte_1.Count)];
                                        string Random_Text_2 = Wand_Texte_2[UnityEngine.Random.Range(0, Wand_Texte_2.Count)];
                                        obj.transform.GetComponent<WandSchrift>().Wand_Text_1 = Random_Text_1;
                                        obj.transform.GetComponent<WandSchrift>().Wand_Text_2 = Random_Text_2;
                                        obj.transform.GetComponent<WandSchrift>().Spielername = Spielername;
                                        obj.transform.GetComponent<WandSchrift>().WriteText();
                                        WandBlutBereitsGenutzt.Add(obj.gameObject);
                                        Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_BlutSchrift;
                                        Start_SpookyEvent(10);
                                    }                              
                                }
                            }    
                        }
                    }
                    else
                    {
                        if(!obj.transform.parent.transform.GetComponent<MeshRenderer>().enabled)
                        {
                            //CoolDown
                            obj.transform.GetComponent<WandSchrift>().CoolDownStarten();
                        }
                        
                    }
                }
            }
            else
            {
                // With no detection at all, sight ends and the boost falls back to 1.
                AggroBoostBeiSicht = 1;
                GeistSiehtSpieler = false;
                GesehenerSpieler = null;
            }

            // Aggro never stays negative on the master; hits and hunt ends can push it below 0
            // before this clamp.
            if (AggroLevel < 0)
            {
                AggroLevel = 0;
            }



            if (SpielerImHausNachgucken)
            {
                // Recount: a living player inside counts 1 and is added to the synced list if
                // missing; a dead player or one outside counts 0 and is removed. Example: three
                // players, one dead inside and one in "Draußen", give a count of 1.
                AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
                SpielerImHausCount = 0;
                foreach (GameObject Spieler in AlleSpieler)
                {
                    if (!Spieler.transform.GetComponent<Spieler>().gestorben)
                    {
                        if (Spieler.transform.GetComponent<Spieler>().Raum != "" && Spieler.transform.GetComponent<Spieler>().Raum != "Draußen")
                        {
                            Spieler.transform.GetComponent<Spieler>().SpielerimHaus = 1;

                            if (!AlleSpielerImHaus.Contains(Spieler.transform.GetComponent<PhotonView>().ViewID.ToString()))
                            {
                                SpielerListe(true, Spieler);
                            }
                            SpielerImHausCount = SpielerImHausCount + Spieler.transform.GetComponent<Spieler>().SpielerimHaus;
                        }
                    }
                    if (Spieler.transform.GetComponent<Spieler>().gestorben || Spieler.transform.GetComponent<Spieler>().Raum == "" || Spieler.transform.GetComponent<Spieler>().Raum == "Draußen")
                    {
                        Spieler.transform.GetComponent<Spieler>().SpielerimHaus = 0;
                        if (AlleSpielerImHaus.Contains(Spieler.transform.GetComponent<PhotonView>().ViewID.ToString()))
                        {
                            SpielerListe(false, Spieler);
                        }
                        SpielerImHausCount = SpielerImHausCount + Spieler.transform.GetComponent<Spieler>().SpielerimHaus;
                    }
                }
                SpielerImHausNachgucken = false;
                if (SpielerImHausCount != 0)
                {
                    SpielerImHaus = true;
                }
                else
                {
                    SpielerImHaus = false;
                }
            }

            if (SpielerImHaus)
            {
                if (!Zerstört)
                {
                    // Growth per tick while players are inside. Example: boost 1.1, difficulty 2,
                    // force 1, bonus 3: (3.1 / 10) × 1 × 3 / 50 / 2 = 0.0093 aggro, and with no
                    // artefacts Macht grows by (0.0186) × 1 / 2 = 0.0093 as well.
                    AggroLevel = AggroLevel + ((AggroBoostBeiSicht + Schwierigkeitsgrad) / 10) * ForceAggroLevel * AggroZufallBonus / 50 / 2;
                    Debug.Log("Geist normale Aggroberechnung: " + AggroLevel);
                    Macht = Macht + (((AggroBoostBeiSicht + Schwierigkeitsgrad) / 10) * ForceAggroLevel * AggroZufallBonus / 50) * (Artefakte_aktiv + 1) / 2;
                }
                
            }
            if(!Zerstört)
            {
                // While the creature is alive, Macht stays between 0 and 100.
                if (Macht > 100)
                {
                    Macht = 100;
                }
            }

            if(!Zerstört)
            {
                if (Macht < 0)
                {
                    Macht = 0;
                }
            }

            // A destroyed creature keeps aggro at 0, below BeweiseTrigger 200, so evidence does
            // not restart.
            if (Zerstört)
            {
                AggroLevel = 0;
            }

            // The master sends the evidence RPC while evidence is still off; it may send again on
            // later ticks until the RPC arrives.
            if (AggroLevel >= BeweiseTrigger && ZeigtBeweise == false)
            {
                if (PhotonNetwork.IsMasterClient)
                {
                    transform.GetComponent<PhotonView>().RPC("RPC_ZeigtBeweise", RpcTarget.AllViaServer);
                }
            }

            // HP at or below 0 destroys the creature once; Zerstört keeps this from repeating.
            if (HP <= 0 && !Zerstört)
            {
                Angezündet();
            }


            // SofortAggroBeiSicht forces aggro to 100 and the sight boost to 500 every tick;
            // clearing it restores the boost from AggroZwischenSpeicher.
            if (SofortAggroBeiSicht)
            {
                AggroBoostBeiSichtStart = 500;
                AggroLevel = 100;
            }
            else
            {
                AggroBoostBeiSichtStart = AggroZwischenSpeicher;
            }
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            // Filled once, on any client, after names, type and the master's sync have all
            // arrived. Schwierigkeitsgrad is turned into text and parsed, so 2 becomes "2" and
            // then 2, and mapped to a label.
            if (!GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().GeistInfoVomGeistErhalten)
            {
                if (VornameErhalten && NachnameErhalten)
                {
                    if (Geist_Typ != "xxx")
                    {
                        if(SonstigeGeistEigenschaftenVomHostErhalten)
                        {
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Aggro = AggroLevel.ToString("F2");
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Bewegung = ZeitMax.ToString();
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Schwierigkeit_Int = int.Parse(Schwierigkeitsgrad.ToString());
                            
                            if (Schwierigkeitsgrad == 1)
                            {
                                GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Schwirigkeit = "Rookie";
                            }

                            if (Schwierigkeitsgrad == 2)
                            {
                                GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Schwirigkeit = "Jäger";
                            }
                            if (Schwierigkeitsgrad == 3)
                            {
                                GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Schwirigkeit = "Winchester";
                            }
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Typ = Geist_Typ;
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Typ_Int = Geist_Typ_Int;
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Geist_Name = Vorname + " " + Nachname;
                            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().GeistInfoVomGeistErhalten = true;
                        }
                        
                    }
                }
            }
        }



        // Each client compares the body layer with Sichtbar and sends the matching RPC when they
        // differ. Until it arrives, later ticks may send it again.
        if (Sichtbar)
        {
            if (Außen.gameObject.layer != 14)
            {
                //RPC Sichtbar
                SichtbarMachen();
            }
        }
        else
        {
            if (Außen.gameObject.layer != 15)
            {
                //RPC Unsichtbar
                Unsichtbarmachen();
            }
        }

        // Keeps BewegungsArt in step with the synced ZufallBewegung once the list has entries.
        if (BewegungsArten.Count != 0)
        {
            if (BewegungsArt != BewegungsArten[ZufallBewegung])
            {
                BewegungsArt = BewegungsArten[ZufallBewegung];
            }
        }
    }



    private void Update()
    {
        // Runs the main tick on every tenth frame only, so all times counted in ticks depend on
        // the frame rate.
        if ((Time.frameCount % 10 == 0))
        {
            UpdateNachXFrames();
        }
    }

    public IEnumerator Cooldown_ZerstoereLampen_Starten()
    {
        // Blocks lamp breaking for Dauer_CoolDown_ZerstoertLampen seconds.
        CoolDown_ZerstoertLampen = true;
        yield return new WaitForSeconds(Dauer_CoolDown_ZerstoertLampen);
        CoolDown_ZerstoertLampen = false;

    }



    [PunRPC]
    public void RPC_SchritteSound(bool aktiv)
    {

        // Starts the footstep clip as a loop on every client, or stops the loop and the source.
        if (aktiv == true)
        {
            GetComponent<AudioSource>().clip = SchritteGeist;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
        }

        if (aktiv == false)
        {
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Stop();
        }

    }

    [PunRPC]
    public void RPC_SpielerListe(bool Aktion, string SpielerID)
    {
        // IDs are strings, so Remove finds the entry by value.
        if (Aktion)
        {
            AlleSpielerImHaus.Add(SpielerID);
        }
        else
        {
            if (!Aktion)
            {
                AlleSpielerImHaus.Remove(SpielerID);
            }
        }
    }

    public void SpielerListe(bool Aktion, GameObject SpielerOBJ)
    {
        // Sends the player's view ID as text, the form AlleSpielerImHaus stores.
        transform.GetComponent<PhotonView>().RPC("RPC_SpielerListe", RpcTarget.AllViaServer, Aktion, SpielerOBJ.transform.GetComponent<PhotonView>().ViewID.ToString());
    }

    [PunRPC]
    public void RPC_Exorzismus(int Stufe_Soll)
    {
        // Every client records the stage. At stage 4 each client calls Angezündet, so each one
        // sends the destroy RPC.
        if(Exorzismus_Stufe != Stufe_Soll)
        {
            Exorzismus_Stufe = Stufe_Soll;
        }

        if(Stufe_Soll == 4)
        {
            Angezündet();
        }
    }

    public void Exorzismus(int Stufe_Soll)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_Exorzismus", RpcTarget.AllViaServer, Stufe_Soll);
    }

    public IEnumerator WarteDannGebrannt()
    {
        // Marks the burning as done ten seconds after it started.
        yield return new WaitForSeconds(10);
        Gebrannt = true;
    }

    public IEnumerator SpielerDamage()
    {
        // Waits one frame, then confirms the catch before hitting: the head job must be a chase of
        // a player target within 3 units.
        yield return new WaitForEndOfFrame();
        if (Jobs.Count > 0)
        {
            if (Jobs[0] == "VerfolgeSpieler")
            {
                if (AktuellesZiel.gameObject.tag == "Player")
                {
                    if (Vector3.Distance(this.transform.position, AktuellesZiel.transform.position) - 3 <= 0)
                    {
                        SpielerInReichweite = true;
                    }
                    else
                    {
                        SpielerInReichweite = false;
                    }
                }
                else
                {
                    SpielerInReichweite = false;
                }
            }
            else
            {
                SpielerInReichweite = false;
            }
        }
        else
        {
            SpielerInReichweite = false;
        }


        if (SpielerInReichweite)
        {
            
            // The Ghul drains the victim: its HP grows by the victim's HP, capped at 250, and the
            // victim takes 500. Example: own 200 plus victim 80 is 280, capped at 250.
            if(Geist_Typ == "Ghul")
            {
                transform.GetComponent<PhotonView>().RPC("RPC_Trigger_Animation", RpcTarget.AllViaServer, "Attack");
                Opfer.transform.GetComponent<Spieler>().HP_Auslesen_Geist();
                
                Opfer.transform.GetComponent<Spieler>().AktiviereDamageObj();
                HP = HP + Opfer.transform.GetComponent<Spieler>().HP;
                if(HP >= 250)
                {
                    HP = 250;
                }
                Opfer.transform.GetComponent<Spieler>().TakeDamage(500);
                AggroLevel = AggroLevel - 20;
                JagdImGange = false;
                Jobs.Clear();
                AktuellesZiel = null;
                Agent.ResetPath();
                Jobs.Add("NeuesZiel");
            }
            else
            {
                // Other types hit for 25, 50 or 100 by difficulty. If the victim's HP minus the
                // hit is at or below 0, aggro drops, a teleport is undone and the creature picks a
                // new target. Example: difficulty 2 against HP 50 gives 50 − 50 = 0.
                if (Schwierigkeitsgrad == 1)
                {
                    transform.GetComponent<PhotonView>().RPC("RPC_Trigger_Animation", RpcTarget.AllViaServer, "Attack");
                    Opfer.transform.GetComponent<Spieler>().TakeDamage(25);
                    Opfer.transform.GetComponent<Spieler>().AktiviereDamageObj();
                    if (Opfer.transform.GetComponent<Spieler>().HP - 25 <= 0)
                    {
                        AggroLevel = AggroLevel - 30;
                        JagdImGange = false;
                        if (BereitsTeleportiert)
                        {
                            TeleportBackTot();
                        }
                        Jobs.Clear();
                        AktuellesZiel = null;
                        Agent.ResetPath();
                        Jobs.Add("NeuesZiel");
                    }
                }

                if (Schwierigkeitsgrad == 2)
                {
                    transform.GetComponent<PhotonView>().RPC("RPC_Trigger_Animation", RpcTarget.AllViaServer, "Attack");
                    Opfer.transform.GetComponent<Spieler>().TakeDamage(50);
                    Opfer.transform.GetComponent<Spieler>().AktiviereDamageObj();
                    if (Opfer.transform.GetComponent<Spieler>().HP - 50 <= 0)
                    {
                        AggroLevel = AggroLevel - 25;
                        JagdImGange = false;
                        if (BereitsTeleportiert)
                        {
                            TeleportBackTot();
                        }
                        Jobs.Clear();
                        AktuellesZiel = null;
                        Agent.ResetPath();
                        Jobs.Add("NeuesZiel");
                    }
                }

                if (Schwierigkeitsgrad == 3)
                {
                    transform.GetComponent<PhotonView>().RPC("RPC_Trigger_Animation", RpcTarget.AllViaServer, "Attack");
                    Opfer.transform.GetComponent<Spieler>().TakeDamage(100);
                    Opfer.transform.GetComponent<Spieler>().AktiviereDamageObj();
                    if (Opfer.transform.GetComponent<Spieler>().HP - 100 <= 0)
                    {
                        AggroLevel = AggroLevel - 20;
                        JagdImGange = false;
                        if (BereitsTeleportiert)
                        {
                            TeleportBackTot();
                        }
                        Jobs.Clear();
                        AktuellesZiel = null;
                        Agent.ResetPath();
                        Jobs.Add("NeuesZiel");
                    }
                }
            }
            // After a hit, the master recounts who is still inside.
            SpielerImHausNachgucken = true;
        }
    }

    [PunRPC]
    public void RPC_Trigger_Animation(string TriggerName)
    {
        // Runs on every client, so all clients play the same attack trigger.
        Anim.SetTrigger(TriggerName);
    }

    public IEnumerator SpielerDamageCoolDown()
    {
        // Three seconds in which SpielerErwischtFkt starts no new hit.
        AngriffMöglich = false;
        yield return new WaitForSeconds(3);
        AngriffMöglich = true;
    }

    public void SpawnToTP()
    {       
        // Every client warps the creature to the spawn point; the master then sends its exact
        // position.
        transform.GetComponent<PhotonView>().RPC("RPC_SpawnToTP", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_SpawnToTP()
    {
        Agent.Warp(GameObject.Find("GeistSpawnTP").transform.position);
        if (PhotonNetwork.IsMasterClient)
        {
            SyncForce();
        }
    }

    public IEnumerator GhulAngriff()
    {
        // Holds the queue on a single waiting job each frame. While layer 0 plays the named finish
        // clip, it restarts itself for the next frame; once another clip plays, it lowers aggro,
        // queues a new target and clears AnimiertAngriff.
        Jobs = new List<string>();
        Jobs.Add("WarteBisAnimationVorbei");
        yield return new WaitForEndOfFrame();

        Jobs = new List<string>();
        Jobs.Add("WarteBisAnimationVorbei");
        if (Anim.GetCurrentAnimatorClipInfo(0)[0].clip.name != "Front_Attack_Side_neck_stab_Finish_01")
        {
            AggroLevel = AggroLevel - 20;
            JagdImGange = false;
            Jobs.Clear();
            AktuellesZiel = null;
            Agent.isStopped = false;
            Agent.ResetPath();
            Jobs.Add("NeuesZiel");
            AnimiertAngriff = false;
        }
        else
        {
            Jobs = new List<string>();
            Jobs.Add("WarteBisAnimationVorbei");
            StartCoroutine(GhulAngriff());
        }
    }

    [PunRPC]
    public void RPC_BereitsTeleportiert_Bool_Sync(bool BOOL)
    {
        // Every client stores the flag. A Dschinn's skin object switches to skin 2 while a caught
        // player is away and back to 1 on return.
        BereitsTeleportiert = BOOL;
        if (SkinChangeObj != null)
        {
            if (BOOL == true)
            {
                SkinChangeObj.transform.GetComponent<SkinChangeJagd>().SkinChange(2);
            }
            if (BOOL == false)
            {
                SkinChangeObj.transform.GetComponent<SkinChangeJagd>().SkinChange(1);
            }
        }



    }

    public void ÄndereFormNachTeleportFunktion(bool BOOL)
    {
        // Sends the form change to all clients, so every client shows the same model.
        transform.GetComponent<PhotonView>().RPC("RPC_ÄndereFormNachTeleportFunktion", RpcTarget.AllViaServer, BOOL);
    }

    [PunRPC]
    public void RPC_ÄndereFormNachTeleportFunktion(bool BOOL)
    {
            // Swaps between FormNachTeleport and the chosen model and takes Anim from whichever is
            // now shown.
            if (BOOL)
            {
                FormNachTeleport.gameObject.SetActive(true);
                Chosen_Aussehen.gameObject.SetActive(false);
                Anim = FormNachTeleport.transform.GetComponent<Animator>();
            }
            else
            {
                FormNachTeleport.gameObject.SetActive(false);
                Chosen_Aussehen.gameObject.SetActive(true);
                Anim = Chosen_Aussehen.transform.GetComponent<Animator>();
            }
    }





    public void SpielerErwischtFkt()
    {
        // A catch either teleports or hits. Teleporting types that have not yet teleported store
        // both positions, move to the spawn point, set aggro to 100, send the victim away and sync
        // the flag; all others hit through SpielerDamage when the 3-second attack cooldown allows.
        if (SpielerInReichweite)
        {
            if(Teleport && !BereitsTeleportiert)
            {
                StartCoroutine(SpielerDamageCoolDown());
                PreTeleportPos_Geist = this.gameObject.transform.position;
                PreTeleportPos_Spieler = Opfer.transform.position;
                TeleportierterSpieler = Opfer.gameObject;

                Opfer.transform.GetComponent<Spieler>().TeleportSoundFX();
                SpawnToTP();
                AggroLevel = 100;
                Opfer.transform.GetComponent<Spieler>().BereitsTeleportiertTraumland = true;
                Opfer.transform.GetComponent<Teleport>().TeleportZumSpawnTP();
                ForceAggroLevel = 1;
                transform.GetComponent<PhotonView>().RPC("RPC_BereitsTeleportiert_Bool_Sync", RpcTarget.AllViaServer, true);
                if (ÄndertFormNachTeleport)
                {
                    ÄndereFormNachTeleportFunktion(true);
                }
            }
            else
            {
                if (AngriffMöglich)
                {
                    StartCoroutine(SpielerDamage());
                    StartCoroutine(SpielerDamageCoolDown());
                }
            }
            
            
        }
    }

    public void FindeOpfer()
    {
        // Picks a random tagged player, alive or not, as the victim.
        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
        Opfer = AlleSpieler[UnityEngine.Random.Range(0, AlleSpieler.Length)];
        HatOpfer = true;
    }

    public void Angezündet()
    {
        // Sets the flag locally and sends the destroy RPC to all clients.
        Zerstört = true;
        transform.GetComponent<PhotonView>().RPC("RPC_SynchDestroy", RpcTarget.AllViaServer, Zerstört);
    }

    public IEnumerator Schrei_Cooldown()
    {
        // Reopens the scream gate 60 seconds after a try.
        yield return new WaitForSeconds(60);
        BereitZumSchreien = true;
    }

    public void Schrei_Funktion()
    {
        // Outside a hunt and with the gate open and the audio source free, the scream fires on a
        // 30% roll when affordable. Any try, even a failed roll, closes the gate for 60 seconds.
        if (!JagdModus)
        {
            if (BereitZumSchreien)
            {
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    if (UnityEngine.Random.value > 0.7 && Macht_Verwendbar >= Macht_Preis_Schrei)
                    {
                        int RandomSchrei = UnityEngine.Random.Range(0, Schreie.Length);
                        transform.GetComponent<PhotonView>().RPC("RPC_Schrei", RpcTarget.AllViaServer, RandomSchrei);
                        Macht_Verwendbar = Macht_Verwendbar - Macht_Preis_Schrei;
                    }
                    BereitZumSchreien = false;
                    StartCoroutine(Schrei_Cooldown());
                }

            }
        }
    }

    [PunRPC]
    public void RPC_SendeJagdModusInfo(bool RPC_bool)
    {
        // Mirrors a hunt flag sent by another client.
        JagdModus = RPC_bool;
    }

    [PunRPC]
    public void RPC_Schrei(int RPC_RandomSchrei)
    {
        // Plays the scream only if nothing is playing; the index comes from the master's roll.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(Schreie[RPC_RandomSchrei]);
        }
    }

    [PunRPC]
    public void RPC_Flackern(bool RPC_Bool)
    {
        // Sets the flicker flag on every listed switch.
        foreach(GameObject G in LichtschalterImZimmer)
        {
            G.transform.GetComponent<Lichtschalter>().LichtSollFlackern = RPC_Bool;
        }
    }

    [PunRPC]
    public void RPC_Geistunsichtbar()
    {
        // Layer 15 hides the body; every child, inactive ones included, is moved with it.
        Außen.gameObject.layer = 15;
        foreach (Transform trans in Außen.transform.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = 15;
        }
    }

    [PunRPC]
    public void RPC_Geistsichtbar()
    {
        // Layer 14 shows the body, again for every child including inactive ones.
        Außen.gameObject.layer = 14;
        foreach (Transform trans in Außen.transform.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = 14;
        }
    }



    [PunRPC]
    public void RPC_SynchDestroy(bool RPCbool)
    {
        // Runs on every client. The form is restored first, then the creature stops, the win is
        // marked in fortschritt and all artefacts are destroyed. BeweiseTrigger 200 and aggro −100
        // keep evidence from starting again.
        if(ÄndertFormNachTeleport)
        {
            ÄndereFormNachTeleportFunktion(false);
        }

        Zerstört = RPCbool;
        GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().GeistBesiegt = true;
        Agent.isStopped = true;
        BeweiseTrigger = 200;
        ZeigtBeweise = false;
        AggroLevel = -100;
        GameObject.Find("Artefakte").transform.GetComponent<Artefakte>().DestroyAlleArtefakte();
    }

    [PunRPC]
    public void RPC_SynchVornameGeist(string RPCstring)
    {
        // The first name arrives on its own; the summary waits until both names are received.
        Vorname = RPCstring;
        VornameErhalten = true;
    }

    [PunRPC]
    public void RPC_SynchNachnameGeist(string RPCstring)
    {
        Nachname = RPCstring;
        NachnameErhalten = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the master reacts: a breathing type touched by a player outside a hunt breathes if
        // the budget covers the price.
        if(PhotonNetwork.IsMasterClient)
        {
            if (HautSpielerAn)
            {
                if (other.gameObject.tag == "Player")
                {
                    if (JagdModus == false)
                    {
                        if(Macht_Verwendbar >= Macht_Preis_Hauch)
                        {
                            StarteHauch();
                        }
                        
                    }

                }
            }
        }
        

    }

}
