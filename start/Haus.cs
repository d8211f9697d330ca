// Scene builder of the houses "Haus1" to "Haus8": the objects the scripts look up there.
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;

/// <summary>The haunted house, built as Unity would load it from its scene file. The houses' own art and layout are not in
/// the sources: every house the newspaper draws (Haus1 to Haus8) is built with this one layout. Layout (metres, y up): the
/// floor around the origin; the front door at z = -8 with "Draußen" in front of it; the hall, the bedroom behind it, the
/// living room to the west and the kitchen to the east; the player's spawn and the car south of the door; the dream place
/// far off.</summary>
public static class Haus
{
    public static void Registrieren()
    {
        for (int n = 1; n <= 8; n++) Engine.RegisterScene("Haus" + n, Haus1);
    }

    /// <summary>"Haus1" (and every other house): spawn points, rooms with switches and fuse, doors (one locked for show), drawer,
    /// crucifix, graves, notes, artefacts, the creature's targets and haunting objects, the house's voice recognizer and the
    /// waiting screen.</summary>
    static void Haus1()
    {
        // The house's recognizer takes over from the menu's one (view 667) while the house is loaded.
        var stimme = Bau.Obj("StimmerkennungLVL");
        stimme.View(666);
        stimme.Mit<StimmerkennungLvL>();

        // The mission's progress: it cuts itself loose in Awake and settles in the menu after the mission.
        var fortschritt = Bau.Obj("Fortschritt", Bau.Obj("Mission"));
        fortschritt.View();
        fortschritt.Mit<deepl_integration>();
        // What the mission pays (the inspector's values): each evidence answered right, and the creature named right.
        var lohn = fortschritt.Mit<fortschritt>();
        lohn.GeldBeweis = 20;
        lohn.KorrekterGeist = 100;

        Bau.Obj("Boden").Bei(0, -0.1f, -5).Box(40, 0.2f, 50).Tag("SetupGround");
        Bau.Obj("PlayerSpawner").Bei(0, 0, -15);
        Bau.Obj("AutoSpawnTeleport").Bei(2, 0, -14).Mit<AutoSpawnTeleport>();
        Bau.Obj("SpawnGhost").Bei(-6, 0, 2);
        Bau.Obj("PlayerSpawnTP").Bei(60, 0, 60);
        Bau.Obj("GeistSpawnTP").Bei(62, 0, 60);
        Bau.Obj("BodenTraumland").Bei(61, -0.1f, 61).Box(12, 0.2f, 12).Tag("SetupGround");   // the dream place's ground
        var tp = Bau.Obj("TP_Ort");
        for (int i = 0; i < 4; i++) Bau.Obj("TP_Ort_" + i, tp).Bei(60, 0, 60 + i).Aus();

        // Rooms: one trigger each under "ZimmerErkennung"; "Draußen" in front of the door marks leaving.
        var erkennung = Bau.Obj("ZimmerErkennung");
        erkennung.Mit<AlleZimmer>();
        var zimmer = new Dictionary<string, GameObject>
        {
            ["Flur"] = Raum(erkennung, "Flur", 0, -4, 4, 8),
            ["Schlafzimmer"] = Raum(erkennung, "Schlafzimmer", 0, 4, 4, 8),
            ["Wohnzimmer"] = Raum(erkennung, "Wohnzimmer", -6, 0, 8, 16),
            ["Küche"] = Raum(erkennung, "Küche", 6, 0, 8, 16),
        };
        Raum(erkennung, "Draußen", 0, -11, 8, 2);
        // Just inside the front door: entering the house completes the intro mission's task 19.
        Szenen.TutorialZone("TutorialEingang", 0, -7, 19);

        // The fuse: the switch collider sits two levels below Sicherung.
        var sicherung = Bau.Obj("Sicherung_Fuse").Bei(1.8f, 1.5f, -6);
        sicherung.View();
        sicherung.Mit<Sicherung>();
        Bau.Obj("SchalterGeistSicherung", Bau.Obj("Kasten", sicherung)).Box(0.2f, 0.3f, 0.1f);

        // Light switches (and the TV): each switch is child 5 of its group (Lichtschalter takes that child's view).
        var schalter = Bau.Obj("Lichtschalter");
        foreach (var z in zimmer) Schalter(schalter, "Schalter_" + z.Key, "SchalterGeist", z.Value, new Vector3(z.Value.transform.position.x + 1, 1.3f, z.Value.transform.position.z));
        Schalter(schalter, "Fernseher", "SchalterGeistTV", zimmer["Wohnzimmer"], new Vector3(-8, 1, 4));

        Tür("Eingangstür", new Vector3(0, 0, -8), true);
        Tür("Schlafzimmertür", new Vector3(0, 0, 0), false);
        // A locked decorative door at the back of the kitchen: a click on its wing plays the frame's locked sound (DoorClosed).
        var deko = Bau.Obj("Hintertür").Bei(6, 0, 8);
        deko.View();
        var dc = deko.Mit<DoorClosed>();
        dc.AudioS = deko.Mit<AudioSource>(); dc.Türverschlossen = new AudioClip();
        Bau.Obj("doorWingDeko", deko).Bei(6.5f, 1, 8).Box(1, 2, 0.1f);

        var kommode = Bau.Obj("Kommode").Bei(-9, 0.5f, -6);
        var schublade = Bau.Obj("Schublade", kommode).Box(0.6f, 0.2f, 0.5f);
        schublade.View();
        schublade.Mit<Schublade>();

        var kreuz = Bau.Obj("Kruzefix").Bei(-2, 2, 7);
        kreuz.View();
        kreuz.Mit<Kruzefix>();
        Bau.Obj("Kreuz", kreuz).Box(0.1f, 0.4f, 0.05f);

        var wurf = Bau.Obj("WurfGegenstand").Bei(7, 1, 3);
        wurf.View();
        wurf.Mit<Gegenstand_Geist>();
        Bau.Obj("WurfGegenstand_Kugel", wurf).Box(0.2f, 0.2f, 0.2f);

        var wand = Bau.Obj("Wand_Blut").Bei(-9.9f, 1.5f, 0);
        wand.Mit<MeshRenderer>().enabled = false;
        var schrift = Bau.Obj("Schrift", wand).Box(0.1f, 1, 2);
        schrift.View();
        schrift.Mit<TextMeshPro>();
        schrift.Mit<WandSchrift>();

        var klopfen = Bau.Obj("Knock").Bei(9, 1, -6).Box(0.5f, 2, 0.1f);
        klopfen.View();
        var kl = klopfen.Mit<Klopfen>();
        kl.Audio = klopfen.Mit<AudioSource>();
        kl.Klopf_Sounds = new[] { new AudioClip() };

        // House sounds: the stairs in the bedroom creak (three clips), the clock in the living room ticks (looped) and chimes.
        var treppe = Bau.Obj("Treppe").Bei(-1.5f, 0, 6).Mit<Treppe>();
        treppe.Audio = treppe.gameObject.Mit<AudioSource>();
        treppe.Treppe1 = new AudioClip(); treppe.Treppe2 = new AudioClip(); treppe.Treppe3 = new AudioClip();
        var uhr = Bau.Obj("Standuhr").Bei(-9, 0, 6);
        uhr.Mit<AudioSource>();
        var su = uhr.Mit<Standuhr>();
        su.Uhr_Laufen = new AudioClip(); su.Uhr_Klingeln = new AudioClip(4);

        // What the creature walks to.
        var ziele = Bau.Obj("Ziele");
        foreach (var z in zimmer.Values)
            for (int i = 0; i < 2; i++) Bau.Obj("Ziel", ziele).Tag("Ziel").Bei(z.transform.position.x + (i == 0 ? -1 : 1), 0, z.transform.position.z + (i == 0 ? -1 : 1));

        Gräber();
        Zettel();
        Artefakte();
        Kamerahalterungen();

        var warten = Bau.Obj("WarteAufSpieler");
        warten.View();
        warten.Mit<WarteAufSpieler>();
        Bau.Obj("Overlay", warten);
        var einbildungen = Bau.Obj("Einbildungen");
        Bau.Obj("Erscheinung", einbildungen).Aus();
    }

