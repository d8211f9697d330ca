/*
 * Keeps the game's settings and progress as one string-to-string dictionary on the object tagged
 * "SaveSystem", and mirrors it to the save file through SaveSystem. Start reads the file at once,
 * and every later load goes through the SetupWait coroutine, which swaps in the file's dictionary
 * two end-of-frames later. The static Save and Load find the tagged object on each call; every
 * Save updates the dictionary, writes the whole file right away and schedules another delayed
 * reload. On a first start with no file, the legacy PlayerPrefs values are copied over once,
 * guarded by a PlayerPrefs flag. The static GetLangBeforeSetup-style readers read the file
 * directly and need no component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Steamworks;

/// <summary>
/// The instance on the object tagged "SaveSystem" is the one every static member uses, so a scene
/// needs that tag on a GameObject carrying this component for Save, Load and DeleteSaveGame to do
/// anything.
/// </summary>
public class DataToSave : MonoBehaviour
{
    /// <summary>
    /// All values are stored as strings, so numbers are written with ToString and parsed by the
    /// reader. SetupWait replaces this whole object rather than editing it, so a reference held
    /// elsewhere goes stale after a reload; Load and AddToDataDictionary read the field anew on
    /// each call and stay current.
    /// </summary>
    public Dictionary<string, string> DataDictionary = new Dictionary<string, string>();

    /// <summary>
    /// Set once the first load has been applied, or on a first start the legacy PlayerPrefs copied.
    /// </summary>
    public bool SetupFertig;

    /// <summary>
    /// The saved dictionary is read at once, so a Save made before SetupWait finishes (e.g.
    /// DynamicResolution's "Skalierung" in its Start) adds to the save instead of overwriting it.
    /// </summary>
    void Start()
    {
        DataDictionary = SaveSystem.LoadData()?.DataDictionary ?? new Dictionary<string, string>();
        // Steam is initialised before Setup, because the first-start path in PlayerPrefsToPPP
        // calls SteamFriends.GetPersonaName to get a default player name.
        SteamAPI.Init();
        Setup();
    }

    void Update()
    {
    }
    
    public void Setup()
    {
        StartCoroutine(SetupWait());
    }

    /// <summary>
    /// Reads the file itself instead of DataDictionary, so it works before any DataToSave has
    /// started; each call does its own LoadData. Example: with no file, or a file without
    /// "Spiel_Sprache", it returns "English".
    /// </summary>
    public static string GetLangBeforeSetup()
    {
        SaveDate data = SaveSystem.LoadData();

        if (data != null)
        {
            // The count is only used for the log line.
            int countBeforeSetup = data.DataDictionary.Count;
            Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup geladen mit " + countBeforeSetup + " Einträgen.");

            Dictionary<string, string> ZwischenDict = new Dictionary<string, string>();
            ZwischenDict = data.DataDictionary;

            if (!ZwischenDict.ContainsKey("Spiel_Sprache"))
            {
                Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup keine Sprache geladen. Sprache: English");
                return "English";
            }
            else
            {
                Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup geladene Sprache: " + ZwischenDict["Spiel_Sprache"]);
                return ZwischenDict["Spiel_Sprache"];
            }
        }
        else
        {
            Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup keine Sprache geladen. Sprache: English");
            return "English";
        }
    }
    
    /// <summary>
    /// Same pattern as GetLangBeforeSetup with the key "Spiel_Sprache_Kurz" and fallback "EN".
    /// Neither PlayerPrefsToPPP nor WaitThenDelete writes this key, so "EN" comes back until some
    /// Save call stores it.
    /// </summary>
    public static string GetLangBeforeSetupKürzel()
    {
        SaveDate data = SaveSystem.LoadData();

        if (data != null)
        {
            int countBeforeSetup = data.DataDictionary.Count;
            Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup geladen mit " + countBeforeSetup + " Einträgen.");

            Dictionary<string, string> ZwischenDict = new Dictionary<string, string>();
            ZwischenDict = data.DataDictionary;

            if (!ZwischenDict.ContainsKey("Spiel_Sprache_Kurz"))
            {
                Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup keine Sprache geladen. Sprache: EN");
                return "EN";
            }
            else
            {
                Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup geladene Sprache: " + ZwischenDict["Spiel_Sprache_Kurz"]);
                return ZwischenDict["Spiel_Sprache_Kurz"];
            }
        }
        else
        {
            Debug.Log("NeuesSpeicherSystem: GetLangBeforeSetup keine Sprache geladen. Sprache: EN");
            return "EN";
        }
    }

    /// <summary>
    /// Returns the stored text unparsed; the caller must convert it. Example: with no file it
    /// returns "1".
    /// </summary>
    public static string GetVolumeBeforeSetup()
    {
        SaveDate data = SaveSystem.LoadData();

        if (data != null)
        {
            int countBeforeSetup = data.DataDictionary.Count;
            Debug.Log("NeuesSpeicherSystem: GetVolumeBeforeSetup geladen mit " + countBeforeSetup + " Einträgen.");

            Dictionary<string, string> ZwischenDict = new Dictionary<string, string>();
            ZwischenDict = data.DataDictionary;

            if (!ZwischenDict.ContainsKey("AllgemeinLaut"))
            {
                Debug.Log("NeuesSpeicherSystem: GetVolumeBeforeSetup keine AllgemeinLaut geladen. AllgemeinLaut: 1");
                return "1";
            }
            else
            {
                Debug.Log("NeuesSpeicherSystem: GetVolumeBeforeSetup geladene AllgemeinLaut: " + ZwischenDict["AllgemeinLaut"]);
                return ZwischenDict["AllgemeinLaut"];
            }
        }
        else
        {
            Debug.Log("NeuesSpeicherSystem: GetVolumeBeforeSetup keine AllgemeinLaut geladen. AllgemeinLaut: 1");
            return "1";
        }
    }

    /// <summary>
    /// Loads the save file and replaces this component's dictionary with the loaded one. When no
    /// file exists, the legacy PlayerPrefs are copied into the dictionary already in memory, so
    /// values set before loading that they do not hold are kept.
    /// </summary>
    public IEnumerator SetupWait()
    {
        // Whether a file exists is read in the frame that started the load, so a first start is
        // still seen as one when another script saves in that frame (DynamicResolution's
        // "Skalierung" in its Start). Waiting for the end of the frame moves loading out of that
        // frame. Start and every AddToDataDictionary call start this coroutine, so several loads
        // can be pending at once.
        SaveDate data = SaveSystem.LoadData();

        // Two end-of-frame waits, so the reload runs at the earliest at the end of the frame after
        // the one that started it.
        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();

        if (data != null)
        {
            // Read again, as a save made while this load was pending (the migration below) has
            // written newer values.
            data = SaveSystem.LoadData();
            // The dictionary is set on the tagged object's component, which is this one when this
            // instance carries the tag.
            if (GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().DataDictionary != null)
            {
                GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().DataDictionary = data.DataDictionary;
                // The count is logged from the local data one frame after the swap.
                yield return new WaitForEndOfFrame();

                int count = data.DataDictionary.Count;
                Debug.Log("NeuesSpeicherSystem: DataDictionary geladen mit " + count + " Einträgen.");
            }
            else
            {
                Debug.LogError("NeuesSpeicherSystem:Kein DataDictionary vorhanden");
            }
        }
        else
        {
            Debug.Log("NeuesSpeicherSystem: Keine Daten geladen. Starte PlayerPrefsToPPP");
            // This runs only when no file existed at the start of this coroutine, and
            // PlayerPrefsToPPP itself skips the copy once its flag is 2. A missing file after a
            // finished migration therefore leaves the in-memory dictionary as it is.
            PlayerPrefsToPPP();
        }
        // Set on every path, including the error branch and a skipped migration. Each pending
        // SetupWait sets it, so the first to finish flips it, and nothing in this class sets it
        // back to false.
        SetupFertig = true;
    }

    /// <summary>
    /// Does nothing when no object carries the "SaveSystem" tag; otherwise the reset runs as a
    /// coroutine on that object's component.
    /// </summary>
    public static void DeleteSaveGame()
    {
        if (GameObject.FindGameObjectWithTag("SaveSystem") != null)
        {
            GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().DeleteGo();
        }       
    }

    public void DeleteGo()
    {
        StartCoroutine(WaitThenDelete());
    }

    /// <summary>
    /// Overwrites a fixed list of keys with default values instead of removing the file. Keys not
    /// listed, such as "SpielerName" and "Spiel_Sprache_Kurz", keep their values. Each Save writes
    /// the file and starts its own delayed reload.
    /// </summary>
    public IEnumerator WaitThenDelete()
    {
        Save("XP", "0");
        // The reset starts with 700 money, while the PlayerPrefs migration falls back to 0 when no
        // legacy value exists.
        Save("Geld", "700");
        Save("Tutorial_Abgeschlossen", "0");

        Save("Outfit", "Top(schwarz)");
        Save("Outfit_Gekauft_1", "0");
        Save("Outfit_Gekauft_2", "0");
        Save("Outfit_Gekauft_3", "0");
        Save("Outfit_Gekauft_4", "0");
        Save("Outfit_Gekauft_5", "0");
        Save("Outfit_Gekauft_6", "0");
        Save("Outfit_Gekauft_7", "0");
        Save("Outfit_Gekauft_8", "0");
        Save("Outfit_Gekauft_9", "0");
        Save("Outfit_Gekauft_10", "0");
        Save("Outfit_Gekauft_11", "0");
        Save("Outfit_Gekauft_12", "0");
        Save("Outfit_Gekauft_13", "0");
        Save("Outfit_Gekauft_14", "0");
        Save("Outfit_Gekauft_15", "0");
        Save("Outfit_Gekauft_16", "0");
        Save("Outfit_Gekauft_17", "0");
        Save("Outfit_Gekauft_18", "0");
        Save("Outfit_Gekauft_19", "0");
        Save("Outfit_Gekauft_20", "0");
        Save("Outfit_Gekauft_21", "0");
        Save("Outfit_Gekauft_22", "0");
        Save("Outfit_Gekauft_23", "0");
        Save("Outfit_Gekauft_24", "0");

        Save("Spiel_Sprache", "English");
        Save("AllgemeinLaut", "1");
        Save("MusikLaut", "0.8");
        Save("MausEmpfindlichkeit", "100");
        Save("forwardKey", "W");
        Save("backwardKey", "S");
        Save("leftKey", "A");
        Save("rightKey", "D");
        Save("runKey", "LeftShift");
        Save("flashKey", "T");
        Save("dropKey", "G");
        Save("journalKey", "J");
        Save("rightClick", "Mouse1");
        Save("danceKey", "X");
        Save("Skalierung", "100");

        Save("Grafik_ASO", "1");
        Save("Grafik_allgemein", "3");
        Save("Grafik_Schatten", "3");
        Save("Grafik_GodRays", "0");
        Save("Fadenkreuz_Size", "0.5");
        Save("Fadenkreuz_Symbol", "0");
        Save("Fadenkreuz_Farbe", "1");
        Save("Hover_Text", "1");
        Save("Hover_Symbol", "1");

        Save("EventStats", "");
        Save("Kill_Demon", "0");
        Save("Kill_Geist", "0");
        Save("Kill_Dschinn", "0");
        Save("Kill_Nonne", "0");
        Save("Kill_Nachtmahr", "0");
        Save("Kill_Poltergeist", "0");
        Save("Kill_Wiedergaenger", "0");
        Save("Kill_Shojo", "0");
        Save("Kill_YukiOnna", "0");
        Save("Kill_Banshee", "0");
        Save("Kill_Buruburu", "0");
        Save("Kill_Domowoj", "0");
        Save("Kill_BabaYaga", "0");
        Save("Kill_Drak", "0");
        Save("Kill_Phantom", "0");
        Save("Kill_Formwandler", "0");
        Save("Kill_Arachne", "0");
        Save("Kill_Ghul", "0");

        Save("Experte_Demon", "0");
        Save("Experte_Geist", "0");
        Save("Experte_Dschinn", "0");
        Save("Experte_Nonne", "0");
        Save("Experte_Nachtmahr", "0");
        Save("Experte_Poltergeist", "0");
        Save("Experte_Wiedergaenger", "0");
        Save("Experte_Shojo", "0");
        Save("Experte_YukiOnna", "0");
        Save("Experte_Banshee", "0");
        Save("Experte_Buruburu", "0");
        Save("Experte_Domowoj", "0");
        Save("Experte_BabaYaga", "0");
        Save("Experte_Drak", "0");
        Save("Experte_Phantom", "0");
        Save("Experte_Formwandler", "0");
        Save("Experte_Arachne", "0");
        Save("Experte_Ghul", "0");

        Save("AnzahlTL", "0");
        Save("AnzahlFlinten", "0");
        Save("AnzahlEMF", "0");
        Save("AnzahlSalz", "0");
        Save("AnzahlKreide", "0");
        Save("AnzahlBMelder", "0");
        Save("AnzahlThermo", "0");
        Save("AnzahlFZ", "0");
        Save("AnzahlBenzin", "0");
        Save("AnzahlSchaufel", "0");
        Save("AnzahlKatana", "0");
        Save("AnzahlExoBuch", "0");
        Save("AnzahlRadio", "0");
        Save("AnzahlWeihwasser", "0");
        Save("AnzahlMesser", "0");
        Save("AnzahlAlk", "0");
        Save("AnzahlTeppich", "0");
        Save("AnzahlDosen", "0");
        Save("AnzahlModeheft", "0");
        Save("AnzahlKoffer", "0");

        Save("Spieler_AnzahlTL", "0");
        Save("Spieler_AnzahlFlinten", "0");
        Save("Spieler_AnzahlEMF", "0");
        Save("Spieler_AnzahlSalz", "0");
        Save("Spieler_AnzahlThermo", "0");
        Save("Spieler_AnzahlKreide", "0");
        Save("Spieler_AnzahlBMelder", "0");
        Save("Spieler_AnzahlFZ", "0");
        Save("Spieler_AnzahlBenzin", "0");
        Save("Spieler_AnzahlSchaufel", "0");
        Save("Spieler_AnzahlKatana", "0");
        Save("Spieler_AnzahlExoBuch", "0");
        Save("Spieler_AnzahlRadio", "0");
        Save("Spieler_AnzahlWeihwasser", "0");
        Save("Spieler_AnzahlMesser", "0");
        Save("Spieler_AnzahlAlk", "0");
        Save("Spieler_AnzahlTeppich", "0");
        Save("Spieler_AnzahlDosen", "0");
        Save("Spieler_AnzahlModeheft", "0");
        Save("Spieler_AnzahlKoffer", "0");

        Save("Autofarbe_Benutzt", "0");
        Save("Autofarbe_Gekauft_1", "0");
        Save("Autofarbe_Gekauft_2", "0");
        Save("Autofarbe_Gekauft_3", "0");
        Save("Autofarbe_Gekauft_4", "0");
        Save("Autofarbe_Gekauft_5", "0");
        Save("Autofarbe_Gekauft_6", "0");
        Save("Autofarbe_Gekauft_7", "0");
        Save("Autofarbe_Gekauft_8", "0");
        Save("Autofarbe_Gekauft_9", "0");
        Save("Autofarbe_Gekauft_10", "0");

        // Every Save above runs before this first yield, so all resets happen in the frame
        // DeleteGo is called; the yield only ends the coroutine one frame later.
        yield return null;
    }
    
    /// <summary>
    /// Copies the legacy PlayerPrefs into the save, one key at a time, with the old hard-coded
    /// defaults as fallbacks. Each Save writes the whole file and starts another SetupWait, so many
    /// reloads are queued behind this call.
    /// </summary>
    public void PlayerPrefsToPPP()
    {
        // A missing flag reads as 0, so a fresh install migrates. Example: the flag is absent,
        // GetInt returns 0, and the copy runs; after it the flag is 2 and every later call goes to
        // the else branch.
        if(PlayerPrefs.GetInt("PPP_Datei_Erstellt", 0) == 0 || PlayerPrefs.GetInt("PPP_Datei_Erstellt", 0) == 1)
        {
            // Needs SteamAPI.Init from Start to have run; the persona name is only the fallback
            // when the legacy "Spielername" entry is absent.
            string SteamName = SteamFriends.GetPersonaName();

            // The legacy key is "Spielername" while the save key is "SpielerName"; dictionary keys
            // are case-sensitive, so Load must use the latter.
            Save("SpielerName", PlayerPrefs.GetString("Spielername", SteamName));
            Save("XP", PlayerPrefs.GetInt("xp_speichern", 0).ToString());
            Save("Geld", PlayerPrefs.GetInt("Geld", 0).ToString());
            Save("Tutorial_Abgeschlossen", PlayerPrefs.GetInt("Tutorial_Abgeschlossen", 0).ToString());

            Save("Outfit", PlayerPrefs.GetString("Outfit", "Top(schwarz)"));
            Save("Outfit_Gekauft_1", PlayerPrefs.GetInt("Outfit_Gekauft_1", 0).ToString());
            Save("Outfit_Gekauft_2", PlayerPrefs.GetInt("Outfit_Gekauft_2", 0).ToString());
            Save("Outfit_Gekauft_3", PlayerPrefs.GetInt("Outfit_Gekauft_3", 0).ToString());
            Save("Outfit_Gekauft_4", PlayerPrefs.GetInt("Outfit_Gekauft_4", 0).ToString());
            Save("Outfit_Gekauft_5", PlayerPrefs.GetInt("Outfit_Gekauft_5", 0).ToString());
            Save("Outfit_Gekauft_6", PlayerPrefs.GetInt("Outfit_Gekauft_6", 0).ToString());
            Save("Outfit_Gekauft_7", PlayerPrefs.GetInt("Outfit_Gekauft_7", 0).ToString());
            Save("Outfit_Gekauft_8", PlayerPrefs.GetInt("Outfit_Gekauft_8", 0).ToString());
            Save("Outfit_Gekauft_9", PlayerPrefs.GetInt("Outfit_Gekauft_9", 0).ToString());
            Save("Outfit_Gekauft_10", PlayerPrefs.GetInt("Outfit_Gekauft_10", 0).ToString());
            Save("Outfit_Gekauft_11", PlayerPrefs.GetInt("Outfit_Gekauft_11", 0).ToString());
            Save("Outfit_Gekauft_12", PlayerPrefs.GetInt("Outfit_Gekauft_12", 0).ToString());
            Save("Outfit_Gekauft_13", PlayerPrefs.GetInt("Outfit_Gekauft_13", 0).ToString());
            Save("Outfit_Gekauft_14", PlayerPrefs.GetInt("Outfit_Gekauft_14", 0).ToString());
            Save("Outfit_Gekauft_15", PlayerPrefs.GetInt("Outfit_Gekauft_15", 0).ToString());
            Save("Outfit_Gekauft_16", PlayerPrefs.GetInt("Outfit_Gekauft_16", 0).ToString());
            Save("Outfit_Gekauft_17", PlayerPrefs.GetInt("Outfit_Gekauft_17", 0).ToString());
            Save("Outfit_Gekauft_18", PlayerPrefs.GetInt("Outfit_Gekauft_18", 0).ToString());
            Save("Outfit_Gekauft_19", PlayerPrefs.GetInt("Outfit_Gekauft_19", 0).ToString());
            Save("Outfit_Gekauft_20", PlayerPrefs.GetInt("Outfit_Gekauft_20", 0).ToString());
            Save("Outfit_Gekauft_21", PlayerPrefs.GetInt("Outfit_Gekauft_21", 0).ToString());
            Save("Outfit_Gekauft_22", PlayerPrefs.GetInt("Outfit_Gekauft_22", 0).ToString());
            Save("Outfit_Gekauft_23", PlayerPrefs.GetInt("Outfit_Gekauft_23", 0).ToString());
            Save("Outfit_Gekauft_24", PlayerPrefs.GetInt("Outfit_Gekauft_24", 0).ToString());

            Save("Spiel_Sprache", PlayerPrefs.GetString("Spiel_Sprache", "English"));
            // float.ToString() formats with the current culture, so a value like 0.8 may be stored
            // with a comma as decimal separator; whoever parses these keys has to use the same
            // culture.
            Save("AllgemeinLaut", PlayerPrefs.GetFloat("AllgemeinLaut", 1f).ToString());
            Save("MusikLaut", PlayerPrefs.GetFloat("MusikLaut", 0.8f).ToString());
            Save("MausEmpfindlichkeit", PlayerPrefs.GetFloat("MausEmpfindlichkeit", 100f).ToString());
            Save("forwardKey", PlayerPrefs.GetString("forwardKey", "W"));
            Save("backwardKey", PlayerPrefs.GetString("backwardKey", "S"));
            Save("leftKey", PlayerPrefs.GetString("leftKey", "A"));
            Save("rightKey", PlayerPrefs.GetString("rightKey", "D"));
            Save("runKey", PlayerPrefs.GetString("runKey", "LeftShift"));
            Save("flashKey", PlayerPrefs.GetString("flashKey", "T"));
            Save("dropKey", PlayerPrefs.GetString("dropKey", "G"));
            Save("journalKey", PlayerPrefs.GetString("journalKey", "J"));
            Save("rightClick", PlayerPrefs.GetString("rightClick", "Mouse1"));
            Save("danceKey", PlayerPrefs.GetString("danceKey", "X"));
            Save("Skalierung", PlayerPrefs.GetFloat("Skalierung", 100f).ToString());

            Save("Grafik_ASO", PlayerPrefs.GetInt("Grafik_ASO", 1).ToString());
            Save("Grafik_allgemein", PlayerPrefs.GetInt("Grafik_allgemein", 3).ToString());
            Save("Grafik_Schatten", PlayerPrefs.GetInt("Grafik_Schatten", 3).ToString());
            Save("Grafik_GodRays", PlayerPrefs.GetInt("Grafik_GodRays", 0).ToString());
            Save("Fadenkreuz_Size", PlayerPrefs.GetFloat("Fadenkreuz_Size", 0.5f).ToString());
            Save("Fadenkreuz_Symbol", PlayerPrefs.GetInt("Fadenkreuz_Symbol", 0).ToString());
            Save("Fadenkreuz_Farbe", PlayerPrefs.GetInt("Fadenkreuz_Farbe", 1).ToString());
            Save("Hover_Text", PlayerPrefs.GetInt("Hover_Text", 1).ToString());
            Save("Hover_Symbol", PlayerPrefs.GetInt("Hover_Symbol", 1).ToString());

            Save("EventStats", PlayerPrefs.GetString("EventStats", ""));
            Save("Kill_Demon", PlayerPrefs.GetInt("Kill_Demon", 0).ToString());
            Save("Kill_Geist", PlayerPrefs.GetInt("Kill_Geist", 0).ToString());
            Save("Kill_Dschinn", PlayerPrefs.GetInt("Kill_Dschinn", 0).ToString());
            Save("Kill_Nonne", PlayerPrefs.GetInt("Kill_Nonne", 0).ToString());
            Save("Kill_Nachtmahr", PlayerPrefs.GetInt("Kill_Nachtmahr", 0).ToString());
            Save("Kill_Poltergeist", PlayerPrefs.GetInt("Kill_Poltergeist", 0).ToString());
            Save("Kill_Wiedergaenger", PlayerPrefs.GetInt("Kill_Wiedergaenger", 0).ToString());
            Save("Kill_Shojo", PlayerPrefs.GetInt("Kill_Shojo", 0).ToString());
            Save("Kill_YukiOnna", PlayerPrefs.GetInt("Kill_YukiOnna", 0).ToString());
            Save("Kill_Banshee", PlayerPrefs.GetInt("Kill_Banshee", 0).ToString());
            Save("Kill_Buruburu", PlayerPrefs.GetInt("Kill_Buruburu", 0).ToString());
            Save("Kill_Domowoj", PlayerPrefs.GetInt("Kill_Domowoj", 0).ToString());
            Save("Kill_BabaYaga", PlayerPrefs.GetInt("Kill_BabaYaga", 0).ToString());
            Save("Kill_Drak", PlayerPrefs.GetInt("Kill_Drak", 0).ToString());
            Save("Kill_Phantom", PlayerPrefs.GetInt("Kill_Phantom", 0).ToString());
            Save("Kill_Formwandler", PlayerPrefs.GetInt("Kill_Formwandler", 0).ToString());
            Save("Kill_Arachne", PlayerPrefs.GetInt("Kill_Arachne", 0).ToString());
            Save("Kill_Ghul", PlayerPrefs.GetInt("Kill_Ghul", 0).ToString());

            Save("Experte_Demon", PlayerPrefs.GetInt("Experte_Demon", 0).ToString());
            Save("Experte_Geist", PlayerPrefs.GetInt("Experte_Geist", 0).ToString());
            Save("Experte_Dschinn", PlayerPrefs.GetInt("Experte_Dschinn", 0).ToString());
            Save("Experte_Nonne", PlayerPrefs.GetInt("Experte_Nonne", 0).ToString());
            Save("Experte_Nachtmahr", PlayerPrefs.GetInt("Experte_Nachtmahr", 0).ToString());
            Save("Experte_Poltergeist", PlayerPrefs.GetInt("Experte_Poltergeist", 0).ToString());
            Save("Experte_Wiedergaenger", PlayerPrefs.GetInt("Experte_Wiedergaenger", 0).ToString());
            Save("Experte_Shojo", PlayerPrefs.GetInt("Experte_Shojo", 0).ToString());
            Save("Experte_YukiOnna", PlayerPrefs.GetInt("Experte_YukiOnna", 0).ToString());
            Save("Experte_Banshee", PlayerPrefs.GetInt("Experte_Banshee", 0).ToString());
            Save("Experte_Buruburu", PlayerPrefs.GetInt("Experte_Buruburu", 0).ToString());
            Save("Experte_Domowoj", PlayerPrefs.GetInt("Experte_Domowoj", 0).ToString());
            Save("Experte_BabaYaga", PlayerPrefs.GetInt("Experte_BabaYaga", 0).ToString());
            Save("Experte_Drak", PlayerPrefs.GetInt("Experte_Drak", 0).ToString());
            Save("Experte_Phantom", PlayerPrefs.GetInt("Experte_Phantom", 0).ToString());
            Save("Experte_Formwandler", PlayerPrefs.GetInt("Experte_Formwandler", 0).ToString());
            Save("Experte_Arachne", PlayerPrefs.GetInt("Experte_Arachne", 0).ToString());
            Save("Experte_Ghul", PlayerPrefs.GetInt("Experte_Ghul", 0).ToString());

            Save("AnzahlTL", PlayerPrefs.GetInt("AnzahlTL", 0).ToString());
            Save("AnzahlFlinten", PlayerPrefs.GetInt("AnzahlFlinten", 0).ToString());
            Save("AnzahlEMF", PlayerPrefs.GetInt("AnzahlEMF", 0).ToString());
            Save("AnzahlSalz", PlayerPrefs.GetInt("AnzahlSalz", 0).ToString());
            Save("AnzahlKreide", PlayerPrefs.GetInt("AnzahlKreide", 0).ToString());
            Save("AnzahlBMelder", PlayerPrefs.GetInt("AnzahlBMelder", 0).ToString());
            Save("AnzahlThermo", PlayerPrefs.GetInt("AnzahlThermo", 0).ToString());
            Save("AnzahlFZ", PlayerPrefs.GetInt("AnzahlFZ", 0).ToString());
            Save("AnzahlBenzin", PlayerPrefs.GetInt("AnzahlBenzin", 0).ToString());
            Save("AnzahlSchaufel", PlayerPrefs.GetInt("AnzahlSchaufel", 0).ToString());
            Save("AnzahlKatana", PlayerPrefs.GetInt("AnzahlKatana", 0).ToString());
            Save("AnzahlExoBuch", PlayerPrefs.GetInt("AnzahlExoBuch", 0).ToString());
            Save("AnzahlRadio", PlayerPrefs.GetInt("AnzahlRadio", 0).ToString());
            Save("AnzahlWeihwasser", PlayerPrefs.GetInt("AnzahlWeihwasser", 0).ToString());
            Save("AnzahlMesser", PlayerPrefs.GetInt("AnzahlMesser", 0).ToString());
            Save("AnzahlAlk", PlayerPrefs.GetInt("AnzahlAlk", 0).ToString());
            Save("AnzahlTeppich", PlayerPrefs.GetInt("AnzahlTeppich", 0).ToString());
            Save("AnzahlDosen", PlayerPrefs.GetInt("AnzahlDosen", 0).ToString());
            Save("AnzahlModeheft", PlayerPrefs.GetInt("AnzahlModeheft", 0).ToString());
            Save("AnzahlKoffer", PlayerPrefs.GetInt("AnzahlKoffer", 0).ToString());

            Save("Spieler_AnzahlTL", PlayerPrefs.GetInt("Spieler_AnzahlTL", 0).ToString());
            Save("Spieler_AnzahlFlinten", PlayerPrefs.GetInt("Spieler_AnzahlFlinten", 0).ToString());
            Save("Spieler_AnzahlEMF", PlayerPrefs.GetInt("Spieler_AnzahlEMF", 0).ToString());
            Save("Spieler_AnzahlSalz", PlayerPrefs.GetInt("Spieler_AnzahlSalz", 0).ToString());
            Save("Spieler_AnzahlThermo", PlayerPrefs.GetInt("Spieler_AnzahlThermo", 0).ToString());
            Save("Spieler_AnzahlKreide", PlayerPrefs.GetInt("Spieler_AnzahlKreide", 0).ToString());
            Save("Spieler_AnzahlBMelder", PlayerPrefs.GetInt("Spieler_AnzahlBMelder", 0).ToString());
            Save("Spieler_AnzahlFZ", PlayerPrefs.GetInt("Spieler_AnzahlFZ", 0).ToString());
            Save("Spieler_AnzahlBenzin", PlayerPrefs.GetInt("Spieler_AnzahlBenzin", 0).ToString());
            Save("Spieler_AnzahlSchaufel", PlayerPrefs.GetInt("Spieler_AnzahlSchaufel", 0).ToString());
            Save("Spieler_AnzahlKatana", PlayerPrefs.GetInt("Spieler_AnzahlKatana", 0).ToString());
            Save("Spieler_AnzahlExoBuch", PlayerPrefs.GetInt("Spieler_AnzahlExoBuch", 0).ToString());
            Save("Spieler_AnzahlRadio", PlayerPrefs.GetInt("Spieler_AnzahlRadio", 0).ToString());
            Save("Spieler_AnzahlWeihwasser", PlayerPrefs.GetInt("Spieler_AnzahlWeihwasser", 0).ToString());
            Save("Spieler_AnzahlMesser", PlayerPrefs.GetInt("Spieler_AnzahlMesser", 0).ToString());
            Save("Spieler_AnzahlAlk", PlayerPrefs.GetInt("Spieler_AnzahlAlk", 0).ToString());
            Save("Spieler_AnzahlTeppich", PlayerPrefs.GetInt("Spieler_AnzahlTeppich", 0).ToString());
            Save("Spieler_AnzahlDosen", PlayerPrefs.GetInt("Spieler_AnzahlDosen", 0).ToString());
            Save("Spieler_AnzahlModeheft", PlayerPrefs.GetInt("Spieler_AnzahlModeheft", 0).ToString());
            Save("Spieler_AnzahlKoffer", PlayerPrefs.GetInt("Spieler_AnzahlKoffer", 0).ToString());

            Save("Autofarbe_Benutzt", PlayerPrefs.GetInt("Autofarbe_Benutzt", 0).ToString());
            Save("Autofarbe_Gekauft_1", PlayerPrefs.GetInt("Autofarbe_Gekauft_1", 0).ToString());
            Save("Autofarbe_Gekauft_2", PlayerPrefs.GetInt("Autofarbe_Gekauft_2", 0).ToString());
            Save("Autofarbe_Gekauft_3", PlayerPrefs.GetInt("Autofarbe_Gekauft_3", 0).ToString());
            Save("Autofarbe_Gekauft_4", PlayerPrefs.GetInt("Autofarbe_Gekauft_4", 0).ToString());
            Save("Autofarbe_Gekauft_5", PlayerPrefs.GetInt("Autofarbe_Gekauft_5", 0).ToString());
            Save("Autofarbe_Gekauft_6", PlayerPrefs.GetInt("Autofarbe_Gekauft_6", 0).ToString());
            Save("Autofarbe_Gekauft_7", PlayerPrefs.GetInt("Autofarbe_Gekauft_7", 0).ToString());
            Save("Autofarbe_Gekauft_8", PlayerPrefs.GetInt("Autofarbe_Gekauft_8", 0).ToString());
            Save("Autofarbe_Gekauft_9", PlayerPrefs.GetInt("Autofarbe_Gekauft_9", 0).ToString());
            Save("Autofarbe_Gekauft_10", PlayerPrefs.GetInt("Autofarbe_Gekauft_10", 0).ToString());

            Debug.Log("NeuesSpeicherSystem: PlayerPrefsToPPP erfolgreich ausgeführt");
            // This logs the legacy PlayerPrefs money, not the value now in the dictionary.
            Debug.Log("NeuesSpeicherSystem: PlayerPrefsToPPP Beispiel: " + PlayerPrefs.GetInt("Geld", 0));

            // Set only after every copy has been saved, so the migration counts as done once all
            // keys are in the file.
            PlayerPrefs.SetInt("PPP_Datei_Erstellt", 2);
        }
        else
        {
            Debug.Log("NeuesSpeicherSystem: PlayerPrefsToPPP wurde schon einmal ausgeführt");
        }
    }

    /// <summary>
    /// Inserts or overwrites Key with Wert, writes the save file, then starts a new SetupWait;
    /// either branch leaves the dictionary holding Key → Wert. Example: with {"Geld":"700"},
    /// calling it with ("Geld", "50") takes the update branch and the dictionary becomes
    /// {"Geld":"50"}.
    /// </summary>
    public void AddToDataDictionary(string Key, string Wert)
    {
        Dictionary<string, string> ZwischenDict = new Dictionary<string, string>();
        // The fetched dictionary is the tagged component's own object, not a copy, so the writes
        // below change its DataDictionary directly; the new dictionary made on the previous line
        // is discarded.
        ZwischenDict = GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().DataDictionary;

        if(ZwischenDict != null)
        {
            if(!ZwischenDict.ContainsKey(Key))
            {
                ZwischenDict.Add(Key, Wert);
                Debug.Log("NeuesSpeicherSystem: neuer Eintrag: " + Key + " mit Wert " + Wert + " wurde gespeichert");

                // This component is passed to SaveSystem.SaveData after the change, and the
                // SetupWait started next reads that file back two frames later.
                SaveSystem.SaveData(this);
                Setup();
            }
            else
            {
                ZwischenDict[Key] = Wert;
                Debug.Log("NeuesSpeicherSystem: vorhandener Eintrag: " + Key + " mit Wert " + Wert + " wurde aktualisiert");

                SaveSystem.SaveData(this);
                Setup();
            }
        }
        else
        {
            Debug.LogError("NeuesSpeicherSystem: Kein DataDictionary vorhanden");
        }
    }

    /// <summary>
    /// Static entry point for writes. When no object is tagged "SaveSystem", the value is only
    /// logged and nothing is saved.
    /// </summary>
    public static void Save(string Bezeichnung, string Standard)
    {
        Debug.Log("NeuesSpeicherSystem: Starte Speichervogang: " + Bezeichnung + " mit Wert: " + Standard);
        if (GameObject.FindGameObjectWithTag("SaveSystem") != null)
        {
            GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().AddToDataDictionary(Bezeichnung, Standard);
        }
    }

    /// <summary>
    /// Returns the in-memory value, so right after Start it already sees the file read there, even
    /// before SetupWait has run. Example: with {"Geld":"700"}, Load("Geld","0") returns "700", and
    /// Load("XP","0") returns "0".
    /// </summary>
    public static string Load(string Bezeichnung, string Standard)
    {
        Dictionary<string, string> DataDic = new Dictionary<string, string>();

        if (GameObject.FindGameObjectWithTag("SaveSystem") != null)
        {
            DataDic = GameObject.FindGameObjectWithTag("SaveSystem").transform.GetComponent<DataToSave>().DataDictionary;

            // A missing key returns the caller's default without storing it; only Save adds keys.
            if (!DataDic.ContainsKey(Bezeichnung))
            {
                Debug.Log("NeuesSpeicherSystem Load returning (nicht geladen, nehme Standard): " + Bezeichnung +": " + Standard);
                return Standard;
            }
            else
            {
                Debug.Log("NeuesSpeicherSystem Load returning (korrekt geladen): " + Bezeichnung + ": " + DataDic[Bezeichnung]);
                return DataDic[Bezeichnung];
            }
        }
        else
        {
            // Without a tagged object the result is null rather than Standard, so callers that
            // parse the result must handle null.
            return null;
        }
    }
}
