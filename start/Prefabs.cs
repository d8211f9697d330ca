// Prefab builders: the prefabs that the scripts load by path (Resources.Load, PhotonNetwork.Instantiate).
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using SensorToolkit;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Animations.Rigging;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.UI;

/// <summary>The prefabs of the game, registered under the paths the scripts instantiate.</summary>
public static class Prefabs
{
    /// <summary>The item names SteuerungInventar drops ("Drops/&lt;name&gt;") with the name KofferraumReturn credits to the trunk.</summary>
    static readonly Dictionary<string, string> Drops = new Dictionary<string, string>
    {
        ["Taschenlampe"] = "Taschenlampe", ["Flinte"] = "Flinte", ["EMF"] = "EMF", ["Salz"] = "Salz", ["Kreide"] = "Kreide",
        ["BMelder"] = "Bewegungsmelder", ["Thermo"] = "Thermo", ["FZ"] = "Feuerzeug", ["FZ_an"] = "Feuerzeug", ["Benzin"] = "Benzin",
        ["Schaufel"] = "Schaufel", ["Katana"] = "Katana", ["Exobuch"] = "ExoBuch", ["Radio"] = "Radio", ["Weihwasser"] = "Weihwasser",
        ["Messer"] = "Messer", ["Alk"] = "Alk", ["Teppich"] = "Teppich", ["Koffer"] = "VideoCamera", ["VideoCamera"] = "VideoCamera",
        ["GeldDrop"] = "GeldDrop",
    };

    /// <summary>The trunk items, by the names Klick picks up (or opens the paint and outfit menus with) and AutoInventar counts.</summary>
    static readonly string[] Kofferraum = { "Taschenlampe", "Flinte", "EMF", "Salz", "Kreide", "Bewegungsmelder", "Thermo", "Feuerzeug", "Benzin",
        "Schaufel", "Katana", "ExoBuch", "Radio", "Weihwasser", "Messer", "Alk", "Teppich", "Koffer", "VideoCamera", "Dosen", "ModeHeft" };

    public static void Registrieren()
    {
        Engine.RegisterPrefab("EigenePreFabs/Spieler_Alle", Spieler);
        Engine.RegisterPrefab("EigenePreFabs/Kreatur", Kreatur);
        Engine.RegisterPrefab("EigenePreFabs/Tot", Tot);
        Engine.RegisterPrefab("SpawnMainMenu/Auto", Auto);
        foreach (var d in Drops) { var n = d.Key; Engine.RegisterPrefab("Drops/" + n, () => Drop(n)); }
        foreach (var n in new[] { "ConcreteImpact", "Blood5", "DecalKatana", "Wasser" }) Engine.RegisterPrefab("Schuss/" + n, () => Effekt(n));
        Engine.RegisterPrefab("MultiplayerInst/Bewegungsmelder", Bewegungsmelder);
        Engine.RegisterPrefab("MultiplayerInst/Salzhaufen", Salzhaufen);
        Engine.RegisterPrefab("MultiplayerInst/Pentagram", Pentagram);
        Engine.RegisterPrefab("MultiplayerInst/SpinnenNetz", SpinnenNetz);
        Engine.RegisterPrefab("MultiplayerInst/Spiders", () => Effekt("Spiders"));
    }

    // ---- small helpers ----
    /// <summary>A child of parent named name; switched off unless aktiv.</summary>
    static GameObject K(GameObject parent, string name, bool aktiv = true) { var g = Bau.Obj(name, parent); if (!aktiv) g.SetActive(false); return g; }
    /// <summary>Children name0..name(n-1) under parent.</summary>
    static GameObject[] Reihe(GameObject parent, string name, int n, bool aktiv = true) => Enumerable.Range(0, n).Select(i => K(parent, name + i, aktiv)).ToArray();
    /// <summary>A blank clip list of one: the scripts pick a random entry.</summary>
    static List<AudioClip> Klänge() => new List<AudioClip> { new AudioClip() };
    static AudioClip[] KlangFeld() => new[] { new AudioClip() };
    static Material[] Mats() => new[] { new Material() };
    static GameObject An(this GameObject g, float x, float y, float z) { g.transform.localPosition = new Vector3(x, y, z); return g; }

    // ---- the player ----

