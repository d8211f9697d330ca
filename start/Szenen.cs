// Scene builders: the objects, names, tags, children and components that the scripts look up in each scene.
using System.Collections.Generic;
using Photon.Pun;
using Photon.Voice.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>The scenes of the game, built as Unity would load them from its scene files.</summary>
public static class Szenen
{
    public static void Registrieren()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("MainMenuAfterStart", Menü);
    }

    /// <summary>The first scene: the persistent objects, which keep themselves across scene loads, and the menu.</summary>
    static void MainMenu()
    {
        // The game's install folder holds StreamingAssets; SprachenRessource writes the localisation table there.
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.dataPath, "StreamingAssets"));
        Dauerhaft();
        // The local language database: rebuilt from the server's table at the start, it reads the column of the language
        // "Spracheinstellungen" holds.
        Bau.Obj("SimpleDB").Mit<SimpleDB>();
        Menü();
    }

    /// <summary>The menu place both menu scenes share: spawn point, car spawn and the objects the player clicks.
    /// MainMenuAfterStart is only this; the persistent objects come along from MainMenu.</summary>
    static void Menü()
    {
        Bau.Obj("PlayerSpawner").Bei(0, 0, 0);
        Bau.Obj("Boden").Bei(0, -0.1f, 0).Box(40, 0.2f, 40);
        // The car stands in front of the spawn, its trunk towards the player. In the first scene it is placed there (the
        // player joins the room before a networked car could be spawned); it keeps itself, and AutoSpawnTeleport brings it
        // back from the house. SpawnObjectMainMenu spawns a new one only when it is gone.
        if (GameObject.Find("Auto") == null)
        {
            var auto = Object.Instantiate(Engine.GetPrefab("SpawnMainMenu/Auto"), new Vector3(0, 0, 4), Quaternion.identity);
            auto.name = "Auto";
            foreach (var v in auto.GetComponentsInChildren<PhotonView>(true)) { v.ViewID = 0; v.ViewID = Bau.SzenenID(); }
            // In the trunk: the shop magazine "Heft" (the outfit magazine and paint cans come with the car, shown once bought).
            Bau.Obj("Heft", auto.transform.GetChild(0).gameObject).Bei(0, 1.45f, 1.8f).Box(0.3f, 0.1f, 0.4f);
        }
        var autoSpawn = Bau.Obj("AutoSpawn").Bei(0, 0, 4);
        autoSpawn.Mit<AutoSpawnTeleport>();
        Bau.Obj("AutoSpawner").Mit<SpawnObjectMainMenu>().AutoSpwan = autoSpawn;
        // What else the player clicks, 2 m from the spawn: the driver's window "SP" (the newspaper) to the left, the host
        // spot to the right and the join spot behind.
        Bau.Obj("SP").Bei(-2, 1, 0).Box(0.5f, 4, 0.5f);
        Bau.Obj("Host").Bei(2, 1, 0).Box(0.5f, 4, 0.5f);
        Bau.Obj("Join").Bei(0, 1, -2).Box(0.5f, 4, 0.5f);
        // Tutorial zones (layer "Ignore Raycast", clicks pass through): the trunk completes task 1, the driver's door task 15.
        TutorialZone("TutorialKofferraum", 0, 1.2f, 1);
        TutorialZone("TutorialFahrertür", -1.2f, 0, 15);
        Bau.Obj("Karte").Tag("Map");
        Bau.Obj("Cursor").Mit<CursorChanger>().cursor = new Texture2D();   // the menu's cursor, a blank placeholder
        var logo = Bau.Obj("Logo").Bei(0, 3, 5);
        logo.Mit<MeshRenderer>();
        var lg = logo.Mit<Logo>();
        lg.Unten = Bau.Obj("LogoUnten").Bei(0, 3, 5);
        lg.Oben = Bau.Obj("LogoOben").Bei(0, 5, 5);
        lg.Velocity = 0.3f;
        // Under the logo the studio line and the "rate us" headline: Sprache_Text_intro picks their text by the object's name.
        var gameBy = Bau.Obj("GameBy", logo).Bei(0, 2.5f, 5);
        gameBy.Mit<TextMeshPro>();
        gameBy.Mit<deepl_integration>();
        gameBy.Mit<Sprache_Text_intro>().TMProBool = true;
        var bewerte = Bau.Text("BewerteUnsHeadline", logo).gameObject;
        bewerte.Mit<deepl_integration>();
        bewerte.Mit<Sprache_Text_intro>();
        // The news panel of the menu; it shows when the news page has text or a stream in the player's language runs.
        var news = Bau.Obj("News");
        var rn = news.Mit<RemoveNewsFromWeb>();
        rn.Hintergrund = Bau.Ui<Image>("Hintergrund", news).gameObject;
        rn.Headline = Bau.Text("Headline", news).gameObject;
        rn.Text_objekt = Bau.Text("Text", news).gameObject;
        rn.LiveOverlay = GameObject.Find("LiveOverlay");
        Bau.Text("Kontostand", news).gameObject.Mit<KontostandAnzeigeNeu>();
        var dosenKamera = Bau.Obj("DosenKamera").Bei(0, 2, 4);
        dosenKamera.Mit<Camera>().enabled = false;
        var licht = Bau.Obj("DosenLicht", dosenKamera);
        licht.Mit<Light>().enabled = false;
        // Every light keeps its shadows at the quality chosen in the options.
        licht.Mit<UnityEngine.Rendering.HighDefinition.HDAdditionalLightData>();
        licht.Mit<AutoLichtUpdater>();
        dosenKamera.Mit<LinkZuDosenLichtUndCam>().Beleuchtung = licht;
    }

    /// <summary>The objects that live through the whole game (DontDestroyOnLoad); built once, in MainMenu.</summary>
    static void Dauerhaft()
    {
        // Settings and save data first: the others read them in Awake/Start.
        Bau.Obj("Steuerung").Mit<Steuerung>();
        Dauer("SaveSystem").Tag("SaveSystem").Mit<DataToSave>();
        var sprache = Dauer("Spracheinstellungen");
        var se = sprache.Mit<spracheinstellungen>();
        se.SchriftArt_Variante_1 = se.SchriftArt_Variante_2 = se.SchriftArt_Variante_3 = new Font();
        se.SchriftArt_Journal_Variante_1 = se.SchriftArt_Journal_Variante_2 = se.SchriftArt_Journal_Variante_3 = new Font();
        se.SchriftArt_Zeitung_Variante_1 = se.SchriftArt_Zeitung_Variante_2 = se.SchriftArt_Zeitung_Variante_3 = new Font();
        se.SchriftArt_MinSize_1 = se.SchriftArt_MinSize_2 = se.SchriftArt_MinSize_3 = 10;
        sprache.Mit<OptionenBuffer>();
        Dauer("SprachenRessourceObj").Mit<SprachenRessource>();
        Dauer("DeepLTranslationCache").Mit<deepl_übersetzung>();
        // The render scale, and RenderResolution's keys L/K for a 640 x 480 window and back.
        var auflösung = Dauer("DynamicResolution");
        auflösung.Mit<DynamicResolution>();
        auflösung.Mit<RenderResolution>();
        Dauer("AlleSpielerCams").Mit<AddToAdvancedRenderSystem>();
        var pp = Dauer("PostProcessing");
        var volume = Bau.Obj("BesoffenVolume", pp).Mit<Volume>();
        volume.weight = 0;
        pp.Mit<besoffen>().BesoffenVolume = volume;
        Dauer("PhotonVoice").Mit<Recorder>();

        var creator = Bau.Obj("GeistCreator");
        creator.View();
        creator.Mit<GeistCreator>();
        var pause = PauseMenü();
        var zeitung = Levelauswahl(creator);
        var buch = Journal();
        var kaufen = Kaufen();
        var kleidung = Kleidung();
        var autofarbe = Autofarbe();
        Fazit();
        Tutorial();
        MetaEvents();
        JoinOverlay();

        // The menu's voice test: view 667 (a house's recognizer on view 666 takes over from it there).
        var hauptmenü = Dauer("Hauptmenü");
        var tipp = Bau.Obj("StartupTip", Bau.Obj("Tips", hauptmenü));
        var stimme = Dauer("StimmerkennungLVL");
        stimme.View(667);
        var sl = stimme.Mit<StimmerkennungLvL>();
        sl.Parent = tipp;
        sl.TestGO = Bau.Text("Erkannt", tipp).gameObject;

        // Streamers: the in-game "live now" overlay, and the stream registration of the menu (child 0 for streamers).
        var live = Dauer("LiveOverlay");
        var lo = live.Mit<LiveOverlayScript>();
        lo.EinzublendenderStreamerTXT = Bau.Text("Streamer", Bau.Obj("Einblendung", live).Aus());
        var stream = Bau.Obj("StreamParent", hauptmenü);
        var sp = stream.Mit<StreamParent>();
        var streamer = Bau.Obj("Streamer", stream).Aus();
        Bau.Knopf("StreamStarten", streamer, sp.StartStream);
        Bau.Knopf("StreamBeenden", streamer, sp.EndStream);
        sp.LiveRedBG = Bau.Obj("LiveRedBG", stream).Aus();

        var netz = Dauer("PhotonNetzwerk");
        var lobby = netz.Mit<PhotonLobby>();
        lobby.PausenMenu = pause;
        lobby.Zeitung = zeitung;
        lobby.JournalMenu = buch;
        lobby.KaufMenu = kaufen;
        lobby.KleidungMenu = kleidung;
        lobby.AutofabreMenu = autofarbe;
        lobby.HostHUD = Bau.Obj("HostHUD", netz).Aus();
        lobby.JoinHUD = Bau.Obj("JoinHUD", netz).Aus();
        // The region choice of the join menu.
        var region = Bau.Ui<Dropdown>("Region", lobby.JoinHUD);
        region.AddOptions(new List<string> { "Asia", "Australia", "Canada, East", "Chinese Mainland", "Europe", "India", "Japan", "Russia", "Russia, East",
            "South Africa", "South America", "South Korea", "Turkey", "USA, East", "USA, West" });
        var pcr = region.gameObject.Mit<PhotonChangeRegion>();
        pcr.dropdown = region;
        pcr.DeineRegionText = Bau.Text("DeineRegion", lobby.JoinHUD).gameObject;
        region.onValueChanged.AddListener(_ => pcr.NeueRegionEingegeben());
        netz.Mit<SpielSpeichern>();
        netz.Mit<AudioSource>();
        var töne = netz.Mit<SoundsForJoinAndLeave>();
        töne.JoinClip = new AudioClip();
        töne.LeaveClip = new AudioClip();
        Dauer("PhotonIDSammler").Mit<PhotonIDSammlung>();

        // After "PhotonNetzwerk": PhotonLobby spawns the player on joining, then PhotonRoom wires it up.
        var raum = Bau.Obj("RoomController");
        raum.View();
        var pr = raum.Mit<PhotonRoom>();
        pr.StimmerkennungObj = stimme;
        pr.NameInput = Bau.Text("NameInput", hauptmenü, "Name");
        pr.NameDesNeuenSpielers = "Name";
        pr.PausenMenu = pause.transform.GetChild(0).gameObject;
        pr.LvLStarts = new GameObject[0];
    }

    /// <summary>A root object that keeps itself across scene loads (the project's DDOL script).</summary>
    static GameObject Dauer(string name)
    {
        var g = Bau.Obj(name);
        g.Mit<DDOL>();
        return g;
    }

    /// <summary>"PauseHUD": Pause and the mouse option; child 0 is the pause page with PauseHUD and its buttons.</summary>
    static GameObject PauseMenü()
    {
        var pause = Dauer("PauseHUD");
        var p = pause.Mit<Pause>();
        pause.Mit<Optionen_Steuerung>();
        var seite = Bau.Obj("Pause", pause).Aus();
        var hud = seite.Mit<PauseHUD>();
        p.PauseChild = seite;
        Bau.Felder(hud, seite, "spracherkennung_result_Text", "PausenMenu_Button_1", "PausenMenu_Button_2", "PausenMenu_Button_3", "PausenMenu_Button_4",
            "PausenMenu_Button_5", "PausenMenu_Button_6", "PausenMenu_Button_7", "PausenMenu_Einblendungen_Sonstiges");
        // Button 1 ends the mission (the return to the menu that the car window starts, by the player who opened the pause), button
        // 2 leaves the online lobby; each carries the text PauseHUD greys.
        Bau.Felder(hud, hud.PausenMenu_Button_1, "SchriftAuftragBeenden");
        Bau.Felder(hud, hud.PausenMenu_Button_2, "SchriftLeaveLobby");
        hud.SchriftAuftragBeenden.Mit<Text>();
        hud.SchriftLeaveLobby.Mit<Text>();
        hud.PausenMenu_Button_1.Mit<Button>().onClick.AddListener(() => p.Spieler.GetComponent<Klick>().BackToMM());
        hud.PausenMenu_Button_2.Mit<Button>().onClick.AddListener(p.LeaveLobbyPause);
        p.Optionen = Optionen(seite, pause.GetComponent<Optionen_Steuerung>());
        Bau.Knopf("OptionenKnopf", seite, () => p.Optionen.SetActive(true));
        // The community vote: its button (shown while a vote runs) opens and closes the vote window beside the page.
        p.DemoCrazyMenu = Bau.Obj("DemoCrazyMenu", pause).Aus();
        var knopf = Bau.Knopf("DemoCrazyMenuButton", seite, () => p.DemoCrazyMenu.SetActive(!p.DemoCrazyMenu.activeSelf));
        p.DemoCrazyMenuButton = knopf.gameObject;
        var dc = Bau.Obj("DemoCrazy", seite);
        var d = dc.Mit<DemoCrazy>();
        dc.Mit<deepl_integration>();
        d.DemoCrazyMenu = p.DemoCrazyMenu;
        d.DemoCrazyButton = knopf.gameObject;
        d.Obj_Abstimmung_Überschrift = Bau.Text("Überschrift", p.DemoCrazyMenu);
        d.Obj_Abstimmung_Beschreibung = Bau.Text("Beschreibung", p.DemoCrazyMenu);
        d.Obj_Datum = Bau.Text("Datum", p.DemoCrazyMenu);
        var optionen = new Text[3];
        var stimmen = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            // Each option's text sits on its button, whose Image shows whether the player may vote.
            var option = Bau.Ui<Image>("Option_" + (i + 1), p.DemoCrazyMenu).gameObject;
            option.Mit<Button>().onClick.AddListener(i == 0 ? d.VoteFor_Opt_1 : i == 1 ? (UnityEngine.Events.UnityAction)d.VoteFor_Opt_2 : d.VoteFor_Opt_3);
            optionen[i] = Bau.Text("Text", option);
            stimmen[i] = Bau.Text("Stimmen", option);
        }
        d.Obj_Option_1 = optionen[0]; d.Obj_Option_2 = optionen[1]; d.Obj_Option_3 = optionen[2];
        d.Obj_Option_1_Votes = stimmen[0]; d.Obj_Option_2_Votes = stimmen[1]; d.Obj_Option_3_Votes = stimmen[2];
        var chart = Bau.Obj("BarChart", p.DemoCrazyMenu);
        var bc = chart.Mit<BarChart>();
        bc.MaxValueObj = Bau.Text("Max", chart).gameObject;
        bc.MedValueObj = Bau.Text("Mitte", chart).gameObject;
        bc.AlleBars = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // A bar: child 0 the graph it scales, child 2 holds the count label.
            var bar = Bau.Obj("Bar_" + (i + 1), chart, typeof(RectTransform));
            var graph = Bau.Obj("Graph", bar, typeof(RectTransform));
            bar.Mit<Bar>().BarImage = Bau.Ui<RawImage>("Bild", graph);
            Bau.Obj("Name", bar, typeof(RectTransform));
            Bau.Text("Anzahl", Bau.Obj("Zahl", bar, typeof(RectTransform)));
            bc.AlleBars.Add(bar);
        }
        d.BarChartObj = chart;
        return pause;
    }

    /// <summary>The options page of the pause menu (Pause.Optionen): graphics, screen mode, render scale, mouse, progress reset, key
    /// bindings, voice chat and language, each control wired to its handler.</summary>
    static GameObject Optionen(GameObject seite, Optionen_Steuerung maus)
    {
        var opt = Bau.Obj("Optionen", seite).Aus();
        var grafik = Bau.Obj("Grafik", opt);
        var og = grafik.Mit<Optionen_Grafik>();
        grafik.Mit<deepl_integration>();
        og.GrafikSlider = Schieber("GrafikSlider", grafik, 0, 5, og.GrafikÄndern);
        og.SchattenSlider = Schieber("SchattenSlider", grafik, 0, 4, og.SchattenÄndern);
        og.GrafikText = Bau.Text("GrafikText", grafik);
        og.SchattenText = Bau.Text("SchattenText", grafik);

        var modus = Bau.Obj("Bildschirm", opt);
        var sm = modus.Mit<ScreenModeChange>();
        modus.Mit<deepl_integration>();
        sm.Auswahl = Bau.Ui<Dropdown>("Auswahl", modus);
        sm.Auswahl.AddOptions(new List<string> { "Fullscreen", "Borderless", "Windowed" });
        sm.Auswahl.onValueChanged.AddListener(sm.ScreenModeÄndern);

        var skalierung = Bau.Ui<Slider>("Auflösung", opt);
        skalierung.minValue = 50; skalierung.maxValue = 100;
        var aa = skalierung.gameObject.Mit<AuflösungAnpassen>();
        aa.WertText = Bau.Text("Wert", skalierung.gameObject);
        aa.DynamicResObj = GameObject.Find("DynamicResolution");
        skalierung.onValueChanged.AddListener(_ => aa.WertAnpassen());

        maus.MausSlider = Schieber("Mausempfindlichkeit", opt, 1, 300, maus.MausEmpfindlichkeitÄndern);
        Bau.Knopf("SpielstandZurücksetzen", opt, DataToSave.DeleteSaveGame);

        // Key bindings: TastenBelegungUI sits on the label of each button and knows the control by the button's name.
        var tasten = Bau.Obj("Tasten", opt);
        string[,] belegung = { { "Vorwärts Button", "forward" }, { "Rückwärts Button", "backward" }, { "Links Button", "left" }, { "Rechts Button", "right" },
            { "Sprinten Button", "run" }, { "Taschenlampe Button", "flashlight" }, { "FallenLassen Button", "dropObject" }, { "Jounral Open Button", "journalOpen" },
            { "Objekt Verwenden Button", "useObject" }, { "Tanzen Button", "dance" }, { "CashDrop Button", "dropcash" }, { "PushToTalk Button", "pushtotalk" } };
        for (int i = 0; i < belegung.GetLength(0); i++)
        {
            string taste = belegung[i, 1];
            var knopf = Bau.Ui<Button>(belegung[i, 0], tasten);
            var tb = Bau.Text("Text", knopf.gameObject).gameObject.Mit<TastenBelegungUI>();
            knopf.onClick.AddListener(() => tb.StartAssignment(taste));
        }

        // The voice chat settings sit on "PauseHUD", which stays active, so push-to-talk is read while the options are closed.
        var chat = Bau.Obj("SprachChat", opt);
        var sc = seite.transform.parent.gameObject.Mit<SprachChatOptionen>();
        sc.SprachChatToggle = Bau.Ui<Toggle>("SprachChat", chat);
        sc.PTTToggle = Bau.Ui<Toggle>("PushToTalk", chat);
        sc.SprachChatToggle.onValueChanged.AddListener(_ => sc.SprachChatFunktion());
        sc.PTTToggle.onValueChanged.AddListener(_ => sc.PushToTalkFunktion());
        var boost = Bau.Ui<Slider>("Boost", chat);
        boost.maxValue = 20;
        var sb = boost.gameObject.Mit<SprachChatSliderBoost>();
        sb.PhotonVoiceAudioMixer = new UnityEngine.Audio.AudioMixerGroup();
        sb.Anzeige = Bau.Text("Anzeige", boost.gameObject);
        boost.onValueChanged.AddListener(_ => sb.LautStärkeAnpassenBoost());

        var sprachen = Bau.Obj("Sprache", opt);
        var se = GameObject.Find("Spracheinstellungen").GetComponent<spracheinstellungen>();
        foreach (var name in new[] { "Deutsch", "English", "Russisch", "Spanisch", "Portugiesisch", "Französisch", "Italienisch", "Polnisch", "Chinesisch",
            "Japanisch", "Niederländisch", "Schwedisch" })
            Bau.Knopf(name, sprachen, () => se.SpracheWählen(name));
        return opt;
    }

    /// <summary>A trigger zone of the tutorial completing task stufe when the player walks in; it swaps its two hints.</summary>
    public static void TutorialZone(string name, float x, float z, int stufe)
    {
        var zone = Bau.Obj(name).Bei(x, 1, z).Box(1.2f, 2, 0.6f, true);
        zone.layer = 2;
        var tc = zone.Mit<Tutorial_Collider>();
        tc.ZielStufe = stufe;
        tc.Einzublenden = Bau.Obj("Einblenden", zone).Aus();
        tc.Auszublenden = Bau.Obj("Ausblenden", zone);
    }

    /// <summary>A slider from min to max whose changes go to handler.</summary>
    static Slider Schieber(string name, GameObject parent, float min, float max, UnityEngine.Events.UnityAction<float> handler)
    {
        var s = Bau.Ui<Slider>(name, parent);
        s.minValue = min; s.maxValue = max;
        s.onValueChanged.AddListener(handler);
        return s;
    }

    /// <summary>"Levelauswahl": ZeitungLevelAuswahl; child 0 is the newspaper (PhotonLobby.Zeitung) with its 15 articles,
    /// their click overlays, the difficulty choice, the start button and the adverts.</summary>
    static GameObject Levelauswahl(GameObject creator)
    {
        var la = Dauer("Levelauswahl");
        la.View();
        var z = la.Mit<ZeitungLevelAuswahl>();
        la.Mit<deepl_integration>();
        var zeitung = Bau.Obj("Zeitung", la).Aus();
        z.LevelAuswahlBuchChild = zeitung;
        z.Datum = Bau.Text("Datum", zeitung).gameObject;
        z.ProgressBar = Bau.Ui<Image>("ProgressBar", zeitung);
        z.Anzahl_Start_Monster = 5;
        z.Foto_Haus1 = new Material(); z.Foto_Haus2 = new Material(); z.Foto_Haus3 = new Material(); z.Foto_Haus5 = new Material();
        z.Foto_Haus6 = new Material(); z.Foto_Haus7 = new Material(); z.Foto_Haus8 = new Material();
        var artikel = new GameObject[15];
        var overlays = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            var a = Bau.Obj("Artikel_" + (i + 1), zeitung);
            var za = a.Mit<ZeitungArtikel>();
            a.Mit<deepl_integration>();
            za.Überschrift_Text = Bau.Text("Überschrift", a);
            za.Artikel_Text = Bau.Text("Text", a);
            za.Ort_Text = Bau.Text("Ort", a);
            artikel[i] = a;
            var ol = Bau.Obj("Artikel_" + (i + 1) + "_OL", zeitung);
            var o = ol.Mit<ZeitungLevelOverlay>();
            o.Artikel = a;
            o.Kreis = Bau.Obj("Kreis", ol).Aus();
            ol.Mit<Button>().onClick.AddListener(o.Auswählen);
            overlays[i] = ol;
        }
        foreach (var f in typeof(ZeitungLevelAuswahl).GetFields())
        {
            if (f.Name.StartsWith("Artikel_") && f.FieldType == typeof(GameObject))
            {
                int n = int.Parse(f.Name.Substring(8).Replace("_OL", "")) - 1;
                f.SetValue(z, f.Name.EndsWith("_OL") ? overlays[n] : artikel[n]);
            }
        }
        // The creature picker for admins (child 0, shown only for allowed Steam ids).
        var admin = Bau.Obj("CreatureAdmin", zeitung);
        admin.Mit<CreatureAdminCheckID>();
        var panel = Bau.Obj("AdminPanel", admin).Aus();
        var ca = panel.Mit<CreatureAdmin>();
        ca.GeistCreatorGO = creator;
        ca.Drop = Bau.Ui<Dropdown>("Kreatur", panel);
        ca.Drop.AddOptions(new List<string> { "-" });   // the leading entry KreaturEinstellen skips
        ca.Drop.onValueChanged.AddListener(_ => ca.KreaturEinstellen());
        var debug = Bau.Ui<Toggle>("DebugOptionen", panel);
        var ct = debug.gameObject.Mit<CreatureAdminToggle>();
        ct.toggle = debug;
        ct.ZeitungLevelAuswahlObj = la;
        debug.onValueChanged.AddListener(_ => ct.DebugChange());
        var los = Bau.Obj("GogogoOV", zeitung);
        los.Mit<Button>().onClick.AddListener(los.Mit<ZeitungLevelLos>().StarteLVL);
        z.GogogoOV = los;
        var diff = Bau.Obj("DiffAuswahl", zeitung);
        var zd = diff.Mit<ZeitungLevelDiff>();
        diff.Mit<deepl_integration>();
        zd.Text_Rookie = Bau.Text("Rookie", diff, "Rookie");
        zd.Text_Hunter = Bau.Text("Hunter", diff, "Hunter");
        zd.Text_Winchester = Bau.Text("Winchester", diff, "Winchester");
        zd.Text_Rookie.gameObject.Mit<Button>().onClick.AddListener(() => zd.SchwierigkeitWählen(1));
        zd.Text_Hunter.gameObject.Mit<Button>().onClick.AddListener(() => zd.SchwierigkeitWählen(2));
        zd.Text_Winchester.gameObject.Mit<Button>().onClick.AddListener(() => zd.SchwierigkeitWählen(3));
        z.DiffAuswahl = diff;
        string[,] werbung = { { "Spukhaus zu verkaufen", "Günstig abzugeben, nur an Mutige." }, { "Salz im Angebot", "Jetzt zwei Säcke zum Preis von einem." } };
        z.AlleWerbungen = new GameObject[werbung.GetLength(0)];
        for (int i = 0; i < werbung.GetLength(0); i++)
        {
            var w = Bau.Obj("Werbung_" + (i + 1), zeitung);
            var wz = w.Mit<WerbungZeitung>();
            w.Mit<deepl_integration>();
            wz.WerbungÜberschrift = werbung[i, 0];
            wz.WerbungText = werbung[i, 1];
            wz.Überschrift_Text = Bau.Text("Überschrift", w);
            wz.Werbung_Text = Bau.Text("Text", w);
            z.AlleWerbungen[i] = w;
        }
        return zeitung;
    }

    /// <summary>"Buch": the journal (BuchNotizen); child 0 is the book with its 44 pages (Demo), the evidence page
    /// (Beweise) with the evidence toggles, notes, the creature dropdown and the grave-name counters.</summary>
    static GameObject Journal()
    {
        var buch = Bau.Obj("Buch");
        buch.View();
        var bn = buch.Mit<BuchNotizen>();
        buch.Mit<deepl_integration>();
        var ui = Bau.Obj("BuchUI", buch).Aus();
        var seiten = Bau.Obj("Seiten", ui);
        var demo = seiten.Mit<Demo>();
        demo.Seiten = new GameObject[44];
        for (int i = 0; i < 44; i++) demo.Seiten[i] = Bau.Obj("Seite_" + i, seiten);
        var bw = Bau.Obj("Beweise", ui);
        var b = bw.Mit<Beweise>();
        b.BuchSeite = seiten;
        b.BeweiseSeite = 20;
        b.SeiteBeweise = demo.Seiten[20];
        b.DauerBisEinblenden = 0.5f;
        Bau.Felder(b, bw, "TextBereich", "AuswahlAufSeite");
        b.AuswahlAufSeite.Mit<Text>();
        // The eight evidence toggles (found / ruled out / open, each with its tick and strike) are the controls Beweise shows.
        string[] beweise = { "EMF", "EMF5", "Temp", "Minus", "BMelder", "Ghostbox", "Fingerprint", "Orb" };
        string[] aufSeite = { "EMF", "EMF5", "Temperatur", "Minusgrade", "BMelder", "Ghostbox", "FingerPrint", "Orb" };
        for (int i = 0; i < beweise.Length; i++)
        {
            string e = beweise[i];
            var knopf = Bau.Obj("Toggle_" + e, bw);
            knopf.Mit<Button>().onClick.AddListener((UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), bn,
                "Toogle_" + (e == "Fingerprint" ? "Fingerprints" : e)));
            typeof(BuchNotizen).GetField("Toggle_" + e).SetValue(bn, knopf);
            typeof(Beweise).GetField(aufSeite[i]).SetValue(b, knopf);
            string haken = e == "Minus" ? "MinusGrade" : e;
            typeof(BuchNotizen).GetField(haken + "_Checkmark").SetValue(bn, Bau.Obj(haken + "_Checkmark", knopf));
            typeof(BuchNotizen).GetField(haken + "_Strich").SetValue(bn, Bau.Obj(haken + "_Strich", knopf));
        }
        // The creature dropdown: child 1 holds the caption Beweise copies onto the page.
        var typ = Bau.Ui<Dropdown>("Geisttyp", bw).gameObject;
        Bau.Text("Label", typ);
        typ.GetComponent<Dropdown>().captionText = Bau.Text("Auswahl", typ);
        b.Geisttyp = typ;
        bn.AuswahlGeist = typ;
        bn.BeweiseObj = bw;
        typ.GetComponent<Dropdown>().onValueChanged.AddListener(_ => bn.SetzeGewähltenGeist());
        bn.Notes = Bau.Ui<InputField>("Notizen", b.TextBereich);
        bn.Notes.onValueChanged.AddListener(_ => bn.Text_Senden());
        bn.TextImBuchObj = Bau.Text("TextImBuch", b.TextBereich).gameObject;
        Bau.Obj("TutorialSchritt", demo.Seiten[20]).Mit<Tutorial_Stats>().Parent = bw;   // on the evidence page; its name check reads "Beweise"
        // The stats spread (pages 22/23): profile, kills, mastery, events and the player photo with one child per outfit.
        var stats = Bau.Obj("Stats", demo.Seiten[22]);
        var st = stats.Mit<Stats>();
        foreach (var f in typeof(Stats).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(st, Bau.Text(f.Name, stats).gameObject);
        st.ExperteFuer_Obj.Mit<deepl_integration>();
        var foto = st.SpielerFoto.Mit<FotoVomSpieler>();
        foreach (var outfit in new[] { "Hemd(blau)", "Hemd(gestreift)", "Jacke", "Anzug", "Top(schwarz)", "Party-Outfit", "Bikerjacke", "Top(pink)", "Top(grün)",
            "Abendkleid", "Top(weiß)", "Top(leo)", "Hemd(blau) 2", "Anzug 2", "Shirt", "Hemd(gestreift) 2", "Top(asymmetrisch)", "Kleid(lila)",
            "Top(Schmetterling)", "Kleid(schwarzrot)", "Jeansjacke", "Anzug 3", "Hemd(blau) 3", "Hemd(gestreift) 3" })
            Bau.Obj(outfit, foto.gameObject);
        Bau.Knopf("Aktualisieren", stats, st.StatsAnpassenFunktionButton);
        Bau.Obj("TutorialSchritt", stats).Mit<Tutorial_Stats>().Parent = stats;
        // Creature pages 24-41, named as Journal_Experte_Gesperrt_Overlay reads them (its fourth ancestor), with the
        // three mastery locks; the marker that shows only on creature pages.
        string[] kreaturen = { "Der Geist", "Der Dschinn", "Die Nonne", "Der Dämon", "Der Nachtmahr", "Der Poltergeist", "Wiedergänger", "Der Buruburu",
            "Der Shojo", "Die Yuki Onna", "Der Banshee", "Der Domowoj", "Die Baba Yaga", "Der Drak", "Das Phantom", "Formwandler", "Arachne", "Ghul" };
        for (int i = 0; i < kreaturen.Length; i++)
        {
            demo.Seiten[24 + i].name = kreaturen[i];
            var sperre = Bau.Obj("Gesperrt", Bau.Obj("Rahmen", Bau.Obj("Experte", Bau.Obj("Inhalt", demo.Seiten[24 + i]))));
            sperre.Mit<Journal_Experte_Gesperrt_Overlay>();
            foreach (var stufe in new[] { "Experte_10", "Experte_20", "Experte_30" }) Bau.Obj(stufe, sperre);
        }
        var markierung = Bau.Obj("KreaturMarkierung", ui);
        markierung.Mit<AusblendenWennKeineKreatur>().BuchContoller = seiten;
        Bau.Obj("Markierung", markierung).Aus();
        Bau.Knopf("Weiter", ui, demo.NächsteSeite);
        Bau.Knopf("Zurück", ui, demo.VorherigeSeite);
        var namen = Bau.Obj("Namen", demo.Seiten[20]);
        for (int n = 1; n <= 5; n++)
        {
            var zahl = Bau.Text("Namen_Zahl_Obj_" + n, namen, "0").gameObject;
            typeof(BuchNotizen).GetField("Namen_Zahl_Obj_" + n).SetValue(bn, zahl);
            foreach (bool plus in new[] { true, false })
            {
                var k = Bau.Ui<Button>("Name_" + n + (plus ? "_Plus" : "_Minus"), namen);
                var nb = k.gameObject.Mit<ButtonNameBuch>();
                nb.ZahlText = zahl;
                nb.GrabNummer = n;
                nb.Plus = plus;
                k.onClick.AddListener(nb.AnzahlÄndern);
                typeof(BuchNotizen).GetField("Namen_Anzahl_" + (plus ? "Plus_" : "Minus_") + n).SetValue(bn, k.gameObject);
                typeof(BuchNotizen).GetField("Name_" + n + (plus ? "_Plus" : "_Minus")).SetValue(bn, k.gameObject);
            }
        }
        bn.OR_not_selected = "not selected";
        bn.OR_String_Geist = "Ghost"; bn.OR_String_Dschinn = "Djinn"; bn.OR_String_Nonne = "Nun"; bn.OR_String_Dämon = "Demon";
        bn.OR_String_Nachtmahr = "Nightmare"; bn.OR_String_Poltergeist = "Poltergeist"; bn.OR_String_Wiedergänger = "Revenant";
        bn.OR_String_Shojo = "Shojo"; bn.OR_String_YukiOnna = "Yuki Onna"; bn.OR_String_Banshee = "Banshee"; bn.OR_String_Buruburu = "Buruburu";
        bn.OR_String_Domowoj = "Domovoi"; bn.OR_String_BabaYaga = "Baba Yaga"; bn.OR_String_Drak = "Drak"; bn.OR_String_Phantom = "Phantom";
        bn.OR_String_Formwandler = "Shapeshifter"; bn.OR_String_Arachne = "Arachne"; bn.OR_String_Ghul = "Ghoul";
        return buch;
    }

    /// <summary>"Kaufen": the shop; child 0 is the window with one entry per item (image, level lock, owned count, buy button).</summary>
    static GameObject Kaufen()
    {
        var kaufen = Dauer("Kaufen");
        var k = kaufen.Mit<Kaufen>();
        var fenster = Bau.Obj("KaufenUI", kaufen).Aus();
        Bau.Text("Kontostand", fenster).gameObject.Mit<KontostandShop>().Kaufen = kaufen;
        foreach (var e in new[] { "TL", "Flinte", "EMF", "Salz", "Kreide", "BMelder", "Thermo", "FZ", "Benzin", "Schaufel", "Katana", "ExoBuch",
            "Radio", "WW", "Messer", "Alk", "Teppich", "Dosen", "Modeheft", "Koffer" })
        {
            var eintrag = Bau.Obj(e, fenster);
            var bild = Bau.Ui<RawImage>("Bild", eintrag);
            var kaufenKnopf = Bau.Knopf("KaufenKnopf", eintrag, () => k.GegenstandKaufen(e));
            var sperre = Bau.Text("Level", eintrag).gameObject.Mit<Kauf_ab_Spielerlevel>();
            sperre.BildVomObjekt = bild;
            sperre.Kaufen_Overlay = kaufenKnopf.gameObject;
            sperre.Frei_ab_Spielerlevel = e == "Flinte" || e == "Katana" || e == "ExoBuch" ? 3 : 1; // placeholder levels: weapons and the book later
            Bau.Text("Anzahl", eintrag).gameObject.Mit<AnzahlBesitz>().Kaufen = kaufen;
        }
        // The tutorial's shopping list (tasks 3-9): each entry strikes itself through once bought; with all five bought
        // "Liste" gives way to "Erledigt". Tutorial() sets their Tut.
        var liste = Bau.Obj("TutorialListe", fenster).Mit<Tutorial_Kaufen>();
        liste.Einzukaufen = "Nüscht";
        liste.Einzublenden = Bau.Obj("Erledigt", liste.gameObject).Aus();
        liste.Auszublenden = Bau.Obj("Liste", liste.gameObject);
        foreach (var e in new[] { "Taschenlampe", "EMF", "Thermo", "Benzin", "Feuerzeug" })
        {
            var tk = Bau.Obj("Eintrag_" + e, liste.Auszublenden).Mit<Tutorial_Kaufen>();
            Bau.Obj("Grau", tk.gameObject);
            tk.Einzukaufen = e; tk.Shop = kaufen; tk.TM = tk.gameObject.Mit<TextMeshPro>();
        }
        return kaufen;
    }

    /// <summary>"Kleidung": the outfit catalogue; child 0 is its window with a label and a button per outfit.</summary>
    static GameObject Kleidung()
    {
        var kleidung = Dauer("Kleidung");
        var kk = kleidung.Mit<KleidungKaufen>();
        kleidung.Mit<deepl_integration>();
        kk.KaufenBuchUI = Bau.Obj("KleidungUI", kleidung).Aus();
        Bau.Text("Kontostand", kk.KaufenBuchUI).gameObject.Mit<KontostandShop>().Kaufen = kleidung;
        kk.OutfitTexte = new List<Text>();
        for (int n = 1; n <= 24; n++)
        {
            int nummer = n;
            var knopf = Bau.Knopf("Outfit_" + n, kk.KaufenBuchUI, () => kk.OutfitWählen(nummer));
            kk.OutfitTexte.Add(Bau.Text("Text", knopf.gameObject));
        }
        return kleidung;
    }

    /// <summary>"Autofarbe": the car paint; child 0 is its window with a button per colour.</summary>
    static GameObject Autofarbe()
    {
        var farbe = Dauer("Autofarbe");
        farbe.View();
        var af = farbe.Mit<AutoFarbe>();
        af.AutoFarbeUI = Bau.Obj("AutofarbeUI", farbe).Aus();
        Bau.Text("Kontostand", af.AutoFarbeUI).gameObject.Mit<KontostandShop>().Kaufen = farbe;
        for (int n = 1; n <= 10; n++)
        {
            int nummer = n;
            Bau.Knopf("Farbe_" + n, af.AutoFarbeUI, () => af.FarbeWählen(nummer));
        }
        return farbe;
    }

    /// <summary>"Fazit": the mission summary; child 0 is the panel fortschritt fills back in the menu. It keeps itself.</summary>
    static void Fazit()
    {
        var fazit = Bau.Obj("Fazit");
        var f = fazit.Mit<Fazit>();
        var panel = Bau.Obj("FazitPanel", fazit).Aus();
        foreach (var feld in typeof(Fazit).GetFields())
            if (feld.FieldType == typeof(Text)) feld.SetValue(f, Bau.Text(feld.Name, panel));
    }

    /// <summary>"Tutorial": the task display; it removes itself once the tutorial is done or skipped.</summary>
    static void Tutorial()
    {
        var tut = Dauer("Tutorial");
        var t = tut.Mit<Tutorial>();
        tut.Mit<deepl_integration>();
        t.AufgabeAufDisplay = Bau.Text("Aufgabe", tut);
        t.HinweisBG = Bau.Obj("HinweisBG", tut).Aus();
        t.HinweisAufDisplay = Bau.Text("Hinweis", t.HinweisBG);
        foreach (var tk in Object.FindObjectsOfType<Tutorial_Kaufen>(true)) tk.Tut = tut;
    }

    /// <summary>"MetaEvents": the community event, with its display.</summary>
    static void MetaEvents()
    {
        var me = Dauer("MetaEvents");
        var m = me.Mit<MetaEvents>();
        me.Mit<deepl_integration>().MetaEventsÜbersetzen = true;
        m.EventAnzeige = Bau.Obj("EventAnzeige", me).Aus();
        m.EventNameText = Bau.Text("EventName", m.EventAnzeige);
        m.ZeitPunktText = Bau.Text("ZeitPunkt", m.EventAnzeige);
        m.BeschreibungText = Bau.Text("Beschreibung", m.EventAnzeige);
    }

    /// <summary>"JoinOverlayObj": announces joining players in child 0.</summary>
    static void JoinOverlay()
    {
        var jo = Dauer("JoinOverlayObj");
        var j = jo.Mit<JoinOverlay>();
        j.SpielerNameText = Bau.Text("SpielerName", Bau.Obj("Einblendung", jo).Aus());
    }

    /// <summary>The loading screen: "Einblendungen" with the menu overlay (child 0) and the house overlay (child 1: title,
    /// description, photo), and the tip text.</summary>
    static void Loading()
    {
        var ein = Bau.Obj("Einblendungen");
        Bau.Obj("Hauptmenü", ein).Aus();
        var haus = Bau.Obj("Haus", ein).Aus();
        Bau.Obj("Titel", haus).Mit<TextMeshPro>();
        Bau.Text("Text", Bau.Obj("Beschreibung", haus));
        Bau.Obj("Foto", haus).Mit<MeshRenderer>().materials = new[] { new Material() };
        Bau.Text("TippText", null);
    }
}