    /// <summary>Puts a trigger volume on "Ignore Raycast", so clicks and hover rays pass through it.</summary>
    static GameObject Ignoriert(this GameObject g) { g.layer = LayerMask.NameToLayer("Ignore Raycast"); return g; }

    /// <summary>A room trigger (Zimmer) under parent, named after the room, 3 m high.</summary>
    static GameObject Raum(GameObject parent, string name, float x, float z, float breite, float tiefe)
    {
        var r = Bau.Obj(name, parent).Bei(x, 1.5f, z).Box(breite, 3, tiefe, true).Ignoriert();
        r.Mit<Zimmer>();
        return r;
    }

    /// <summary>A switch group: 0/1 the lever up/down, 2 the frame, 3/4 the lamp on/off, 5 the switch (named schalterName,
    /// Lichtschalter with its view and collider), 6 the light it controls.</summary>
    static void Schalter(GameObject parent, string gruppe, string schalterName, GameObject raum, Vector3 wo)
    {
        var g = Bau.Obj(gruppe, parent).Bei(wo.x, wo.y, wo.z);
        var oben = Bau.Obj("SchalterOben", g).Aus();
        var unten = Bau.Obj("SchalterUnten", g);
        Bau.Obj("Rahmen", g); Bau.Obj("LampeAn", g).Aus(); Bau.Obj("LampeAus", g);
        var s = Bau.Obj(schalterName, g).Box(0.1f, 0.15f, 0.05f);
        s.View();
        var l = s.Mit<Lichtschalter>();
        l.AlleZimmerObj.Add(raum);
        l.SchalterOben = oben; l.SchalterUnten = unten;
        l.AudioS = s.Mit<AudioSource>();
        l.SchalterSound = new AudioClip(); l.Broken_Sound = new AudioClip();
        l.Beleuchtung = Bau.Obj("Beleuchtung", g).Aus();
        l.Beleuchtung.Mit<Light>();
    }