    /// <summary>"EigenePreFabs/Spieler_Alle", the networked player (tag "Player"). Child indices the scripts use:
    /// 0 the model (24 outfits of 6 characters with their animators and arm rig), 1 the camera rig (Mausblick; 1/0/6 the held
    /// first-person items "Inventar", 1/1 the camera animator, 1/1/0 the camera "MainCamera"), 2 the own HUD, 3 the outer items,
    /// 10 the creature's voice with the outer radio (RadioExtern) as its child 0.</summary>
    static GameObject Spieler()
    {
        var s = new GameObject("Spieler_Alle").Tag("Player");
        s.Mit<PhotonView>();
        var cc = s.Mit<CharacterController>();
        cc.center = new Vector3(0, 1, 0); cc.radius = 0.3f; cc.height = 2f;
        var schussQuelle = s.Mit<AudioSource>();
        var sp = s.Mit<Spieler>(); var mp = s.Mit<movementplayer>(); var st = s.Mit<Steuerrung>(); var si = s.Mit<SteuerungInventar>();
        var kl = s.Mit<Klick>(); var hv = s.Mit<HoverTextSchrift>(); var mic = s.Mit<MicInput>();
        s.Mit<Teleport>(); var ex = s.Mit<ExperteAuszeichnung>(); s.Mit<deepl_integration>(); s.Mit<ChangeName>();

        // 0: the model. Characters in SpielerCharakter order, each with its 4 outfits; one arm rig serves them all.
        var modell = K(s, "Modell");
        var rig = K(modell, "Rig");
        var armPos = K(rig, "ArmPos"); armPos.Mit<TwoBoneIKConstraint>().weight = 0;
        Reihe(armPos, "Pose", 4);
        var ziel = K(rig, "ArmPosTargetItem");
        var armL = K(rig, "ArmPosL"); armL.Mit<TwoBoneIKConstraint>().weight = 0;
        var tlLinks = K(rig, "ArmPos_TL_Links"); tlLinks.Mit<TwoBoneIKConstraint>().weight = 0;
        var kofferL = K(rig, "ArmPos_L_Koffer"); kofferL.Mit<TwoBoneIKConstraint>().weight = 0;
        var kofferR = K(rig, "ArmPos_R_Koffer"); kofferR.Mit<TwoBoneIKConstraint>().weight = 0;
        var outfitRoots = new Dictionary<string, GameObject>();
        foreach (var figur in new[] { "Samantha", "Dale", "Ambriel", "Benjamin", "Audrey", "Arthur" })
        {
            var wurzel = outfitRoots[figur] = K(modell, figur, figur == "Samantha");
            for (int i = 0; i < 4; i++)
            {
                var o = K(wurzel, figur + "_Outfit" + i, figur == "Samantha" && i == 0);
                o.Mit<Animator>();
                var rz = o.Mit<RigZuweisungen>();
                rz.ArmPos = armPos; rz.ArmPosTargetItem = ziel; rz.ArmPosL = armL; rz.ArmPos_TL_Links = tlLinks; rz.ArmPos_L_Koffer = kofferL; rz.ArmPos_R_Koffer = kofferR;
                mp.SpielerCharakter.Add(o);
                mp.Anims.Add(o.GetComponent<Animator>());
            }
        }
        st.Outfit_W = outfitRoots["Samantha"]; st.Outfit = outfitRoots["Dale"]; st.Outfit_W_2 = outfitRoots["Ambriel"];
        st.Outfit_2 = outfitRoots["Benjamin"]; st.Outfit_W_3 = outfitRoots["Audrey"]; st.Outfit_3 = outfitRoots["Arthur"];

        // 1: the camera rig (pitch) with the arms, the held items and the camera.
        var halter = K(s, "KameraHalter").An(0, 1.6f, 0);
        var arme = K(halter, "EgoArme");
        Reihe(arme, "Arm", 6);
        var inventar = K(arme, "Inventar");
        var gegenstände = K(inventar, "Gegenstände");
        K(inventar, "Slots");
        var inventarMenü = K(inventar, "Menü");
        Reihe(inventarMenü, "Eintrag", 2);
        var beenden = Bau.Ui<Button>("Beenden", inventarMenü);
        var kameraAnim = K(halter, "KameraAnim");
        kameraAnim.Mit<Animator>();
        var kamera = K(kameraAnim, "Kamera").Tag("MainCamera");
        var cam = kamera.Mit<Camera>();
        kamera.Mit<AudioListener>();
        var herzschlag = kamera.Mit<AudioSource>();
        var ke = kamera.Mit<KameraEffekte>();
        var schaden = K(kamera, "Schaden");
        schaden.Mit<Volume>().weight = 0;
        ke.Schaden = schaden; ke.KameraParent = kameraAnim; ke.AudioL = herzschlag; ke.Spieler = s;
        ke.Treffer = Klänge(); ke.Treffer_F = Klänge(); ke.HeartBeatANDHeavyBreathing = new AudioClip(); ke.HeartBeatANDHeavyBreathing_F = new AudioClip();

        // 2: the own HUD (hidden on the other players' copies).
        var hud = K(s, "HUD");
        var interaktion = K(hud, "Interaktionsmenu", false);
        // The interaction wheel: one button per dance (movementplayer.Interaktionsfunktion_1..8), bound to the component so each copy dances itself.
        for (int i = 1; i <= 8; i++)
            Bau.Ui<Button>("Tanz_" + i, interaktion).onClick.AddListener((UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), mp, "Interaktionsfunktion_" + i));
        var menü = K(hud, "Menü", false);
        var einblendung = K(hud, "EinblendungGegenstand");
        var einblendText = Bau.Ui<Text>("Text", einblendung).gameObject;
        einblendText.Mit<deepl_integration>(); einblendText.Mit<Animator>(); einblendText.Mit<Sprache_Text>();
        var journalBG = K(hud, "JournalBG");
        var damage = K(hud, "DamageObj", false);
        var hauch = K(hud, "Hauch", false);

        // 3: the outer items, following the hand of the shown model.
        var außen = K(s, "AußenInventar");
        var außenFolgen = außen.Mit<InventarAußenFollow>();
        außenFolgen.FollowObjekte = new List<GameObject>(mp.SpielerCharakter);

