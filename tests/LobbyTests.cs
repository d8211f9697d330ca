/*
 * Drives the lobby scene end to end through a booted game environment. The player starts in an
 * offline Photon room, and clicking the Join spot moves it into an online room under a new player
 * object. Menus are worked with Escape presses and direct onClick calls. Settings and savings are
 * checked by restarting the environment and spawning again. After any room change, Eigener must be
 * waited on with Neuer, since the old player object is replaced. Web-backed tests seed
 * translations or events on the handle Booten returns, then restart the game so it picks them up.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    /// <summary>The own player, once it has spawned in a room.</summary>
    static GameObject Eigener() => GameObject.FindGameObjectsWithTag("Player").FirstOrDefault(p => p.GetComponent<PhotonView>().IsMine);

    /// <summary>
    /// GameObject.Find only returns active objects, so this lookup depends on the PauseHUD object
    /// itself staying active while its pages are toggled.
    /// </summary>
    static Pause PauseMenü() => GameObject.Find("PauseHUD").GetComponent<Pause>();

    /// <summary>Boots (or restarts) and waits until the own player stands in a room; Tab locks the cursor for mouse look.</summary>
    static GameObject Gespawnt()
    {
        // Bis polls the condition with a limit of 300; the assertion fails the test if no own
        // player appears in that span.
        Assert.True(Spielumgebung.Bis(() => Eigener() != null, 300));
        // A few extra steps let the freshly spawned player run its start-up before the test reads
        // or drives it.
        Engine.Step(5);
        Spielumgebung.Taste(KeyCode.Tab);
        return Eigener();
    }

    /// <summary>Waits until a new own player (not alt) has spawned and started.</summary>
    static GameObject Neuer(GameObject alt)
    {
        // Requiring an object other than alt keeps the wait from ending on the player of the room
        // being left.
        Assert.True(Spielumgebung.Bis(() => Eigener() != null && Eigener() != alt, 300));
        Engine.Step(5);
        return Eigener();
    }

    /// <summary>Turns the player by moving the mouse sideways (0.1 degree per unit at the default sensitivity).</summary>
    static void Drehen(float einheiten) { Input.HostMouseDelta(new Vector2(einheiten, 0)); Engine.Step(2); }

    /// <summary>The player turns to the nearest object named ziel with the mouse (at the height of the view) and clicks it.</summary>
    static void Klicken(string ziel)
    {
        var ich = Eigener();
        // Among all transforms named ziel, the nearest one is picked by distance to the player;
        // First throws if none carries that name.
        var d = Object.FindObjectsOfType<Transform>().Where(t => t.name == ziel).Select(t => t.position - ich.transform.position).OrderBy(v => v.magnitude).First();
        // Atan2(d.x, d.z) gives the target's yaw measured from +z toward +x, like eulerAngles.y,
        // and DeltaAngle returns the signed shortest turn. For example, yaw 0 with the target at d
        // = (1, 0, 0) gives 90 degrees, so 900 mouse units.
        Drehen(Mathf.DeltaAngle(ich.transform.eulerAngles.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg) * 10);
        // Press and release fall on separate steps, so the game sees a button-down frame followed
        // by a button-up frame.
        Input.HostMouseButton(0, true); Engine.Step();
        Input.HostMouseButton(0, false); Engine.Step();
    }

    /// <summary>The player clicks the "Join" spot behind the spawn.</summary>
    static void JoinKlicken() => Klicken("Join");

    /// <summary>Escape opens the pause menu, its options button the options page.</summary>
    static Pause OptionenÖffnen()
    {
        Spielumgebung.Taste(KeyCode.Escape);
        var p = PauseMenü();
        Assert.True(p.PauseChild.activeSelf);
        Knopf(p.PauseChild, "OptionenKnopf");
        // activeInHierarchy also requires every parent to be active, so this checks that the
        // options page is really shown.
        Assert.True(p.Optionen.activeInHierarchy);
        return p;
    }

    /// <summary>Clicks the button of that name under parent.</summary>
    static void Knopf(GameObject parent, string name)
    {
        // Passing true includes inactive buttons. onClick.Invoke runs the listeners directly,
        // without needing the button to be visible or interactable.
        parent.GetComponentsInChildren<Button>(true).First(b => b.name == name).onClick.Invoke();
        // One step lets whatever the click started take effect before the caller checks it.
        Engine.Step();
    }

    /// <summary>Escape twice: back from the options to the pause page, then the pause menu closes.</summary>
    static void PauseSchließen() { Spielumgebung.Taste(KeyCode.Escape); Spielumgebung.Taste(KeyCode.Escape); }

    [Fact]
    public void StartImOfflineRaumUndJoinGehtOnline()
    {
        using (Spielumgebung.Booten())
        {
            // The game boots into an offline room, and the test holds on to that player to
            // recognise its replacement.
            var offline = Gespawnt();
            Assert.True(PhotonNetwork.OfflineMode && PhotonNetwork.InRoom);
            // The lobby's own flag has to agree with PhotonNetwork.OfflineMode both before and
            // after joining.
            Assert.True(GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Photon_OfflineMode);
            JoinKlicken();
            Neuer(offline);
            Assert.False(PhotonNetwork.OfflineMode);
            // As the only one in the new room, the local player becomes master client.
            Assert.True(PhotonNetwork.InRoom && PhotonNetwork.IsMasterClient);
            Assert.False(GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Photon_OfflineMode);
            // Exactly one tagged player remains, so the offline player does not survive the
            // switch.
            Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
            Assert.Equal("ActorNumber " + PhotonNetwork.LocalPlayer.ActorNumber, Spielumgebung.Ich().name);   // ChangeName
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void PauseMitEscapeUndSpeichernBleibtNachNeustart()
    {
        using (Spielumgebung.Booten())
        {
            var spieler = Gespawnt();
            // Money and name are set straight on the component; only the save below carries them
            // past the restart.
            spieler.GetComponent<Spieler>().Kontostand = 4321;
            spieler.GetComponent<Spieler>().Spielername = "Mara";
            // The player wears outfit 4, "Anzug".
            typeof(Steuerrung).GetMethod("Spieler_Kleidung_Alles").Invoke(spieler.GetComponent<Steuerrung>(), Enumerable.Range(1, 24).Select(n => (object)(n == 4)).ToArray());
            Engine.Step();
            Spielumgebung.Taste(KeyCode.Escape);
            var p = PauseMenü();
            Assert.True(p.PauseChild.activeSelf);
            // The pause page reads its money display from the player's Kontostand.
            Assert.Equal(4321, p.Geld);
            // NurSpeichern stores the state without leaving, so the second Escape just closes the
            // menu.
            p.NurSpeichern();
            Spielumgebung.Taste(KeyCode.Escape);
            Assert.False(p.PauseChild.activeSelf);

            Spielumgebung.Neustart();
            spieler = Gespawnt();
            // These values come back only from storage, since the restart spawns a new player.
            Assert.Equal(4321, spieler.GetComponent<Spieler>().Kontostand);
            Assert.Equal("Anzug", spieler.GetComponent<Steuerrung>().Kleidung);
            Assert.Equal("Mara", spieler.GetComponent<Spieler>().Spielername);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void NeueTasteBewegtSpielerNachNeustart()
    {
        using (Spielumgebung.Booten())
        {
            Gespawnt();
            var p = OptionenÖffnen();
            // Clicking the forward key's button makes it wait for the next key press.
            var knopf = p.Optionen.GetComponentsInChildren<Button>(true).First(b => b.name == "Vorwärts Button");
            knopf.onClick.Invoke();
            Engine.Step();
            // The next key pressed becomes the binding in the shared Steuerung.GM instance, and
            // the button label shows its name.
            Spielumgebung.Taste(KeyCode.I);
            Assert.Equal(KeyCode.I, Steuerung.GM.Forward);
            Assert.Equal("I", knopf.GetComponentInChildren<Text>().text);
            PauseSchließen();

            Spielumgebung.Neustart();
            var spieler = Gespawnt();
            Assert.Equal(KeyCode.I, Steuerung.GM.Forward);
            float z = spieler.transform.position.z;
            Input.HostKeyDown(KeyCode.I);
            Engine.Step(25);
            Input.HostKeyUp(KeyCode.I);
            Engine.Step();
            Assert.True(spieler.transform.position.z - z > 0.5f);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SpracheWechseltTexteUndFehlendeGehtZurÜbersetzung()
    {
        using (var web = Spielumgebung.Booten())
        {
            Gespawnt();
            var tutorial = GameObject.Find("Tutorial").GetComponent<Tutorial>();
            // The task text on display is looked up under the tutorial's current task; Codiert
            // turns it into the key used in the translation table.
            string aufgabe = tutorial.AufgabenDic[tutorial.AktuelleAufgabe];
            string code = tutorial.GetComponent<deepl_integration>().Codiert(aufgabe);
            // The French entry is seeded before the restart, because the seeding only matters for
            // a table loaded afterwards.
            web.SeedTranslation(code, "FR", "Allez au coffre");
            // The table is downloaded when the game starts.
            Spielumgebung.Neustart();
            Gespawnt();
            Assert.True(Spielumgebung.WebFertig());
            tutorial = GameObject.Find("Tutorial").GetComponent<Tutorial>();
            // Before French is chosen, the seeded text must not appear yet.
            Assert.NotEqual("Allez au coffre", tutorial.AufgabeAufDisplay.text);

            var p = OptionenÖffnen();
            Knopf(p.Optionen, "Französisch");
            PauseSchließen();
            Assert.True(Spielumgebung.Bis(() => tutorial.AufgabeAufDisplay.text == "Allez au coffre", 100));
            // The chosen language is kept both in LocalizationText and in storage under its short
            // code.
            Assert.Equal("FR", LocalizationText.GetLanguage());
            Assert.Equal("FR", DataToSave.Load("Spiel_Sprache_Kurz", ""));
            Assert.True(Spielumgebung.WebFertig());

            // Spanish is not in the table: the translation service answers and the server caches it.
            Knopf(OptionenÖffnen().Optionen, "Spanisch");
            PauseSchließen();
            Assert.True(Spielumgebung.WebFertig());
            // The Spanish result appears on the web side only after the game has asked for it, so
            // the test waits for a non-null value.
            Assert.True(Spielumgebung.Bis(() => web.Translation(code, "ES") != null, 100));
            // Here the stored Spanish result equals the untranslated task text, and the display
            // shows exactly that.
            Assert.Equal(aufgabe, web.Translation(code, "ES"));
            Assert.Equal(aufgabe, tutorial.AufgabeAufDisplay.text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void MausUndSchattenWirkenUndBleiben()
    {
        using (Spielumgebung.Booten())
        {
            var spieler = Gespawnt();
            var p = OptionenÖffnen();
            // Sensitivity 200, shadow level 1 and graphics level 1 are set through the sliders, so
            // their change handlers do the work.
            p.Optionen.GetComponentsInChildren<Slider>(true).First(s => s.name == "Mausempfindlichkeit").value = 200;
            p.Optionen.GetComponentsInChildren<Slider>(true).First(s => s.name == "SchattenSlider").value = 1;
            p.Optionen.GetComponentsInChildren<Slider>(true).First(s => s.name == "GrafikSlider").value = 1;
            Engine.Step(2);
            var licht = GameObject.Find("DosenLicht");
            // Shadow level 1 maps the scene light to low shadow resolution.
            Assert.Equal(LightShadowResolution.Low, licht.GetComponent<Light>().shadowResolution);
            PauseSchließen();
            // 900 units turn 90 degrees at sensitivity 100, 180 at 200.
            Drehen(900);
            // Facing -z means forward.z near -1, which is cos 180°; the -0.99 bound allows about 8
            // degrees of slack.
            Assert.True(spieler.transform.forward.z < -0.99f);

            Spielumgebung.Neustart();
            spieler = Gespawnt();
            Assert.Equal(200, spieler.GetComponentInChildren<Mausblick>().mouseSensitivity);
            // The shadow level is held by the OptionenBuffer on "Spracheinstellungen" and
            // reapplied to the light after the restart.
            Assert.Equal(1, GameObject.Find("Spracheinstellungen").GetComponent<OptionenBuffer>().SchattenQuali);
            Assert.Equal(LightShadowResolution.Low, GameObject.Find("DosenLicht").GetComponent<Light>().shadowResolution);
            // The saved graphics level is in force and the sliders show the saved values.
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            var regler = OptionenÖffnen().Optionen.GetComponentsInChildren<Slider>(true);
            // The order is graphics, shadow, then mouse, matching the expected values.
            Assert.Equal(new[] { 1f, 1f, 200f }, new[] { "GrafikSlider", "SchattenSlider", "Mausempfindlichkeit" }.Select(n => regler.First(s => s.name == n).value));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void RegionWechselnTrittNeuemRaumBei()
    {
        using (Spielumgebung.Booten())
        {
            var offline = Gespawnt();
            JoinKlicken();
            var online = Neuer(offline);
            // The room name is kept to tell a reconnect apart from staying put.
            string raum = PhotonNetwork.CurrentRoom.Name;
            // Online, "Join" opens the join menu with the region choice.
            Engine.Step(5);
            // Online, the same Join spot opens the join HUD instead of switching rooms.
            JoinKlicken();
            var lobby = GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>();
            Assert.True(lobby.JoinHUD.activeSelf);
            Engine.Step(2);
            // Picking the region in use (the list still shows its first entry): no reconnect.
            var wahl = lobby.JoinHUD.GetComponentInChildren<PhotonChangeRegion>();
            // The dropdown must not already sit on the current region, or setting it below would
            // fire no change.
            Assert.NotEqual(wahl.regions.IndexOf(wahl.AktuelleRegionLang), wahl.dropdown.value);
            wahl.dropdown.value = wahl.regions.IndexOf(wahl.AktuelleRegionLang);
            Engine.Step(5);
            Assert.Equal(raum, PhotonNetwork.CurrentRoom.Name);
            Assert.Same(online, Eigener());
            // Ensuring the current region is not "jp" makes the switch to Japan observable.
            Assert.NotEqual("jp", PhotonNetwork.CloudRegion);
            wahl.dropdown.value = wahl.regions.IndexOf("Japan");
            // Changing the region reconnects and spawns a new own player, which Neuer waits for.
            Neuer(online);
            Assert.Equal("jp", PhotonNetwork.CloudRegion);
            Assert.True(PhotonNetwork.InRoom);
            Assert.False(PhotonNetwork.OfflineMode);
            Assert.NotEqual(raum, PhotonNetwork.CurrentRoom.Name);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void LeaveLobbyNurOnlineUndZurückInDenOfflineRaum()
    {
        using (Spielumgebung.Booten())
        {
            var offline = Gespawnt();
            var p = PauseMenü();
            // In the offline room there is no lobby to leave; the pause page's leave-lobby button does nothing.
            Spielumgebung.Taste(KeyCode.Escape);
            // PausenMenu_Button_2 is the leave-lobby button. Offline, neither the mode nor the
            // player object changes.
            Knopf(p.PauseChild, "PausenMenu_Button_2");
            Engine.Step(5);
            Assert.True(PhotonNetwork.OfflineMode);
            Assert.Same(offline, Eigener());
            Spielumgebung.Taste(KeyCode.Escape);

            JoinKlicken();
            var online = Neuer(offline);
            // Money is set online to check that leaving both saves it and hands it to the offline
            // player.
            online.GetComponent<Spieler>().Kontostand = 1234;
            Spielumgebung.Taste(KeyCode.Escape);
            Knopf(p.PauseChild, "PausenMenu_Button_2");
            Neuer(online);
            Assert.True(PhotonNetwork.OfflineMode && PhotonNetwork.InRoom);
            // Leaving the lobby also closes the pause page.
            Assert.False(p.PauseChild.activeSelf);
            // The amount is saved as a string under "Geld" and loaded into the new offline player.
            Assert.Equal("1234", DataToSave.Load("Geld", ""));
            Assert.Equal(1234, Eigener().GetComponent<Spieler>().Kontostand);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ZweiterSpielerKommtUndGehtMitTonUndKofferraum()
    {
        using (Spielumgebung.Booten())
        {
            var offline = Gespawnt();
            JoinKlicken();
            Neuer(offline);
            // SoundsForJoinAndLeave plays on the first audio source of the scene.
            var ton = Object.FindObjectOfType<AudioSource>();
            // Waiting for silence first ties the sound after HostPlayerEnters to the join itself.
            Assert.True(Spielumgebung.Bis(() => !ton.isPlaying, 100));
            PhotonNetwork.HostPlayerEnters("Gast");
            Engine.Step();
            Assert.True(ton.isPlaying);
            Assert.Equal(2, PhotonNetwork.CurrentRoom.PlayerCount);
            // The player list keeps the local player first and the guest second.
            Assert.Equal(new[] { PhotonNetwork.NickName, "Gast" }, PhotonNetwork.PlayerList.Select(p => p.NickName));
            // The guest puts a torch into the trunk: the master's KofferraumReturn books it under the guest's view id.
            var auto = GameObject.Find("AutoInventar").GetComponent<AutoInventar>();
            // ToList takes a copy, so the later comparison sees the trunk as it was before the
            // guest's torch.
            var eigene = auto.Liste_Inventar_Auto_TL.ToList();
            auto.AddObject_Remote(2001, "Taschenlampe");
            // The master books the entry under the view id as the string "2001"; the sound from
            // the join must have stopped by then.
            Assert.True(Spielumgebung.Bis(() => !ton.isPlaying && auto.Liste_Inventar_Auto_TL.Contains("2001"), 100));
            PhotonNetwork.HostPlayerLeaves("Gast");
            Engine.Step();
            Assert.True(ton.isPlaying);
            Assert.Equal(1, PhotonNetwork.CurrentRoom.PlayerCount);
            Assert.Single(PhotonNetwork.PlayerList);
            // The trunk is recounted from the players still in the room: the guest's torch is gone.
            Assert.Equal(eigene, auto.Liste_Inventar_Auto_TL);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void MaustastenBelegenOhneLinkeTaste()
    {
        using (Spielumgebung.Booten())
        {
            Gespawnt();
            var p = OptionenÖffnen();
            var knopf = p.Optionen.GetComponentsInChildren<Button>(true).First(b => b.name == "Sprinten Button");
            knopf.onClick.Invoke();
            Engine.Step();
            var ui = knopf.GetComponentInChildren<TastenBelegungUI>();
            // The left button clicks the menu and is never taken.
            Input.HostMouseButton(0, true); Engine.Step(); Input.HostMouseButton(0, false); Engine.Step();
            // The left click leaves the button still waiting, and Run keeps its default of
            // LeftShift.
            Assert.True(ui.waitingForKey);
            Assert.Equal(KeyCode.LeftShift, Steuerung.GM.Run);
            Input.HostMouseButton(1, true); Engine.Step(); Input.HostMouseButton(1, false); Engine.Step();
            Assert.False(ui.waitingForKey);
            Assert.Equal(KeyCode.Mouse1, Steuerung.GM.Run);
            // The binding is saved under "runKey" as the KeyCode name.
            Assert.Equal("Mouse1", DataToSave.Load("runKey", ""));

            Spielumgebung.Neustart();
            Gespawnt();
            Assert.Equal(KeyCode.Mouse1, Steuerung.GM.Run);
            // Forward keeps its default W, so rebinding Run touches only that key.
            Assert.Equal(KeyCode.W, Steuerung.GM.Forward);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TabelleOhneEintragOderSpalteGibtKeineÜbersetzung()
    {
        using (var web = Spielumgebung.Booten())
        {
            web.SeedTranslation("5hallo", "DE", "Hallo");
            // An empty Spanish entry is seeded next to the German one to check how an empty cell
            // is handled.
            web.SeedTranslation("5hallo", "ES", "");
            Spielumgebung.Neustart();
            // No player is waited for here; the table is read as soon as web traffic is done.
            Assert.True(Spielumgebung.WebFertig());
            LocalizationText.SetLanguage("DE");
            Assert.Equal("Hallo", LocalizationText.GetText("5hallo"));
            // An unknown key returns the marker text "KeineÜbersetzungVorhanden".
            Assert.Equal("KeineÜbersetzungVorhanden", LocalizationText.GetText("7unbekannt"));
            LocalizationText.SetLanguage("FR");
            // A language with no column returns the same marker as a missing key, and so does an
            // empty cell, as the Spanish check shows.
            Assert.Equal("KeineÜbersetzungVorhanden", LocalizationText.GetText("5hallo"));
            LocalizationText.SetLanguage("ES");
            Assert.Equal("KeineÜbersetzungVorhanden", LocalizationText.GetText("5hallo"));
        }
    }

    [Fact]
    public void GemeinschaftsEventVervielfachtDenLohn()
    {
        using (var web = Spielumgebung.Booten())
        {
            // An event of type Geld_Gesamt_Event with Wert_Int_1 of 2 is expected to become the
            // money multiplier.
            web.SeedEvent(new UnityEngine.Networking.WebEvent { Name = "Doppelter Lohn", Type = "Geld_Gesamt_Event", ZeitPunkt = "Heute", Beschreibung = "Jeder Auftrag zahlt doppelt", Wert_Int_1 = 2 });
            // The event is asked for when the game starts.
            Spielumgebung.Neustart();
            var ich = Gespawnt();
            Assert.True(Spielumgebung.WebFertig());
            var me = GameObject.Find("MetaEvents").GetComponent<MetaEvents>();
            Assert.True(me.EventFindetJetztStatt && me.EventAnzeige.activeSelf);
            // The balance before the mission is the base for the expected payout.
            int vorher = ich.GetComponent<Spieler>().Kontostand;

            // The newspaper at the driver's window: a mission in Haus1.
            Klicken("SP");
            ZeitungArtikel artikel = null;
            // Any article with a Typ other than 0 counts as a mission offer; its level is then
            // forced to Haus1.
            Assert.True(Spielumgebung.Bis(() => (artikel = Object.FindObjectsOfType<ZeitungArtikel>().FirstOrDefault(a => a.Typ != 0)) != null, 200));
            artikel.LevelName = "Haus1";
            // Each article's overlay button is named after the article plus "_OL".
            artikel.GetComponentInParent<ZeitungLevelAuswahl>().GetComponentsInChildren<Button>(true).First(b => b.name == artikel.name + "_OL").onClick.Invoke();
            Knopf(artikel.transform.parent.gameObject, "GogogoOV");
            Assert.True(Spielumgebung.Bis(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Haus1", 1500));
            var f = GameObject.Find("Fortschritt").GetComponent<fortschritt>();
            // The progress object takes its money multiplier from the event's Wert_Int_1.
            Assert.Equal(2, f.MetaEvent_Multiplikator_Geld);
            Assert.True(Spielumgebung.Bis(() => f.GeistInfoVomGeistErhalten && f.KontoSpielerGefunden, 1500));
            // The player names the creature in the journal, then ends the mission.
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            var buch = GameObject.Find("Buch").GetComponent<BuchNotizen>();
            var typ = buch.AuswahlGeist.GetComponent<Dropdown>();
            // AlleKreaturen maps option texts to creature type numbers. The dropdown is filled
            // over time, so the test waits for the option matching the real type.
            Assert.True(Spielumgebung.Bis(() => typ.options.Any(o => buch.AlleKreaturen.TryGetValue(o.text, out int n) && n == f.Geist_Typ_Int), 300));
            // Picking the option for Geist_Typ_Int names the creature correctly.
            typ.value = typ.options.FindIndex(o => buch.AlleKreaturen.TryGetValue(o.text, out int n) && n == f.Geist_Typ_Int);
            Spielumgebung.Taste(KeyCode.Escape);
            Eigener().GetComponent<Klick>().BackToMM();
            Assert.True(Spielumgebung.Bis(() => f.FazitGezogen, 1500));
            Assert.True(f.Gewinn > 0);
            // Gewinn is the unmultiplied earning: the balance grows by twice that amount, and the
            // same total is saved under "Geld".
            Assert.Equal(vorher + 2 * f.Gewinn, Eigener().GetComponent<Spieler>().Kontostand);
            Assert.Equal((vorher + 2 * f.Gewinn).ToString(), DataToSave.Load("Geld", ""));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
