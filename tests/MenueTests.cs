/*
 * Drives the main menu, journal, options and related screens through Spielumgebung, which boots
 * the game, steps it frame by frame and hands back a web handle used to seed elections, news,
 * streams and translations on the test server. Each test writes saves with DataToSave or seeds the
 * web side, then uses the small helpers at the end to reach a screen: key presses, button clicks
 * by name, journal page turns, and moving the player's transform. It then asserts on UI objects
 * and saved values. Spielumgebung.Neustart restarts the game inside the same boot, so a value that
 * survives it shows what the game reads back from its saves at startup. Every test ends by
 * asserting that the engine logged no exceptions.
 */
using System.IO;
using System.Linq;
using Photon.Pun;
using Photon.Voice.Unity;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

/// <summary>Menus and screens: stats, tutorial, community vote, streamers and news, admin picker, options, reset,
/// intro texts and logo, the language database.</summary>
public class MenueTests
{
    [Fact]
    public void StatistikZeigtStufeKillsUndExpertensperren()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            // The saves are written before J opens the journal, so the stats page shows these
            // values: 449 XP appears as level 3, and the XP text is the plain number.
            DataToSave.Save("XP", "449");
            DataToSave.Save("Experte_Geist", "30");
            DataToSave.Save("Experte_Dschinn", "15");
            DataToSave.Save("Kill_Geist", "3");
            Spielumgebung.Taste(KeyCode.J);
            // Eleven page turns reach the stats spread; Blättern steps two frames after its last
            // click.
            Blättern(11);
            var st = Object.FindObjectOfType<Stats>();
            // Both expert counts are shown against 30; 30 is also the count at which Sperren's
            // third lock is off.
            Assert.Equal("30 / 30", Text(st.Obj_Experte_Geist));
            Assert.Equal("15 / 30", Text(st.Obj_Experte_Dschinn));
            Assert.StartsWith("Geist", Text(st.ExperteFuer_Obj));
            Assert.Equal("3", Text(st.Level_Text));
            Assert.Equal("449", Text(st.XP_Text));
            Assert.Equal("3", Text(st.Kill_Geist));
            // The next spread holds "Der Geist" (all three locks off at 30) and "Der Dschinn" (15: only the first off).
            Blättern(1);
            // Overlays are keyed by the creature name their page carries, and ToDictionary throws
            // on a duplicate key, so each overlay on this spread must name a different creature.
            var sperren = Object.FindObjectsOfType<Journal_Experte_Gesperrt_Overlay>().ToDictionary(s => s.KreaturAusSeite);
            // Sperren gives one letter per lock in the order 10, 20, 30: 30 points clear all
            // three, while 15 clears only the lock at 10.
            Assert.Equal("FFF", Sperren(sperren["Der Geist"]));
            Assert.Equal("FTT", Sperren(sperren["Der Dschinn"]));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void StatistikBegrenztStufenUndZeigtSperrenErstAbZehn()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            DataToSave.Save("XP", "2000");
            DataToSave.Save("Experte_Geist", "45");
            DataToSave.Save("Experte_Dschinn", "9");
            Spielumgebung.Taste(KeyCode.J);
            Blättern(11);
            var st = Object.FindObjectOfType<Stats>();
            // 2000 XP is past the top, so the level shows 10 and the XP 1350; 45 expert points
            // likewise show as 30 / 30.
            Assert.Equal("10", Text(st.Level_Text));
            Assert.Equal("1350", Text(st.XP_Text));
            Assert.Equal("30 / 30", Text(st.Obj_Experte_Geist));
            // The refresh button reads the save again and writes the level with its maximum.
            DataToSave.Save("XP", "150");
            // After the refresh the formats change: the level gains its maximum as " / 10", and
            // the XP reads "150/ 1350" with no space before the slash. These strings must match
            // exactly.
            Knopf("Aktualisieren");
            Assert.Equal("2 / 10", Text(st.Level_Text));
            Assert.Equal("150/ 1350", Text(st.XP_Text));
            Blättern(1);
            // 9 expert points are below the first step at 10, so all three locks stay active on
            // the djinn's page.
            Assert.Equal("TTT", Sperren(Object.FindObjectsOfType<Journal_Experte_Gesperrt_Overlay>().First(s => s.KreaturAusSeite == "Der Dschinn")));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TutorialFuehrtDurchSeineAufgabenInReihenfolge()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            // WebFertig lets the pending web requests finish before the first task's display text
            // is checked.
            Spielumgebung.WebFertig();
            Assert.Equal("Go to the trunk", t.AufgabeAufDisplay.text);
            // The journal counts only when its task is current.
            Spielumgebung.Taste(KeyCode.J); Spielumgebung.Taste(KeyCode.J);
            Assert.Equal(1, t.AktuelleAufgabe);
            // Standing at (0, 0.8) completes task 1. Gehen steps three frames so the trigger can
            // fire, and the player goes back to the origin before clicking the nearest Heft.
            Gehen(0, 0.8f);
            Assert.Equal(2, t.AktuelleAufgabe);
            Gehen(0, 0);
            Klicken(Nächstes("Heft"));
            Assert.Equal(3, t.AktuelleAufgabe);
            // The five purchases, each clicked by its path under the buying UI, plus three frames,
            // carry the tutorial from task 3 to task 10.
            foreach (var e in new[] { "TL", "EMF", "Thermo", "Benzin", "FZ" }) Knopf("Kaufen/KaufenUI/" + e + "/KaufenKnopf");
            Engine.Step(3);
            Assert.Equal(10, t.AktuelleAufgabe);
            // Escape closes the shop; J then opens the journal, which brings the tutorial to task
            // 12 and shows a hint that Weiter closes.
            Spielumgebung.Taste(KeyCode.Escape);
            Spielumgebung.Taste(KeyCode.J);
            Assert.Equal(12, t.AktuelleAufgabe);
            Weiter(t);
            // Closed within its first second, the hint keeps its background hidden.
            Engine.Step(60);
            Assert.False(t.HinweisBG.activeSelf);
            Blättern(10);   // the evidence page
            Assert.Equal(13, t.AktuelleAufgabe);
            Weiter(t);
            Blättern(1);
            Assert.Equal(14, t.AktuelleAufgabe);
            Weiter(t);
            Spielumgebung.Taste(KeyCode.Escape);
            // Standing at (-0.8, 0) with the journal closed reaches task 16; the player then
            // returns to the origin to click the nearest SP.
            Gehen(-0.8f, 0);
            Assert.Equal(16, t.AktuelleAufgabe);
            Gehen(0, 0);
            // Clicking SP gives task 17; closing its hint and one more web round end at task 18,
            // whose display asks for Space.
            Klicken(Nächstes("SP"));
            Assert.Equal(17, t.AktuelleAufgabe);
            Weiter(t);
            Spielumgebung.WebFertig();
            Assert.Equal(18, t.AktuelleAufgabe);
            Assert.Equal("Press Space to start the introduction mission", t.AufgabeAufDisplay.text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TutorialUeberspringenGiltAuchNachNeustart()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            // Delete skips the tutorial at once: the display says so, and the save key
            // Tutorial_Abgeschlossen is written as 1.
            Spielumgebung.Taste(KeyCode.Delete);
            Assert.Equal("You skipped the tutorial.", t.AufgabeAufDisplay.text);
            Assert.Equal("1", DataToSave.Load("Tutorial_Abgeschlossen", ""));
            // 160 frames later the tutorial object is destroyed, so Unity's overloaded null check
            // on t holds; after a restart the saved flag keeps it from being created.
            Engine.Step(160);
            Assert.True(t == null);
            Spielumgebung.Neustart();
            Engine.Step(30);
            Assert.Null(Object.FindObjectOfType<Tutorial>());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void IntroMissionHaeltKreaturZurueckUndSchliesstTutorialAb()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            while (t.AktuelleAufgabe < 18) t.AufgabeErledigt(t.AktuelleAufgabe);
            Engine.Step(60);
            Spielumgebung.Taste(KeyCode.Space);   // closes the last hint: task 18 starts the intro mission
            Assert.True(Spielumgebung.Bis(() => Szene() == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
            // The intro mission starts with creature type 1.
            Assert.Equal(1, Object.FindObjectOfType<GeistCreator>().Typ);
            Assert.Equal(19, t.AktuelleAufgabe);
            // Standing at (0, -7) in the house completes task 19.
            Gehen(0, -7);
            Assert.Equal(20, t.AktuelleAufgabe);
            Engine.Step(60);
            Spielumgebung.Taste(KeyCode.Space);
            var geist = GameObject.FindWithTag("Geist").GetComponent<Geist>();
            // In the intro mission, a radio raise of 50 leaves aggression at 90 two frames later.
            geist.GeistAggroSteigerungRadio(50);
            Engine.Step(2);
            Assert.Equal(90f, geist.AggroLevel);
            // Going back to the main menu from the house completes the tutorial. The flag is saved
            // as 1 and the congratulation is shown, then the tutorial object is destroyed 160
            // frames later.
            Ich().GetComponent<Klick>().BackToMM();
            Assert.True(Spielumgebung.Bis(() => Szene() == "MainMenuAfterStart", 1500));
            Engine.Step(5);
            Assert.Equal("1", DataToSave.Load("Tutorial_Abgeschlossen", ""));
            Assert.Equal("Congratulations! You have completed the tutorial!", t.AufgabeAufDisplay.text);
            Engine.Step(160);
            Assert.True(t == null);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AbstimmungWirdGezeigtUndZaehltJeSpielerEineStimme()
    {
        using (var web = Spielumgebung.Booten())
        {
            // Wahl(-1, 3) is an election that began a day ago and ends in three days, with votes
            // 2, 6 and 1.
            web.SeedElection(Wahl(-1, 3));
            Engine.Step(10);
            // Escape and a web round let the menu fetch the election; while one is running, its
            // button shows.
            Spielumgebung.Taste(KeyCode.Escape);
            Spielumgebung.WebFertig();
            var d = Object.FindObjectOfType<DemoCrazy>();
            Assert.True(d.DemoCrazyButton.activeSelf);
            Knopf("DemoCrazyMenuButton");
            Engine.Step(30);
            Assert.Equal("Neue Kreatur", d.Obj_Abstimmung_Überschrift.text);
            Assert.Equal("b) Hexe", d.Obj_Option_2.text);
            // The second option's count of 6 is shown; the chart's middle label reads 3, and the
            // second bar's first child is 250 high.
            Assert.Equal("6", d.Obj_Option_2_Votes.text);
            var chart = Object.FindObjectOfType<BarChart>();
            Assert.Equal("3", chart.MedValueObj.GetComponent<Text>().text);
            Assert.Equal(250f, chart.AlleBars[1].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y);
            Knopf("Option_2");
            Knopf("Option_2");   // a second click before the server's answer sends no second vote
            Spielumgebung.WebFertig(); Spielumgebung.WebFertig();
            // Only one vote reached the server, so the second option went from 6 to 7 and the
            // label followed.
            Assert.Equal(new[] { 2, 7, 1 }, web.CurrentElection.Votes);
            Assert.Equal("7", d.Obj_Option_2_Votes.text);
            // A later click on another option changes nothing on the server: there is still one
            // voter, and the counts stay 2, 7, 1.
            Knopf("Option_1");
            Spielumgebung.WebFertig();
            Assert.Equal(new[] { 2, 7, 1 }, web.CurrentElection.Votes);
            Assert.Single(web.Voters);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AbstimmungOhneLaufendeWahlZeigtKeinenKnopf()
    {
        using (var web = Spielumgebung.Booten())
        {
            Engine.Step(10);
            Spielumgebung.Taste(KeyCode.Escape);
            Spielumgebung.WebFertig();
            var d = Object.FindObjectOfType<DemoCrazy>();
            // With no election seeded, the button stays hidden after the menu's web round.
            Assert.False(d.DemoCrazyButton.activeSelf);
            // An ended vote shows no button either.
            web.SeedElection(Wahl(-5, -1));
            // Escape twice closes and reopens the menu so it asks again; the ended vote sets
            // Abstimmung_Beendet.
            Spielumgebung.Taste(KeyCode.Escape); Spielumgebung.Taste(KeyCode.Escape);
            Spielumgebung.WebFertig();
            Assert.True(d.Abstimmung_Beendet);
            Assert.False(d.DemoCrazyButton.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void LiveStreamerLaufenAusserhalbDesMenuesEinmalImTicker()
    {
        using (var web = Spielumgebung.Booten())
        {
            Engine.Step(10);
            // Two streams are posted with different languages, yet after the mission starts only
            // the EN one is queued in Warteliste.
            Streamen(web, "1", "Anna", "EN");
            Streamen(web, "2", "Boris", "RU");
            MissionStarten();
            Spielumgebung.WebFertig();
            var live = GameObject.Find("LiveOverlay").GetComponent<LiveOverlayScript>();
            Assert.Equal(new[] { "Anna" }, live.Warteliste);
            var einblendung = live.transform.GetChild(0).gameObject;
            // The banner, the overlay's first child, shows the name and hides again within 300
            // frames each. The name then leaves the queue and is listed among those already shown.
            Assert.True(Spielumgebung.Bis(() => einblendung.activeSelf, 300));
            Assert.Equal("Anna", live.EinzublendenderStreamerTXT.text);
            Assert.True(Spielumgebung.Bis(() => !einblendung.activeSelf, 300));
            Assert.Empty(live.Warteliste);
            Assert.Contains("Anna", live.BereitsEingeblendeteStreamer);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void NeuigkeitenErscheinenNurWennDieSeiteInhaltHat()
    {
        using (var web = Spielumgebung.Booten())
        {
            // While the server's news page is empty, the headline stays hidden.
            Spielumgebung.WebFertig();
            var news = GameObject.Find("News").GetComponent<RemoveNewsFromWeb>();
            Assert.False(news.Headline.activeSelf);
            // The new page is read only at the next start, so News is looked up again after the
            // restart, and its background, headline and text all show.
            web.NewsPage = "<h1>Neue Kreatur</h1>";
            Spielumgebung.Neustart();
            Spielumgebung.WebFertig();
            news = GameObject.Find("News").GetComponent<RemoveNewsFromWeb>();
            Assert.True(news.Hintergrund.activeSelf && news.Headline.activeSelf && news.Text_objekt.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AdminKreaturwahlNurFuerErlaubteSteamId()
    {
        // A fixed account number, compared with the current Steam user by the picker's check.
        const ulong admin = 76561190000004242;
        // The finally block resets the user set through SteamStandIn, so later tests begin with
        // the default one even if an assertion fails.
        try
        {
            using (Spielumgebung.Booten())
            {
                Engine.Step(30);
                // The scene's inspector names the allowed accounts; this test's account stands in for one.
                Object.FindObjectOfType<CreatureAdminCheckID>(true).ID_Renmero = new CSteamID(admin);
                // Clicking SP opens the newspaper. The picker, found with inactive objects
                // included, is checked after 61 frames each time: hidden for another account, and
                // shown once SetUser makes the allowed one current.
                Klicken(Nächstes("SP"));
                var picker = Object.FindObjectOfType<CreatureAdmin>(true);
                Engine.Step(61);
                Assert.False(picker.gameObject.activeSelf);
                SteamStandIn.SetUser(admin);
                Engine.Step(61);
                Assert.True(picker.gameObject.activeSelf);
                Engine.Step();
                // Dropdown index 3 sets GeistCreator's type to 5, so index and type are different
                // numbers.
                picker.Drop.value = 3;
                Assert.Equal(5, Object.FindObjectOfType<GeistCreator>().Typ);   // the third creature, the nun
                Assert.Empty(Engine.Exceptions);
            }
        }
        finally { SteamStandIn.Reset(); }
    }

    [Fact]
    public void RenderSkalierungWirdGespeichertUndBeimStartAngewandt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            OptionenÖffnen();
            var regler = GameObject.Find("Auflösung").GetComponent<Slider>();
            Assert.Equal(100f, regler.value);
            // Moving the slider to 70 sets the dynamic resolution scale and the shown value at
            // once. After a restart the scale is 70 before the options open, and the slider is set
            // back to 70 as well.
            regler.value = 70;
            Assert.Equal(70f, DynamicResolutionHandler.Scale);
            Assert.Equal("70", regler.GetComponent<AuflösungAnpassen>().WertText.text);
            Spielumgebung.Neustart();
            Engine.Step(10);
            Assert.Equal(70f, DynamicResolutionHandler.Scale);
            OptionenÖffnen();
            Assert.Equal(70f, GameObject.Find("Auflösung").GetComponent<Slider>().value);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void BildschirmModusUndAufloesungBleibenNachNeustart()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            OptionenÖffnen();
            var modus = GameObject.Find("Auswahl").GetComponent<Dropdown>();
            // The mode dropdown's labels are filled in after the page opens, so the test waits up
            // to 300 frames until none is empty.
            Assert.True(Spielumgebung.Bis(() => modus.options.All(o => o.text != ""), 300));
            Assert.Equal(new[] { "Fullscreen", "Borderless", "Windowed" }, modus.options.Select(o => o.text));
            // Index 2 is Windowed, applied to Screen at once.
            modus.value = 2;
            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
            // L gives 640x480 windowed and K gives 1920 wide.
            Spielumgebung.Taste(KeyCode.L);
            Assert.Equal((640, 480, FullScreenMode.Windowed), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreenMode));
            Spielumgebung.Taste(KeyCode.K);
            Assert.Equal(1920, Screen.currentResolution.width);
            // Index 0 is chosen before the restart. The next start applies 1920x1080 exclusive
            // fullscreen, and after L and another restart, 640 windowed, so mode and size both
            // come back from the save.
            modus.value = 0;
            Spielumgebung.Neustart();
            Engine.Step(5);
            Assert.Equal((1920, 1080, FullScreenMode.ExclusiveFullScreen), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreenMode));
            Spielumgebung.Taste(KeyCode.L);
            Spielumgebung.Neustart();
            Engine.Step(5);
            Assert.Equal((640, FullScreenMode.Windowed), (Screen.currentResolution.width, Screen.fullScreenMode));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SprachchatLautstaerkeBoostUndPushToTalkWerdenGespeichertUndAngewandt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            OptionenÖffnen();
            var mikro = GameObject.Find("PhotonVoice").GetComponent<Recorder>();
            var chat = Object.FindObjectOfType<SprachChatOptionen>();
            Assert.True(mikro.TransmitEnabled);
            // Turning push-to-talk on closes the microphone at once; V then opens it only while
            // held, each change seen one frame later.
            chat.PTTToggle.isOn = true;
            Assert.False(mikro.TransmitEnabled);
            Input.HostKeyDown(KeyCode.V); Engine.Step();
            Assert.True(mikro.TransmitEnabled);
            Input.HostKeyUp(KeyCode.V); Engine.Step();
            Assert.False(mikro.TransmitEnabled);
            var boost = GameObject.Find("Boost").GetComponent<Slider>();
            // The boost slider writes its value as the mixer's MakeUpGain, which Gain reads back;
            // the label shows 6 for 6.4, with no decimals.
            boost.value = 6.4f;
            Assert.Equal(6.4f, Gain(boost));
            Assert.Equal("6", boost.GetComponent<SprachChatSliderBoost>().Anzeige.text);
            // Each player's voice has its own volume slider.
            Ich().transform.Find("Sprachchat/Lautstärke").GetComponent<Slider>().value = 0.3f;
            Assert.Equal(0.3f, Ich().transform.Find("Sprachchat").GetComponent<AudioSource>().volume);
            Spielumgebung.Neustart();
            Engine.Step(10);
            // With the menus closed, the saved push-to-talk opens the microphone only while the key is held.
            mikro = GameObject.Find("PhotonVoice").GetComponent<Recorder>();
            Assert.False(mikro.TransmitEnabled);
            Input.HostKeyDown(KeyCode.V); Engine.Step();
            Assert.True(mikro.TransmitEnabled);
            Input.HostKeyUp(KeyCode.V); Engine.Step();
            Assert.False(mikro.TransmitEnabled);
            OptionenÖffnen();
            chat = Object.FindObjectOfType<SprachChatOptionen>();
            Assert.True(chat.PTTToggle.isOn);
            Assert.False(mikro.TransmitEnabled);
            // The gain is still 6.4 after the restart, so the boost is saved and applied to the
            // mixer again.
            Assert.Equal(6.4f, Gain(GameObject.Find("Boost").GetComponent<Slider>()));
            // Voice chat off: the key does not open the microphone.
            chat.SprachChatToggle.isOn = false;
            Input.HostKeyDown(KeyCode.V); Engine.Step();
            Assert.False(mikro.TransmitEnabled);
            Input.HostKeyUp(KeyCode.V); Engine.Step(5);
            // Turning voice chat off is saved as 0 under SprachchatAnAusInt.
            Assert.Equal("0", DataToSave.Load("SprachchatAnAusInt", ""));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SpielstandZuruecksetzenSchreibtDieStandardwerte()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            // These values differ from the defaults so the reset's writes can be seen. After it
            // and a restart: money 700, XP and expert points 0, music volume 0.8, scale 100, and
            // the tutorial is created again.
            DataToSave.Save("Geld", "55");
            DataToSave.Save("XP", "900");
            DataToSave.Save("Experte_Geist", "30");
            DataToSave.Save("Tutorial_Abgeschlossen", "1");
            OptionenÖffnen();
            Knopf("SpielstandZurücksetzen");   // the options page's reset button
            Engine.Step(5);
            Spielumgebung.Neustart();
            Engine.Step(5);
            Assert.Equal("700", DataToSave.Load("Geld", ""));
            Assert.Equal("0", DataToSave.Load("XP", ""));
            Assert.Equal("0", DataToSave.Load("Experte_Geist", ""));
            Assert.Equal(0.8f, float.Parse(DataToSave.Load("MusikLaut", "")));
            Assert.Equal("100", DataToSave.Load("Skalierung", ""));
            Assert.NotNull(Object.FindObjectOfType<Tutorial>());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void IntroTexteErscheinenInDerGewaehltenSprache()
    {
        using (var web = Spielumgebung.Booten())
        {
            Engine.Step(10);
            OptionenÖffnen();
            // Picking Deutsch stores the language that the two following starts use.
            Knopf("Deutsch");
            // The translations reach the game with the table it downloads at its start; a text missing in the table is asked
            // for (and stored) again, so the table is seeded before each of the two starts.
            for (int start = 0; start < 2; start++)
            {
                var d = Object.FindObjectOfType<deepl_integration>();
                // The keys are made with the game's own Codiert from the English text, so they
                // match what it looks up.
                web.SeedTranslation(d.Codiert("You like our game?"), "DE", "Gefällt dir unser Spiel?");
                web.SeedTranslation(d.Codiert("A Game by Lantern Gate Studios"), "DE", "Ein Spiel von Lantern Gate Studios");
                Spielumgebung.Neustart();
                Spielumgebung.WebFertig();
            }
            // After the second start, the rate-us headline shows the German text.
            Assert.Equal("Gefällt dir unser Spiel?", GameObject.Find("BewerteUnsHeadline").GetComponent<Text>().text);
            // A text with no font variant set takes the plain one, not the journal's or the newspaper's.
            Assert.Same(GameObject.Find("Spracheinstellungen").GetComponent<spracheinstellungen>().SchriftArt_Variante_1,
                GameObject.Find("BewerteUnsHeadline").GetComponent<Text>().font);
            // The credit line is a TextMeshPro object, so its text is read from that component and
            // not from Text.
            Assert.Equal("Ein Spiel von Lantern Gate Studios", GameObject.Find("GameBy").GetComponent<TextMeshPro>().text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void LogoSteigtErstMitBekannterRegionAuf()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var logo = GameObject.Find("Logo").GetComponent<Logo>();
            Assert.Equal(logo.Unten.transform.position, logo.transform.position);   // offline: no region yet
            // Joining online yields a cloud region. Two frames later the logo has left its low
            // point, and by 10.1 seconds of game time it rests at its top point.
            Klicken(Nächstes("Join"));
            Assert.True(Spielumgebung.Bis(() => PhotonNetwork.CloudRegion != null, 300));
            Engine.Step(2);
            Assert.True(logo.transform.position.y > logo.Unten.transform.position.y);
            Assert.True(Spielumgebung.Bis(() => Time.time > 10.1f, 600));
            Assert.Equal(logo.Oben.transform.position, logo.transform.position);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SprachdatenbankLaedtDieSpalteDerGewaehltenSprache()
    {
        using (var web = Spielumgebung.Booten())
        {
            // The server's table before the menu's SimpleDB asks for it at the start.
            web.SeedTranslation("18Yo?", "EN", "You like our game?");
            web.SeedTranslation("18Yo?", "DE", "Gefällt dir unser Spiel?");
            Spielumgebung.WebFertig();
            var db = GameObject.Find("SimpleDB").GetComponent<SimpleDB>();
            // The English column is read first, and the table is kept in a file in the persistent
            // data folder.
            Assert.True(Spielumgebung.Bis(() => db.DBAktuell.ContainsKey("18Yo?"), 300));
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Sprachen.db")));   // in the data folder
            Assert.Equal("You like our game?", db.DBAktuell["18Yo?"]);
            // Choosing Deutsch switches the loaded table to the German column within 300 frames.
            GameObject.Find("Spracheinstellungen").GetComponent<spracheinstellungen>().SpracheWählen("Deutsch");
            Assert.True(Spielumgebung.Bis(() => db.DBAktuell.TryGetValue("18Yo?", out var s) && s == "Gefällt dir unser Spiel?", 300));
            Engine.Step(10);
            // The next start finds the file, rebuilds it from the server and reads the saved language's column.
            Spielumgebung.Neustart();
            Spielumgebung.WebFertig();
            db = GameObject.Find("SimpleDB").GetComponent<SimpleDB>();
            // dbFileFound shows that the restart saw the file from the first start; the German
            // column is read ten frames later.
            Assert.True(db.dbFileFound);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Sprachen.db")));
            Engine.Step(10);
            Assert.Equal("Gefällt dir unser Spiel?", db.DBAktuell["18Yo?"]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    static string Szene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    /// <summary>
    /// Reads the UI Text of an object; it throws if the object has no Text component.
    /// </summary>
    static string Text(GameObject g) => g.GetComponent<Text>().text;
    /// <summary>
    /// Three letters, T for an active lock object and F for an inactive one, in the order 10, 20,
    /// 30; "FTT" means only the first lock is off.
    /// </summary>
    static string Sperren(Journal_Experte_Gesperrt_Overlay s) => string.Concat(new[] { s.Experte_10, s.Experte_20, s.Experte_30 }.Select(g => g.activeSelf ? "T" : "F"));
    /// <summary>
    /// Reads MakeUpGain from the mixer the boost slider drives; the success flag of GetFloat is not
    /// checked.
    /// </summary>
    static float Gain(Slider boost) { boost.GetComponent<SprachChatSliderBoost>().PhotonVoiceAudioMixer.audioMixer.GetFloat("MakeUpGain", out float g); return g; }

    /// <summary>
    /// Builds election number 4 with three options and votes 2, 6, 1. The two arguments are day
    /// offsets from now in UTC, so (-1, 3) is running and (-5, -1) has ended.
    /// </summary>
    static Election Wahl(int vonTagen, int bisTagen) => new Election
    {
        Number = 4, Title = "Neue Kreatur", Description = "Welche kommt?", From = System.DateTime.UtcNow.AddDays(vonTagen), To = System.DateTime.UtcNow.AddDays(bisTagen),
        Options = new[] { "Vampir", "Hexe", "Golem" }, Votes = new[] { 2, 6, 1 }
    };

    /// <summary>The local player.</summary>
    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>Of the objects named name, the one nearest to the player.</summary>
    static GameObject Nächstes(string name) => Spielumgebung.Nächstes(name);

    /// <summary>Clicks a shown UI button, by name or by its path from a root object.</summary>
    static void Knopf(string pfad) => Spielumgebung.Knopf(pfad);

    /// <summary>Turns the journal's pages forward.</summary>
    static void Blättern(int mal)
    {
        // Clicks the journal's Weiter button mal times, then steps two frames after the last
        // click.
        for (int i = 0; i < mal; i++) Knopf("Weiter");
        Engine.Step(2);
    }

    /// <summary>Puts the player at a spot of the floor (a trigger by moving the transform).</summary>
    static void Gehen(float x, float z)
    {
        // Moves the player's transform directly at height 0; the three frames let triggers react
        // at the new spot.
        Ich().transform.position = new Vector3(x, 0, z);
        Engine.Step(3);
    }

    /// <summary>Waits for the tutorial's hint and closes it with Space.</summary>
    static void Weiter(Tutorial t)
    {
        // Waits up to 120 frames for the hint before pressing Space, and fails the test if none
        // appears.
        Assert.True(Spielumgebung.Bis(() => t.HinweisAktiv, 120));
        Spielumgebung.Taste(KeyCode.Space);
    }

    /// <summary>Opens the pause menu with Escape and its options page with the options button.</summary>
    static void OptionenÖffnen()
    {
        // Escape opens the pause menu and the button its options page; two frames pass before the
        // caller looks up controls by name.
        Spielumgebung.Taste(KeyCode.Escape);
        Knopf("OptionenKnopf");
        Engine.Step(2);
    }

    /// <summary>Another player's game registering a running stream with the server.</summary>
    static void Streamen(WebStandIn web, string id, string name, string sprache)
    {
        // Form fields as the server's stream script takes them; the link is built from the name.
        var felder = new System.Collections.Generic.Dictionary<string, string> { ["SteamID_Post"] = id, ["SpielerName_Post"] = name, ["Link_Post"] = "https://stream.example/" + name, ["Sprache_Post"] = sprache };
        // Posts straight to the test server and blocks until it answers, so the stream is
        // registered before the test goes on.
        using (var http = new System.Net.Http.HttpClient())
            http.PostAsync(web.BaseAddress + "/MetaEvents/StreamerAddStream.php", new System.Net.Http.FormUrlEncodedContent(felder)).Wait();
    }

    /// <summary>Opens the newspaper at the driver's window, picks a mission (its house set to Haus1) and starts it.</summary>
    static void MissionStarten()
    {
        // Clicking the nearest SP opens the newspaper; the test then waits up to 200 frames for an
        // article whose type is not 0.
        Klicken(Nächstes("SP"));
        ZeitungArtikel artikel = null;
        Assert.True(Spielumgebung.Bis(() => (artikel = Object.FindObjectsOfType<ZeitungArtikel>().FirstOrDefault(a => a.Typ != 0)) != null, 200));
        // Its level is set to Haus1 before its overlay button, named after the article plus _OL,
        // is clicked; GogogoOV then starts the mission.
        artikel.LevelName = "Haus1";
        Knopf(artikel.name + "_OL");
        Knopf("GogogoOV");
        Assert.True(Spielumgebung.Bis(() => Szene() == "Haus1", 1500));
        Engine.Step(5);
    }

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);
}