        // 4-13: drop spots, loudness sphere, ground check, fear volumes, fall guard, name tag, voice, sounds, drop anchor, ego follow.
        var dropOrte = K(s, "DropLocations");
        var dl = dropOrte.Mit<DropLocation>();
        GameObject Ort(string n, float x, float z) { var o = K(dropOrte, n).An(x, 0.5f, z); o.Mit<MeshRenderer>(); return o; }
        dl.Drop_Vorne = Ort("Drop_Vorne", 0, 1); dl.Drop_Hinten = Ort("Drop_Hinten", 0, -1); dl.Drop_Rechts = Ort("Drop_Rechts", 1, 0); dl.Drop_Links = Ort("Drop_Links", -1, 0);
        dl.Mat_Nichts = Mats(); dl.Mat_Getroffen = Mats(); dl.Mat_Gewählt = Mats();
        dl.Collider_Frei_Vorne = dl.Collider_Frei_Hinten = dl.Collider_Frei_Rechts = dl.Collider_Frei_Links = true;
        // The loudness sphere the creature hears: small while silent, grown by MicInput when the player speaks. It sits at the
        // camera (the mouth), so the camera's rays start inside it and pass it: Spieler moves every part onto the player's layer,
        // which the creature's ears listen on, so the "Ignore Raycast" layer would not stay on it.
        var laut = K(s, "LautheitOBJ").An(0, 1.6f, 0);
        laut.transform.localScale = Vector3.one * 0.1f;
        var kugel = laut.Mit<SphereCollider>(); kugel.isTrigger = true; kugel.radius = 0.5f;
        mic.LautheitOBJ = laut; mic.Min_Size = 0.1f; mic.Max_Size = 10; mic.AktuelleSize = 0.1f; mic.MindestLautheit = 1;
        mic.Stufe1 = 2; mic.Stufe2 = 4; mic.Stufe3 = 6; mic.Stufe4 = 8; mic.Stufe5 = 10; mic.Abglinkgzeit = 1;
        var boden = K(s, "GroundCheck");
        var volumen = K(s, "Volumen");
        var angst = K(volumen, "AngstVolume").Mit<Volume>(); angst.weight = 0;
        var kalt = K(volumen, "KaltVolume").Mit<Volume>(); kalt.weight = 0;
        var fallSchutz = K(s, "FallSchutz");
        var schild = K(s, "NamensSchild").An(0, 2.2f, 0).Mit<TextMeshPro>();
        ex.Auszeichnung = K(schild.gameObject, "Auszeichnung", false);
        var stimme = K(s, "Stimme");
        var stimmQuelle = stimme.Mit<AudioSource>();
        var radioAußen = K(stimme, "RadioExtern");
        radioAußen.Mit<PhotonView>(); radioAußen.Mit<AudioSource>();
        var re = radioAußen.Mit<RadioExtern>();
        // The creature's answers last two seconds each: while one plays, StimmerkennungLvL answers no further question.
        List<AudioClip> Antwort() => new List<AudioClip> { AudioClip.Create("Antwort", 88200, 1, 44100, false) };
        re.A_Ort = Antwort(); re.A_Alter = Antwort(); re.A_Geschlecht = Antwort(); re.A_FragtManNicht = Antwort(); re.A_GeistFragtZUrück = Antwort();
        var töne = K(s, "Töne");
        var ambient = K(töne, "Ambient").Mit<AudioSource>();
        var schritte = K(töne, "Schritte").Mit<AudioSource>();
        schritte.clip = new AudioClip();   // the step sound plays this clip while no ground kind is set (Bodenart)
        var dropPunkt = K(s, "DropPunkt").An(0, 0.5f, 0.8f);
        var egoCam = K(s, "EgoCam");
        var egoFolgen = egoCam.Mit<InventarAußenFollow>();
        egoFolgen.FollowObjekte = new List<GameObject>(mp.SpielerCharakter);
        egoFolgen.AußenInventarAktiv = true;
        // 14: the player's voice in the voice chat and its volume slider (SprachChatSlider) for the other players' pause menu.
        var sprachchat = K(s, "Sprachchat");
        var lautstärke = Bau.Ui<Slider>("Lautstärke", sprachchat);
        lautstärke.value = 1;
        var scs = lautstärke.gameObject.Mit<SprachChatSlider>();
        scs.Spieler = s; scs.SpielerAudioSource = sprachchat.Mit<AudioSource>();
        // Bound to the component itself (not a closure), so each copy of the prefab moves its own slider's volume.
        lautstärke.onValueChanged.AddListener((UnityEngine.Events.UnityAction<float>)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<float>), scs,
            typeof(Prefabs).GetMethod(nameof(LautStärkeGeändert), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)));

        // Spieler
        sp.NamensSchild = schild; sp.Anim = mp.Anims[0]; sp.EigenerCharacter = modell; sp.EigeneCam = kamera; sp.Inventar = inventar;
        sp.Cam = cam; sp.Kamera = kamera; sp.FallSchutz = sp.FallSchutzObj = fallSchutz; sp.DamageObj = damage; sp.Hauch = hauch;
        sp.DropLocations = dropOrte; sp.AngstVolume = angst; sp.KaltVolume = kalt; sp.SpielerCollider = cc; sp.SpielBeenden = beenden;
        // movementplayer (its Start takes LVLAuswahl, the newspaper, from PhotonLobby)
        mp.controller = cc; mp.Anim = mp.Anims[0]; mp.Kamera = halter; mp.Ego_Kamera = kamera; mp.EigenerCharacter = modell; mp.menu = menü;
        mp.speed = 2f; mp.Teilung = 1; mp.groundCheck = boden.transform; mp.groundMask = LayerMask.GetMask("Default");
        mp.Ambient = ambient; mp.SchrittSoundClip = schritte; mp.AnimOverride = new AnimatorOverrideController(); mp.AnimStandard = new RuntimeAnimatorController();
        mp.InventarAußenFollowObjekte = new List<GameObject> { außen, egoCam };
        foreach (var f in new[] { "SchrittGras", "SchrittHaus", "SchrittStein", "SchrittGummi" })
            for (int i = 1; i <= 3; i++) typeof(movementplayer).GetField(f + i).SetValue(mp, new AudioClip());
        // Steuerrung
        st.menu = menü; st.Interaktionsmenu = interaktion; st.JournalBG = journalBG;
        // Mausblick on the camera rig
        var mb = halter.Mit<Mausblick>();
        mb.Player = s; mb.playerbody = s.transform; mb.cam = cam; mb.menu = menü; mb.Interaktionsmenu = interaktion; mb.MausMultiplikator = 0.01f;
        // Klick, HoverTextSchrift
        kl.Player = s; kl.Kamera = halter; kl.Cam = cam;
        hv.SchalterHover = K(hud, "SchalterHover", false); hv.HandHover = K(hud, "HandHover", false); hv.TürHover = K(hud, "TürHover", false);
        hv.TürUnusedHover = K(hud, "TürUnusedHover", false); hv.TürUsedHover = K(hud, "TürUsedHover", false); hv.TürLockedHover = K(hud, "TürLockedHover", false);
        hv.SchubladeHover = K(hud, "SchubladeHover", false); hv.TürPfeil = K(hud, "TürPfeil", false);
        hv.TextLinks = K(hud, "TextLinks", false); hv.TextRechts = K(hud, "TextRechts", false);
        hv.Schrift_Asset = hv.Font_Latin = hv.Font_RU = new TMP_FontAsset();
        hv.Text_mat = hv.Text_mat_Latin = hv.Text_mat_RU = new Material(); hv.Schriftart = new Font();
        hv.TextPrefab = HoverText();

        // SteuerungInventar: the held items (first-person under Inventar, outer under AußenInventar), lights, anchors.
        si.Player = s; si.AußenInventar = außen; si.Ego_cam = egoCam; si.Drop = dropPunkt; si.Shot_Source = schussQuelle;
        si.ShotSound = si.NachladenSound = si.ShotLeerSound = new AudioClip();
        si.ArmPos = armPos; si.ArmPosTargetItem = ziel; si.ArmPosL = armL; si.ArmPos_TL_Links = tlLinks; si.ArmPos_L_Koffer = kofferL; si.ArmPos_R_Koffer = kofferR;
        si.ArmPos_TL_Links_TwoBoneIKConstraint = tlLinks.GetComponent<TwoBoneIKConstraint>();
        si.EinblendungGegenstand_Obj = einblendung;
        Werkzeuge(s, si, gegenstände, außen, kameraAnim, stimmQuelle);
        return s;
    }

    /// <summary>The voice volume slider's change event (SprachChatSlider has no parameter for the value).</summary>
    static void LautStärkeGeändert(SprachChatSlider regler, float wert) => regler.LautStärkeAnpassenSpieler();

    /// <summary>The label HoverTextSchrift instantiates over an item: a TextMeshPro that removes itself.</summary>
    static GameObject HoverText()
    {
        var t = new GameObject("HoverText");
        t.Mit<TextMeshPro>();
        t.Mit<HoverTextDestNachZeit>();
        return t;
    }

    /// <summary>One tool: the outer model (name "…Außen", under AußenInventar) and the first-person model (name "…Innen",
    /// under the held items, with ObjektFunktion and its AudioSource). Both start hidden.</summary>
    static ObjektFunktion Werkzeug(GameObject s, GameObject gegenstände, GameObject außen, string name, out GameObject ego, out GameObject au, int kinder = 0)
    {
        au = K(außen, name + "Außen", false);
        ego = K(gegenstände, name + "Innen", false);
        Reihe(ego, "Teil", kinder);
        ego.Mit<AudioSource>();
        var of = ego.Mit<ObjektFunktion>();
        of.Player = s; of.Außen_Objekt = au; of.Ego_Objekt = ego; of.animator = ego.Mit<Animator>();
        // The tools' aim passes through the trigger volumes (rooms, door sides, pentagrams), which lie on "Ignore Raycast".
        of.Triggers = LayerMask.GetMask("Ignore Raycast");
        return of;
    }

    /// <summary>The 19 tools of SteuerungInventar with what ObjektFunktion reaches on each (child indices as it reads them).</summary>
    static void Werkzeuge(GameObject s, SteuerungInventar si, GameObject g, GameObject a, GameObject kameraAnim, AudioSource stimme)
    {
        GameObject e, au;
        // Flashlight: cone and UV cone (with a second light as child 0), outer lights, left-hand lights.
        Werkzeug(s, g, a, "Flashlight", out e, out au); si.Ego_Taschenlampe = e; si.Außen_Taschenlampe = au;
        si.TL_LichtKegel = K(e, "LichtKegel"); si.TL_LichtKegel.Mit<Light>().enabled = false;
        si.TL_LichtKegelUV = K(e, "LichtKegelUV"); si.TL_LichtKegelUV.Mit<Light>().enabled = false;
        K(si.TL_LichtKegelUV, "UV2").Mit<Light>().enabled = false;
        si.TL_LichtAußen = K(au, "LichtAußen", false); si.TL_LichtAußenUV = K(au, "LichtAußenUV", false);
        si.TL_links = K(g, "TL_links", false); si.TL_links.Mit<AudioSource>();
        // The lamps' own lights: TLLichtSync switches each by its name from the flags and flickers it while the light is banned.
        foreach (var (n, o) in new[] { ("TLLicht", e), ("TLLichtUV", e), ("TLLichtLinks", si.TL_links) }) { var l = K(o, n); l.Mit<Light>().enabled = false; l.Mit<TLLichtSync>().Spieler = s; }
        si.TL_links_aussen = K(a, "TL_links_aussen", false);
        // Shotgun: child 0 the shell ejection; muzzles and fire spots inside and outside.
        var fl = Werkzeug(s, g, a, "Flinte", out e, out au, 1); si.Ego_Flinte = e; si.Außen_Flinte = au;
        fl.CartridgeEjectEffect = e.transform.GetChild(0).gameObject; e.transform.GetChild(0).gameObject.SetActive(false);
        fl.MuzzleFlashEffect = si.Muzzle1 = K(e, "Muzzle1", false); si.Muzzle2 = K(e, "Muzzle2", false);
        si.Muzzle1_Außen = K(au, "Muzzle1_Außen", false); si.Muzzle2_Außen = K(au, "Muzzle2_Außen", false);
        fl.FeuerPosObj = K(e, "FeuerPos"); fl.HülsePosObj = K(e, "HülsePos"); fl.FeuerPosObjAußen = K(au, "FeuerPosAußen"); fl.HülsePosObjAußen = K(au, "HülsePosAußen");
        fl.Feuer_Parent_Außen = K(au, "Feuer"); fl.Feuer1_Außen = K(fl.Feuer_Parent_Außen, "Feuer1"); fl.Feuer2_Außen = K(fl.Feuer_Parent_Außen, "Feuer2");
        K(fl.Feuer2_Außen, "Funken");
        si.Flinte_Feuerspawn = fl.FeuerPosObj;
        // EMF: 2 on, 3 off, 6 the needle, 9 the ten lamps (off, on per level); the outer needle and lamps.
        var emf = Werkzeug(s, g, a, "EMF", out e, out au, 10); si.Ego_EMF = e; si.Außen_EMF = au;
        e.transform.GetChild(2).gameObject.SetActive(false);
        var lampen = e.transform.GetChild(9).gameObject; Reihe(lampen, "Lampe", 10);
        for (int i = 1; i < 10; i += 2) lampen.transform.GetChild(i).gameObject.SetActive(false);
        emf.EMFZeigerAußen = K(au, "Zeiger");
        si.EMF_An = K(au, "An", false); si.EMF_Aus = K(au, "Aus");
        si.EMF_Lampe_1_An = K(au, "Lampe1An", false); si.EMF_Lampe_2_An = K(au, "Lampe2An", false); si.EMF_Lampe_3_An = K(au, "Lampe3An", false);
        si.EMF_Lampe_4_An = K(au, "Lampe4An", false); si.EMF_Lampe_5_An = K(au, "Lampe5An", false);
        si.EMF_Lampe_1_Aus = K(au, "Lampe1Aus"); si.EMF_Lampe_2_Aus = K(au, "Lampe2Aus"); si.EMF_Lampe_3_Aus = K(au, "Lampe3Aus");
        si.EMF_Lampe_4_Aus = K(au, "Lampe4Aus"); si.EMF_Lampe_5_Aus = K(au, "Lampe5Aus");
        // Salt, chalk (with the sticks), motion sensor: previews placed in the world.
        var salz = Werkzeug(s, g, a, "Salz", out e, out au); si.Ego_Salz = e; si.Außen_Salz = au;
        salz.SalzVorschau_PreFab = Vorschau("SalzhaufenVorschau");
        var kreide = Werkzeug(s, g, a, "KreideBox", out e, out au); si.Ego_Kreide = e; si.Außen_Kreide = au;
        kreide.KreideStifte = K(e, "KreideStifte"); kreide.KreideStifte_Außen = K(au, "KreideStifte");
        kreide.Kreide_Penta_Vorschau_Prefab = Vorschau("PentaKreideVorschau");
        var bm = Werkzeug(s, g, a, "Bewegungsmelder", out e, out au); si.Ego_BMelder = e; si.Außen_BMelder = au;
        bm.BMelderVorschau_Prefab = Vorschau("BMelderVorschau");
        // Thermometer: 6 the display (its child 0 the TextMesh), 7 the off display.
        Werkzeug(s, g, a, "Thermometer", out e, out au, 8); si.Ego_Thermo = e; si.Außen_Thermo = au;
        K(e.transform.GetChild(6).gameObject, "Anzeige").Mit<TextMesh>(); e.transform.GetChild(6).gameObject.SetActive(false);
        // Lighter: 5 the flame.
        Werkzeug(s, g, a, "Feuerzeug", out e, out au, 6); si.Ego_FZ = e; si.Außen_FZ = au;
        e.transform.GetChild(5).gameObject.SetActive(false);
        Werkzeug(s, g, a, "Benzin", out e, out au); si.Ego_Benzin = e; si.Außen_Benzin = au;
        Werkzeug(s, g, a, "Schaufel", out e, out au); si.Ego_Schaufel = e; si.Außen_Schaufel = au;
        Werkzeug(s, g, a, "Katana", out e, out au); si.Ego_Katana = e; si.Außen_Katana = au;
        // Exorcism book: the voice recognizer with its four text parts. It starts shown, so Stimmerkennung's Start builds the
        // recognizer at spawn (SteuerungInventar hides the book on its first frame and starts the recognizer on the first hold).
        Werkzeug(s, g, a, "ExoBuch", out e, out au); si.Ego_Exobuch = e; si.Außen_Exobuch = au;
        e.SetActive(true);
        e.Mit<PhotonView>();
        var stk = e.Mit<Stimmerkennung>(); stk.Spieler = s;
        var exo = e.Mit<ExoBuch>();
        exo.Part1 = K(e, "Part1"); exo.Part1.Mit<TextMeshPro>(); exo.Part2 = K(e, "Part2"); exo.Part2.Mit<TextMeshPro>();
        exo.Part3 = K(e, "Part3"); exo.Part3.Mit<TextMeshPro>(); exo.Part9 = K(e, "Part9"); exo.Part9.Mit<TextMeshPro>();
        // Radio (ghost box): looping noise, on/off indicators, the screen and child 32 with the recognized phrase.
        var radio = Werkzeug(s, g, a, "Radio", out e, out au, 32); si.Ego_Radio = e; si.Außen_Radio = au;
        e.GetComponent<AudioSource>().loop = true;
        e.Tag("Radio"); e.Mit<PhotonView>();
        // The older recognizer stays switched off (its phrase list is never filled; StimmerkennungLvL answers the radio).
        var rs = e.Mit<RadioStimmerkennung>();
        rs.enabled = false;
        rs.Spieler = s; rs.GeistStimme = stimme; rs.Radio_extern_obj = stimme.transform.GetChild(0).gameObject;
        radio.Audio = e.GetComponent<AudioSource>(); radio.Rauschen = new AudioClip(); radio.GeistStimme = stimme;
        radio.RadioExtern_Obj = rs.Radio_extern_obj;
        radio.An = e.transform.GetChild(0).gameObject; radio.Aus = e.transform.GetChild(1).gameObject; radio.An.SetActive(false);
        radio.RadioScreen = e.transform.GetChild(2).gameObject; radio.RadioScreen.SetActive(false);
        var ergebnis = K(e, "Ergebnis"); ergebnis.Mit<TextMeshPro>();
        ergebnis.Mit<RadioErgebnis>().RadioScreen = radio.RadioScreen;
        rs.RadioErgebnisObj = ergebnis;
        // Holy water: its child 2 is where the water leaves.
        Werkzeug(s, g, a, "Weihwasser", out e, out au, 3); si.Ego_Weihwasser = e; si.Außen_Weihwasser = au;
        Werkzeug(s, g, a, "Messer", out e, out au); si.Ego_Messer = e; si.Außen_Messer = au;
        var alk = Werkzeug(s, g, a, "Alk", out e, out au); si.Ego_Alk = e; si.Außen_Alk = au;
        alk.KameraParent = kameraAnim;
        // The rug is laid once (its inspector count; ObjektFunktion sets it back to 1 for the next rug after use).
        Werkzeug(s, g, a, "Teppich", out e, out au).Munition = 1; si.Ego_Teppich = e; si.Außen_Teppich = au;
        Werkzeug(s, g, a, "Koffer", out e, out au); si.Ego_Koffer = e; si.Außen_Koffer = au;
        si.AlleStellenKoffer = K(e, "AlleStellen");
        // Video camera: its zoom poses and the render camera (only on the owner).
        var vk = Werkzeug(s, g, a, "VideoCamera", out e, out au); si.Ego_VideoCam = e; si.Außen_VideoCam = au;
        vk.KameraBeweglichImInventarObj = K(e, "KameraBeweglich"); vk.KameraNormalPosObj = K(e, "NormalPos"); vk.KameraZoomPosObj = K(e, "ZoomPos").An(0, 0, 0.2f); // straight ahead of the normal position
        vk.Ego_cam = si.Ego_cam; vk.CameraObj = K(e, "Kamera");
        si.VideoKamCam = K(e, "VideoKamCam", false); si.VideoKamCam.Mit<Camera>();
    }

    /// <summary>A placement preview the tools instantiate (an asset, not part of the player).</summary>
    static GameObject Vorschau(string name) { var v = new GameObject(name); v.Mit<MeshRenderer>(); return v; }

    // ---- the creature ----

    /// <summary>"EigenePreFabs/Kreatur" (tag "Geist" on the body collider only): Geist, NavMeshAgent, the sight and hearing
    /// sensors, and the "Außen" tree with the model pools of every type (children 0 female, 1 male, each with an Animator).</summary>
    static GameObject Kreatur()
    {
        var k = new GameObject("Kreatur").Tag("Geist");
        k.Mit<PhotonView>();
        var körper = k.Mit<CapsuleCollider>(); körper.center = new Vector3(0, 1, 0); körper.height = 2; körper.radius = 0.4f; körper.isTrigger = true;
        k.Mit<AudioSource>();
        var agent = k.Mit<NavMeshAgent>(); agent.speed = 3.5f; agent.stoppingDistance = 0.5f;
        var gs = k.Mit<Geist>();
        gs.Agent = agent;
        gs.Artefakte_aktiv = 3;   // the three artefacts the master places (Artefakte counts down from here as they are found)
        // The inspector's gender: offline the RPCs run at once, so the look is chosen (RPC_GeistTyp) before the drawn gender arrives.
        gs.Geschlecht = "w";
        var außen = K(k, "Außen");
        gs.Außen = außen;
        GameObject Pool(string n, int kinder)
        {
            var p = K(außen, n, false);
            for (int i = 0; i < kinder; i++) K(p, n + (i == 0 ? "_W" : "_M"), false).Mit<Animator>();
            return p;
        }
        gs.Pool_A_1 = Pool("Pool_A_1", 2); gs.Pool_Dschinn = Pool("Pool_Dschinn", 2); gs.Pool_B_1 = Pool("Pool_B_1", 2); gs.Pool_B_2 = Pool("Pool_B_2", 2);
        gs.Pool_Nachtmahr = Pool("Pool_Nachtmahr", 1); gs.Pool_Nonne = Pool("Pool_Nonne", 1); gs.Pool_Drak = Pool("Pool_Drak", 1); gs.Pool_Domowoj = Pool("Pool_Domowoj", 1);
        gs.Pool_Kind = Pool("Pool_Kind", 2); gs.Pool_Alt = Pool("Pool_Alt", 2); gs.Pool_BabaYaga = Pool("Pool_BabaYaga", 1); gs.Pool_Phantom = Pool("Pool_Phantom", 1);
        gs.Pool_Arachne = Pool("Pool_Arachne", 2); gs.Pool_Ghul = Pool("Pool_Ghul", 1);
        gs.Pool_Formwandler = K(außen, "Pool_Formwandler", false);
        for (int i = 0; i < 6; i++) { var f = K(gs.Pool_Formwandler, "Figur" + i, false); for (int j = 0; j < 4; j++) K(f, "Outfit" + j, false).Mit<Animator>(); }
        // The Dschinn's skin (child 1 of each model) changes during a hunt.
        foreach (Transform m in gs.Pool_Dschinn.transform) { K(m.gameObject, "Körper"); var haut = K(m.gameObject, "Haut"); haut.Mit<SkinnedMeshRenderer>(); var sc = haut.Mit<SkinChangeJagd>(); sc.Haut = haut.GetComponent<SkinnedMeshRenderer>(); sc.Skin_Normal = new Material { name = "Haut_Normal" }; sc.Skin_Jagd = new Material { name = "Haut_Jagd" }; sc.Skin_Soll = Mats(); }
        gs.AllePools = außen.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
        gs.Anim = gs.Pool_A_1.transform.GetChild(0).GetComponent<Animator>();
        var sicht = K(k, "Sensor").An(0, 1.5f, 0).Mit<RangeSensor>(); sicht.SensorRange = 8;
        var ohren = K(k, "Ohren").An(0, 1.5f, 0).Mit<RangeSensor>(); ohren.SensorRange = 10;
        // The ears pick up only the players' layers (Spieler sets all of a player's parts to its "Spieler1".."Spieler6").
        ohren.DetectsOnLayers = LayerMask.GetMask("Spieler1", "Spieler2", "Spieler3", "Spieler4", "Spieler5", "Spieler6");
        gs.sensor = sicht; gs.Ohren = ohren;
        gs.Auge1 = K(k, "Auge1"); gs.Auge2 = K(k, "Auge2");
        gs.Orb = K(k, "Orb", false); gs.Feuer_obj = K(k, "Feuer", false);
        gs.VerbrennenSchreiObj = K(k, "VerbrennenSchrei").Mit<AudioSource>();
        gs.Feuer_Mat = new Material(); gs.Feuer_Mat_Array = Mats();
        gs.Schreie = gs.Schreie_W = KlangFeld(); gs.Schreie_M = KlangFeld(); gs.Schreie_K_W = KlangFeld(); gs.Schreie_K_M = KlangFeld(); gs.Schreie_NM = KlangFeld();
        gs.GeistHauch_M = KlangFeld(); gs.GeistHauch_W = KlangFeld(); gs.GeistHauch_K = KlangFeld(); gs.GeistHauch_A = KlangFeld();
        gs.Verbrennen_Schreie_M = Klänge(); gs.Verbrennen_Schreie_W = Klänge(); gs.Verbrennen_Schreie_K = Klänge(); gs.Verbrennen_Schreie_MO = Klänge();
        gs.SchritteGeist = new AudioClip();
        gs.TeleportSound = gs.TeleportSound_Nonne = gs.TeleportSound_Dschinn = gs.TeleportSound_BabaYaga = gs.TeleportSound_Arachne = new AudioClip();
        gs.AnimStandard = new RuntimeAnimatorController(); gs.AnimOverride_1 = new AnimatorOverrideController(); gs.AnimOverride_2 = new AnimatorOverrideController();
        // What each haunting event costs (the inspector's values): the creature saves Macht and spends it on events.
        gs.Macht_Preis_Schrei = 20; gs.Macht_Preis_KreuzDrehen = 20; gs.Macht_Preis_LichtSchalter = 5; gs.Macht_Preis_LightBreak = 15; gs.Macht_Preis_TV = 5;
        gs.Macht_Preis_Klopfen = 5; gs.Macht_Preis_Sicherung = 15; gs.Macht_Preis_BlutSchrift = 30; gs.Macht_Preis_Hauch = 10; gs.Macht_Preis_Ghostbox = 10;
        gs.Macht_Preis_EMF = 5; gs.Macht_Preis_WurfGegenstand = 10;
        return k;
    }

    /// <summary>"EigenePreFabs/Tot", the body left by a dead player: child 0 its camera (with a listener), children 2 and 3 the
    /// views Steuerrung swaps, and the "is dead" label.</summary>
    static GameObject Tot()
    {
        var t = new GameObject("Tot");
        t.Mit<PhotonView>(); t.Mit<deepl_integration>();
        var tot = t.Mit<tot>();
        var kamera = K(t, "Kamera").An(0, 2, -2);
        kamera.Mit<Camera>().enabled = false; kamera.Mit<AudioListener>().enabled = false;
        tot.HoverText = K(t, "HoverText").An(0, 1, 0).Mit<TextMeshPro>();
        K(t, "Ansicht"); K(t, "Journal", false);
        return t;
    }

    // ---- the car ----

    /// <summary>"SpawnMainMenu/Auto", the car (it keeps itself across scenes): child 0 the trunk contents (AutoInventar, each
    /// item two levels below it, clicked by name), the driver's window "SP", the paint (MatChangeTest) and the trunk trigger
    /// (KofferraumReturn).</summary>
    static GameObject Auto()
    {
        var auto = new GameObject("Auto");
        auto.Mit<PhotonView>(); auto.Mit<DDOL>();
        var inventar = K(auto, "AutoInventar").An(0, 1, -2);
        inventar.Mit<PhotonView>(); inventar.Mit<AutoInventar>();
        for (int i = 0; i < Kofferraum.Length; i++)
        {
            // Seven compartments a row, 0.2 m apart, the rows stacked 0.2 m above each other, so no item stands in front of
            // another: every item stays within the 3 m Klick reaches from the menu's spawn.
            var fach = K(inventar, "Fach_" + Kofferraum[i]).An((i % 7) * 0.2f - 0.6f, (i / 7) * 0.2f, 0);
            // Klick takes these straight from below the trunk (one level), the others from their compartment (two levels).
            bool direkt = new[] { "Katana", "ExoBuch", "Weihwasser", "Messer", "Alk", "Teppich", "Koffer", "VideoCamera" }.Contains(Kofferraum[i]);
            for (int j = 0; j < 6; j++) K(direkt ? inventar : fach, Kofferraum[i], false).Box(0.18f, 0.18f, 0.18f).transform.position = fach.transform.position;
        }
        var lack = auto.Mit<MatChangeTest>();
        auto.Mit<MeshRenderer>().materials = Mats();
        lack.Alle_Mats = Enumerable.Range(1, 10).Select(i => new Material { name = "Lack_" + i }).ToList();
        // The driver's window: a click on it opens the newspaper in the menu and ends the mission elsewhere.
        K(auto, "SP").An(-1, 1, 0).Box(0.1f, 0.5f, 0.8f);
        // The shell boxes at the back of the trunk: a click reloads the shotgun with buckshot or silver (Klick).
        K(auto, "Nachladen").An(0.45f, 1, -2.45f).Box(0.2f, 0.15f, 0.15f); K(auto, "NachladenSilber").An(-0.45f, 1, -2.45f).Box(0.2f, 0.15f, 0.15f);
        var kofferraum = K(auto, "Kofferraum").An(0, 1, -2.2f).Box(1.2f, 0.6f, 0.6f, true);
        kofferraum.layer = LayerMask.NameToLayer("Ignore Raycast");
        kofferraum.layer = 2; // "Ignore Raycast": clicks reach the items lying inside the trunk volume
        kofferraum.Mit<MeshRenderer>().materials = Mats();
        lack.KofferRaumObj = kofferraum;
        kofferraum.Mit<PhotonView>();
        var kr = kofferraum.Mit<KofferraumReturn>();
        kr.AutoInventarOBJ = inventar; kr.Schrift_Asset = new TMP_FontAsset();
        auto.Mit<AutoSammlungReferenzen>().Nummernschild = K(auto, "Nummernschild");
        return auto;
    }

    // ---- drops, effects and placed tools ----

    /// <summary>"Drops/&lt;name&gt;", an item lying in the world (tag "Drop"): Drop, its collider; the chalk with its sticks,
    /// the EMF meter with its needle (child 6) and lamps (child 9).</summary>
    static GameObject Drop(string name)
    {
        var d = new GameObject(name).Tag("Drop").Box(0.3f, 0.2f, 0.3f);
        d.Mit<PhotonView>();
        var drop = d.Mit<Drop>();
        drop.BezeichnungGegegstandKofferraum = Drops[name];
        drop.Munition = drop.Maxmunition = name == "Flinte" ? 2 : name == "Salz" ? 3 : name == "FZ" || name == "FZ_an" ? 1800 : 1;
        drop.FZ_An = name == "FZ_an";
        if (name == "Kreide") drop.KreideStifte = K(d, "KreideStifte");
        if (name == "EMF")
        {
            Reihe(d, "Teil", 10);
            d.transform.GetChild(2).gameObject.SetActive(false);
            Reihe(d.transform.GetChild(9).gameObject, "Lampe", 10);
            var em = d.Mit<Drop_EMF>();
            em.Audio = d.Mit<AudioSource>();
            em.EMFZeigerAußen = d.transform.GetChild(6).gameObject;
            // Child 10: the field (EMFFeld) in which the creature is sensed, 8 m like the meter's farthest level.
            var feld = K(d, "EMFFeld"); feld.layer = 2; var kugel = feld.Mit<SphereCollider>(); kugel.isTrigger = true; kugel.radius = 8; feld.Mit<EMFFeld>();
        }
        return d;
    }

    /// <summary>"Schuss/…" and "MultiplayerInst/Spiders": a networked effect that only has to exist.</summary>
    static GameObject Effekt(string name)
    {
        var g = new GameObject(name);
        g.Mit<PhotonView>();
        return g;
    }

    /// <summary>"MultiplayerInst/Bewegungsmelder", a placed motion sensor (BMelder builds its trigger box itself).</summary>
    static GameObject Bewegungsmelder()
    {
        var b = new GameObject("Bewegungsmelder");
        b.Mit<PhotonView>();
        var bm = b.Mit<BMelder>();
        bm.Audio = b.Mit<AudioSource>(); bm.Audio.clip = new AudioClip();
        bm.Laser = K(b, "Laser").Mit<Light>();
        bm.LaserBeam = K(b, "LaserBeam");
        // The model is scaled 1/25 (BMelder sizes its box and beam as 25 times the world distance); it snaps to the four
        // headings within 5 degrees, and its beam passes through the trigger volumes on "Ignore Raycast".
        b.transform.localScale = Vector3.one / 25; bm.ToleranzFürWinkelberechnung = 5; bm.Triggers = LayerMask.GetMask("Ignore Raycast");
        return b;
    }

    /// <summary>"MultiplayerInst/Salzhaufen" (tag "Salz"): child 0 the trigger with SalzHaufenCollision (its child 0 the
    /// footprint), 1 the heap, 2 the trodden heap.</summary>
    static GameObject Salzhaufen()
    {
        var s = new GameObject("Salzhaufen").Tag("Salz");
        s.Mit<PhotonView>();
        var sv = s.Mit<SalzVerbindung>();
        sv.SalzVerbindungPrefab = Vorschau("MittelSalzhaufen"); sv.MaximaleSalzDistanz = 4; sv.Nutzungsdauer = 10;
        var feld = K(s, "Feld").Box(0.6f, 1f, 0.6f, true);
        feld.layer = LayerMask.NameToLayer("Ignore Raycast");
        feld.Mit<PhotonView>(); feld.Mit<SalzHaufenCollision>();
        K(feld, "Fußabdruck", false);
        K(s, "Haufen"); K(s, "Zertreten", false);
        return s;
    }

    /// <summary>"MultiplayerInst/Pentagram": Pentagram on the trigger; child 0 "Penta" (seen by the creature), 1 the active glow,
    /// 2 the rug on it, 3 "Teppich" (tag "Teppich", child 0 its preview), 4 the decal, 5 the block effect.</summary>
    static GameObject Pentagram()
    {
        var p = new GameObject("Pentagram").Box(2f, 1f, 2f, true);
        p.layer = LayerMask.NameToLayer("Ignore Raycast");
        p.Mit<PhotonView>();
        var pg = p.Mit<Pentagram>();
        // The chalk the creature's sight finds by the name "Penta" is PentaSicht: hidden under the rug and once burnt out.
        pg.PentaSicht = K(p, "Penta").Box(0.5f, 0.2f, 0.5f, true);
        K(p, "Aktiv", false);
        K(p, "TeppichDrauf", false);
        var teppich = K(p, "Teppich").Tag("Teppich").Box(1.5f, 0.1f, 1.5f, true);
        K(teppich, "Vorschau", false);
        pg.DecaylProjector = K(p, "Decal");
        pg.DecaylProjector.Mit<DecalProjector>().material = pg.Decal_Standard = new Material();
        pg.Decal_Gesehen = new Material(); pg.BereitsVerpufft = new Material();
        K(p, "Block", false);
        pg.Decal_Leuchten_Teppich = K(p, "Leuchten", false);
        pg.Time = 10;
        return p;
    }

    /// <summary>"MultiplayerInst/SpinnenNetz": a web trigger that holds a player (child 0 the web the creature's hunt recolours).</summary>
    static GameObject SpinnenNetz()
    {
        var n = new GameObject("SpinnenNetz").Box(1f, 2f, 1f, true);
        n.layer = LayerMask.NameToLayer("Ignore Raycast");
        n.Mit<PhotonView>();
        K(n, "Netz");
        var sn = n.Mit<SpinnenNetz>();
        sn.verfügbar = true;
        sn.Brennen = K(n, "Brennen", false);
        return n;
    }
}