    /// <summary>A door: the frame (view, DoorClosed) with the wing "doorWing" (door, collider, handle) and the "Vor"/"Hinter"
    /// fields that tell on which side the player stands; an entrance door carries the "EingangsTür" marker on its wing.</summary>
    static void Tür(string name, Vector3 wo, bool eingang)
    {
        var rahmen = Bau.Obj(name).Bei(wo.x, wo.y, wo.z);
        rahmen.View();
        var dc = rahmen.Mit<DoorClosed>();
        dc.AudioS = rahmen.Mit<AudioSource>(); dc.Türverschlossen = new AudioClip();
        var flügel = Bau.Obj("doorWing", rahmen).Bei(wo.x + 0.5f, 1, wo.z).Box(1, 2, 0.1f);
        var d = flügel.Mit<door>();
        d.MausFreezeObj = Bau.Obj("Griff", flügel).Bei(wo.x + 0.9f, 1, wo.z);
        if (eingang) Bau.Obj("Eingang", flügel).Tag("EingangsTür").Mit<DoorEigenschaften>().WirklicherEingang = true;
        Bau.Obj("Vor", rahmen).Bei(wo.x, 1, wo.z - 1).Box(1.5f, 2, 1, true).Ignoriert().Mit<TürGriff>().DoorObj = flügel;
        Bau.Obj("Hinter", rahmen).Bei(wo.x, 1, wo.z + 1).Box(1.5f, 2, 1, true).Ignoriert().Mit<TürGriff>().DoorObj = flügel;
    }

