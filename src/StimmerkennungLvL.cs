/*
 * Listens for spoken keywords with Unity's KeywordRecognizer and turns each recognised phrase into
 * a ghost reaction, or into a test display in the menu scenes. Start finds the local player, then
 * ListenBefüllen fills per-language phrase lists, SpracherkennungSetup maps the lists of the saved
 * game language to five category handlers in actions, and SpracherkennungStarten creates or
 * borrows the recognizer and subscribes WortErkannt. WortErkannt rewrites the raw keyword into a
 * display spelling, picks an aggression amount of 4 or 5, and either invokes the category handler
 * or raises the ghost's aggression; a handler sends a random clip index to
 * RadioExtern.Geiststimme_Fkt, and the PunRPC methods play the clip at a received index on
 * GeistStimme. The components on PhotonView 666 and 667 share one recognizer: 666 takes it over
 * while it exists and OnDestroy hands it back. Update restarts a stopped recognizer or reruns the
 * whole setup while recognition is not yet initialised.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using Photon.Voice.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.UIElements;
using UnityEngine.Windows.Speech;

/// <summary>
/// Two modes, chosen by scene name. In MainMenu and MainMenuAfterStart a recognised phrase only
/// appears in the TestGO text. In every other scene it drives the ghost through the local player's
/// radio, either as a spoken answer or as an aggression increase.
/// </summary>
public class StimmerkennungLvL : MonoBehaviour
{
    // Bezug zum GO in welchem die Spracherkennung getestet wird MainMenu/StartupSection/startupContent/Tips/StartupTip

    private Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();

    private Dictionary<string, System.Action> actionsTest = new Dictionary<string, System.Action>();

    /// <summary>
    /// In the two menu scenes, WortErkannt runs a handler only while the parent object of Parent is
    /// active. Parent must therefore be assigned in those scenes, or that check throws.
    /// </summary>
    public GameObject Parent;
    /// <summary>
    /// Text object that shows the recognised phrase for two seconds. It needs a UnityEngine.UI Text
    /// component. On the view 666 object it is copied from the view 667 component, in
    /// SpracherkennungStarten and again from Update whenever it is null.
    /// </summary>
    public GameObject TestGO;

    /// <summary>
    /// Copy of the recognizer's keywords for inspection. SpracherkennungStarten and
    /// ErkannteSpracheEinfuegen set it, and Update refreshes it whenever its count differs from the
    /// recognizer's keyword count.
    /// </summary>
    public List<string> KeyWordListe;
    /// <summary>
    /// Mirrors keywordRecognizerNew.IsRunning. Update changes it whenever it differs, so a value
    /// set through RPC_Status_keywordRecognizerNew lasts only until the next frame.
    /// </summary>
    public bool Status_keywordRecognizer;
    public GameObject[] AlleRadios;
    
    /// <summary>
    /// Recognizer built from the keys of actions. The view 666 and 667 components can hold the same
    /// instance, so disposing, stopping or replacing it on one side also affects the other.
    /// </summary>
    public KeywordRecognizer keywordRecognizerNew;

    /// <summary>
    /// Local player object, found by LokalenSpielerFinden as the Player-tagged object whose
    /// PhotonView IsMine. WortErkannt and the handlers read its SteuerungInventar, Spieler and
    /// PhotonView components.
    /// </summary>
    public GameObject Spieler;
    /// <summary>
    /// The RPC_ methods set its clip and play it. WortErkannt dispatches a radio answer only while
    /// it is not playing, so two answers never overlap on this source.
    /// </summary>
    public AudioSource GeistStimme; // Radio/ Spieler/Stimme
    /// <summary>
    /// First child of the player's child at index 10. Its RadioExtern holds the clip lists A_Ort,
    /// A_Alter, A_Geschlecht, A_FragtManNicht and A_GeistFragtZUrück, and provides the
    /// Geiststimme_Fkt call that the handlers use.
    /// </summary>
    public GameObject Radio_extern_obj;
    /// <summary>
    /// Child 32 of the player's Ego_Radio. Its RadioErgebnis shows the phrase together with the
    /// speaker's name. WortErkannt skips that display while this field is null, for example before
    /// a player has been found.
    /// </summary>
    public GameObject RadioErgebnisObj;
    /// <summary>
    /// Set by SpracherkennungSetup to DE, RU, ES or EN, naming the language whose lists were put
    /// into actions.
    /// </summary>
    public string VoiceRecognitionLanguage;
    /// <summary>
    /// Phrase lists, one per category and language, five categories times four languages. Start and
    /// Update clear all of them before ListenBefüllen appends, so entries set in the inspector are
    /// replaced at runtime. The Ort lists hold questions about where the ghost is and are routed to
    /// the Ort handler.
    /// </summary>
    public List<string> Ort_DE;
    public List<string> Ort_EN;
    public List<string> Ort_RU;
    public List<string> Ort_ES;
    /// <summary>
    /// Questions about age. They are mapped to Alter_Radio, which answers from A_Alter with type
    /// code 1.
    /// </summary>
    public List<string> Alter_DE;
    public List<string> Alter_EN;
    public List<string> Alter_RU;
    public List<string> Alter_ES;
    /// <summary>
    /// Questions about a name. They are mapped to FragtManNicht, which answers from A_FragtManNicht
    /// with type code 3.
    /// </summary>
    public List<string> FragtManNicht_DE;
    public List<string> FragtManNicht_EN;
    public List<string> FragtManNicht_RU;
    public List<string> FragtManNicht_ES;
    /// <summary>
    /// Questions about gender. They are mapped to Geschlecht_Radio, which answers from A_Geschlecht
    /// with type code 2.
    /// </summary>
    public List<string> Geschlecht_Radio_DE;
    public List<string> Geschlecht_Radio_EN;
    public List<string> Geschlecht_Radio_RU;
    public List<string> Geschlecht_Radio_ES;
    /// <summary>
    /// Greetings, pleas, exclamations, insults and ghost type names. All are mapped to
    /// GeistFragtZUrück, which also changes two ghost flags and answers with type code 4.
    /// </summary>
    public List<string> GeistFragtZUrück_DE;
    public List<string> GeistFragtZUrück_EN;
    public List<string> GeistFragtZUrück_RU;
    public List<string> GeistFragtZUrück_ES;

    public List<string> Beleidigungen;

    public GameObject EinRadioObj;

    public GameObject SpracheOptionen;
    public string SpracheSpiel;

    public GameObject GeistObj;
    public string Geschlecht;
    public int Alter;

    /// <summary>
    /// Display form of the last phrase. WortErkannt starts from the raw keyword and replaces listed
    /// spellings, so pokazhis nam becomes its Cyrillic form. The handlers write it to TestGO and
    /// pass it to the radio, and the clearing coroutines reset it to empty after two seconds.
    /// </summary>
    public string erkanntePhrase;

    /// <summary>
    /// Set when SpracherkennungStarten has run. While true, Update only restarts a stopped
    /// recognizer instead of rerunning the full list and dictionary setup.
    /// </summary>
    public bool StimmerkennungInitialisiert;

    /// <summary>
    /// Guard for Update's branch where no recognizer exists. It is set before the setup runs there,
    /// so that setup happens once rather than on every frame. SpracherkennungStarten clears it
    /// again.
    /// </summary>
    public bool StimmerkennungRetarded;

    /// <summary>
    /// Setup order: find the local player, empty all twenty phrase lists, then refill them.
    /// ListenBefüllen continues into SpracherkennungSetup and SpracherkennungStarten, so
    /// recognition has been started by the end of Start.
    /// </summary>
    private void Start()
    {
        // Resolves Spieler, GeistStimme, Radio_extern_obj and RadioErgebnisObj before recognition
        // can deliver phrases, because WortErkannt and the handlers read them.
        LokalenSpielerFinden();
        
        // Ort
        Ort_DE.Clear();
        // Alter
        Alter_DE.Clear();
        // FragtManNicht
        FragtManNicht_DE.Clear();
        // Geschlecht_Radio
        Geschlecht_Radio_DE.Clear();
        // GeistFragtZUrück
        GeistFragtZUrück_DE.Clear();

        // Ort
        Ort_EN.Clear();
        // Alter
        Alter_EN.Clear();
        // FragtManNicht
        FragtManNicht_EN.Clear();
        // Geschlecht_Radio
        Geschlecht_Radio_EN.Clear();
        // GeistFragtZUrück
        GeistFragtZUrück_EN.Clear();
        
        // Ort
        Ort_RU.Clear();
        // Alter
        Alter_RU.Clear();
        // FragtManNicht
        FragtManNicht_RU.Clear();
        // Geschlecht_Radio
        Geschlecht_Radio_RU.Clear();
        // GeistFragtZUrück
        GeistFragtZUrück_RU.Clear();
        
        // Ort
        Ort_ES.Clear();
        // Alter
        Alter_ES.Clear();
        // FragtManNicht
        FragtManNicht_ES.Clear();
        // Geschlecht_Radio
        Geschlecht_Radio_ES.Clear();
        // GeistFragtZUrück
        GeistFragtZUrück_ES.Clear();

        // The lists were just emptied, so each phrase is added once; ListenBefüllen appends
        // without clearing.
        ListenBefüllen();
    }

    /// <summary>
    /// Appends the fixed phrases of all four languages to their lists, whatever language is
    /// selected; only the lists of the selected language are read later. It does not clear first,
    /// so a second call without clearing doubles every list. SpracherkennungSetup's ContainsKey
    /// checks still keep the dictionary free of duplicates. The method ends by calling
    /// SpracherkennungSetup.
    /// </summary>
    public void ListenBefüllen()
    {
        // DE

        Ort_DE.Add("wo bist du");
        Ort_DE.Add("zeige dich");
        Ort_DE.Add("zeige dich mir");
        Ort_DE.Add("zeige dich uns");
        Ort_DE.Add("bist du in diesem raum");
        Ort_DE.Add("bist du in diesem zimmer");
        Ort_DE.Add("bist du hier");
        
        Alter_DE.Add("wie alt bist du");
        Alter_DE.Add("bist du ein kind");
        
        FragtManNicht_DE.Add("wie ist dein name");
        FragtManNicht_DE.Add("wie heisst du");
        
        Geschlecht_Radio_DE.Add("bist du ein mann");
        Geschlecht_Radio_DE.Add("bist du eine frau");
        Geschlecht_Radio_DE.Add("bist du eine frau oder ein mann");
        Geschlecht_Radio_DE.Add("bist du ein mann oder eine frau");
        
        // All of these share one handler. WortErkannt later gives many of the insults and
        // exclamations an aggression amount of 5 instead of 4.
        GeistFragtZUrück_DE.Add("hallo");
        GeistFragtZUrück_DE.Add("guten tag");
        GeistFragtZUrück_DE.Add("guten morgen");
        GeistFragtZUrück_DE.Add("guten abend");
        GeistFragtZUrück_DE.Add("hi");
        GeistFragtZUrück_DE.Add("hai");
        GeistFragtZUrück_DE.Add("o mein gott");
        GeistFragtZUrück_DE.Add("gib uns ein zeichen");
        GeistFragtZUrück_DE.Add("gib mir ein zeichen");
        GeistFragtZUrück_DE.Add("ist hier jemand");
        GeistFragtZUrück_DE.Add("ist jemand hier");
        GeistFragtZUrück_DE.Add("arschloch");
        GeistFragtZUrück_DE.Add("bitch");
        GeistFragtZUrück_DE.Add("schlampe");
        GeistFragtZUrück_DE.Add("spast");
        GeistFragtZUrück_DE.Add("spaten");
        GeistFragtZUrück_DE.Add("arsch");
        GeistFragtZUrück_DE.Add("fotze");
        GeistFragtZUrück_DE.Add("fotzenkopp");
        GeistFragtZUrück_DE.Add("fotzenkopf");
        GeistFragtZUrück_DE.Add("penner");
        GeistFragtZUrück_DE.Add("wichser");
        GeistFragtZUrück_DE.Add("scheisse");
        GeistFragtZUrück_DE.Add("fuck");
        // WortErkannt displays this keyword, like schit below, in the standard spelling.
        GeistFragtZUrück_DE.Add("fack");
        GeistFragtZUrück_DE.Add("kacke");
        GeistFragtZUrück_DE.Add("schit");
        GeistFragtZUrück_DE.Add("hure");
        GeistFragtZUrück_DE.Add("hurensohn");
        GeistFragtZUrück_DE.Add("jesus christus");
        GeistFragtZUrück_DE.Add("gott");
        GeistFragtZUrück_DE.Add("trottel");
        GeistFragtZUrück_DE.Add("dumm");
        GeistFragtZUrück_DE.Add("nutte");
        GeistFragtZUrück_DE.Add("komm her");
        GeistFragtZUrück_DE.Add("jagd");
        GeistFragtZUrück_DE.Add("jagt");
        GeistFragtZUrück_DE.Add("ich habe angst");
        GeistFragtZUrück_DE.Add("hilfe");
        GeistFragtZUrück_DE.Add("rettet mich");
        GeistFragtZUrück_DE.Add("miststück");
        GeistFragtZUrück_DE.Add("mistvieh");
        GeistFragtZUrück_DE.Add("vieh");
        GeistFragtZUrück_DE.Add("geist");
        GeistFragtZUrück_DE.Add("dschinn");
        GeistFragtZUrück_DE.Add("nonne");
        GeistFragtZUrück_DE.Add("dämon");
        GeistFragtZUrück_DE.Add("nachtmahr");
        GeistFragtZUrück_DE.Add("poltergeist");
        GeistFragtZUrück_DE.Add("wiedergänger");
        GeistFragtZUrück_DE.Add("buruburu");
        GeistFragtZUrück_DE.Add("shojo");
        GeistFragtZUrück_DE.Add("yuki onna");
        GeistFragtZUrück_DE.Add("banshee");
        GeistFragtZUrück_DE.Add("banschie");
        GeistFragtZUrück_DE.Add("domowoj");
        GeistFragtZUrück_DE.Add("domowoy");
        GeistFragtZUrück_DE.Add("baba yaga");
        GeistFragtZUrück_DE.Add("drak");
        GeistFragtZUrück_DE.Add("drake");
        GeistFragtZUrück_DE.Add("phantom");
        GeistFragtZUrück_DE.Add("fantom");
        GeistFragtZUrück_DE.Add("formwandler");
        GeistFragtZUrück_DE.Add("gestaltwandler");
        GeistFragtZUrück_DE.Add("shapeshifter");
        GeistFragtZUrück_DE.Add("arachne");
        GeistFragtZUrück_DE.Add("spinne");
        GeistFragtZUrück_DE.Add("ghul");
        GeistFragtZUrück_DE.Add("gul");

        // EN

        Ort_EN.Add("where are you");
        Ort_EN.Add("are you in this room");
        Ort_EN.Add("are you here");
        Ort_EN.Add("show yourself");
        Ort_EN.Add("show yourself to me");
        Ort_EN.Add("show yourself to us");
        
        Alter_EN.Add("how old are you");
        Alter_EN.Add("are you a child");
        Alter_EN.Add("are you old");
        
        FragtManNicht_EN.Add("what is your name");
        FragtManNicht_EN.Add("whats your name");
        
        Geschlecht_Radio_EN.Add("are you a man");
        Geschlecht_Radio_EN.Add("are you a men");
        Geschlecht_Radio_EN.Add("are you male");
        Geschlecht_Radio_EN.Add("are you a woman");
        Geschlecht_Radio_EN.Add("are you female");
        Geschlecht_Radio_EN.Add("are you a woman or a man");
        Geschlecht_Radio_EN.Add("are you a men or a woman");
        Geschlecht_Radio_EN.Add("are you male or female");
        Geschlecht_Radio_EN.Add("are you female or male");
        
        GeistFragtZUrück_EN.Add("hello");
        GeistFragtZUrück_EN.Add("good day");
        GeistFragtZUrück_EN.Add("good morning");
        GeistFragtZUrück_EN.Add("good evening");
        GeistFragtZUrück_EN.Add("hi");
        GeistFragtZUrück_EN.Add("hai");
        GeistFragtZUrück_EN.Add("o my god");
        GeistFragtZUrück_EN.Add("give us a sign");
        GeistFragtZUrück_EN.Add("give me a sign");
        GeistFragtZUrück_EN.Add("is anyone here");
        GeistFragtZUrück_EN.Add("is someone here");
        GeistFragtZUrück_EN.Add("cunt");
        GeistFragtZUrück_EN.Add("bitch");
        GeistFragtZUrück_EN.Add("ass");
        GeistFragtZUrück_EN.Add("motherfucker");
        GeistFragtZUrück_EN.Add("bloody");
        GeistFragtZUrück_EN.Add("o lord");
        GeistFragtZUrück_EN.Add("jesus");
        GeistFragtZUrück_EN.Add("jesus christ");
        GeistFragtZUrück_EN.Add("shit");
        GeistFragtZUrück_EN.Add("balls");
        GeistFragtZUrück_EN.Add("penis");
        GeistFragtZUrück_EN.Add("crap");
        GeistFragtZUrück_EN.Add("fuck");
        GeistFragtZUrück_EN.Add("fack");
        GeistFragtZUrück_EN.Add("damn");
        GeistFragtZUrück_EN.Add("god");
        GeistFragtZUrück_EN.Add("jerk");
        GeistFragtZUrück_EN.Add("stupid");
        GeistFragtZUrück_EN.Add("dork");
        GeistFragtZUrück_EN.Add("imbecile");
        GeistFragtZUrück_EN.Add("dunce");
        GeistFragtZUrück_EN.Add("hunt");
        GeistFragtZUrück_EN.Add("are you pooping");
        GeistFragtZUrück_EN.Add("help");
        GeistFragtZUrück_EN.Add("afraid");
        GeistFragtZUrück_EN.Add("ghost");
        GeistFragtZUrück_EN.Add("spirit");
        GeistFragtZUrück_EN.Add("dschinn");
        GeistFragtZUrück_EN.Add("djinn");
        GeistFragtZUrück_EN.Add("nun");
        GeistFragtZUrück_EN.Add("demon");
        GeistFragtZUrück_EN.Add("nightmare");
        GeistFragtZUrück_EN.Add("poltergeist");
        GeistFragtZUrück_EN.Add("revenant");
        GeistFragtZUrück_EN.Add("buruburu");
        GeistFragtZUrück_EN.Add("shojo");
        GeistFragtZUrück_EN.Add("yuki onna");
        GeistFragtZUrück_EN.Add("banshee");
        GeistFragtZUrück_EN.Add("banschie");
        GeistFragtZUrück_EN.Add("domowoj");
        GeistFragtZUrück_EN.Add("domowoy");
        GeistFragtZUrück_EN.Add("baba yaga");
        GeistFragtZUrück_EN.Add("drak");
        GeistFragtZUrück_EN.Add("drake");
        GeistFragtZUrück_EN.Add("phantom");
        GeistFragtZUrück_EN.Add("fantom");
        GeistFragtZUrück_EN.Add("shapeshifter");
        GeistFragtZUrück_EN.Add("arachne");
        GeistFragtZUrück_EN.Add("spider");
        GeistFragtZUrück_EN.Add("ghule");
        GeistFragtZUrück_EN.Add("ghul");
        GeistFragtZUrück_EN.Add("gul");

        // RU

        Ort_RU.Add("gde ty");
        Ort_RU.Add("gde ti");
        Ort_RU.Add("ty gde");
        Ort_RU.Add("ti gde");
        Ort_RU.Add("ty zdes");
        Ort_RU.Add("ti zdes");
        Ort_RU.Add("ty sdes");
        Ort_RU.Add("ti sdes");
        Ort_RU.Add("pokazhi sebya");
        Ort_RU.Add("pokazhis mne");
        Ort_RU.Add("pokazhi sebya nam");
        Ort_RU.Add("pokazhis nam");
        Ort_RU.Add("pokashi sebya");
        Ort_RU.Add("pokashis mne");
        Ort_RU.Add("pokashi sebya nam");
        Ort_RU.Add("pokashis nam");
        
        Alter_RU.Add("skolko tebe let");
        
        FragtManNicht_RU.Add("kak tebya zovut");
        FragtManNicht_RU.Add("kak tebya savut");
        FragtManNicht_RU.Add("kak tibya zovut");
        FragtManNicht_RU.Add("kak tibya savut");
        FragtManNicht_RU.Add("kak tvoye imya");
        
        Geschlecht_Radio_RU.Add("ty muzhchina");
        Geschlecht_Radio_RU.Add("ty muzhik");
        Geschlecht_Radio_RU.Add("ti muzhchina");
        Geschlecht_Radio_RU.Add("ti muzhik");
        Geschlecht_Radio_RU.Add("ty zhenshchina");
        Geschlecht_Radio_RU.Add("ty baba");
        Geschlecht_Radio_RU.Add("ti zhenshchina");
        Geschlecht_Radio_RU.Add("ti baba");
        Geschlecht_Radio_RU.Add("ty shenshchina");
        Geschlecht_Radio_RU.Add("ti shenshchina");
        Geschlecht_Radio_RU.Add("ty muzhchina ili zhenshchina");
        Geschlecht_Radio_RU.Add("ty zhenshchina ili muzhchina");
        Geschlecht_Radio_RU.Add("ty muzhchina ili baba");
        Geschlecht_Radio_RU.Add("ty muzhik ili baba");
        Geschlecht_Radio_RU.Add("ty baba ili muzhik");
        Geschlecht_Radio_RU.Add("ty baba ili muzhchina");
        Geschlecht_Radio_RU.Add("ti muzhchina ili zhenshchina");
        Geschlecht_Radio_RU.Add("ti zhenshchina ili muzhchina");
        Geschlecht_Radio_RU.Add("ti muzhchina ili baba");
        Geschlecht_Radio_RU.Add("ti muzhik ili baba");
        Geschlecht_Radio_RU.Add("ti baba ili muzhik");
        Geschlecht_Radio_RU.Add("ti baba ili muzhchina");
        
        GeistFragtZUrück_RU.Add("privet");
        GeistFragtZUrück_RU.Add("dobry den");
        GeistFragtZUrück_RU.Add("dobri den");
        GeistFragtZUrück_RU.Add("dobroye utro");
        GeistFragtZUrück_RU.Add("dobry vecher");
        GeistFragtZUrück_RU.Add("dobri vecher");
        GeistFragtZUrück_RU.Add("spokoynoy nochi");
        GeistFragtZUrück_RU.Add("hi");
        GeistFragtZUrück_RU.Add("hai");
        GeistFragtZUrück_RU.Add("bozhe");
        GeistFragtZUrück_RU.Add("bozhe moy");
        GeistFragtZUrück_RU.Add("boshe");
        GeistFragtZUrück_RU.Add("boshe moy");
        GeistFragtZUrück_RU.Add("day mne znak");
        GeistFragtZUrück_RU.Add("day nam znak");
        GeistFragtZUrück_RU.Add("bitch");
        GeistFragtZUrück_RU.Add("ass");
        GeistFragtZUrück_RU.Add("motherfucker");
        GeistFragtZUrück_RU.Add("day mne snak");
        GeistFragtZUrück_RU.Add("day nam snak");
        GeistFragtZUrück_RU.Add("jesus");
        GeistFragtZUrück_RU.Add("jesuschrist");
        GeistFragtZUrück_RU.Add("shit");
        GeistFragtZUrück_RU.Add("zdes yest kto nibud");
        GeistFragtZUrück_RU.Add("penis");
        GeistFragtZUrück_RU.Add("zdes kto nibud yest");
        GeistFragtZUrück_RU.Add("fuck");
        GeistFragtZUrück_RU.Add("fack");
        GeistFragtZUrück_RU.Add("yest tut kto nibud");
        GeistFragtZUrück_RU.Add("god");
        GeistFragtZUrück_RU.Add("gandon");
        GeistFragtZUrück_RU.Add("idiot");
        GeistFragtZUrück_RU.Add("debil");
        GeistFragtZUrück_RU.Add("skatina");
        GeistFragtZUrück_RU.Add("suka");
        GeistFragtZUrück_RU.Add("ty blizka");
        GeistFragtZUrück_RU.Add("ty bliska");
        GeistFragtZUrück_RU.Add("idi syuda");
        GeistFragtZUrück_RU.Add("idi suda");
        GeistFragtZUrück_RU.Add("blyat");
        GeistFragtZUrück_RU.Add("pizdets");
        GeistFragtZUrück_RU.Add("pisdets");
        GeistFragtZUrück_RU.Add("hui");
        GeistFragtZUrück_RU.Add("pisda");
        GeistFragtZUrück_RU.Add("prisrak");
        GeistFragtZUrück_RU.Add("spirit");
        GeistFragtZUrück_RU.Add("dschinn");
        GeistFragtZUrück_RU.Add("djinn");
        GeistFragtZUrück_RU.Add("manashka");
        GeistFragtZUrück_RU.Add("monaschka");
        GeistFragtZUrück_RU.Add("demon");
        GeistFragtZUrück_RU.Add("mara");
        GeistFragtZUrück_RU.Add("mare");
        GeistFragtZUrück_RU.Add("poltergeist");
        GeistFragtZUrück_RU.Add("revenant");
        GeistFragtZUrück_RU.Add("buruburu");
        GeistFragtZUrück_RU.Add("sodzo");
        GeistFragtZUrück_RU.Add("yukionna");
        GeistFragtZUrück_RU.Add("banshee");
        GeistFragtZUrück_RU.Add("banschi");
        GeistFragtZUrück_RU.Add("domowoj");
        GeistFragtZUrück_RU.Add("domowoy");
        GeistFragtZUrück_RU.Add("babayaga");
        GeistFragtZUrück_RU.Add("drak");
        GeistFragtZUrück_RU.Add("drake");
        GeistFragtZUrück_RU.Add("phantom");
        GeistFragtZUrück_RU.Add("fantom");
        GeistFragtZUrück_RU.Add("oboroten");
        GeistFragtZUrück_RU.Add("arachne");
        GeistFragtZUrück_RU.Add("spider");
        GeistFragtZUrück_RU.Add("ghule");
        GeistFragtZUrück_RU.Add("ghul");
        GeistFragtZUrück_RU.Add("gul");

        // ES

        Ort_ES.Add("dónde estás");
        Ort_ES.Add("donde estas");
        Ort_ES.Add("Dónde está usted");
        Ort_ES.Add("donde esta usted");
        Ort_ES.Add("muéstrate");
        Ort_ES.Add("muestrate");
        Ort_ES.Add("muéstrate ante mí");
        Ort_ES.Add("muestrate ante mi");
        Ort_ES.Add("muéstrate ante nosotros");
        Ort_ES.Add("muestrate ante nosotros");
        
        Alter_ES.Add("cuántos años tienes");
        Alter_ES.Add("cuantos anos tienes");
        Alter_ES.Add("cuántos años tiene");
        Alter_ES.Add("cuantos anos tiene");
        
        FragtManNicht_ES.Add("Cómo te llamas");
        FragtManNicht_ES.Add("Como te llamas");
        FragtManNicht_ES.Add("Cómo se llama");
        FragtManNicht_ES.Add("Como se llama");
        
        Geschlecht_Radio_ES.Add("Es usted un hombre");
        Geschlecht_Radio_ES.Add("Es usted hombre");
        Geschlecht_Radio_ES.Add("Es usted una mujer");
        Geschlecht_Radio_ES.Add("Es usted mujer");
        Geschlecht_Radio_ES.Add("Eres una mujer o un hombre");
        Geschlecht_Radio_ES.Add("Es usted hombre o mujer");
        Geschlecht_Radio_ES.Add("Es usted mujer o hombre");
        
        GeistFragtZUrück_ES.Add("hola");
        GeistFragtZUrück_ES.Add("buenos días");
        GeistFragtZUrück_ES.Add("Buenos dias");
        GeistFragtZUrück_ES.Add("Buenas noches");
        GeistFragtZUrück_ES.Add("O Dios mío");
        GeistFragtZUrück_ES.Add("O Dios mio");
        GeistFragtZUrück_ES.Add("hi");
        GeistFragtZUrück_ES.Add("hai");
        GeistFragtZUrück_ES.Add("Dios mio");
        GeistFragtZUrück_ES.Add("Danos una señal");
        GeistFragtZUrück_ES.Add("Danos una senal");
        GeistFragtZUrück_ES.Add("Dame una señal");
        GeistFragtZUrück_ES.Add("Dame una senal");
        GeistFragtZUrück_ES.Add("Hay alguien aquí");
        GeistFragtZUrück_ES.Add("Hay alguien aqui");
        GeistFragtZUrück_ES.Add("ass");
        GeistFragtZUrück_ES.Add("motherfucker");
        GeistFragtZUrück_ES.Add("conjo");
        GeistFragtZUrück_ES.Add("culo");
        GeistFragtZUrück_ES.Add("jesus");
        GeistFragtZUrück_ES.Add("jesus christ");
        GeistFragtZUrück_ES.Add("shit");
        GeistFragtZUrück_ES.Add("hijo de puta");
        GeistFragtZUrück_ES.Add("penis");
        GeistFragtZUrück_ES.Add("maldito");
        GeistFragtZUrück_ES.Add("fuck");
        GeistFragtZUrück_ES.Add("fack");
        GeistFragtZUrück_ES.Add("oh dios");
        GeistFragtZUrück_ES.Add("god");
        GeistFragtZUrück_ES.Add("mierda");
        GeistFragtZUrück_ES.Add("idiot");
        GeistFragtZUrück_ES.Add("pene");
        GeistFragtZUrück_ES.Add("dios");
        GeistFragtZUrück_ES.Add("estupido");
        GeistFragtZUrück_ES.Add("caza");
        GeistFragtZUrück_ES.Add("fantasma");
        GeistFragtZUrück_ES.Add("espiritu");
        GeistFragtZUrück_ES.Add("dschinn");
        GeistFragtZUrück_ES.Add("djinn");
        GeistFragtZUrück_ES.Add("monja");
        GeistFragtZUrück_ES.Add("demonio");
        GeistFragtZUrück_ES.Add("pesadilla");
        GeistFragtZUrück_ES.Add("mare");
        GeistFragtZUrück_ES.Add("poltergeist");
        GeistFragtZUrück_ES.Add("revenant");
        GeistFragtZUrück_ES.Add("buruburu");
        GeistFragtZUrück_ES.Add("sodzo");
        GeistFragtZUrück_ES.Add("yuki onna");
        GeistFragtZUrück_ES.Add("banshee");
        GeistFragtZUrück_ES.Add("banschi");
        GeistFragtZUrück_ES.Add("domowoj");
        GeistFragtZUrück_ES.Add("domowoy");
        GeistFragtZUrück_ES.Add("baba yaga");
        GeistFragtZUrück_ES.Add("drak");
        GeistFragtZUrück_ES.Add("drake");
        GeistFragtZUrück_ES.Add("phantom");
        GeistFragtZUrück_ES.Add("fantom");
        GeistFragtZUrück_ES.Add("cambiaformas");
        GeistFragtZUrück_ES.Add("arachne");
        GeistFragtZUrück_ES.Add("araña");
        GeistFragtZUrück_ES.Add("arania");
        GeistFragtZUrück_ES.Add("ghule");
        GeistFragtZUrück_ES.Add("ghul");
        GeistFragtZUrück_ES.Add("gul");

        // Builds the dictionary for the selected language from the lists just filled and starts
        // recognition.
        SpracherkennungSetup();
    }

    /// <summary>
    /// Rebuilds actions for one language. It disposes the current recognizer, clears the
    /// dictionary, reads the saved language for each branch test, and maps each phrase of that
    /// language to its handler. The category order Ort, Alter, FragtManNicht, Geschlecht,
    /// GeistFragtZUrück decides which handler a phrase gets if it appears in two lists, because a
    /// later duplicate is skipped. The method ends in SpracherkennungStarten, which needs the
    /// dictionary to be complete.
    /// </summary>
    public void SpracherkennungSetup()
    {
        // Create a list of strings to recognize as keywords.

        if (keywordRecognizerNew != null)
        {
            keywordRecognizerNew.Dispose();    
        }

        Debug.Log("StimmerkennungLvL: Vor Clear Dictionairy hat folgende Anzahl an Einträgen: " + actions.Count);
        
        // Emptied so that switching language leaves no phrases of the previous language mapped.
        actions.Clear();
        
        Debug.Log("StimmerkennungLvL: Nach Clear Dictionairy hat folgende Anzahl an Einträgen: " + actions.Count);

        // Load is given the key Spiel_Sprache_Kurz and EN as its second argument. Any value other
        // than DE, RU or ES, including EN, ends in the English branch.
        if (DataToSave.Load("Spiel_Sprache_Kurz", "EN") == "DE")
        {
            VoiceRecognitionLanguage = "DE";
            
            foreach (string text in Ort_DE)
            {
                // Dictionary.Add throws on an existing key. Repeated phrases are therefore skipped
                // and keep the handler of the first list they appeared in.
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Ort);    
                }
            }

            foreach (string text in Alter_DE)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Alter_Radio);    
                }
            }
            
            foreach (string text in FragtManNicht_DE)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, FragtManNicht);
                }
            }
            
            foreach (string text in Geschlecht_Radio_DE)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Geschlecht_Radio);
                }
            }
            
            foreach (string text in GeistFragtZUrück_DE)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, GeistFragtZUrück);
                }
            }
        }
        else if (DataToSave.Load("Spiel_Sprache_Kurz", "EN") == "RU")
        {
            VoiceRecognitionLanguage = "RU";
            
            foreach (string text in Ort_RU)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Ort);
                }
            }

            foreach (string text in Alter_RU)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Alter_Radio);
                }
            }
            
            foreach (string text in FragtManNicht_RU)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, FragtManNicht);
                }
            }
            
            foreach (string text in Geschlecht_Radio_RU)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Geschlecht_Radio);
                }
            }
            
            foreach (string text in GeistFragtZUrück_RU)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, GeistFragtZUrück);
                }
            }
        }
        else if (DataToSave.Load("Spiel_Sprache_Kurz", "EN") == "ES")
        {
            VoiceRecognitionLanguage = "ES";
            
            foreach (string text in Ort_ES)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Ort);
                }
            }

            foreach (string text in Alter_ES)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Alter_Radio);
                }
            }
            
            foreach (string text in FragtManNicht_ES)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, FragtManNicht);
                }
            }
            
            foreach (string text in Geschlecht_Radio_ES)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Geschlecht_Radio);
                }
            }
            
            foreach (string text in GeistFragtZUrück_ES)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, GeistFragtZUrück);
                }
            }
        }
        else
        {
            // Fallback branch: English is used for EN and for every other setting not matched
            // above.
            VoiceRecognitionLanguage = "EN";
            
            foreach (string text in Ort_EN)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Ort);
                }
            }

            foreach (string text in Alter_EN)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Alter_Radio);
                }
            }
            
            foreach (string text in FragtManNicht_EN)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, FragtManNicht);
                }
            }
            
            foreach (string text in Geschlecht_Radio_EN)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, Geschlecht_Radio);
                }
            }
            
            foreach (string text in GeistFragtZUrück_EN)
            {
                if (!actions.ContainsKey(text))
                {
                    actions.Add(text, GeistFragtZUrück);
                }
            }
        }

        Debug.Log("StimmerkennungLvL: Nach Befüllen Dictionairy hat folgende Anzahl an Einträgen: " + actions.Count);

        // Starts or refreshes the recognizer with the keys just collected.
        SpracherkennungStarten();
    }

    /// <summary>
    /// Gets a recognizer for the keys of actions, starts it, subscribes WortErkannt once, and marks
    /// recognition as initialised so that Update only restarts it from then on. The view 666 branch
    /// takes over view 667's recognizer, and every other view creates a new one with
    /// ConfidenceLevel.Low.
    /// </summary>
    public void SpracherkennungStarten()
    {
        // The component on view 666 takes over from the one on view 667. It copies view 667's
        // TestGO, stops view 667's recognizer, detaches view 667's handler and deactivates that
        // object, so only one recognizer listens and one handler answers. OnDestroy reverses this.
        if (transform.GetComponent<PhotonView>().ViewID == 666)
        {
            // Takes view 667's text target, so results appear in the same text object after the
            // takeover.
            TestGO = PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().TestGO;
            // Precondition: a PhotonView with ID 667 exists and its component already holds a
            // recognizer; otherwise these calls throw.
            PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().keywordRecognizerNew.Stop();
            PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().keywordRecognizerNew.OnPhraseRecognized -= PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().WortErkannt;
            // Deactivating the object stops its Update. View 667 therefore no longer restarts the
            // recognizer whose phrases it no longer handles.
            PhotonNetwork.GetPhotonView(667).gameObject.SetActive(false);

            // The recognizer is borrowed only when this component has none of its own, which is
            // the case on its first run.
            if (keywordRecognizerNew == null)
            {
                keywordRecognizerNew = PhotonNetwork.GetPhotonView(667).transform
                    .GetComponent<StimmerkennungLvL>().keywordRecognizerNew;
                
                // View 667's recognizer is replaced only if it knows fewer keywords than this
                // dictionary. With 60 keywords there and 70 here, a new 70-keyword recognizer is
                // stored on view 667 and then taken here. With 70 or more there, it is used
                // unchanged.
                if (keywordRecognizerNew.Keywords.ToArray().Length < actions.Keys.ToArray().Length)
                {
                    if (PhotonNetwork.GetPhotonView(667).transform
                            .GetComponent<StimmerkennungLvL>().keywordRecognizerNew.Keywords != actions.Keys.ToArray())
                    {
                        // Stored on the view 667 component, so both components reference the same
                        // new instance.
                        PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>()
                            .keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
                    }

                    keywordRecognizerNew = PhotonNetwork.GetPhotonView(667).transform
                        .GetComponent<StimmerkennungLvL>().keywordRecognizerNew;
                }
            }

            // Start is skipped if the recognizer is already running.
            if (!keywordRecognizerNew.IsRunning)
            {
                keywordRecognizerNew.Start();
            }
        }
        else // Host Part
        {
            if (keywordRecognizerNew != null)
            {
                if (keywordRecognizerNew.Keywords != actions.Keys.ToArray())
                {
                    keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);    
                }
            }
            else
            {
                // ConfidenceLevel.Low lets low-confidence matches through, so more utterances
                // produce a phrase event.
                keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
            }
        }

        // Copied so that the inspector shows the keywords actually registered.
        KeyWordListe = keywordRecognizerNew.Keywords.ToList();

        keywordRecognizerNew.Start();

        // Removing the handler first keeps exactly one subscription when this method runs again.
        // Removing an absent handler does nothing, and a second subscription would handle every
        // phrase twice.
        keywordRecognizerNew.OnPhraseRecognized -= WortErkannt;
        keywordRecognizerNew.OnPhraseRecognized += WortErkannt;

        // From now on, Update restarts a stopped recognizer rather than rebuilding everything.
        StimmerkennungInitialisiert = true;
        // Re-arms the one-shot setup guard used while no recognizer exists.
        StimmerkennungRetarded = false;

        Debug.Log("StimmerkennungLvL: keywordRecognizerNew.Start(); Phrase recognizer started");
    }

    private void OnEnable()
    {
        ChangeParent();
    }

    public void ChangeParent()
    {
        // StartCoroutine cannot run on an inactive object, hence the activeSelf check.
        if (transform.gameObject.activeSelf == true)
        {
            StartCoroutine(WarteDannChangeParent());   
        }
    }
    
    public IEnumerator WarteDannChangeParent()
    {
        yield return new WaitForSeconds(5f);
    }

    /// <summary>
    /// Picks the Player-tagged object whose PhotonView IsMine and caches it together with its radio
    /// parts. If none matches, the fields keep their previous values; if several matched, the last
    /// one found would win. Every Player-tagged object needs a PhotonView. The player hierarchy
    /// must keep the voice AudioSource at child index 10 and the result object at child 32 of
    /// Ego_Radio.
    /// </summary>
    public void LokalenSpielerFinden()
    {
        GameObject[] Welten = GameObject.FindGameObjectsWithTag("Player");
        
        foreach (var Alleeiner in Welten)
        {
            if (Alleeiner.transform.GetComponent<PhotonView>().IsMine == true)
            {
                Spieler = Alleeiner;
                GeistStimme = Alleeiner.transform.GetChild(10).transform.GetComponent<AudioSource>(); // Spieler/Radio/Stimme
                Radio_extern_obj = Alleeiner.transform.GetChild(10).transform.GetChild(0).gameObject;
                RadioErgebnisObj = Alleeiner.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform.GetChild(32).gameObject;
            }
        }
    }

    /// <summary>
    /// Registers a fixed multilingual phrase set in one dictionary, independent of the saved
    /// language and the phrase lists, then refreshes the recognizer as SpracherkennungStarten does.
    /// The block runs only while is someone here is not a key. That is the case before the block
    /// has run once and, after SpracherkennungSetup, whenever a language other than English is
    /// selected.
    /// </summary>
    public void ErkannteSpracheEinfuegen()
    {
        if (!actions.ContainsKey("is someone here"))
        {
            // Phrases already registered keep their handler. The block below fills a new
            // dictionary, and the registered phrases are merged back into it afterwards.
            var vorhandeneActions = actions;
            actions = new Dictionary<string, System.Action>();

            // DE

            actions.Add("wo bist du", Ort);
            actions.Add("zeige dich", Ort);
            actions.Add("zeige dich mir", Ort);
            actions.Add("zeige dich uns", Ort);
            actions.Add("bist du in diesem raum", Ort);
            actions.Add("bist du hier", Ort);
            
            actions.Add("wie alt bist du", Alter_Radio);
            
            actions.Add("wie ist dein name", FragtManNicht);
            
            actions.Add("bist du ein mann", Geschlecht_Radio); 
            actions.Add("bist du eine frau", Geschlecht_Radio); 
            actions.Add("bist du eine frau oder ein mann", Geschlecht_Radio); 
            actions.Add("bist du ein mann oder eine frau", Geschlecht_Radio); 
            
            actions.Add("hallo", GeistFragtZUrück);
            actions.Add("guten tag", GeistFragtZUrück);
            actions.Add("guten morgen", GeistFragtZUrück);
            actions.Add("guten abend", GeistFragtZUrück);
            actions.Add("hi", GeistFragtZUrück);
            actions.Add("hai", GeistFragtZUrück);
            actions.Add("o mein gott", GeistFragtZUrück);
            actions.Add("gib uns ein zeichen", GeistFragtZUrück);
            actions.Add("gib mir ein zeichen", GeistFragtZUrück);
            actions.Add("ist hier jemand", GeistFragtZUrück);
            actions.Add("ist jemand hier", GeistFragtZUrück);
            actions.Add("arschloch", GeistFragtZUrück);
            actions.Add("bitch", GeistFragtZUrück);
            actions.Add("schlampe", GeistFragtZUrück);
            actions.Add("spast", GeistFragtZUrück);
            actions.Add("spaten", GeistFragtZUrück);
            actions.Add("arsch", GeistFragtZUrück);
            actions.Add("fotze", GeistFragtZUrück);
            actions.Add("fotzenkopp", GeistFragtZUrück);
            actions.Add("fotzenkopf", GeistFragtZUrück);
            actions.Add("penner", GeistFragtZUrück);
            actions.Add("wichser", GeistFragtZUrück);
            actions.Add("scheisse", GeistFragtZUrück);
            actions.Add("fuck", GeistFragtZUrück);
            actions.Add("fack", GeistFragtZUrück);
            actions.Add("kacke", GeistFragtZUrück);
            actions.Add("schit", GeistFragtZUrück);
            actions.Add("hure", GeistFragtZUrück);
            actions.Add("hurensohn", GeistFragtZUrück);
            actions.Add("jesus christus", GeistFragtZUrück);
            actions.Add("gott", GeistFragtZUrück);
            actions.Add("trottel", GeistFragtZUrück);
            actions.Add("dumm", GeistFragtZUrück);
            actions.Add("nutte", GeistFragtZUrück);
            actions.Add("komm her", GeistFragtZUrück);
            actions.Add("jagd", GeistFragtZUrück);
            actions.Add("jagt", GeistFragtZUrück);
            actions.Add("ich habe angst", GeistFragtZUrück);
            actions.Add("hilfe", GeistFragtZUrück);
            actions.Add("rettet mich", GeistFragtZUrück);
            actions.Add("miststück", GeistFragtZUrück);
            actions.Add("mistvieh", GeistFragtZUrück);
            actions.Add("vieh", GeistFragtZUrück);
            actions.Add("geist", GeistFragtZUrück);
            actions.Add("dschinn", GeistFragtZUrück);
            actions.Add("nonne", GeistFragtZUrück);
            actions.Add("dämon", GeistFragtZUrück);
            actions.Add("nachtmahr", GeistFragtZUrück);
            actions.Add("poltergeist", GeistFragtZUrück);
            actions.Add("wiedergänger", GeistFragtZUrück);
            actions.Add("buruburu", GeistFragtZUrück);
            actions.Add("shojo", GeistFragtZUrück);
            actions.Add("yuki onna", GeistFragtZUrück);
            actions.Add("banshee", GeistFragtZUrück);
            actions.Add("banschie", GeistFragtZUrück);
            actions.Add("domowoj", GeistFragtZUrück);
            actions.Add("domowoy", GeistFragtZUrück);
            actions.Add("baba yaga", GeistFragtZUrück);
            actions.Add("drak", GeistFragtZUrück);
            actions.Add("drake", GeistFragtZUrück);
            
            // EN

            actions.Add("where are you", Ort);
            actions.Add("are you in this room", Ort);
            actions.Add("are you here", Ort);
            actions.Add("show yourself", Ort);
            actions.Add("show yourself to me", Ort);
            actions.Add("show yourself to us", Ort);
            
            actions.Add("how old are you", Alter_Radio);
            
            actions.Add("what is your name", FragtManNicht);
            actions.Add("whats your name", FragtManNicht);
            
            actions.Add("are you a men", Geschlecht_Radio); 
            actions.Add("are you male", Geschlecht_Radio); 
            actions.Add("are you a woman", Geschlecht_Radio); 
            actions.Add("are you female", Geschlecht_Radio); 
            actions.Add("are you a woman or a man", Geschlecht_Radio); 
            actions.Add("are you a men or a woman", Geschlecht_Radio); 
            actions.Add("are you male or female", Geschlecht_Radio); 
            actions.Add("are you female or male", Geschlecht_Radio); 
            
            actions.Add("hello", GeistFragtZUrück);
            actions.Add("good day", GeistFragtZUrück);
            actions.Add("good morning", GeistFragtZUrück);
            actions.Add("good evening", GeistFragtZUrück);
            actions.Add("o my god", GeistFragtZUrück);
            actions.Add("give us a sign", GeistFragtZUrück);
            actions.Add("give me a sign", GeistFragtZUrück);
            actions.Add("is anyone here", GeistFragtZUrück);
            actions.Add("is someone here", GeistFragtZUrück);
            actions.Add("cunt", GeistFragtZUrück);
            actions.Add("ass", GeistFragtZUrück);
            actions.Add("motherfucker", GeistFragtZUrück);
            actions.Add("bloody", GeistFragtZUrück);
            actions.Add("o lord", GeistFragtZUrück);
            actions.Add("Jesus", GeistFragtZUrück);
            actions.Add("shit", GeistFragtZUrück);
            actions.Add("balls", GeistFragtZUrück);
            actions.Add("penis", GeistFragtZUrück);
            actions.Add("crap", GeistFragtZUrück);
            actions.Add("damn", GeistFragtZUrück);
            actions.Add("jesus christ", GeistFragtZUrück);
            actions.Add("god", GeistFragtZUrück);
            actions.Add("jerk", GeistFragtZUrück);
            actions.Add("stupid", GeistFragtZUrück);
            actions.Add("dork", GeistFragtZUrück);
            actions.Add("imbecile", GeistFragtZUrück);
            actions.Add("dunce", GeistFragtZUrück);
            actions.Add("hunt", GeistFragtZUrück);
            actions.Add("are you pooping", GeistFragtZUrück);
            actions.Add("ghost", GeistFragtZUrück);
            actions.Add("spirit", GeistFragtZUrück);
            actions.Add("dshinn", GeistFragtZUrück);
            actions.Add("djinn", GeistFragtZUrück);
            actions.Add("nun", GeistFragtZUrück);
            actions.Add("demon", GeistFragtZUrück);
            actions.Add("nightmare", GeistFragtZUrück);
            actions.Add("revenant", GeistFragtZUrück);
            
            // RU

            actions.Add("gde ty", Ort);
            actions.Add("ty gde", Ort);
            actions.Add("ty zdes", Ort);
            actions.Add("ty sdes", Ort);
            actions.Add("pokazhi sebya", Ort);
            actions.Add("pokazhis mne", Ort);
            actions.Add("pokazhi sebya nam", Ort);
            actions.Add("pokazhis nam", Ort);
            
            actions.Add("skolko tebe let", Alter_Radio);
            
            actions.Add("kak tebya zovut", FragtManNicht);
            actions.Add("kak tebya savut", FragtManNicht);
            actions.Add("kak tvoye imya", FragtManNicht);
            
            actions.Add("ty muzhchina", Geschlecht_Radio); 
            actions.Add("ty muzhik", Geschlecht_Radio); 
            actions.Add("ty zhenshchina", Geschlecht_Radio); 
            actions.Add("ty baba", Geschlecht_Radio); 
            actions.Add("ty muzhchina ili zhenshchina", Geschlecht_Radio); 
            actions.Add("ty zhenshchina ili muzhchina", Geschlecht_Radio); 
            actions.Add("ty muzhchina ili baba", Geschlecht_Radio); 
            actions.Add("ty muzhik ili baba", Geschlecht_Radio); 
            actions.Add("ty baba ili muzhik", Geschlecht_Radio); 
            actions.Add("ty baba ili muzhchina", Geschlecht_Radio); 
            
            actions.Add("privet", GeistFragtZUrück);
            actions.Add("dobryy den", GeistFragtZUrück);
            actions.Add("dobroye utro", GeistFragtZUrück);
            actions.Add("dobryy vecher", GeistFragtZUrück);
            actions.Add("spokoynoy nochi", GeistFragtZUrück);
            actions.Add("bozhe", GeistFragtZUrück);
            actions.Add("bozhe moy", GeistFragtZUrück);
            actions.Add("bosche", GeistFragtZUrück);
            actions.Add("bosche moy", GeistFragtZUrück);
            actions.Add("day mne znak", GeistFragtZUrück);
            actions.Add("day nam znak", GeistFragtZUrück);
            actions.Add("day mne snak", GeistFragtZUrück);
            actions.Add("day nam snak", GeistFragtZUrück);
            actions.Add("zdes yest kto nibud", GeistFragtZUrück);
            actions.Add("zdes kto nibud yest", GeistFragtZUrück);
            actions.Add("yest tut kto nibud", GeistFragtZUrück);
            actions.Add("gandon", GeistFragtZUrück);
            actions.Add("idiot", GeistFragtZUrück);
            actions.Add("debil", GeistFragtZUrück);
            actions.Add("skatina", GeistFragtZUrück);
            actions.Add("suka", GeistFragtZUrück);
            // Here these four Russian phrases go to Ort, while the Russian lists map them to
            // GeistFragtZUrück. If Russian is the active language, the merge at the end restores
            // the list mapping, for example blyat goes back to GeistFragtZUrück.
            actions.Add("ty blizka", Ort);
            actions.Add("idi syuda", Ort);
            actions.Add("blyat", Ort);
            actions.Add("pizdets", Ort);
            actions.Add("hui", GeistFragtZUrück);
            actions.Add("pisda", GeistFragtZUrück);
            actions.Add("prisrak", GeistFragtZUrück);
            actions.Add("manashka", GeistFragtZUrück);
            actions.Add("monaschka", GeistFragtZUrück);
            actions.Add("mara", GeistFragtZUrück);
            actions.Add("mare", GeistFragtZUrück);
            actions.Add("sodzo", GeistFragtZUrück);
            actions.Add("banschi", GeistFragtZUrück);
            
            // ES
            
            actions.Add("dónde estás", Ort);
            actions.Add("donde estas", Ort);
            actions.Add("Dónde está usted", Ort);
            actions.Add("donde esta usted", Ort);
            actions.Add("muéstrate", Ort);
            actions.Add("muestrate", Ort);
            actions.Add("muéstrate ante mí", Ort);
            actions.Add("muestrate ante mi", Ort);
            actions.Add("muéstrate ante nosotros", Ort);
            actions.Add("muestrate ante nosotros", Ort);
            
            actions.Add("cuántos años tienes", Alter_Radio);
            actions.Add("cuantos anos tienes", Alter_Radio);
            actions.Add("cuántos años tiene", Alter_Radio);
            actions.Add("cuantos anos tiene", Alter_Radio);
            
            actions.Add("Cómo te llamas", FragtManNicht);
            actions.Add("Como te llamas", FragtManNicht);
            actions.Add("Cómo se llama", FragtManNicht);
            actions.Add("Como se llama", FragtManNicht);
            
            actions.Add("Es usted un hombre", Geschlecht_Radio); 
            actions.Add("Es usted hombre", Geschlecht_Radio); 
            actions.Add("Es usted una mujer", Geschlecht_Radio); 
            actions.Add("Es usted mujer", Geschlecht_Radio); 
            actions.Add("Eres una mujer o un hombre", Geschlecht_Radio); 
            actions.Add("Es usted hombre o mujer", Geschlecht_Radio); 
            actions.Add("Es usted mujer o hombre", Geschlecht_Radio); 
            
            actions.Add("Hola", GeistFragtZUrück);
            actions.Add("Buenos días", GeistFragtZUrück);
            actions.Add("Buenos dias", GeistFragtZUrück);
            actions.Add("Buenas noches", GeistFragtZUrück);
            actions.Add("O Dios mío", GeistFragtZUrück);
            actions.Add("O Dios mio", GeistFragtZUrück);
            actions.Add("Dios mio", GeistFragtZUrück);
            actions.Add("Danos una señal", GeistFragtZUrück);
            actions.Add("Danos una senal", GeistFragtZUrück);
            actions.Add("Dame una señal", GeistFragtZUrück);
            actions.Add("Dame una senal", GeistFragtZUrück);
            actions.Add("Hay alguien aquí", GeistFragtZUrück);
            actions.Add("Hay alguien aqui", GeistFragtZUrück);
            actions.Add("conjo", GeistFragtZUrück);
            actions.Add("culo", GeistFragtZUrück);
            actions.Add("hijo de puta", GeistFragtZUrück);
            actions.Add("maldito", GeistFragtZUrück);
            actions.Add("oh dios", GeistFragtZUrück);
            actions.Add("mierda", GeistFragtZUrück);
            actions.Add("pene", GeistFragtZUrück);
            actions.Add("dios", GeistFragtZUrück);
            actions.Add("estupido", GeistFragtZUrück);
            actions.Add("caza", GeistFragtZUrück);
            actions.Add("fantasma", GeistFragtZUrück);
            actions.Add("espiritu", GeistFragtZUrück);
            actions.Add("monja", GeistFragtZUrück);
            actions.Add("demonio", GeistFragtZUrück);
            actions.Add("pesadilla", GeistFragtZUrück);

            // Existing entries overwrite the block's entries, and phrases unknown to the block are
            // added. The indexer never throws on duplicates.
            foreach (var eintrag in vorhandeneActions)
            {
                actions[eintrag.Key] = eintrag.Value;
            }
        }

        // Same takeover of view 667's recognizer as in SpracherkennungStarten, so a borrowed
        // recognizer with fewer keywords than the merged dictionary is replaced.
        if (transform.GetComponent<PhotonView>().ViewID == 666)
        {
            TestGO = PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().TestGO;
            PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().keywordRecognizerNew.Stop();
            PhotonNetwork.GetPhotonView(667).gameObject.SetActive(false);

            if (keywordRecognizerNew == null)
            {
                keywordRecognizerNew = PhotonNetwork.GetPhotonView(667).transform
                    .GetComponent<StimmerkennungLvL>().keywordRecognizerNew;
                
                if (keywordRecognizerNew.Keywords.ToArray().Length < actions.Keys.ToArray().Length)
                {
                    if (PhotonNetwork.GetPhotonView(667).transform
                            .GetComponent<StimmerkennungLvL>().keywordRecognizerNew.Keywords != actions.Keys.ToArray())
                    {
                        PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>()
                            .keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
                    }

                    keywordRecognizerNew = PhotonNetwork.GetPhotonView(667).transform
                        .GetComponent<StimmerkennungLvL>().keywordRecognizerNew;
                }
            }

            if (!keywordRecognizerNew.IsRunning)
            {
                keywordRecognizerNew.Start();
            }
        }
        else // Host Part
        {
            if (keywordRecognizerNew != null)
            {
                if (keywordRecognizerNew.Keywords != actions.Keys.ToArray())
                {
                    // The previous recognizer is disposed before a new one is built from the
                    // merged keys.
                    keywordRecognizerNew.Dispose();
                    keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);    
                }
            }
            else
            {
                keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
            }
        }

        // Unlike SpracherkennungStarten, this leaves StimmerkennungInitialisiert and
        // StimmerkennungRetarded unchanged.
        KeyWordListe = keywordRecognizerNew.Keywords.ToList();

        keywordRecognizerNew.Start();

        keywordRecognizerNew.OnPhraseRecognized -= WortErkannt;
        keywordRecognizerNew.OnPhraseRecognized += WortErkannt;
    }

    /// <summary>
    /// Gives recognition back to view 667 when the view 666 component goes away: it reactivates
    /// that object, hands the recognizer back to view 667's handler and restarts it.
    /// </summary>
    private void OnDestroy()
    {
        if (transform.GetComponent<PhotonView>().ViewID == 666)
        {
            PhotonNetwork.GetPhotonView(667).gameObject.SetActive(true);
            // This component's handler is removed first, so the shared recognizer stops calling
            // into an object that is being destroyed.
            keywordRecognizerNew.OnPhraseRecognized -= WortErkannt;
            // Re-subscribes view 667's handler, which SpracherkennungStarten removed during the
            // takeover.
            PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().keywordRecognizerNew.OnPhraseRecognized += PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().WortErkannt;

            PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().keywordRecognizerNew.Start();    
        }
    }

    /// <summary>
    /// Runs once per frame. It keeps KeyWordListe in step, refreshes TestGO on view 666, keeps the
    /// recognizer running, and updates Status_keywordRecognizer. A stopped recognizer is restarted
    /// when recognition is initialised; otherwise the whole Start sequence is repeated.
    /// </summary>
    private void Update()
    {
        // Only the counts are compared, so a keyword set of equal size but different content
        // leaves the list unchanged.
        if (keywordRecognizerNew != null && KeyWordListe.Count != keywordRecognizerNew.Keywords.Count())
        {
            KeyWordListe = keywordRecognizerNew.Keywords.ToList();
        }
        
        if (transform.GetComponent<PhotonView>().ViewID == 666)
        {
            // TestGO belongs to view 667's component, and it is fetched again whenever the
            // reference is missing here.
            if (TestGO == null)
            {
                TestGO = PhotonNetwork.GetPhotonView(667).transform.GetComponent<StimmerkennungLvL>().TestGO;
            }
        }
        
        if (keywordRecognizerNew != null)
        {
            if (!keywordRecognizerNew.IsRunning)
            {
                // Once initialised, a recognizer only needs restarting.
                if(StimmerkennungInitialisiert == true)
                {
                    keywordRecognizerNew.Start();
                }
                else
                {
                    // Not yet initialised: repeat Start's sequence, clearing the lists first
                    // because ListenBefüllen appends.
                    LokalenSpielerFinden();
        
                    // Ort
                    Ort_DE.Clear();
                    // Alter
                    Alter_DE.Clear();
                    // FragtManNicht
                    FragtManNicht_DE.Clear();
                    // Geschlecht_Radio
                    Geschlecht_Radio_DE.Clear();
                    // GeistFragtZUrück
                    GeistFragtZUrück_DE.Clear();

                    // Ort
                    Ort_EN.Clear();
                    // Alter
                    Alter_EN.Clear();
                    // FragtManNicht
                    FragtManNicht_EN.Clear();
                    // Geschlecht_Radio
                    Geschlecht_Radio_EN.Clear();
                    // GeistFragtZUrück
                    GeistFragtZUrück_EN.Clear();
                    
                    // Ort
                    Ort_RU.Clear();
                    // Alter
                    Alter_RU.Clear();
                    // FragtManNicht
                    FragtManNicht_RU.Clear();
                    // Geschlecht_Radio
                    Geschlecht_Radio_RU.Clear();
                    // GeistFragtZUrück
                    GeistFragtZUrück_RU.Clear();
                    
                    // Ort
                    Ort_ES.Clear();
                    // Alter
                    Alter_ES.Clear();
                    // FragtManNicht
                    FragtManNicht_ES.Clear();
                    // Geschlecht_Radio
                    Geschlecht_Radio_ES.Clear();
                    // GeistFragtZUrück
                    GeistFragtZUrück_ES.Clear();

                    // Leads into SpracherkennungSetup and SpracherkennungStarten, which rebuild
                    // the dictionary, start recognition and set StimmerkennungInitialisiert.
                    ListenBefüllen();
                }
            }   
        }
        else  // Die allererste Initialisierung in den Multiplayersessions!
        {
            // Set before the setup, so the setup is not repeated on later frames while no
            // recognizer exists.
            if (StimmerkennungRetarded == false)
            {
                StimmerkennungRetarded = true;

                LokalenSpielerFinden();
        
                // Ort
                Ort_DE.Clear();
                // Alter
                Alter_DE.Clear();
                // FragtManNicht
                FragtManNicht_DE.Clear();
                // Geschlecht_Radio
                Geschlecht_Radio_DE.Clear();
                // GeistFragtZUrück
                GeistFragtZUrück_DE.Clear();
    
                // Ort
                Ort_EN.Clear();
                // Alter
                Alter_EN.Clear();
                // FragtManNicht
                FragtManNicht_EN.Clear();
                // Geschlecht_Radio
                Geschlecht_Radio_EN.Clear();
                // GeistFragtZUrück
                GeistFragtZUrück_EN.Clear();
                
                // Ort
                Ort_RU.Clear();
                // Alter
                Alter_RU.Clear();
                // FragtManNicht
                FragtManNicht_RU.Clear();
                // Geschlecht_Radio
                Geschlecht_Radio_RU.Clear();
                // GeistFragtZUrück
                GeistFragtZUrück_RU.Clear();
                
                // Ort
                Ort_ES.Clear();
                // Alter
                Alter_ES.Clear();
                // FragtManNicht
                FragtManNicht_ES.Clear();
                // Geschlecht_Radio
                Geschlecht_Radio_ES.Clear();
                // GeistFragtZUrück
                GeistFragtZUrück_ES.Clear();
    
                // Same chain as in Start; it creates the recognizer, so later frames take the
                // branch above.
                ListenBefüllen();
            }
        }

        // Changes the mirror flag only when it differs from IsRunning.
        if (keywordRecognizerNew.IsRunning == true)
        {
            if (Status_keywordRecognizer == false)
            {
                Status_keywordRecognizer = true;
            }   
        }
        else
        {
            if (keywordRecognizerNew.IsRunning == false)
            {
                if (Status_keywordRecognizer == true)
                {
                    Status_keywordRecognizer = false;
                }
            }
        }
    }// Update End

    /// <summary>
    /// Lets another client set Status_keywordRecognizer through Photon. Update overwrites the value
    /// on the next frame if it differs from this client's IsRunning.
    /// </summary>
    [PunRPC]
    public void RPC_Status_keywordRecognizerNew(bool Status)
    {
        Status_keywordRecognizer = Status;
    }

    public void StarteStimmerkennung()
    {
        keywordRecognizerNew.Start();
    }
    
    public void StoppeStimmerkennung()
    {
    }

    /// <summary>
    /// Runs the handler registered for the phrase. An unknown phrase makes the indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public void SpracheBefehl(string Texttext)
    {
        actions[Texttext].Invoke();
    }

    /// <summary>
    /// Handles each recognised keyword. It builds the display text, chooses the aggression amount,
    /// shows the text on a held and switched-on radio, then branches by scene. In the menu scenes
    /// it runs the phrase's handler. In a level it runs the handler only while the radio is on and
    /// the ghost can answer; otherwise it raises the ghost's aggression by the amount and shows the
    /// text in TestGO.
    /// </summary>
    public void WortErkannt(PhraseRecognizedEventArgs Sprache)
    {
        Debug.Log("StimmerkennungLvL: Es wurde erkannt: " + Sprache.text);

        // Aggression increase, used only when the radio is off: 4 for ordinary phrases and 5 for
        // the insults and exclamations listed below.
        int afterHitCount = 4;

        // Starts as the raw keyword. The checks below replace it only for listed spellings, so an
        // unlisted keyword such as ti gde is displayed as recognised.
        erkanntePhrase = Sprache.text;

        // User original voice result check
        if (Sprache.text == "fack")
        {
            // Variant spellings are displayed as the standard word.
            erkanntePhrase = "fuck";
        }

        if (Sprache.text == "schit")
        {
            erkanntePhrase = "shit";
        }

        // Russian keywords are shown in Cyrillic, and both kak tebya zovut and kak tebya savut
        // lead to the same text. Each check compares the unchanged Sprache.text, so at most one
        // assignment applies.
        if (Sprache.text == "gde ty")
        {
            erkanntePhrase = "где ты";
        }
        
        if (Sprache.text == "ty gde")
        {
            erkanntePhrase = "ты где";
        }

        if (Sprache.text == "pokazhi sebya")
        {
            erkanntePhrase = "покажи себя";
        }

        if (Sprache.text == "pokazhis mne")
        {
            erkanntePhrase = "покажись мне";
        }

        if (Sprache.text == "pokazhi sebya nam")
        {
            erkanntePhrase = "покажи себя нам";
        }

        if (Sprache.text == "pokazhis nam")
        {
            erkanntePhrase = "покажись нам";
        }

        if (Sprache.text == "skolko tebe let")
        {
            erkanntePhrase = "сколько тебе лет";
        }

        if (Sprache.text == "kak tebya zovut")
        {
            erkanntePhrase = "как тебя зовут";
        }

        if (Sprache.text == "kak tebya savut")
        {
            erkanntePhrase = "как тебя зовут";
        }

        if (Sprache.text == "kak tvoye imya")
        {
            erkanntePhrase = "как твое имя";
        }

        if (Sprache.text == "ty muzhchina")
        {
            erkanntePhrase = "ты мужчина";
        }

        if (Sprache.text == "ty muzhik")
        {
            erkanntePhrase = "ты мужик";
        }

        if (Sprache.text == "ty zhenshchina")
        {
            erkanntePhrase = "ты женщина";
        }

        if (Sprache.text == "ty baba")
        {
            erkanntePhrase = "ты баба";
        }

        if (Sprache.text == "ty muzhchina ili zhenshchina")
        {
            erkanntePhrase = "ты мужчина или женщина";
        }

        if (Sprache.text == "ty zhenshchina ili muzhchina")
        {
            erkanntePhrase = "ты женщина или мужчина";
        }

        if (Sprache.text == "ty muzhchina ili baba")
        {
            erkanntePhrase = "ты мужчина или баба";
        }

        if (Sprache.text == "ty muzhik ili baba")
        {
            erkanntePhrase = "ты мужик или баба";
        }

        if (Sprache.text == "ty baba ili muzhik")
        {
            erkanntePhrase = "ты баба или мужик";
        }

        if (Sprache.text == "ty baba ili muzhchina")
        {
            erkanntePhrase = "ты баба или мужчина";
        }

        if (Sprache.text == "privet")
        {
            erkanntePhrase = "привет";
        }

        if (Sprache.text == "dobryy den")
        {
            erkanntePhrase = "добрый день";
        }

        if (Sprache.text == "dobroye utro")
        {
            erkanntePhrase = "доброе утро";
        }

        if (Sprache.text == "dobryy vecher")
        {
            erkanntePhrase = "добрый вечер";
        }

        if (Sprache.text == "spokoynoy nochi")
        {
            erkanntePhrase = "спокойной ночи";
        }

        if (Sprache.text == "bozhe")
        {
            erkanntePhrase = "боже";
        }

        if (Sprache.text == "bozhe moy")
        {
            erkanntePhrase = "боже мой";
        }

        if (Sprache.text == "bosche")
        {
            erkanntePhrase = "боже";
        }

        if (Sprache.text == "bosche moy")
        {
            erkanntePhrase = "боже мой";
        }

        if (Sprache.text == "day mne znak")
        {
            erkanntePhrase = "дай мне знак";
        }

        if (Sprache.text == "day nam znak")
        {
            erkanntePhrase = "дай нам знак";
        }

        if (Sprache.text == "day mne snak")
        {
            erkanntePhrase = "дай мне знак";
        }

        if (Sprache.text == "day nam snak")
        {
            erkanntePhrase = "дай нам знак";
        }

        if (Sprache.text == "zdes yest kto nibud")
        {
            erkanntePhrase = "здесь есть кто нибудь";
        }

        if (Sprache.text == "zdes kto nibud yest")
        {
            erkanntePhrase = "здесь кто нибудь есть";
        }

        if (Sprache.text == "yest tut kto nibud")
        {
            erkanntePhrase = "есть тут кто нибудь";
        }

        if (Sprache.text == "ty zdes")
        {
            erkanntePhrase = "ты здесь";
        }

        if (Sprache.text == "ty sdes")
        {
            erkanntePhrase = "ты здесь";
        }

        if (Sprache.text == "gandon")
        {
            erkanntePhrase = "гандон";
        }

        if (Sprache.text == "debil")
        {
            erkanntePhrase = "дебил";
        }

        if (Sprache.text == "skatina")
        {
            erkanntePhrase = "скатина";
        }

        if (Sprache.text == "suka")
        {
            erkanntePhrase = "сука";
        }

        if (Sprache.text == "ty blizka")
        {
            erkanntePhrase = "ты близка";
        }

        if (Sprache.text == "idi syuda")
        {
            erkanntePhrase = "иди сюда";
        }

        if (Sprache.text == "blyat")
        {
            erkanntePhrase = "блядь";
        }

        if (Sprache.text == "pizdets")
        {
            erkanntePhrase = "пиздец";
        }

        if (Sprache.text == "hui")
        {
            erkanntePhrase = "хуй";
        }

        if (Sprache.text == "pisda")
        {
            erkanntePhrase = "пизда";
        }
        
        // Spanish keywords without accents or ñ are shown in the accented spelling; conjo, for
        // example, becomes coño.
        if (Sprache.text == "donde estas")
        {
            erkanntePhrase = "dónde estás";
        }

        if (Sprache.text == "donde esta usted")
        {
            erkanntePhrase = "Dónde está usted";
        }
        
        if (Sprache.text == "muestrate")
        {
            erkanntePhrase = "muéstrate";
        }

        if (Sprache.text == "muestrate ante mi")
        {
            erkanntePhrase = "muéstrate ante mí";
        }

        if (Sprache.text == "muestrate ante nosotros")
        {
            erkanntePhrase = "muéstrate ante nosotros";
        }
        
        if (Sprache.text == "cuantos anos tienes")
        {
            erkanntePhrase = "cuántos años tienes";
        }

        if (Sprache.text == "cuantos anos tiene")
        {
            erkanntePhrase = "cuántos años tiene";
        }

        if (Sprache.text == "Como te llamas")
        {
            erkanntePhrase = "Cómo te llamas";
        }

        if (Sprache.text == "Como se llama")
        {
            erkanntePhrase = "Cómo se llama";
        }

        if (Sprache.text == "Buenos dias")
        {
            erkanntePhrase = "Buenos días";
        }

        if (Sprache.text == "O Dios mio")
        {
            erkanntePhrase = "O Dios mío";
        }

        if (Sprache.text == "Danos una senal")
        {
            erkanntePhrase = "Danos una señal";
        }

        if (Sprache.text == "Dame una senal")
        {
            erkanntePhrase = "Dame una señal";
        }
        
        if (Sprache.text == "Hay alguien aqui")
        {
            erkanntePhrase = "Hay alguien aquí";
        }

        if (Sprache.text == "conjo")
        {
            erkanntePhrase = "coño";
        }

        if (Sprache.text == "estupido")
        {
            erkanntePhrase = "estúpido";
        }
        
        if (Sprache.text == "espiritu")
        {
            erkanntePhrase = "espíritu";
        }
        
        // This group compares the display text, so the Russian entries must use the Cyrillic
        // forms. For example, skatina becomes скатина above and gets 5 here.
        if(erkanntePhrase.ToString() == "bitch")
        {
            afterHitCount = 5;
        }

        if (erkanntePhrase.ToString() == "скатина")
        {
            afterHitCount = 5;
        }

        if (erkanntePhrase.ToString() == "сука")
        {
            afterHitCount = 5;
        }

        if (erkanntePhrase.ToString() == "гандон")
        {
            afterHitCount = 5;
        }

        if (erkanntePhrase.ToString() == "дебил")
        {
            afterHitCount = 5;
        }
        
        if(erkanntePhrase.ToString() == "arsch")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "fotze")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "fotzenkopf")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "penner")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "wichser")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "spast")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "spaten")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "schlampe")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "arschloch")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "hure")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "hurensohn")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "cunt")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "ass")
        {
            afterHitCount = 5;
        }

        if(erkanntePhrase.ToString() == "motherfucker")
        {
            afterHitCount = 5;
        }
        
        // From here on the raw keyword is compared, in the spelling it was registered with
        // ("estupido", "conjo").
        if(Sprache.text == "hui")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "pisda")
        {
            afterHitCount = 5;
        }

        // German, English and Spanish exclamations and insults that also raise the amount to 5. A
        // recognised hunt, for example, adds 5 instead of 4 when the radio is off.
        if(Sprache.text == "jesus christus")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "jesus christ")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "jesus")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "gott")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "god")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "trottel")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "dumm")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "nutte")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "komm her")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "jagd")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "jagt")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "balls")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "penis")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "crap")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "damn")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "jerk")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "stupid")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "dork")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "imbecile")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "dunce")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "hunt")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "are you pooping")
        {
            afterHitCount = 5;
        }
        
        if(Sprache.text == "conjo")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "culo")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "hijo de puta")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "culo")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "maldito")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "oh dios")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "mierda")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "pene")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "dios")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "estupido")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "caza")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "fantasma")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "espiritu")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "monja")
        {
            afterHitCount = 5;
        }

        if(Sprache.text == "pesadilla")
        {
            afterHitCount = 5;
        }

        // Shows the phrase and the speaker's name on the radio only while the local player holds
        // the radio and it is switched on. Spieler is set together with RadioErgebnisObj, so it is
        // available whenever this runs.
        if (RadioErgebnisObj != null)
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().InHand_Radio == true
                && Spieler.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform.GetComponent<ObjektFunktion>()
                    .RadioAn == true)
            {
                RadioErgebnisObj.transform.GetComponent<RadioErgebnis>()
                    .TextAnzeigenString(erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
            }
        }

        // The menu scenes only run the handler, which there just writes the text to TestGO.
        if (SceneManager.GetActiveScene().name == "MainMenu") // UI Mode
        {
            if (Parent.transform.parent.gameObject.activeSelf == true) // Hauptmenu Ebene
            {
                // Requires Sprache.text to be a key of actions; otherwise the indexer throws
                // KeyNotFoundException.
                actions[Sprache.text].Invoke();
            }
        }
        else if (SceneManager.GetActiveScene().name == "MainMenuAfterStart") // UI Mode
        {
            if (Parent.transform.parent.gameObject.activeSelf == true) // Hauptmenu Ebene
            {
                actions[Sprache.text].Invoke();
            }
        }
        else
        {
            // In a level, the radio state decides between a ghost answer and an aggression
            // increase.
            if (Spieler.transform.GetComponent<SteuerungInventar>().InHand_Radio == true
                && Spieler.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform
                        .GetComponent<ObjektFunktion>().RadioAn == true)
            {
                AlleRadios = GameObject.FindGameObjectsWithTag("Radio");

                if (SceneManager.GetActiveScene().name != "MainMenu")
                {
                    if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                    {
                        // The level needs an object tagged Geist with a Geist component.
                        // FindGameObjectWithTag returns null otherwise, and the next access
                        // throws.
                        var GeistCheck = GameObject.FindGameObjectWithTag("Geist");

                        // The ghost answers only if all of these hold: it reacts to the ghost box
                        // and is not destroyed, the player's ViewID as text is in
                        // AlleSpielerImHaus, the ghost is in the player's room, and GeistStimme is
                        // not already playing. So one answer is heard at a time.
                        if (GeistCheck.transform.GetComponent<Geist>().ReagiertAufGhostBox == true &&
                            GeistCheck.transform.GetComponent<Geist>().Zerstört == false)
                        {
                            if (GeistCheck.transform.GetComponent<Geist>().AlleSpielerImHaus
                                    .Contains(Spieler.transform.GetComponent<PhotonView>().ViewID.ToString()) &&
                                Spieler.transform.GetComponent<Spieler>().GeistInDeinemZimmer == true &&
                                 GeistStimme.isPlaying == false)
                            {
                                if (actions[Sprache.text] != null)
                                {
                                    if (!actions.ContainsKey(Sprache.text))
                                    {
                                        keywordRecognizerNew.Dispose();

                                        keywordRecognizerNew = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);

                                        keywordRecognizerNew.OnPhraseRecognized += WortErkannt;

                                        SpracheBefehl(Sprache.text);
                                    }
                                    else
                                    {
                                        // The handler chooses a random clip for its category and
                                        // passes it to RadioExtern.Geiststimme_Fkt.
                                        actions[Sprache.text].Invoke();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Schauen ob wir in der Menüebene oder im Loadingscreen sind
                if (SceneManager.GetActiveScene().name != "MainMenu") 
                {
                    if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                    {
                        var GeistCheck = GameObject.FindGameObjectWithTag("Geist");

                        // With the radio off, the recognised phrase raises the ghost's aggression
                        // by afterHitCount, 4 or 5. This happens only while the ghost is not
                        // destroyed and the player is in the house.
                        if (GeistCheck.transform.GetComponent<Geist>().Zerstört == false)
                        {
                            if (GeistCheck.transform.GetComponent<Geist>().AlleSpielerImHaus
                                .Contains(Spieler.transform.GetComponent<PhotonView>().ViewID.ToString()))
                            {
                                GeistCheck.transform.GetComponent<Geist>().GeistAggroSteigerungRadio(afterHitCount);
                            }
                        }

                        // Wenn die Test Textbox aktiv ist, zeige das erkannte Wort darin.
                        if (gameObject.activeSelf == true && TestGO.activeSelf == true)
                        {
                            ZeigeNurErgebnis();
                        }	
                    }
                }
            }
        }
    }

    /// <summary>
    /// After two seconds, clears the test text and the display phrase. Each shown result starts its
    /// own run of this coroutine.
    /// </summary>
    public IEnumerator WarteDannResultLeeren()
    {
        yield return new WaitForSeconds(2f);

        TestGO.transform.GetComponent<Text>().text = "";
        erkanntePhrase = "";
    }

    /// <summary>
    /// Same two-second clearing, started by ZeigeNurErgebnis in a level.
    /// </summary>
    public IEnumerator WarteDannResultLeerenImLevel()
    {
        yield return new WaitForSeconds(2f);

        TestGO.transform.GetComponent<Text>().text = "";
        erkanntePhrase = "";
    }

    /// <summary>
    /// Shows the display phrase in TestGO when the radio is off. The ghost does not answer, but the
    /// player still sees what was understood.
    /// </summary>
    public void ZeigeNurErgebnis()
    {
        if (gameObject.activeSelf == true)
        {
            TestGO.transform.GetComponent<Text>().text = erkanntePhrase;

            StartCoroutine(WarteDannResultLeerenImLevel());
        }
    }

    /// <summary>
    /// Location category handler. In the menu scenes it only shows the phrase. In a level it also
    /// picks a random clip index and sends it, with type code 0, the phrase and the player's name,
    /// to RadioExtern.Geiststimme_Fkt. The TestGO text is set only while TestGO is active.
    /// </summary>
    public void Ort()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else if (SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }

            // Integer Random.Range excludes the maximum, so with 3 clips in A_Ort the index is 0,
            // 1 or 2. The list needs at least one clip for the index to be valid.
            var Zufall = Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Ort.Count);

            // Type code 0 pairs with A_Ort, as used by RPC_Ort.
            Radio_extern_obj.transform.GetComponent<RadioExtern>().Geiststimme_Fkt(0, Zufall, erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
        }
    }

    /// <summary>
    /// Plays A_Ort at the received index and shows the phrase with the speaker on this client's
    /// radio result. The same index picks the same clip on every client only if all clients have
    /// A_Ort in the same order.
    /// </summary>
    [PunRPC]
    public void RPC_Ort(int Zufall, string phrase, string speaker)
    {
        // RPC an alle
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Ort[Zufall];

        // Play starts the clip just assigned.
        GeistStimme.Play();
        
        RadioErgebnisObj.transform.GetComponent<RadioErgebnis>().TextAnzeigen(phrase, speaker);
    }
    
    /// <summary>
    /// Age handler, following the same pattern as Ort with A_Alter and type code 1.
    /// </summary>
    public void Alter_Radio()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else  if (SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }

            // Index drawn from 0 up to but excluding the size of A_Alter.
            var Zufall = Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Alter.Count);

            Radio_extern_obj.transform.GetComponent<RadioExtern>().Geiststimme_Fkt(1, Zufall, erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
        }
    }

    /// <summary>
    /// Plays A_Alter at the received index; unlike RPC_Ort, it shows no text.
    /// </summary>
    [PunRPC]
    public void RPC_Alter(int Zufall)
    {
        // RPC an alle
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Alter[Zufall];

        GeistStimme.Play();
    }

    /// <summary>
    /// Gender handler, following the same pattern with A_Geschlecht and type code 2.
    /// </summary>
    public void Geschlecht_Radio()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else if (SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
            
            // Index drawn from 0 up to but excluding the size of A_Geschlecht.
            var Zufall = Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Geschlecht.Count);

            Radio_extern_obj.transform.GetComponent<RadioExtern>().Geiststimme_Fkt(2, Zufall, erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
        }
    }

    /// <summary>
    /// Plays A_Geschlecht at the received index on this client's GeistStimme.
    /// </summary>
    [PunRPC]
    public void RPC_Geschlecht_Radio(int Zufall)
    {
        // RPC an alle
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Geschlecht[Zufall];

        GeistStimme.Play();
    }

    /// <summary>
    /// Name handler, following the same pattern with A_FragtManNicht and type code 3.
    /// </summary>
    public void FragtManNicht()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else  if (SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }

            // Index drawn from 0 up to but excluding the size of A_FragtManNicht.
            var Zufall = Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_FragtManNicht.Count);

            Radio_extern_obj.transform.GetComponent<RadioExtern>().Geiststimme_Fkt(3, Zufall, erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
        }
    }

    /// <summary>
    /// Plays A_FragtManNicht at the received index on this client's GeistStimme.
    /// </summary>
    [PunRPC]
    public void RPC_FragtManNicht(int Zufall)
    {
        // RPC an alle
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_FragtManNicht[Zufall];

        GeistStimme.Play();
    }

    /// <summary>
    /// Handler for greetings, insults and ghost names, type code 4. In a level it first resets
    /// CoolDown_ZerstoertLampen and sets BereitZumSchreien on the Geist-tagged object, then sends a
    /// random A_GeistFragtZUrück index.
    /// </summary>
    public void GeistFragtZUrück()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else  if (SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }
        }
        else
        {
            if (TestGO.activeSelf == true)
            {
                TestGO.transform.GetComponent<Text>().text = erkanntePhrase;
                StartCoroutine(WarteDannResultLeeren());
            }

            var Geiststatus = GameObject.FindGameObjectWithTag("Geist");

            // Both flags are set before the answer is sent, and the Geist-tagged object must exist
            // here.
            Geiststatus.transform.GetComponent<Geist>().CoolDown_ZerstoertLampen = false; 
            Geiststatus.transform.GetComponent<Geist>().BereitZumSchreien = true; 

            // Index drawn from 0 up to but excluding the size of A_GeistFragtZUrück.
            var Zufall = Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_GeistFragtZUrück.Count);

            Radio_extern_obj.transform.GetComponent<RadioExtern>().Geiststimme_Fkt(4, Zufall, erkanntePhrase, Spieler.transform.GetComponent<Spieler>().Spielername);
        }
    }

    /// <summary>
    /// Plays A_GeistFragtZUrück at the received index on this client's GeistStimme.
    /// </summary>
    [PunRPC]
    public void RPC_GeistFragtZUrück(int Zufall)
    {
        // RPC an alle
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_GeistFragtZUrück[Zufall];

        GeistStimme.Play();
    }
}// End Script
