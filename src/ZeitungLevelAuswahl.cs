/*
 * Runs the newspaper mission-selection screen of a networked Unity game and the hand-off through
 * the "Loading" scene. It builds lookup tables for the loading card and tips, plus per-creature
 * headline and text pools, and randomly gives creature types and level names to fifteen article
 * slots, which it copies into each article's ZeitungArtikel. Update calls UpdateNachXFramesZeitung
 * every tenth frame, and that method acts as a state machine driven by the active scene name and
 * by flags such as Fortschritt, GeistÜbersichtImGange and AufAnfangGestartet. In the Loading scene
 * the master client either returns everyone to the main menu or shows the chosen level's card and
 * loads that level through Photon, while RPCs keep the shared flags and the chosen level the same
 * on every client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using UnityEngine.Rendering;
using TMPro;
using Random = UnityEngine.Random;

public class ZeitungLevelAuswahl : MonoBehaviour
{
	/// <summary>
	/// When true, UpdateNachXFramesZeitung stops writing AusgewählterTyp into GeistCreator.Typ, so
	/// a type set by hand survives; the chosen level is still pushed each tick.
	/// </summary>
	public bool DebugOptions;
	public GameObject LevelAuswahlBuchChild;
	/// <summary>
	/// Its Text component gets the current date as DD.MM.YYYY when Begin runs.
	/// </summary>
	public GameObject Datum;
	public string Tag;
	public string Monat;
	/// <summary>
	/// Last active scene name seen by UpdateNachXFramesZeitung; when the active scene differs from
	/// it, the value is updated and the adverts are told about the new scene.
	/// </summary>
	public string AktuellesLevel;

	/// <summary>
	/// These three dictionaries share the keys "Haus1" to "Haus8", which must equal the scene
	/// names, because the Loading branch indexes them with AusgewähltesLVL and then passes the same
	/// string to PhotonNetwork.LoadLevel.
	/// </summary>
	public Dictionary<string, string> LevelLadeBildschirm = new Dictionary<string, string>();
	public Dictionary<string, string> LevelLadeBildschirmBeschreibung = new Dictionary<string, string>();
	public Dictionary<string, Material> LevelLadeBildschirmFoto = new Dictionary<string, Material>();

	/// <summary>
	/// Begin sets this to true when it finishes and LadeScreenSpracheAnpassen sets it to false;
	/// while it is false and SpracheGewählt is true, each update tick runs Begin again.
	/// </summary>
	public bool ArtikelSpracheEingesetzt;
	public bool SpracheGewählt;
	public GameObject Benutzer;
	/// <summary>
	/// Number of creature placements the overview coroutine makes; Anzahl_Aktuell_Monster counts
	/// placements made so far and is reset to 0 whenever the game leaves the menu scenes.
	/// </summary>
	public int Anzahl_Start_Monster;
	public int Anzahl_Aktuell_Monster;
	/// <summary>
	/// Scratch indices from the latest random draw: an article slot (0 to 14), an index into
	/// AlleTypen and an index into Level, the last of which the usage caps may shift.
	/// </summary>
	public int ZufallsnummerArtikel;
	public int ZufallsnummerMonster;
	public int ZufallsnummerLevel;
	/// <summary>
	/// Begin refills this list from Artikel_1 to Artikel_15 in that order, and index i here lines
	/// up with index i in AlleArtikel_Typen and AlleArtikel_Level.
	/// </summary>
	public List<GameObject> AlleArtikel;
	/// <summary>
	/// Creature type code for each article slot, with 0 meaning no creature; it must hold 15
	/// entries for the fixed indexing in ArtikelFüllen.
	/// </summary>
	public List<int> AlleArtikel_Typen;
	public GameObject Artikel_1;
	public GameObject Artikel_2;
	public GameObject Artikel_3;
	public GameObject Artikel_4;
	public GameObject Artikel_5;
	public GameObject Artikel_6;
	public GameObject Artikel_7;
	public GameObject Artikel_8;
	public GameObject Artikel_9;
	public GameObject Artikel_10;
	public GameObject Artikel_11;
	public GameObject Artikel_12;
	public GameObject Artikel_13;
	public GameObject Artikel_14;
	public GameObject Artikel_15;
	public GameObject Artikel_1_OL;
	public GameObject Artikel_2_OL;
	public GameObject Artikel_3_OL;
	public GameObject Artikel_4_OL;
	public GameObject Artikel_5_OL;
	public GameObject Artikel_6_OL;
	public GameObject Artikel_7_OL;
	public GameObject Artikel_8_OL;
	public GameObject Artikel_9_OL;
	public GameObject Artikel_10_OL;
	public GameObject Artikel_11_OL;
	public GameObject Artikel_12_OL;
	public GameObject Artikel_13_OL;
	public GameObject Artikel_14_OL;
	public GameObject Artikel_15_OL;
	/// <summary>
	/// Pool of creature type codes; draws pick an index into this list, not a code, because the
	/// codes are not contiguous.
	/// </summary>
	public List<int> AlleTypen;
	/// <summary>
	/// Pool of scene names to draw from, also used in the Loading scene to check AusgewähltesLVL
	/// before broadcasting it.
	/// </summary>
	public List<string> Level;
	/// <summary>
	/// Level name for each article slot, kept parallel to AlleArtikel_Typen; an empty entry means
	/// the slot has no level.
	/// </summary>
	public List<string> AlleArtikel_Level;
	/// <summary>
	/// Zurücksetzen drains this list one entry per recursive call until it is empty.
	/// </summary>
	public List<string> None_Artkel_Benutzt;
	public List<string> LeereListe;
	/// <summary>
	/// Progress counter: 0 means the overview is still being built. The completion branch of the
	/// coroutine and ArtikelGeistÜbersichtSenden each add one, and leaving the menu resets it.
	/// </summary>
	public int Fortschritt;
	/// <summary>
	/// Set to true by the overview coroutine while it runs; the menu branch starts a new pass only
	/// while this is false.
	/// </summary>
	public bool GeistÜbersichtImGange;
	public bool GeistÜbersichtErstellt;
	public bool ArtikelGeistInfoGesendet;
	public bool ArtikelAussehenDurchgeführt;
	public bool GeistÜbersichtZurückgesetzt;
	public bool NeueGeistÜbersichtErstellt;
	public int Typ;
	/// <summary>
	/// Chosen level scene name, pushed to GeistCreator on every tick and used as the key for the
	/// loading card; clients receive it through RPC_LadeBildschirm.
	/// </summary>
	public string AusgewähltesLVL;
	/// <summary>
	/// Chosen creature type code, pushed to GeistCreator unless DebugOptions is set; codes 22, 14
	/// and 5 also fix ZufallGeschlecht to 0.
	/// </summary>
	public int AusgewählterTyp;
	/// <summary>
	/// While this is set and the scene name contains "Haus", each tick starts a 15-second reset of
	/// this overlay.
	/// </summary>
	public GameObject AusgewählesOverlay;

	public GameObject GeistCreatorGO;
	/// <summary>
	/// Cached player objects: LoadLadeScreen fills it, or the Loading scene does when it is still
	/// null. RPC_SpielerAusUndEinblenden needs it to be non-null.
	/// </summary>
	public GameObject[] AlleSpieler;
	/// <summary>
	/// True once the master has called LoadLevel for the chosen level; broadcast to every client,
	/// it blocks the Loading branch from ordering another load, and it is cleared once a "Haus" or
	/// "Menu" scene is active.
	/// </summary>
	public bool LadeBefehlLVLerteilt;
	/// <summary>
	/// Set on all clients by RPC_ZurückZumHM; in the Loading scene it sends everyone to
	/// "MainMenuAfterStart" instead of the chosen level.
	/// </summary>
	public bool ZurückZumHM;
	public List<string> LadeTipps;
	/// <summary>
	/// Makes LateUpdate choose only one tip per visit to the Loading scene.
	/// </summary>
	public bool TippAngezeigt;

	public Image ProgressBar;
	/// <summary>
	/// True after AufAnfang has run outside the menu scenes, so that the reset happens once per
	/// stay there; the menu branch clears it.
	/// </summary>
	public bool AufAnfangGestartet;
	public bool ArtikelBefüllt;

	/// <summary>
	/// Headline and text pools are parallel lists: headline i belongs to text i, so entries must
	/// always be added in pairs.
	/// </summary>
	public List<string> Überschrift_Generisch;
	public List<string> Text_Generisch;

	public List<string> Überschrift_None;
	public List<string> Text_None;

	public List<string> Überschrift_Geist;
	public List<string> Text_Geist;

	public List<string> Überschrift_Dschinn;
	public List<string> Text_Dschinn;

	public List<string> Überschrift_Nonne;
	public List<string> Text_Nonne;

	public List<string> Überschrift_Nachtmahr;
	public List<string> Text_Nachtmahr;

	public List<string> Überschrift_Dämon;
	public List<string> Text_Dämon;

	public List<string> Überschrift_Polter;
	public List<string> Text_Polter;

	public List<string> Überschrift_Wiedergänger;
	public List<string> Text_Wiedergänger;

	public List<string> Überschrift_Banshee;
	public List<string> Text_Banshee;

	public List<string> Überschrift_Shojo;
	public List<string> Text_Shojo;

	public List<string> Überschrift_Yuki_Onna;
	public List<string> Text_Yuki_Onna;

	public List<string> Überschrift_Buruburu;
	public List<string> Text_Buruburu;

	public List<string> Überschrift_Domowoj;
	public List<string> Text_Domowoj;

	public List<string> Überschrift_BabaYaga;
	public List<string> Text_BabaYaga;

	public List<string> Überschrift_Drak;
	public List<string> Text_Drak;

	public List<string> Überschrift_Phantom;
	public List<string> Text_Phantom;

	public List<string> Überschrift_Formwandler;
	public List<string> Text_Formwandler;

	public List<string> Überschrift_Arachne;
	public List<string> Text_Arachne;

	public List<string> Überschrift_Ghul;
	public List<string> Text_Ghul;

	/// <summary>
	/// Usage counters for Level indices 0 to 7, in order; once a counter is above 2, a draw of that
	/// index is moved on to another level. Zurücksetzen sets them all back to 0.
	/// </summary>
	public int VerwendeteLevel_1;
	public int VerwendeteLevel_2;
	public int VerwendeteLevel_3;
	public int VerwendeteLevel_4;
	public int VerwendeteLevel_5;
	public int VerwendeteLevel_6;
	public int VerwendeteLevel_7;
	public int VerwendeteLevel_8;

	public AsyncOperation asyncOperation;
	/// <summary>
	/// Both are found by name on the first tick where they are null; GameObject.Find returns null
	/// when nothing matches, so the lookup repeats until the object exists.
	/// </summary>
	public GameObject Netzwerk;
	public GameObject RoomControll;
	/// <summary>
	/// Makes the master's LoadLevel("MainMenuAfterStart") happen once per Loading visit; it is
	/// cleared once a "Menu" scene is active.
	/// </summary>
	public bool ZurückZumHHBefehlErteilt;
	/// <summary>
	/// Children 0 and 1 of "Einblendungen", fetched again on every tick in the Loading scene: the
	/// main-menu card and the level card.
	/// </summary>
	public GameObject MainMenuOB;
	public GameObject LevelOB;
	/// <summary>
	/// No Haus4 material exists; the Haus4 entry reuses Foto_Haus3.
	/// </summary>
	public Material Foto_Haus1;
	public Material Foto_Haus2;
	public Material Foto_Haus3;
	public Material Foto_Haus5;
	public Material Foto_Haus6;
	public Material Foto_Haus7;
	public Material Foto_Haus8;



	/// <summary>
	/// Each entry needs a WerbungZeitung component, whose SceneBuffer gets the new scene name plus
	/// "+" when the scene changes.
	/// </summary>
	public GameObject[] AlleWerbungen;

	public GameObject GogogoOV;

	public GameObject DiffAuswahl;


	/// <summary>
	/// OR_String values are the source difficulty names passed to the translator, and String_
	/// values are the results; the translation coroutine treats any empty result as not yet
	/// translated.
	/// </summary>
	public string OR_String_Rookie;
	public string OR_String_Hunter;
	public string OR_String_Winchester;
	public string String_Rookie;
	public string String_Hunter;
	public string String_Winchester;

	/// <summary>
	/// Sprache is the language read from the "Spracheinstellungen" object; Sprache_Buffer holds the
	/// language the last retry was started for, and a mismatch forces a new translation.
	/// </summary>
	public string Sprache;
	public string Sprache_Buffer;


	/// <summary>
	/// Does nothing; all setup happens later, from UpdateNachXFramesZeitung, once a language has
	/// been chosen.
	/// </summary>
	public void Start()
    {
    }

	/// <summary>
	/// Rebuilds only the loading-screen tables and tips, leaving the creature pools, slots and
	/// progress as they are; UpdateNachXFramesZeitung calls it when those tables are found empty.
	/// </summary>
	public void Erstes_LadeScreenSpracheAnpassen()
	{
		// Clearing first is required because Dictionary.Add throws ArgumentException on a key that
		// already exists, so a second call without clearing would fail.
		LevelLadeBildschirm.Clear();
		LevelLadeBildschirmBeschreibung.Clear();
		LevelLadeBildschirmFoto.Clear();
		LadeTipps.Clear();

		LevelLadeBildschirm.Add("Haus1", "Stretford Isle");
		LevelLadeBildschirmBeschreibung.Add("Haus1", "An infamous house on a small, sparsely populated island. Built in the 60s, the house since then provided a home for many families. Unfortunately, there were also unexplained deaths again and again. Often these deaths could not be solved. The screams of the dying fell silent in the spray of the sea. ");
		LevelLadeBildschirmFoto.Add("Haus1", Foto_Haus1);

		LevelLadeBildschirm.Add("Haus2", "Dawsbury Estate");
		LevelLadeBildschirmBeschreibung.Add("Haus2", "The noble walls of a villa, inherited for centuries, sometimes seems to attract not only tourists. Former owners of such estates are unwilling to part with such property at the end of their lives. Such buildings are often haunted places.");
		LevelLadeBildschirmFoto.Add("Haus2", Foto_Haus2);

		LevelLadeBildschirm.Add("Haus3", "Bradfordshire Street");
		LevelLadeBildschirmBeschreibung.Add("Haus3", "In a big city you can never know who lived or died in your apartment before. The walls of one's apartment can be silent witnesses of cruel events and some residents sometimes do not like to say goodbye.");
		LevelLadeBildschirmFoto.Add("Haus3", Foto_Haus3);

		// Haus4 uses the same name, description and photo as Haus3, so both levels show the same
		// card.
		LevelLadeBildschirm.Add("Haus4", "Bradfordshire Street");
		LevelLadeBildschirmBeschreibung.Add("Haus4", "In a big city you can never know who lived or died in your apartment before. The walls of one's apartment can be silent witnesses of cruel events and some residents sometimes do not like to say goodbye.");
		LevelLadeBildschirmFoto.Add("Haus4", Foto_Haus3);


		LevelLadeBildschirm.Add("Haus5", "Abandoned Factory");
		LevelLadeBildschirmBeschreibung.Add("Haus5", "In this old factory, the machines have been standing still for a long time, but it is still not quiet. Many young people have already been lost here on daring tests. The police have not been able to find any traces yet.");
		LevelLadeBildschirmFoto.Add("Haus5", Foto_Haus5);

		LevelLadeBildschirm.Add("Haus6", "Salisbury Street");
		LevelLadeBildschirmBeschreibung.Add("Haus6", "A typical American suburb. Enjoys more and more popularity in the process of gentrification. New houses are being built. Sometimes in places where old, forgotten cemeteries stood.");
		LevelLadeBildschirmFoto.Add("Haus6", Foto_Haus6);

		LevelLadeBildschirm.Add("Haus7", "Mysteria Lane");
		LevelLadeBildschirmBeschreibung.Add("Haus7", "A sleepy suburb where families like to move to escape the stress of the big city. Every neighbor has a smile to spare as long as you've mowed the lawn. This idyllic neighborhood is therefore not without reason very popular with gloomy creatures.");
		LevelLadeBildschirmFoto.Add("Haus7", Foto_Haus7);

		LevelLadeBildschirm.Add("Haus8", "Lehnitz Sanatoriums");
		LevelLadeBildschirmBeschreibung.Add("Haus8", "A former sanatorium for the mentally ill. Many experiments were conducted here to study the effect of electricity on the human mind. Many screams fell silent inside these sealed-off walls. But the rage remained.");
		LevelLadeBildschirmFoto.Add("Haus8", Foto_Haus8);


		//Tipps am Ladebildschirm
		LadeTipps.Add("Players and also creatures can blow out the fuse by using light switches. Some creatures can also interact directly with the fuse.");
		// Order does not matter: LateUpdate picks a random index once per Loading visit, so tips
		// can be added or removed without any other change.
		LadeTipps.Add("Use the items to locate the creature!");
		LadeTipps.Add("First find out which creature it is!");
		LadeTipps.Add("Each type of ghost has its own characteristics. Check the journal by pressing J.");
		LadeTipps.Add("Log your results in the journal before you finish the level.");
		LadeTipps.Add("Visit haunted-game.example regularly to stay up to date!");
		LadeTipps.Add("Found a bug? Report it using our page on haunted-game.example/reportbug. Thanks!");
		LadeTipps.Add("Join our discord server on haunted-game.example/discord");
		LadeTipps.Add("Make sure you take all your items with you before you finish a mission. Otherwise, you will lose said items.");
		LadeTipps.Add("It is best to always take items for self defense with you");
		LadeTipps.Add("The higher the difficulty level, the more XP and more money you get.");
	}

	/// <summary>
	/// Full rebuild: the loading tables, then every headline and text pool and the slot lists are
	/// cleared, then Begin fills them again. If no reset is under way, progress is zeroed and
	/// AufAnfang runs, just as in the non-menu branch of the update.
	/// </summary>
	public void LadeScreenSpracheAnpassen()
	{
		LevelLadeBildschirm.Clear();
		LevelLadeBildschirmBeschreibung.Clear();
		LevelLadeBildschirmFoto.Clear();
		LadeTipps.Clear();

		LevelLadeBildschirm.Add("Haus1", "Stretford Isle");
		LevelLadeBildschirmBeschreibung.Add("Haus1", "An infamous house on a small, sparsely populated island. Built in the 60s, the house since then provided a home for many families. Unfortunately, there were also unexplained deaths again and again. Often these deaths could not be solved. The screams of the dying fell silent in the spray of the sea. ");
		LevelLadeBildschirmFoto.Add("Haus1", Foto_Haus1);

		LevelLadeBildschirm.Add("Haus2", "Dawsbury Estate");
		LevelLadeBildschirmBeschreibung.Add("Haus2", "The noble walls of a villa, inherited for centuries, sometimes seems to attract not only tourists. Former owners of such estates are unwilling to part with such property at the end of their lives. Such buildings are often haunted places.");
		LevelLadeBildschirmFoto.Add("Haus2", Foto_Haus2);

		LevelLadeBildschirm.Add("Haus3", "Bradfordshire Street");
		LevelLadeBildschirmBeschreibung.Add("Haus3", "In a big city you can never know who lived or died in your apartment before. The walls of one's apartment can be silent witnesses of cruel events and some residents sometimes do not like to say goodbye.");
		LevelLadeBildschirmFoto.Add("Haus3", Foto_Haus3);

		LevelLadeBildschirm.Add("Haus4", "Bradfordshire Street");
		LevelLadeBildschirmBeschreibung.Add("Haus4", "In a big city you can never know who lived or died in your apartment before. The walls of one's apartment can be silent witnesses of cruel events and some residents sometimes do not like to say goodbye.");
		LevelLadeBildschirmFoto.Add("Haus4", Foto_Haus3);


		LevelLadeBildschirm.Add("Haus5", "Abandoned Factory");
		LevelLadeBildschirmBeschreibung.Add("Haus5", "In this old factory, the machines have been standing still for a long time, but it is still not quiet. Many young people have already been lost here on daring tests. The police have not been able to find any traces yet.");
		LevelLadeBildschirmFoto.Add("Haus5", Foto_Haus5);

		LevelLadeBildschirm.Add("Haus6", "Salisbury Street");
		LevelLadeBildschirmBeschreibung.Add("Haus6", "A typical American suburb. Enjoys more and more popularity in the process of gentrification. New houses are being built. Sometimes in places where old, forgotten cemeteries stood.");
		LevelLadeBildschirmFoto.Add("Haus6", Foto_Haus6);

		LevelLadeBildschirm.Add("Haus7", "Mysteria Lane");
		LevelLadeBildschirmBeschreibung.Add("Haus7", "A sleepy suburb where families like to move to escape the stress of the big city. Every neighbor has a smile to spare as long as you've mowed the lawn. This idyllic neighborhood is therefore not without reason very popular with gloomy creatures.");
		LevelLadeBildschirmFoto.Add("Haus7", Foto_Haus7);

		LevelLadeBildschirm.Add("Haus8", "Lehnitz Sanatoriums");
		LevelLadeBildschirmBeschreibung.Add("Haus8", "A former sanatorium for the mentally ill. Many experiments were conducted here to study the effect of electricity on the human mind. Many screams fell silent inside these sealed-off walls. But the rage remained.");
		LevelLadeBildschirmFoto.Add("Haus8", Foto_Haus8);


		//Tipps am Ladebildschirm
		LadeTipps.Add("Players and also creatures can blow out the fuse by using light switches. Some creatures can also interact directly with the fuse.");
		LadeTipps.Add("Use the items to locate the creature!");
		LadeTipps.Add("First find out which creature it is!");
		LadeTipps.Add("Each type of ghost has its own characteristics. Check the journal by pressing 'J'.");
		LadeTipps.Add("Log your results in the journal before you finish the level.");
		LadeTipps.Add("Visit haunted-game.example regularly to stay up to date!");
		LadeTipps.Add("Found a bug? Report it using our page on haunted-game.example/reportbug. Thanks!");
		LadeTipps.Add("Join our discord server on haunted-game.example/discord");
		LadeTipps.Add("Make sure you take all your items with you before you finish a mission. Otherwise, you will lose said items.");
		LadeTipps.Add("It is best to always take items for self defense with you");
		LadeTipps.Add("The higher the difficulty level, the more XP and more money you get.");

		// Begin only appends to these pools, so without this clear each rebuild would add the same
		// headlines and texts again.
		Überschrift_Generisch.Clear();
		Text_Generisch.Clear();
		Überschrift_None.Clear();
		Text_None.Clear();
		Überschrift_Geist.Clear();
		Text_Geist.Clear();
		Überschrift_Dschinn.Clear();
		Text_Dschinn.Clear();
		Überschrift_Nonne.Clear();
		Text_Nonne.Clear();
		Überschrift_Nachtmahr.Clear();
		Text_Nachtmahr.Clear();
		Überschrift_Dämon.Clear();
		Text_Dämon.Clear();
		Überschrift_Polter.Clear();
		Text_Polter.Clear();
		Überschrift_Wiedergänger.Clear();
		Text_Wiedergänger.Clear();
		Überschrift_Shojo.Clear();
		Text_Shojo.Clear();
		Überschrift_Yuki_Onna.Clear();
		Text_Yuki_Onna.Clear();
		Überschrift_Banshee.Clear();
		Text_Banshee.Clear();
		Überschrift_Buruburu.Clear();
		Text_Buruburu.Clear();
		Überschrift_Domowoj.Clear();
		Text_Domowoj.Clear();
		Überschrift_BabaYaga.Clear();
		Text_BabaYaga.Clear();
		Überschrift_Drak.Clear();
		Text_Drak.Clear();
		Überschrift_Phantom.Clear();
		Text_Phantom.Clear();
		Überschrift_Formwandler.Clear();
		Text_Formwandler.Clear();
		Überschrift_Arachne.Clear();
		Text_Arachne.Clear();
		Überschrift_Ghul.Clear();
		Text_Ghul.Clear();


		// Begin refills these lists with 15 slot entries, 18 type codes and 8 levels, so they
		// start empty here.
		AlleArtikel.Clear();
		AlleTypen.Clear();
		AlleArtikel_Typen.Clear();
		AlleArtikel_Level.Clear();
		Level.Clear();

		// Begin sets this back to true when it finishes, so it stays false only if Begin does not
		// complete.
		ArtikelSpracheEingesetzt = false;


		Begin();

		// The same reset that the update runs outside the menu scenes, skipped while AufAnfang has
		// already started.
		if (!AufAnfangGestartet)
		{
			Fortschritt = 0;
			GeistÜbersichtErstellt = false;
			ArtikelGeistInfoGesendet = false;
			ArtikelAussehenDurchgeführt = false;
			Anzahl_Aktuell_Monster = 0;
			AufAnfang();

		}

	}

	/// <summary>
	/// Fills the difficulty names and starts their translation, appends the headline and text
	/// pools, finds GeistCreator, writes the date and resets the slot and level lists. The creature
	/// pools are appended without clearing; only LadeScreenSpracheAnpassen clears them first.
	/// </summary>
	public void Begin()
    {
		Debug.Log("Missionsbildschirm: Starte Begin()");

		// Must be set before ErstelleSchwierigkeitsgradeSprache, because its coroutine passes
		// these strings to the translator.
		OR_String_Rookie = "Rookie";
		OR_String_Hunter = "Hunter";
		OR_String_Winchester = "Winchester";
		ErstelleSchwierigkeitsgradeSprache();

		// Filler pool: each Überschrift_None.Add is followed by its Text_None.Add, which keeps
		// index i of the two lists matched.
		Überschrift_None.Add("Unfassbare Börsenkurse");
		Text_None.Add("Neighbor Eagle liegen exklusive Informationen vor, nachdem Sie sich heute noch eine goldene Nase verdienen können! Was müssen Sie machen? Investieren Sie ganz einfach in Aktien! Die Aktien sind auf einem historischen Tiefpunkt und unsere Analysten bestätigen, dass Sie jetzt zugreifen sollten!");
		Überschrift_None.Add("Wer hoch fliegt, fällt tief");
		Text_None.Add("Nach dem spektakulären Versuch einen Bungee-Sprung vom Mond auf die Erde zu vollführen, starb Holger Brandmeier. Der Sprung dauerte zu lange und seine Sauerstoffversorgung brach ein. Noch auf dem ersten Drittel seiner Reise, erlag er dem Erstickungstod. Traurig.");
		Überschrift_None.Add("Rekord-Studium");
		Text_None.Add("Nach exklusiven Informationen, die uns eine angesehen Universität in Berlin zugespielt hatte, studierte Dieter Kessler (Name durch Redaktion geändert) 30 Semester für seinen Bachelorabschluss. Beeindruckend!");
		Überschrift_None.Add("Wetter bleibt vorerst so");
		Text_None.Add("Das Wetter ist heutzutage in aller Munde. Wir haben für Sie exklusiv mit einem Metereologen gesprochen und unfassbare Neuigkeiten ans Licht gebracht: es hat tatsächlich keinen Einfluss auf das Wetter, wenn man über dieses spricht. Alles bleibt erst einmal gleich. Wir informieren Sie bei Änderungen.");
		Überschrift_None.Add("Wissenschaftlicher Durchbruch!");
		Text_None.Add("Schon im Jare 2003 fanden die Wissenschaftler um John Paul Stapp heraus, dass Menschen dumm sind. Laut der Studie, die Neighbor Eagle leider erst seit gestern vorliegt (Anmerkung der Redaktion: Danke Jochen!), werden sich Menschen dazu entscheiden eine katastrophale Entscheidung zu treffen, wenn dies im Rahmen ihrer Möglichkeiten liegt. Erstaunlich!");
		Überschrift_None.Add("Oma bricht sich das Handgelenk!");
		Text_None.Add("Wer kennt es nicht? Die geliebte Dose Gewürzgurken geht nicht auf. Nun hat sich eine ältere Frau ihr Handgelenk gebrochen, nur um an eine Gurke zu kommen. Wann lernt es die Lebensmittelindustrie? Wir bleiben für Sie dran!");
		Überschrift_None.Add("Bürgermeister rettet Hund!");
		Text_None.Add("Unser geliebter Bürgermeister hat wieder einen Hund aus einem Schlagloch gerettet. Das ist schon das fünfte mal in dieser Woche, dass ein Hund in ein Schlagloch fällt. Aber wer ist dafür verantwortlich? Verschwörungstheoretiker vermuten, dass Bill Gates damit zu tun hat. Wir informieren Sie bei weiteren Neuigkeiten!");
		Überschrift_None.Add("UFO-Sichtungen im Park");
		Text_None.Add("Erneut haben betrunkene Jugendliche UFOs im Stadtpark gesichtet. Dass wir schon längere Zeit von Aliens besucht werden, dürfte kein Geheimnis sein. Nun haben Jugendliche einen weiteren Beweis dafür gefunden. Um die Tarnvorrichtung der UFOs zu durchschauen, muss man seine Sinne allerdings durch den Konsum von speziellen Pilzen erweitern. In der nächsten Ausgabe, probiert es unser Reporter vor Ort!");
		Überschrift_None.Add("Katzen wollen Weltherrschaft");
		Text_None.Add("Wir von Neighbor Eagle haben es schon immer vermutet: Ihre Katze möchte Sie tot sehen! Seriöse Wissenschaftler haben herausgefunden, dass Katzen ihre Herrchen und Frauchen töten würden, wenn sie zu wenig zu Essen bekämen. Schokierend ist es nicht. Unsere Experten empfehlen die sofortige Einschläferung. Schützen Sie sich selbst und Ihre Nachbarn!");
		Überschrift_None.Add("Nazis fehlt die Sprache");
		Text_None.Add("Es ist erschreckend, wenn sich selbst die begeistertsten Bürger als Idioten herausstellen. Laut einer neuen Studie zum Spracherwerb rechter Menschen, sprechen viele von ihnen kaum die eigene Muttersprache. Laut Informanten bestehen jedoch noch Kapazitäten bei Sprachkursen für Asylsuchende. Nazis werden nun dazu verpflichtet an diesen Sprachkursen teilzunehmen.");
		Überschrift_None.Add("Mann stirbt bei Renoviereung");
		Text_None.Add("Ein tragischer Tod erschüttert unsere Gemeinde. Währen Renovierungsarbeiten starb ein 30-jähriger Mann. er fiel von einer Leiter, die er ohne ausreichende Sicherheitsmaßnahmen befestigte. Traurig!");
		Überschrift_None.Add("Papst ist gestolpert!");
		Text_None.Add("Ein tragischer Unfall erschüttert heute den Vatikan. Der Papst ist über einen Goldbarren gestolpert und hat sich dabei leicht verletzt. Keine Sorge! Es ist nichts schlimmes passiert. Dennoch ist der Papst nun geschwächt und so könnten finstere Wesen weiter an Macht gewinnen. Wir bleiben für Sie an der Story!");
		Überschrift_None.Add("Die Kirche und Verbrechen?");
		Text_None.Add("Erneut erschüttert unsere Gemeinde ein Vorfall, bei dem Vater Peter (Name durch Redaktion geändert), sich am Reichtum unserer Gemeinde vergriffen hat. Wie Ihnen sicherlich bekannt ist, war dies nicht der erste Fall. Vater Peter wird nun erneut für 14 Tage in den Urlaub geschickt, sodass er mit Gott Rücksprache halten kann. Keine Sorge! Natürlich kommt er danach zurück. Rechtzeitig für den nächsten Capmingausflug unserer Grundschüler.");
		Überschrift_None.Add("Asteroid Apophis kommt näher!");
		Text_None.Add("Wir von der Redaktion freuen uns schon seit Jahren auf die Ankunft des Asteroiden Apophis. Dieser soll am 13.04.2029 endlich auch bei uns ankommen, nach einer Tour durch das Sonnensystem. Der Asteroid kommt mit 31.643 km gefährlich nah an unsere Erde heran. Der Mond ist mit 384.400 km fast 10 mal so weit entfernt. Wir empfehlen Ihnen schon jetzt in Teleskope zu investieren!");
		Überschrift_None.Add("Klimakrise vs. Weltwirtschaft");
		Text_None.Add("Verrückte Stimmen behaupten, dass wir die globale Krimakrise um jeden Preis aufhalten sollten, jedoch denkt dabei keiner an die Menschen, die mit der Ausbeutung unserer Ressourcen ihr Geld verdienen. Häufig wird behauptet, dass jeder einzelne von uns sparen müsste. Wir sollen nicht so viel verreisen. Was soll das?! Sollen wir nur zwei mal im Jahr Urlaub machen? Das könnt ihr vergessen! Scheiss auf unsere Kinder, wenn es sein muss, bringe ich sie eigenhändig um diese verfickten kleinen... (and dieser Stelle erlag unser Redakteur leider einem Herzanfall. Aus Pietätsgründen wollten wir den Text so abdrucken)");


		//Überschriften Geister
		Überschrift_Generisch.Add("Mysteriöse Tode!");
		Überschrift_Generisch.Add("Ruhestörung");
		Überschrift_Generisch.Add("Vermisste Teenager");
		Überschrift_Generisch.Add("Mehrere Leichen gefunden!");
		Überschrift_Generisch.Add("Abriss des Geisterhauses?");
		Überschrift_Generisch.Add("Rave endet im Desaster");
		Überschrift_Generisch.Add("Seltsame Geräusche");

		Text_Generisch.Add("In einem Haus sind mehrere Menschen aus mysteriösen Gründen zu Tode gekommen. Es finden sich jedoch keine Einbruchspuren.");
		Text_Generisch.Add("Nachbarn melden wieder Ruhestörung. Unbewohntes Haus sorgt für Nachbarschaftsstreit.");
		Text_Generisch.Add("Nach einer Erkundungstour im Haus verlieren sich die Spuren einer Teenager-Gruppe. Die Polizei bittet um Mithilfe.");
		Text_Generisch.Add("Auf einem Anwesen in unserer Gemeinde wurden neulich mehrere Leichen gefunden. Die Arme und Hände waren deformiert. Handelt es sich dabei um einen Serien-Killer? Wir informieren Sie, sobald wir weitere Neuigkeiten haben!");
		Text_Generisch.Add("Schon seit Jahren steht das Gebäude leer. Es ist seltsam, dass unser Bürgermeister bisher noch nicht beschlossen hat, das Gebäude abzureißen. Jugendliche erkunden gerne die finsteren Räume, weil es dort angeblich spuken soll. Eine Petition zum Abriss des Gebäudes erreichte heute unsere Redaktion. Wir berichten, ob es eine erfolgreiche Petition wird!");
		Text_Generisch.Add("Siebenundsiebzig Leute wurden nach einem Rave in einem verlassenen Gebäude tot aufgefunden. Die Polizei konnte bisher keine Mordwaffe finden. Tanzen ist gefährlich!");
		Text_Generisch.Add("Wanderer hören immer wieder seltsame Geräusche, wenn sie an diesem verlassenen Haus vorbeilaufen. Manchmal sind es Schreie, manchmal hört man ein Lachen. Lachen soll ja gesund sein und deshalb wurden bisher keine behördlichen Maßnahmen ergriffen.");



		//Überschrift + Text Geist
		foreach (var x in Überschrift_Generisch) Überschrift_Geist.Add(x);
		// Each creature pool starts as a copy of the generic pairs in the same order, so headline
		// i still matches text i; some types then append one extra pair at the end of both lists.
		foreach (var x in Text_Generisch) Text_Geist.Add(x);

		//Überschrift + Text Dschinn
		foreach (var x in Überschrift_Generisch) Überschrift_Dschinn.Add(x);
		foreach (var x in Text_Generisch) Text_Dschinn.Add(x);
		// The extra pair goes to the end of both lists at the same index, right after the copied
		// generic entries.
		Überschrift_Dschinn.Add("Mann spurlos verschwunden");
		Text_Dschinn.Add("Schon seit Wochen hat eine Frau nichts mehr von ihrem Mann gehört. Sie schwört sie hätte ihn nicht umgebracht. Wir glauben ihr einfach mal. Doch wo ist er hin? Vielleicht wurde er von Aliens entführt. Wir bleiben für Sie an der Story dran!");

		//Überschrift + Text Nonne
		foreach (var x in Überschrift_Generisch) Überschrift_Nonne.Add(x);
		foreach (var x in Text_Generisch) Text_Nonne.Add(x);
		Überschrift_Nonne.Add("Mann spurlos verschwunden");
		Text_Nonne.Add("Schon seit Wochen hat eine Frau nichts mehr von ihrem Mann gehört. Sie schwört sie hätte ihn nicht umgebracht. Wir glauben ihr einfach mal. Doch wo ist er hin? Vielleicht wurde er von Aliens entführt. Wir bleiben für Sie an der Story dran!");

		//Überschrift + Text Nachtmahr
		foreach (var x in Überschrift_Generisch) Überschrift_Nachtmahr.Add(x);
		foreach (var x in Text_Generisch) Text_Nachtmahr.Add(x);

		//Überschrift + Text Dämon
		foreach (var x in Überschrift_Generisch) Überschrift_Dämon.Add(x);
		foreach (var x in Text_Generisch) Text_Dämon.Add(x);
		// Dämon and Polter get the same extra pair; Dschinn, Nonne, BabaYaga and Arachne share a
		// different one.
		Überschrift_Dämon.Add("Bitte um Hilfe!");
		Text_Dämon.Add("Guten Tag, über diese Zeitung wende ich mich an jene, die mir helfen können. Ich habe mein neues Grundstück vor zwei Wochen erworben. Mit der Zeit habe ich dort aber seltsame Dinge vernommen. Ich höre Schritte, obwohl da keiner ist. Ich höre es klopfen und auch Gegenstände bewegen sich von allein. Ich habe große Angst und bitte um dringende Hilfe! Ich bezahle gutes Geld!");

		//Überschrift + Text Poltergeist
		foreach (var x in Überschrift_Generisch) Überschrift_Polter.Add(x);
		foreach (var x in Text_Generisch) Text_Polter.Add(x);
		Überschrift_Polter.Add("Bitte um Hilfe!");
		Text_Polter.Add("Guten Tag, über diese Zeitung wende ich mich an jene, die mir helfen können. Ich habe mein neues Grundstück vor zwei Wochen erworben. Mit der Zeit habe ich dort aber seltsame Dinge vernommen. Ich höre Schritte, obwohl da keiner ist. Ich höre es klopfen und auch Gegenstände bewegen sich von allein. Ich habe große Angst und bitte um dringende Hilfe! Ich bezahle gutes Geld!");

		//Überschrift + Text Wiedergänger
		foreach (var x in Überschrift_Generisch) Überschrift_Wiedergänger.Add(x);
		foreach (var x in Text_Generisch) Text_Wiedergänger.Add(x);

		//Überschrift + Text Shojo
		foreach (var x in Überschrift_Generisch) Überschrift_Shojo.Add(x);
		foreach (var x in Text_Generisch) Text_Shojo.Add(x);

		//Überschrift + Text Yuki Onna
		foreach (var x in Überschrift_Generisch) Überschrift_Yuki_Onna.Add(x);
		foreach (var x in Text_Generisch) Text_Yuki_Onna.Add(x);

		//Überschrift + Text Banshee
		foreach (var x in Überschrift_Generisch) Überschrift_Banshee.Add(x);
		foreach (var x in Text_Generisch) Text_Banshee.Add(x);

		//Überschrift + Text Buruburu
		foreach (var x in Überschrift_Generisch) Überschrift_Buruburu.Add(x);
		foreach (var x in Text_Generisch) Text_Buruburu.Add(x);

		//Überschrift + Text Domowoj
		foreach (var x in Überschrift_Generisch) Überschrift_Domowoj.Add(x);
		foreach (var x in Text_Generisch) Text_Domowoj.Add(x);

		//Überschrift + Text Baba Yaga
		foreach (var x in Überschrift_Generisch) Überschrift_BabaYaga.Add(x);
		foreach (var x in Text_Generisch) Text_BabaYaga.Add(x);
		Überschrift_BabaYaga.Add("Mann spurlos verschwunden");
		Text_BabaYaga.Add("Schon seit Wochen hat eine Frau nichts mehr von ihrem Mann gehört. Sie schwört sie hätte ihn nicht umgebracht. Wir glauben ihr einfach mal. Doch wo ist er hin? Vielleicht wurde er von Aliens entführt. Wir bleiben für Sie an der Story dran!");


		//Überschrift + Text Drak
		foreach (var x in Überschrift_Generisch) Überschrift_Drak.Add(x);
		foreach (var x in Text_Generisch) Text_Drak.Add(x);
		
		//Überschrift + Text Phantom
		foreach (var x in Überschrift_Generisch) Überschrift_Phantom.Add(x);
		foreach (var x in Text_Generisch) Text_Phantom.Add(x);
		
		//Überschrift + Text Formwandler
		foreach (var x in Überschrift_Generisch) Überschrift_Formwandler.Add(x);
		foreach (var x in Text_Generisch) Text_Formwandler.Add(x);
		
		//Überschrift + Text Arachne
		foreach (var x in Überschrift_Generisch) Überschrift_Arachne.Add(x);
		foreach (var x in Text_Generisch) Text_Arachne.Add(x);
		Überschrift_Arachne.Add("Mann spurlos verschwunden");
		Text_Arachne.Add("Schon seit Wochen hat eine Frau nichts mehr von ihrem Mann gehört. Sie schwört sie hätte ihn nicht umgebracht. Wir glauben ihr einfach mal. Doch wo ist er hin? Vielleicht wurde er von Aliens entführt. Wir bleiben für Sie an der Story dran!");
		
		//Überschrift + Text Ghul
		foreach (var x in Überschrift_Generisch) Überschrift_Ghul.Add(x);
		foreach (var x in Text_Generisch) Text_Ghul.Add(x);



		// Found by name; if this returns null, UpdateNachXFramesZeitung repeats the lookup before
		// it uses the object.
		GeistCreatorGO = GameObject.Find("GeistCreator");

		// Pads to two digits: a day of 7 becomes "07" while 15 stays "15"; the month is handled
		// the same way, so the label always reads DD.MM.YYYY.
		if (DateTime.Now.Day.ToString().Length == 1)
		{
			Tag = "0" + DateTime.Now.Day.ToString();
		}
		else Tag = DateTime.Now.Day.ToString();
		if (DateTime.Now.Month.ToString().Length == 1)
		{
			Monat = "0" + DateTime.Now.Month.ToString();
		}
		else Monat = DateTime.Now.Month.ToString();
		// Datum must carry a legacy UI Text component, not a TextMeshPro one.
		Datum.transform.GetComponent<Text>().text = Tag + "." + Monat + "." + DateTime.Now.Year.ToString();

		//Liste mit Artikel aus Hierarchy erstellen
		AlleArtikel.Clear();
		// This order fixes the slot index: AlleArtikel[0] is Artikel_1 and AlleArtikel[14] is
		// Artikel_15, which ArtikelFüllen relies on.
		AlleArtikel.Add(Artikel_1);
		AlleArtikel.Add(Artikel_2);
		AlleArtikel.Add(Artikel_3);
		AlleArtikel.Add(Artikel_4);
		AlleArtikel.Add(Artikel_5);
		AlleArtikel.Add(Artikel_6);
		AlleArtikel.Add(Artikel_7);
		AlleArtikel.Add(Artikel_8);
		AlleArtikel.Add(Artikel_9);
		AlleArtikel.Add(Artikel_10);
		AlleArtikel.Add(Artikel_11);
		AlleArtikel.Add(Artikel_12);
		AlleArtikel.Add(Artikel_13);
		AlleArtikel.Add(Artikel_14);
		AlleArtikel.Add(Artikel_15);

		//Liste mit allen möglichen Typen erstellen

		AlleTypen.Clear();
		// 18 codes are added, so ZufallsnummerMonster ranges from 0 to 17; a new creature needs a
		// code here and its own headline and text pools above.
		AlleTypen.Add(1); //Geist
		AlleTypen.Add(3); //Dschinn
		AlleTypen.Add(5); //Nonne
		AlleTypen.Add(8); //Nachtmahr
		AlleTypen.Add(6); //Demon
		AlleTypen.Add(9); //Ghul
		AlleTypen.Add(11); //Banshee
		AlleTypen.Add(13); //Shojo
		AlleTypen.Add(14); //Yuki Onna
		AlleTypen.Add(15); //Buruburu
		AlleTypen.Add(17); //Domowoj
		AlleTypen.Add(20); //Poltergeist
		AlleTypen.Add(22); //Baba Yaga
		AlleTypen.Add(24); //Wiedergänger
		AlleTypen.Add(26); //Drak
		AlleTypen.Add(28); //Phantom
		AlleTypen.Add(30); //Formwandler
		AlleTypen.Add(32); //Arachne

		//alle Artikeltypen mit der None für alle Artikel auffüllen
		AlleArtikel_Typen.Clear();
		// Fifteen zeros, one per article slot, so that ZufallsnummerArtikel (0 to 14) always
		// indexes a valid entry.
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);

		//alle Arikellevel mit leerem String auffüllen
		AlleArtikel_Level.Clear();
		// Fifteen entries, parallel to AlleArtikel_Typen.
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");

		//Liste der verwendbaren Level
		Level.Clear();
		// Index 0 to 7 of this list pairs with VerwendeteLevel_1 to VerwendeteLevel_8 in the cap
		// cascade.
		Level.Add("Haus1");
		Level.Add("Haus2");
		Level.Add("Haus3");
		Level.Add("Haus4");
		Level.Add("Haus5");
		Level.Add("Haus6");
		Level.Add("Haus7");
		Level.Add("Haus8");

		// Marks the language-dependent content as built, so the update stops calling Begin.
		ArtikelSpracheEingesetzt = true;

		Debug.Log("Missionsbildschirm: Beende Begin()");
	}

	/// <summary>
	/// Copies slot i's type code and level name into the ZeitungArtikel of AlleArtikel[i] for i
	/// from 0 to 14. All three lists must hold at least 15 entries and every article must carry a
	/// ZeitungArtikel, or an exception stops the copy partway.
	/// </summary>
	public void ArtikelFüllen()
    {
		#region Artikel0-5
		int j = 0;
		// Each field is written only when it differs, so unchanged articles keep their values
		// untouched.
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 1;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 2;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 3;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 4;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 5;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 6;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 7;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 8;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 9;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 10;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 11;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 12;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		} 
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 13;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 14;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		#endregion
	}

	/// <summary>
	/// Runs when the coroutine has placed every creature. It clears the in-progress flag, copies
	/// all slot data into the articles (the same copy as ArtikelFüllen), marks the info as sent,
	/// adds one to Fortschritt and, on the first call of a cycle, lets the articles pick their
	/// texts.
	/// </summary>
	public void ArtikelGeistÜbersichtSenden()
	{
		
		Debug.Log("Missionsbildschirm: Starte ArtikelGeistÜbersichtSenden()");
		GeistÜbersichtImGange = false;

		#region Artikel0-5
		int j = 0;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 1;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 2;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 3;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 4;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 5;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 6;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 7;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 8;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 9;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 10;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 11;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 12;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 13;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		j = 14;
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ != AlleArtikel_Typen[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().Typ = AlleArtikel_Typen[j];
		}
		if (AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName != AlleArtikel_Level[j])
		{
			AlleArtikel[j].gameObject.transform.GetComponent<ZeitungArtikel>().LevelName = AlleArtikel_Level[j];
		}
		#endregion

		// Together with the completion branch of the coroutine, one finished cycle brings
		// Fortschritt from 0 to 2.
		ArtikelGeistInfoGesendet = true;
		Fortschritt++;
		// ArtikelAussehenDurchgeführt makes text assignment happen once per cycle; the non-menu
		// reset clears it again.
		if (!ArtikelAussehenDurchgeführt)
		{
			ArtikelAussehenAnpassen();
		}
		Debug.Log("Missionsbildschirm: Beende ArtikelGeistÜbersichtSenden()");
	}

	/// <summary>
	/// Refills both slot lists with 15 empty defaults; Zurücksetzen calls this only after it has
	/// fully drained the lists.
	/// </summary>
	public void ÜbersichtZurücksetzen()
	{
		AlleArtikel_Typen.Clear();
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);
		AlleArtikel_Typen.Add(0);

		//alle Arikellevel mit leerem String auffüllen
		AlleArtikel_Level.Clear();
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");
		AlleArtikel_Level.Add("");

		// The next main-menu tick clears this flag again.
		NeueGeistÜbersichtErstellt = true;
	}

	/// <summary>
	/// For each active article whose TextGefunden is still false, asks its ZeitungArtikel to pick a
	/// text. Inactive articles are skipped and keep their old state. AufAnfang clears TextGefunden,
	/// so the next cycle assigns texts anew.
	/// </summary>
	public void ArtikelAussehenAnpassen()
    {
		Debug.Log("Missionsbildschirm: Starte ArtikelAussehenAnpassen()");
						if (Artikel_1.activeSelf && !Artikel_1.transform.GetComponent<ZeitungArtikel>().TextGefunden)
                        {
						Artikel_1.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}
						if (Artikel_2.activeSelf && !Artikel_2.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_2.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}
						if (Artikel_3.activeSelf && !Artikel_3.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_3.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}
						if (Artikel_4.activeSelf && !Artikel_4.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_4.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_5.activeSelf && !Artikel_5.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_5.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_6.activeSelf && !Artikel_6.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_6.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_7.activeSelf && !Artikel_7.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_7.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_8.activeSelf && !Artikel_8.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_8.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_9.activeSelf && !Artikel_9.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_9.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_10.activeSelf && !Artikel_10.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_10.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_11.activeSelf && !Artikel_11.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_11.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_12.activeSelf && !Artikel_12.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_12.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_13.activeSelf && !Artikel_13.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_13.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_14.activeSelf && !Artikel_14.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_14.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}

						if (Artikel_15.activeSelf && !Artikel_15.transform.GetComponent<ZeitungArtikel>().TextGefunden)
						{
							Artikel_15.transform.GetComponent<ZeitungArtikel>().ArtikelTextZuordnen();
						}
			// Set even when no article needed a text, which stops ArtikelGeistÜbersichtSenden from
			// calling this again in the same cycle.
			ArtikelAussehenDurchgeführt = true;
	
		
		Debug.Log("Missionsbildschirm: Beende ArtikelAussehenAnpassen()");
	}


	/// <summary>
	/// Starts one placement pass; callers check GeistÜbersichtImGange first so that passes are not
	/// started from the same tick state twice.
	/// </summary>
	public void GeistÜbersichtErstellen()
    {

		StartCoroutine(WartenGeistÜbersichtErstellen());
	}

	/// <summary>
	/// Walks the eight usage branches in order. Where the current index is one whose counter is
	/// above 2, it moves ZufallsnummerLevel to the next index; otherwise it adds one to that
	/// branch's counter, whatever the current index is. Example: index 0 with VerwendeteLevel_1 at
	/// 3 becomes 1, then branch 1 either moves it on or adds one to VerwendeteLevel_2.
	/// </summary>
	public void LevelLoop()
    {
		if (ZufallsnummerLevel == 0 && VerwendeteLevel_1 > 2)
        {
			if (ZufallsnummerLevel == 0)
            {
				ZufallsnummerLevel = 1;
            }
        }
        else
        {
			VerwendeteLevel_1++;

		}
		if (ZufallsnummerLevel == 1 && VerwendeteLevel_2 > 2)
		{
			if (ZufallsnummerLevel == 1)
			{
				ZufallsnummerLevel = 2;
			}
		}
		else
		{
			VerwendeteLevel_2++;

		}
		if (ZufallsnummerLevel == 2 && VerwendeteLevel_3 > 2)
		{
			if (ZufallsnummerLevel == 2)
			{
				ZufallsnummerLevel = 3;
			}
		}
		else
		{
			VerwendeteLevel_3++;

		}
		if (ZufallsnummerLevel == 3 && VerwendeteLevel_4 > 2)
		{
			if (ZufallsnummerLevel == 3)
			{
				ZufallsnummerLevel = 4;
			}
		}
		else
		{
			VerwendeteLevel_4++;

		}
		if (ZufallsnummerLevel == 4 && VerwendeteLevel_5 > 2)
		{
			if (ZufallsnummerLevel == 4)
			{
				ZufallsnummerLevel = 5;
			}
		}
		else
		{
			VerwendeteLevel_5++;

		}
		if (ZufallsnummerLevel == 5 && VerwendeteLevel_6 > 2)
		{
			if (ZufallsnummerLevel == 5)
			{
				ZufallsnummerLevel = 6;
			}
		}
		else
		{
			VerwendeteLevel_6++;

		}
		if (ZufallsnummerLevel == 6 && VerwendeteLevel_7 > 2)
		{
			if (ZufallsnummerLevel == 6)
			{
				ZufallsnummerLevel = 1;
				VerwendeteLevel_1++;
			}
		}
		else
		{
			VerwendeteLevel_7++;

		}
		if (ZufallsnummerLevel == 7 && VerwendeteLevel_8 > 2)
		{
			if (ZufallsnummerLevel == 6)
			{
				ZufallsnummerLevel = 1;
				VerwendeteLevel_1++;
				return;

			}
		}
		else
		{
			VerwendeteLevel_7++;

		}
	}

	/// <summary>
	/// One placement pass: it marks itself as running, waits two random delays, then either places
	/// one creature in a random slot or, when the target count is reached, marks the overview as
	/// finished and sends it to the articles. The update starts a new pass on later ticks until
	/// Fortschritt leaves 0.
	/// </summary>
	public IEnumerator WartenGeistÜbersichtErstellen()
    {
		GeistÜbersichtImGange = true;

		// Integer Random.Range excludes its upper bound, so the value is 10 to 99 and the wait is
		// 0.10 to 0.99 seconds.
		int ZufälligerWert = Random.Range(10, 100);
		yield return new WaitForSeconds(ZufälligerWert / 100f);

		// Reseeds from the current millisecond (0 to 999) before the second delay and again after
		// the draws below.
		Random.InitState(System.DateTime.Now.Millisecond);
		int ZufälligerWert_1 = Random.Range(10, 100);
		yield return new WaitForSeconds(ZufälligerWert_1 / 100f);

		// The check passes if either list has entries; Zurücksetzen refills both with 15 entries,
		// so this is false only while they are being drained.
		if (AlleArtikel_Level.Count != 0 || AlleArtikel_Typen.Count != 0)
		{
			//Überschriften und Texte festlegen

			if (Anzahl_Aktuell_Monster < Anzahl_Start_Monster)
			{
				// Upper bounds are exclusive: slot 0 to 14, type index 0 to 17, level index 0 to
				// 7. A slot can be drawn again in a later pass; the later draw overwrites it, and
				// the count still goes up.
				ZufallsnummerArtikel = Random.Range(0, AlleArtikel.Count);
				ZufallsnummerMonster = Random.Range(0, AlleTypen.Count);
				ZufallsnummerLevel = Random.Range(0, Level.Count);
				Random.InitState(System.DateTime.Now.Millisecond);

				if (ZufallsnummerLevel > Level.Count)
				{
					ZufallsnummerLevel = Random.Range(0, Level.Count-1);
				}

				// Cap cascade: a level's counter goes up each time it is chosen, and once the
				// counter is above 2 the draw moves on to the next index, which its own branch
				// below then checks. Example: index 0 with VerwendeteLevel_1 at 3 and
				// VerwendeteLevel_2 at 1 becomes 1, then VerwendeteLevel_2 rises to 2 and "Haus2"
				// is used.
				if (ZufallsnummerLevel == 0 && VerwendeteLevel_1 > 2)
				{
					if (ZufallsnummerLevel == 0)
					{
						ZufallsnummerLevel = 1;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 0)
					{
						VerwendeteLevel_1++;
					}
				}
				if (ZufallsnummerLevel == 1 && VerwendeteLevel_2 > 2)
				{
					if (ZufallsnummerLevel == 1)
					{
						ZufallsnummerLevel = 2;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 1)
					{
						VerwendeteLevel_2++;
					}
				}
				if (ZufallsnummerLevel == 2 && VerwendeteLevel_3 > 2)
				{
					if (ZufallsnummerLevel == 2)
					{
						ZufallsnummerLevel = 3;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 2)
					{
						VerwendeteLevel_3++;
					}
				}
				if (ZufallsnummerLevel == 3 && VerwendeteLevel_4 > 2)
				{
					if (ZufallsnummerLevel == 3)
					{
						ZufallsnummerLevel = 4;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 3)
					{
						VerwendeteLevel_4++;
					}
				}
				if (ZufallsnummerLevel == 4 && VerwendeteLevel_5 > 2)
				{
					if (ZufallsnummerLevel == 4)
					{
						ZufallsnummerLevel = 5;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 4)
					{
						VerwendeteLevel_5++;
					}
				}
				if (ZufallsnummerLevel == 5 && VerwendeteLevel_6 > 2)
				{
					if (ZufallsnummerLevel == 5)
					{
						ZufallsnummerLevel = 6;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 5)
					{
						VerwendeteLevel_6++;
					}
				}
				// Index 6 (Haus7) at its cap wraps back to index 1 and adds one to
				// VerwendeteLevel_1; because branch 1 has already run, this wrapped value is not
				// checked again.
				if (ZufallsnummerLevel == 6 && VerwendeteLevel_7 > 2)
				{
					if (ZufallsnummerLevel == 6)
					{
						ZufallsnummerLevel = 1;
						VerwendeteLevel_1++;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 6)
					{
						VerwendeteLevel_7++;
					}
				}
				// Index 7 (Haus8) at its cap also wraps to index 1, which makes Haus2 the level
				// that collects the overflow.
				if (ZufallsnummerLevel == 7 && VerwendeteLevel_8 > 2)
				{
					if (ZufallsnummerLevel == 7)
					{
						ZufallsnummerLevel = 1;
						VerwendeteLevel_1++;
					}
				}
				else
				{
					if (ZufallsnummerLevel == 7)
					{
						VerwendeteLevel_8++;
					}
				}

				// Stores the type code itself, not its index, together with the level's scene
				// name, in the drawn slot.
				AlleArtikel_Typen[ZufallsnummerArtikel] = AlleTypen[ZufallsnummerMonster];
				AlleArtikel_Level[ZufallsnummerArtikel] = Level[ZufallsnummerLevel];
				Anzahl_Aktuell_Monster++;
				// After this yield the coroutine goes on to the final lines, which clear
				// GeistÜbersichtImGange so that a later tick can start the next pass.
				yield return null; ;
			}
			else
			{
				// Target reached: the overview is marked finished and Fortschritt becomes nonzero,
				// which stops the menu branch from starting more passes.
				GeistÜbersichtErstellt = true;
				GeistÜbersichtImGange = false;
				Fortschritt++;
				// ArtikelGeistInfoGesendet makes the send happen once per cycle; Zurücksetzen and
				// the non-menu reset clear it.
				if (!ArtikelGeistInfoGesendet)
				{
					ArtikelGeistÜbersichtSenden();
				}
				yield return null;
			}
		}
		// Reached by every path through the coroutine, so a finished or skipped pass always gives
		// up the running flag.
		GeistÜbersichtImGange = false;

		yield return null;

	}

	/// <summary>
	/// Places at most one creature with no delay and no usage caps; because it checks != rather
	/// than &lt;, it also places when Anzahl_Aktuell_Monster is above the target.
	/// </summary>
	public IEnumerator SetzeArtikel_Monster()
	{
		if (Anzahl_Aktuell_Monster != Anzahl_Start_Monster)
		{
			ZufallsnummerArtikel = Random.Range(0, AlleArtikel.Count);
			ZufallsnummerMonster = Random.Range(0, AlleTypen.Count);
			ZufallsnummerLevel = Random.Range(0, Level.Count);
			AlleArtikel_Typen[ZufallsnummerArtikel] = AlleTypen[ZufallsnummerMonster];
			AlleArtikel_Level[ZufallsnummerArtikel] = Level[ZufallsnummerLevel];
			Anzahl_Aktuell_Monster++;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForEndOfFrame();

	}


	/// <summary>
	/// Starts a new cycle: AufAnfangGestartet is set first so that the non-menu branch does not run
	/// again each tick, then every article's TextGefunden is cleared so texts are picked again, and
	/// Zurücksetzen drains and refills the slot lists.
	/// </summary>
	public void AufAnfang()
    {
		Debug.Log("Missionsbildschirm: Starte AufAnfang()");

		AufAnfangGestartet = true;
		Artikel_1.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;
		Artikel_2.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;
		Artikel_3.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;
		Artikel_4.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_5.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_6.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_7.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_8.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_9.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_10.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_11.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_12.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_13.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_14.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;

		Artikel_15.transform.GetComponent<ZeitungArtikel>().TextGefunden = false;
		Zurücksetzen();
		Debug.Log("Missionsbildschirm: Beende AufAnfang()");

	}

	/// <summary>
	/// Codes 22, 14 and 5 always get ZufallGeschlecht 0; any other type gets 1 or 0 with roughly
	/// equal chance from Random.value, which lies between 0 and 1.
	/// </summary>
	public void GeschlechtAnpassenFuerGeistCreator()
    {
		if (AusgewählterTyp == 22 || AusgewählterTyp == 14 || AusgewählterTyp == 5)
		{
			if (GeistCreatorGO.transform.GetComponent<GeistCreator>().ZufallGeschlecht != 0)
			{
				GeistCreatorGO.transform.GetComponent<GeistCreator>().ZufallGeschlecht = 0;

			}
		}
		else
		{
			if (Random.value > 0.5)
			{
				GeistCreatorGO.transform.GetComponent<GeistCreator>().ZufallGeschlecht = 1;
			}
			else GeistCreatorGO.transform.GetComponent<GeistCreator>().ZufallGeschlecht = 0;
		}

	}
	/// <summary>
	/// Sets the level usage counters to 0, removes one entry from each of the three lists, and
	/// calls itself again until all three are empty, then refills the slot lists. With 15 slot
	/// entries and an empty None_Artkel_Benutzt, this takes 15 calls, and each call also logs and
	/// clears ArtikelGeistInfoGesendet.
	/// </summary>
	public void Zurücksetzen()
	{
		Debug.Log("Missionsbildschirm: Starte Zurücksetzen()");

		VerwendeteLevel_1 = 0;
		VerwendeteLevel_2 = 0;
		VerwendeteLevel_3 = 0;
		VerwendeteLevel_4 = 0;
		VerwendeteLevel_5 = 0;
		VerwendeteLevel_6 = 0;
		VerwendeteLevel_7 = 0;
		VerwendeteLevel_8 = 0;

		if (None_Artkel_Benutzt.Count != 0) None_Artkel_Benutzt.RemoveAt(0);
		if (AlleArtikel_Level.Count != 0) AlleArtikel_Level.RemoveAt(0);
		if (AlleArtikel_Typen.Count != 0) AlleArtikel_Typen.RemoveAt(0);
		// The lists are refilled only when every list is empty; while one of them still has
		// entries, the method recurses, so the depth equals the longest list's count.
		if (AlleArtikel_Typen.Count == 0 && AlleArtikel_Level.Count == 0 && None_Artkel_Benutzt.Count == 0)
        {
			GeistÜbersichtZurückgesetzt = true;
			ÜbersichtZurücksetzen();
		}
		else
		{

			Zurücksetzen();

        }
		ArtikelGeistInfoGesendet = false;

		Debug.Log("Missionsbildschirm: Beende Zurücksetzen()");
	}

	public void LadeHauptMenü()
	{
	}
	/// <summary>
	/// The menu branch waits for this flag before building content or starting overview passes.
	/// </summary>
	public void SpracheGewähltFK()
	{
		SpracheGewählt = true;
	}

	/// <summary>
	/// Waits 15 seconds and then resets the overlay if one is still assigned. The update starts one
	/// of these on each tick in a "Haus" scene while the overlay is set, so several can be waiting
	/// at once.
	/// </summary>
	public IEnumerator SetzeKreisAusgewähltZurück()
	{
		yield return new WaitForSeconds(15);
		if (AusgewählesOverlay != null)
        {
			AusgewählesOverlay.transform.GetComponent<ZeitungLevelOverlay>().Zurücksetzen();
        }

	}

	/// <summary>
	/// Main state machine, run every tenth frame. It repairs the loading tables, finds scene
	/// objects, builds content once a language is chosen, drives overview passes in the menu or
	/// resets outside it, pushes the selection to GeistCreator, and in the Loading scene routes the
	/// master client to the menu or to the chosen level.
	/// </summary>
	public void UpdateNachXFramesZeitung()
	{

		//Wenn nach 10 Sekunden zum Hauptmenü gegangen wird, wird nur der Begin Befehl ausgeführt, sodass die Liste beim zweiten Mal leer ist
		if (LevelLadeBildschirm.Count == 0 || LevelLadeBildschirmBeschreibung.Count == 0 || LevelLadeBildschirmFoto.Count == 0 || LevelLadeBildschirm["Haus1"] == null || LevelLadeBildschirm["Haus2"] == null
			|| LevelLadeBildschirm["Haus3"] == null || LevelLadeBildschirm["Haus4"] == null || LevelLadeBildschirm["Haus5"] == null || LevelLadeBildschirm["Haus6"] == null || LevelLadeBildschirm["Haus7"] == null 
			|| LevelLadeBildschirm["Haus8"] == null)
        {
			// Only the loading tables are rebuilt here; pools and progress stay as they are.
			Erstes_LadeScreenSpracheAnpassen();
        }
		if (Netzwerk == null)
		{
			Netzwerk = GameObject.Find("PhotonNetzwerk");

		}
		if (RoomControll == null)
		{
			RoomControll = GameObject.Find("RoomController");

		}
		// Covers the case where a language was chosen after the last Begin, or where
		// LadeScreenSpracheAnpassen cleared the flag.
		if (!ArtikelSpracheEingesetzt && SpracheGewählt)
		{
			Begin();
		}

		// Both menu scene names count as the menu, where the creature overview is built.
		if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
		{
			if (AufAnfangGestartet)
			{
				AufAnfangGestartet = false;
			}
			// A new pass starts only while progress is 0 and no pass is marked as running, so
			// passes run one after another until the target count is placed.
			if (Fortschritt == 0 && !GeistÜbersichtImGange && SpracheGewählt)
            {
				GeistÜbersichtErstellen();
				if (GeistÜbersichtZurückgesetzt)
                {
					GeistÜbersichtZurückgesetzt = false;

				}
			}
			// StartCoroutine runs the body up to its first yield at once, so the flag set there is
			// already true here and is cleared in the same tick.
			if (Fortschritt == 0 && GeistÜbersichtImGange)
            {
				GeistÜbersichtImGange = false;
            }

			if (NeueGeistÜbersichtErstellt)
			{
				NeueGeistÜbersichtErstellt = false;
			}
		}
		else
        {
			// Any scene other than the menu scenes: progress and cycle flags are reset and
			// AufAnfang runs once, after which AufAnfangGestartet blocks repeats until the menu is
			// reached again.
			if (!AufAnfangGestartet)
			{
				Fortschritt = 0;
				GeistÜbersichtErstellt = false;
				ArtikelGeistInfoGesendet = false;
				ArtikelAussehenDurchgeführt = false;
				Anzahl_Aktuell_Monster = 0;
				AufAnfang();
			}
		}
		if (GeistCreatorGO == null)
		{
			GeistCreatorGO = GameObject.Find("GeistCreator");
		}
		// GeistCreatorGO must exist by now, because both writes below read its GeistCreator
		// component without a null check.
		if (!DebugOptions)
        {
			GeistCreatorGO.transform.GetComponent<GeistCreator>().Typ = AusgewählterTyp;

		}
		GeistCreatorGO.transform.GetComponent<GeistCreator>().Level = AusgewähltesLVL;


		// On a scene change, every advert receives the new scene name with "+" added.
		if (AktuellesLevel != SceneManager.GetActiveScene().name)
        {
			AktuellesLevel = SceneManager.GetActiveScene().name;
			foreach (GameObject werbung in AlleWerbungen)
            {
				werbung.transform.GetComponent<WerbungZeitung>().SceneBuffer = AktuellesLevel + "+";

			}
        }
		if (AktuellesLevel.Contains("Haus"))
        {
			if (AusgewählesOverlay != null)
            {
				StartCoroutine(SetzeKreisAusgewähltZurück());

			}
        }
		// Once the loaded level or a menu is active, the load flag is cleared and false is
		// broadcast, so every client can take part in the next Loading pass.
		if (AktuellesLevel.Contains("Haus") || AktuellesLevel.Contains("Menu"))
		{
			if(LadeBefehlLVLerteilt)
            {
				LadeBefehlLVLerteilt = false;
				LadeBefehlErteiltRPC();
			}
		

		}
		// Both return flags are cleared once a menu is reached, so the next Loading visit goes to
		// a level unless a new return is requested.
		if (AktuellesLevel.Contains("Menu"))
		{
			if (ZurückZumHM)
            {
				Debug.Log("Hauptmenü ZurückZumHM wird zurückgesetzt, du bist bereits im HM");
				ZurückZumHM = false;

			}
			if (ZurückZumHHBefehlErteilt)
            {
				Debug.Log("Hauptmenü ZurückZumHM wird zurückgesetzt, du bist bereits im HM");
				ZurückZumHHBefehlErteilt = false;
            }
		}

		// In the Loading scene both cards are found again on every tick; the scene must contain
		// "Einblendungen" with at least two children, or these lines throw.
		if (SceneManager.GetActiveScene().name == "Loading")
		{
			MainMenuOB = GameObject.Find("Einblendungen").transform.GetChild(0).gameObject;
			LevelOB = GameObject.Find("Einblendungen").transform.GetChild(1).gameObject;
			if (!LadeBefehlLVLerteilt)
			{
				// Return path: the main-menu card is shown, the level card hidden, and only the
				// master loads "MainMenuAfterStart".
				if (ZurückZumHM)
				{
					GameObject TippText = GameObject.Find("TippText");
					Text TippTextText = TippText.transform.GetComponent<Text>();
					if (!MainMenuOB.activeSelf)
					{
						MainMenuOB.SetActive(true);

					}
					if (LevelOB.activeSelf)
					{
						LevelOB.SetActive(false);

					}
					Debug.Log("Hauptmenü Lade: ZurückZumHM == true");
					if (PhotonNetwork.IsMasterClient)
					{
						Debug.Log("Hauptmenü Lade: IsMasterClient == true");

						if (!ZurückZumHHBefehlErteilt)
						{
							Debug.Log("Hauptmenü Lade: ZurückZumHHBefehlErteilt == false");
							// With AutomaticallySyncScene on, clients in the room follow the scene
							// the master loads.
							PhotonNetwork.AutomaticallySyncScene = true;
							PhotonNetwork.LoadLevel("MainMenuAfterStart");
							ZurückZumHHBefehlErteilt = true;
						}
						else
                        {
							Debug.Log("Hauptmenü Lade: ZurückZumHHBefehlErteilt == true");

						}
					}
				}
				else
				{
					// Level path: the master checks that the chosen name is a known level and
					// broadcasts it, then each client fills the level card from the three tables.
					if (MainMenuOB.activeSelf)
					{
						MainMenuOB.SetActive(false);

					}
					if (PhotonNetwork.IsMasterClient)
					{
						if (Level.Contains(AusgewähltesLVL))
						{
							Debug.Log("Hauptmenü Loading 101 Lade Level: " + AusgewähltesLVL + " ist in der Levelauswahl");
							// RpcTarget.AllViaServer sends the call through the server to every
							// client, the sender included, so all of them end up with the same
							// AusgewähltesLVL.
							gameObject.transform.GetComponent<PhotonView>().RPC("RPC_LadeBildschirm", RpcTarget.AllViaServer, AusgewähltesLVL);

						}
						else
						{
							Debug.Log("Hauptmenü 101 Lade Level: " + AusgewähltesLVL + " ist NICHT in der Levelauswahl");

						}
					}
					Debug.Log("Hauptmenü Loading: AusgewähltesLVL = " + AusgewähltesLVL);
					// These indexers throw KeyNotFoundException when AusgewähltesLVL is not one of
					// "Haus1" to "Haus8", and ArgumentNullException when it is null.
					Debug.Log("Hauptmenü Loading: LevelLadeBildschirm[AusgewähltesLVL]: " + LevelLadeBildschirm[AusgewähltesLVL]);
					Debug.Log("Hauptmenü Loading: LevelLadeBildschirmBeschreibung[AusgewähltesLVL]: " + LevelLadeBildschirmBeschreibung[AusgewähltesLVL]);
					// Card layout: child 0 holds a TextMeshPro (3D) name, child 1's first child a
					// legacy Text description, and child 2 a MeshRenderer for the photo.
					LevelOB.transform.GetChild(0).transform.transform.GetComponent<TextMeshPro>().text = LevelLadeBildschirm[AusgewähltesLVL];
					LevelOB.transform.GetChild(1).transform.GetChild(0).transform.GetComponent<Text>().text = LevelLadeBildschirmBeschreibung[AusgewähltesLVL];
					List<Material> MatListe = new List<Material>(LevelOB.transform.GetChild(2).transform.GetComponent<MeshRenderer>().materials);
					Material Mat = LevelLadeBildschirmFoto[AusgewähltesLVL];

					// The renderer gets a new one-element array holding only the level's photo
					// material, in place of all its old material slots.
					Material[] NewMat = new Material[1];
					NewMat[0] = Mat;
					LevelOB.transform.GetChild(2).transform.GetComponent<MeshRenderer>().materials = NewMat;

					if (!LevelOB.activeSelf)
					{
						LevelOB.SetActive(true);

					}

					// After loading, the master sets LadeBefehlLVLerteilt and broadcasts it, so
					// that no client runs this load branch again during the same Loading visit.
					if (PhotonNetwork.IsMasterClient)
					{
						PhotonNetwork.AutomaticallySyncScene = true;
						PhotonNetwork.LoadLevel(AusgewähltesLVL);
						PhotonNetwork.AutomaticallySyncScene = true;
						LadeBefehlLVLerteilt = true;
						LadeBefehlErteiltRPC();
					}
				}

			}
			// Players are collected only once; a cached array from LoadLadeScreen is kept.
			if (AlleSpieler == null)
			{
				AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
			}
		}
	}

	/// <summary>
	/// frameCount % 10 is 0 on frames 10, 20, 30 and so on, so the update logic runs about six
	/// times a second at 60 frames per second.
	/// </summary>
	private void Update()
	{
		if (Time.frameCount % 10 == 0)
			UpdateNachXFramesZeitung();
	}

	/// <summary>
	/// Receives the return-to-menu flag on every client; ZurückZumHM_FKT is the sender.
	/// </summary>
	[PunRPC]
	public void RPC_ZurückZumHM(bool Bool)
	{
		ZurückZumHM = Bool;
	}
	/// <summary>
	/// Needs a PhotonView on this GameObject; AllViaServer also delivers the call to the sender, so
	/// every client sets the flag the same way.
	/// </summary>
	public void ZurückZumHM_FKT(bool Bool)
	{
		gameObject.transform.GetComponent<PhotonView>().RPC("RPC_ZurückZumHM", RpcTarget.AllViaServer, Bool);
	}
	/// <summary>
	/// In the Loading scene it hides every cached player; elsewhere it shows them again and starts
	/// each one's spawn teleport. The state of the last array entry decides for the whole array, so
	/// the toggle happens once per change. AlleSpieler must not be null.
	/// </summary>
	[PunRPC]
	public void RPC_SpielerAusUndEinblenden()
	{
		Scene aktuellesLevel = SceneManager.GetActiveScene();
		if (aktuellesLevel.name == "Loading")
		{
			if (AlleSpieler.Length != 0)
			{

				if (AlleSpieler[AlleSpieler.Length - 1].gameObject.activeSelf == true)
				{
					foreach (GameObject go in AlleSpieler)
					{
						go.SetActive(false);


					}
				}

			}
		}
		else
		{
			if (AlleSpieler.Length != 0)
			{
				if (AlleSpieler[AlleSpieler.Length - 1].gameObject.activeSelf == false)
				{
					foreach (GameObject go in AlleSpieler)
					{
						go.SetActive(true);
						StartCoroutine(go.transform.GetComponent<Spieler>().TeleportZumSpawnSpieler());



					}
				}

			}

		}



	}


	/// <summary>
	/// Reads the current language first, because the coroutine compares it with Sprache_Buffer
	/// after its wait.
	/// </summary>
	public void ErstelleSchwierigkeitsgradeSprache()
    {
		Sprache = GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache;
		StartCoroutine(ErstelleSchwierigkeitsgradeSpracheEinfügen());
	}
	
	/// <summary>
	/// Network version: it starts the translation with whatever Sprache is already stored, without
	/// reading the settings object again.
	/// </summary>
	[PunRPC]
	public void RPC_ErstelleSchwierigkeitsgradeSprache()
    {
		StartCoroutine(ErstelleSchwierigkeitsgradeSpracheEinfügen());
	}

	/// <summary>
	/// Starts the three translations one frame apart, waits five seconds, then restarts itself if
	/// any result is empty or the language has changed since the last attempt. The loop therefore
	/// repeats about every five seconds until all three strings are filled under an unchanged
	/// language.
	/// </summary>
	public IEnumerator ErstelleSchwierigkeitsgradeSpracheEinfügen()
    {
		//Erstelle die Strings für den Schwierigkeitsgrad in der Sprache, die in der Spracheinstellung festgelegt wurde
		StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff(OR_String_Rookie, "Rookie_ZA"));
		yield return new WaitForEndOfFrame();
		StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff(OR_String_Hunter, "Hunter_ZA"));
		yield return new WaitForEndOfFrame();
		StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff(OR_String_Winchester, "Winchester_ZA"));
		yield return new WaitForSeconds(5);
		// If no language was stored, it is read from the settings object again before the
		// comparison below.
		if (Sprache.Length < 0 || Sprache == "")
        {
			Sprache = GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache;

		}
		// The first pass after a language change always restarts, because Sprache_Buffer still
		// holds the old language; the restart records the new one, so a later pass can end the
		// loop once all three strings are filled.
		if (String_Rookie == "" || String_Hunter == "" || String_Winchester == "" || String_Rookie.Length < 1 || String_Hunter.Length < 1 ||
			String_Winchester.Length < 1 || Sprache != Sprache_Buffer)
        {
			String_Rookie = "";
			String_Hunter = "";
			String_Winchester = "";
			Sprache_Buffer = Sprache;
			StartCoroutine(ErstelleSchwierigkeitsgradeSpracheEinfügen());

		}
	}



	/// <summary>
	/// Broadcasts the local value of the load flag to every client, the sender included.
	/// </summary>
	public void LadeBefehlErteiltRPC()
    {
		gameObject.transform.GetComponent<PhotonView>().RPC("RPC_LadeBefehlErteiltRPC", RpcTarget.AllViaServer, LadeBefehlLVLerteilt);

	}
	[PunRPC]
	public void RPC_LadeBefehlErteiltRPC(bool RPCbool)
	{
		LadeBefehlLVLerteilt = RPCbool;

	}
	/// <summary>
	/// In the Loading scene, once per visit, shows a random tip in "TippText", which must exist
	/// there; leaving the scene clears TippAngezeigt so the next visit gets a new tip. Integer
	/// Random.Range(0, 0) returns 0, so an empty tip list makes the indexer throw.
	/// </summary>
	private void LateUpdate()
	{
		Scene aktuellesLevel = SceneManager.GetActiveScene();
		if (aktuellesLevel.name == "Loading")
		{
			GameObject TippText = GameObject.Find("TippText");

			Text TippTextText = TippText.transform.GetComponent<Text>();

			if (!TippAngezeigt)
			{
				int ZufallTipp = Random.Range(0, LadeTipps.Count);
				TippTextText.text = LadeTipps[ZufallTipp];
				TippAngezeigt = true;
			}
		}
        else
        {
			if (TippAngezeigt)
			{
				TippAngezeigt = false;
			}
		}
	}

	public IEnumerator LadeLevel()
	{
		yield return new WaitForEndOfFrame();

	}

	/// <summary>
	/// Makes every client's Loading card and GeistCreator use the same level.
	/// </summary>
	[PunRPC]
	public void RPC_LadeBildschirm(string Haus)
	{
		AusgewähltesLVL = Haus;
	}

	[PunRPC]
	public void RPC_LoadLadeScreen()
	{
		PhotonNetwork.AutomaticallySyncScene = true;
		PhotonNetwork.LoadLevel("Loading");

	}
	/// <summary>
	/// Collects the players before leaving the current scene, then loads "Loading" with scene sync,
	/// which lets the Loading branch of the update take over. It does nothing only while
	/// AusgewähltesLVL is null.
	/// </summary>
	public void LoadLadeScreen()
	{
		if (AusgewähltesLVL != null)
		{
			AlleSpieler = GameObject.FindGameObjectsWithTag("Player");

			PhotonNetwork.AutomaticallySyncScene = true;
			PhotonNetwork.LoadLevel("Loading");
			PhotonNetwork.AutomaticallySyncScene = true;
		}




	}
}