    /// <summary>"Gräber" (NamenSammlung) with five graves (tag "Grab") in the garden. Each grave: its name plate, the dug stages,
    /// the gasoline, the salt two levels below it (its mesh previews the salt), and the targets the tools aim at: the earth
    /// ("Grab_Erde", shovel), the zone ("BenzinZone", salt and gasoline) and "Feuer" (the lighter), all with SchaufelZiel.</summary>
    static void Gräber()
    {
        var gräber = Bau.Obj("Gräber");
        var ns = gräber.Mit<NamenSammlung>();
        var liste = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            var grab = Bau.Obj("Grab_" + (i + 1), gräber).Tag("Grab").Bei(-8 + i * 4, 0, 14);
            grab.View();
            var gb = grab.Mit<Grab>();
            gb.NamensSchild = Bau.Obj("NamensSchild", grab).Mit<TextMeshPro>();
            gb.StufenObjekte = new[] { Bau.Obj("Stufe0", grab), Bau.Obj("Stufe1", grab), Bau.Obj("Stufe2", grab) };
            gb.Benzin = Bau.Obj("Benzin", grab).Aus();
            gb.Salz = Bau.Obj("Salz", Bau.Obj("Hügel", grab));
            var mesh = Bau.Obj("Mesh", gb.Salz);
            mesh.Mit<MeshRenderer>().materials = new[] { new Material() };
            mesh.Mit<SalzVorschauGrabMaterialChange>();
            gb.Salz_Vorschau = new Material(); gb.Salz_Normal = new Material();
            gb.AnzündenSound = new AudioClip(); gb.FeuerSound = new AudioClip();
            var erde = Bau.Obj("Erde", grab).Tag("Grab_Erde").Box(1, 0.3f, 2);
            erde.Mit<SchaufelZiel>().Grab = grab;
            // The zone lies over the open grave's earth (stage 2), so it does not cover the earth the shovel digs before.
            var zone = Bau.Obj("Zone", gb.StufenObjekte[2]).Tag("BenzinZone").Bei(-8 + i * 4, 0.4f, 14).Box(1.2f, 0.2f, 2.2f);
            zone.Mit<SchaufelZiel>().Grab = grab;
            var feuer = Bau.Obj("Feuer", grab).Box(1.2f, 1, 2.2f, true).Ignoriert();
            feuer.View();
            feuer.Mit<SchaufelZiel>().Grab = grab;
            Bau.Obj("Flammen", feuer).Aus().Mit<AudioSource>();
            feuer.SetActive(false);
            gb.Feuer = feuer;
            liste.Add(grab);
        }
        ns.Grab_1 = liste[0]; ns.Grab_2 = liste[1]; ns.Grab_3 = liste[2]; ns.Grab_4 = liste[3]; ns.Grab_5 = liste[4];
    }

    /// <summary>"AlleZettel" (ZettelMaster) with two notes "Zettel": the real one and the decoy (Fake). Each shows its texts
    /// on two TextMeshPros and has a camera that a click switches on.</summary>
    static void Zettel()
    {
        var alle = Bau.Obj("AlleZettel");
        alle.Mit<ZettelMaster>();
        for (int i = 0; i < 2; i++)
        {
            var z = Bau.Obj("Zettel", alle).Bei(i == 0 ? 5 : -5, 1, i == 0 ? -6 : 6).Box(0.3f, 0.05f, 0.4f);
            z.Mit<deepl_integration>();
            var zt = z.Mit<global::Zettel>();
            zt.Kamera = Bau.Obj("Kamera", z).Mit<Camera>();
            zt.Kamera.enabled = false;
            zt.Text_Vorne = Bau.Obj("Vorne", z).Mit<TextMeshPro>();
            zt.Text_Hinten = Bau.Obj("Hinten", z).Mit<TextMeshPro>();
            zt.OR_Text_Vorne = "I know who haunts this house.";
            zt.OR_Text_Hinten = "Its name was";
            zt.Fake = i == 1;
        }
    }

    /// <summary>"Artefakte": four artefacts (tag "Artefakt", EinArtefakt) waiting out of reach and four spots in the rooms;
    /// the master places three of them.</summary>
    static void Artefakte()
    {
        var art = Bau.Obj("Artefakte");
        art.View();
        var a = art.Mit<global::Artefakte>();
        var lager = Bau.Obj("Lager", art).Bei(0, -50, 0);
        a.AlleArtefakte_Array = Enumerable.Range(0, 4).Select(i =>
        {
            var o = Bau.Obj("Artefakt_" + i, lager).Tag("Artefakt").Bei(i, -50, 0).Box(0.2f, 0.2f, 0.2f);
            o.Mit<EinArtefakt>();
            return o;
        }).ToArray();
        var orte = new[] { new Vector3(-7, 1, -5), new Vector3(7, 1, 5), new Vector3(0, 1, 6), new Vector3(-4, 1, 7) };
        a.AlleArtefakte_Positionen_Array = orte.Select((p, i) =>
        {
            var o = Bau.Obj("ArtefaktPosition_" + i, art).Bei(p.x, p.y, p.z);
            o.Mit<ArtefaktPosition>();
            return o;
        }).ToArray();
    }

    /// <summary>"Kamerahalterungen" (MediaMother): three mounts, each with its marker (holding the "StellPlatz" the camera case
    /// is aimed at) and the camera that appears when one is set up.</summary>
    static void Kamerahalterungen()
    {
        var mm = Bau.Obj("Kamerahalterungen");
        mm.View();
        mm.Mit<MediaMother>();
        var orte = new[] { new Vector3(-9, 2, -7), new Vector3(9, 2, 7), new Vector3(-1, 2, 7) };
        for (int i = 0; i < orte.Length; i++)
        {
            var platz = Bau.Obj("Platz_" + i, mm).Bei(orte[i].x, orte[i].y, orte[i].z);
            Bau.Obj("StellPlatz", Bau.Obj("Markierung", platz)).Box(0.3f, 0.3f, 0.3f);
            Bau.Obj("Kamera", platz).Aus().Mit<Camera>().enabled = false;
        }
    }
}
