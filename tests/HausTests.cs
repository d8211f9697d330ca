using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.Windows.Speech;
using Xunit;

/// <summary>The haunted house: spirit-box radio, exorcism, rooms and thermometer, doors, fuse, the creature's haunting
/// events and the microphone's noise.</summary>
public class HausTests
{
    [Fact]
    public void FunkgeraetZeigtFrageUndSpieltAntwortOhneFunkgeraetSteigtAggression()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6, "Radio");   // the demon answers the spirit box
            var g = Kreatur();
            Gehen(0, -4);
            float vorher = g.AggroLevel;
            Assert.Equal(1, SpeechHost.Say("hello"));
            Engine.Step(2);
            Assert.True(g.AggroLevel >= vorher + 4 * g.AggroZufallBonus);
            Assert.True(g.AggroLevel < vorher + 8 * g.AggroZufallBonus);   // once: the menu's handler no longer answers too

            Gehen(0, -15);
            Nehmen("Radio", KeyCode.Alpha1);
            Benutzen();
            Gehen(0, -4);
            HinstellenIn(g, "Flur");
            Assert.Equal(1, SpeechHost.Say("where are you"));
            Engine.Step(2);
            var si = Ich().GetComponent<SteuerungInventar>();
            Assert.Equal(Ich().GetComponent<Spieler>().Spielername + ": where are you", si.Ego_Radio.transform.GetChild(32).GetComponent<TextMeshPro>().text);
            Assert.True(si.Ego_Radio.GetComponent<ObjektFunktion>().RadioScreen.activeSelf);
            var stimme = Ich().transform.GetChild(10).GetComponent<AudioSource>();
            Assert.True(stimme.isPlaying);
            Assert.Same(Ich().transform.GetChild(10).GetChild(0).GetComponent<RadioExtern>().A_Ort[0], stimme.clip);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ExorzismusMitBuchInDerHandBringtGefangeneKreaturZumEnde()
    {
        using (Spielumgebung.Booten())
        {
            DataToSave.Save("XP", "300");   // level 3 unlocks the book in the shop
            Betreten(8, "Kreide", "ExoBuch");   // the nightmare walks into pentagrams and can be exorcised
            var g = Kreatur();
            Nehmen("Kreide", KeyCode.Alpha1);
            Nehmen("ExoBuch", KeyCode.Alpha2);
            Gehen(0, -6);
            Spielumgebung.Taste(KeyCode.Alpha1);
            Blicken(new Vector3(0, 0, -4));
            Benutzen();
            var penta = GameObject.Find("PentaKreide");
            Assert.NotNull(penta);
            Spielumgebung.Taste(KeyCode.Alpha2);
            g.transform.position = penta.transform.position;
            Engine.Step(3);
            Assert.True(g.ImPentaGefangen);
            foreach (var zeile in new[] { "exorcizamus te omnis immundus spiritus", "omnis satanica potestas omnis incursio", "omnis congregatio et secta diabolica", "amen" })
            {
                Assert.True(SpeechHost.Say(zeile) > 0);
                Engine.Step(2);
            }
            Assert.Equal(4, g.Exorzismus_Stufe);
            Assert.True(g.Zerstört);
            Assert.Equal("4", DataToSave.Load("Experte_Nachtmahr", "0"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ZimmerBetretenSetztRaumUndThermometerFolgtDenBeweisenDerKreatur()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6, "Thermo");   // the demon makes a room freezing once it shows evidence
            var g = Kreatur();
            var ich = Ich().GetComponent<Spieler>();
            Nehmen("Thermo", KeyCode.Alpha1);
            Benutzen();
            var thermo = ich.GetComponent<SteuerungInventar>().Ego_Thermo.GetComponent<ObjektFunktion>();
            HinstellenIn(g, "Küche");
            Blicken(new Vector3(0, 1.6f, 0));
            Input.HostKeyDown(KeyCode.W);
            Assert.True(Spielumgebung.Bis(() => ich.Raum == "Flur", 400));
            Input.HostKeyUp(KeyCode.W);
            Engine.Step(3);
            Assert.Same(GameObject.Find("ZimmerErkennung").transform.Find("Flur").gameObject, ich.ZimmerObj);
            Assert.Equal("Flur", thermo.Raum);
            Assert.InRange(Anzeige(thermo), 15, 17);
            while (!g.ZeigtBeweise) { SpeechHost.Say("hello"); Engine.Step(10); }
            HinstellenIn(g, "Küche");   // it may have wandered in meanwhile: it comes in again with its evidence
            HinstellenIn(g, "Flur");
            Engine.Step(3);
            Assert.True(ich.GeistInDeinemZimmer);
            Assert.InRange(Anzeige(thermo), -10, 4);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TuerGehtBeimZiehenAufUndKreaturSchliesstSieInDerJagd()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6);
            var g = Kreatur();
            var tür = GameObject.Find("Eingangstür").transform.Find("doorWing").GetComponent<door>();
            var zu = tür.transform.localRotation;
            // The locked decorative door only plays its locked sound.
            var deko = GameObject.Find("doorWingDeko");
            Gehen(deko.transform.position.x, deko.transform.position.z - 2);
            Klicken(deko);
            Assert.True(deko.transform.parent.GetComponent<AudioSource>().isPlaying);
            Gehen(0, -5);
            Gehen(0.3f, -7);   // behind the door (inside): pulling the mouse back opens it
            Ziehen(tür, -3);
            Assert.Equal(30f, tür.Winkel, 1);
            Assert.False(tür.CloseRot);
            Assert.NotEqual(zu, tür.transform.localRotation);
            while (!g.JagdModus) { SpeechHost.Say("hello"); Engine.Step(10); }
            Assert.True(Spielumgebung.Bis(() => tür.CloseRot, 100));
            Assert.Equal(zu, tür.transform.localRotation);
            Assert.True(tür.verschlossen);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SicherungAusMachtIhreLichterAusUndSchalterWirkungslos()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(8);   // the nightmare blows fuses, but has no power yet
            var schalter = GameObject.Find("Schalter_Flur").transform.Find("SchalterGeist").GetComponent<Lichtschalter>();
            var sicherung = GameObject.Find("Sicherung_Fuse").GetComponent<Sicherung>();
            var flur = GameObject.Find("ZimmerErkennung").transform.Find("Flur").GetComponent<Zimmer>();
            var hebel = GameObject.Find("SchalterGeistSicherung");
            Gehen(0, -5);
            Klicken(schalter.gameObject);
            Assert.True(schalter.Lichtan && schalter.Beleuchtung.activeSelf && flur.LichtImZimmerAn);
            Klicken(hebel);
            Assert.False(sicherung.SicherungAn);
            Assert.False(schalter.Lichtan || schalter.Beleuchtung.activeSelf || flur.LichtImZimmerAn);
            Klicken(schalter.gameObject);
            Assert.False(schalter.Lichtan || schalter.Beleuchtung.activeSelf);
            Klicken(hebel);   // back on: the light that was on comes back
            Assert.True(sicherung.SicherungAn);
            Assert.True(schalter.Lichtan && schalter.Beleuchtung.activeSelf);
            // Held by the fuse with power and the dice seeded to win, the creature puts it out, and it stays out.
            var g = Kreatur();
            g.Macht_Verwendbar = 100;
            Assert.True(Spielumgebung.Bis(() => { Random.InitState(3); Halten(g, 3, -7); return !sicherung.SicherungAn; }, 100));
            Assert.False(Spielumgebung.Bis(() => { Random.InitState(3); Halten(g, 3, -7); return sicherung.SicherungAn; }, 100));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KreuzWurfUndWandschriftDerKreaturMitIhrenCooldowns()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6);   // the demon turns crosses, throws things and writes on walls once it shows evidence
            var g = Kreatur();
            Gehen(0, -4);
            // Speaking without the radio angers it until it shows evidence; meanwhile it is kept away from the haunted objects.
            while (!g.ZeigtBeweise) { SpeechHost.Say("hello"); for (int i = 0; i < 10; i++) { Halten(g, 6, -6); Engine.Step(); } }
            var kreuz = Object.FindObjectOfType<Kruzefix>();
            var gedreht = kreuz.transform.localRotation * Quaternion.Euler(0, 0, 180);
            g.Macht_Verwendbar = 100;
            for (int i = 0; i < 10; i++) { Halten(g, -2, 4); Engine.Step(); }   // one tick near the crucifix
            Assert.True(kreuz.BereitsBenutzt);
            Assert.Equal(gedreht, kreuz.transform.localRotation);
            Assert.True(g.Macht_Verwendbar <= 100 - g.Macht_Preis_KreuzDrehen);   // paid from its power
            // Throwing and writing are a coin toss in Geist: the test plays the side where it does them, through the
            // objects its sensor finds.
            var wurf = Gefunden(g, 5, 3, "WurfGegenstand_Kugel").transform.parent.GetComponent<Gegenstand_Geist>();
            var liegt = wurf.transform.position;
            wurf.Geistwirft(g.transform.position);
            g.StartCoroutine(wurf.CoolDown());
            Engine.Step(60);
            Assert.False(wurf.verfügbar);
            Assert.Equal(liegt.y, wurf.transform.position.y, 3);
            Assert.InRange(Vector3.Distance(liegt, wurf.transform.position), 2, 3);
            var schrift = Gefunden(g, -7, 0, "Schrift").GetComponent<WandSchrift>();
            schrift.Wand_Text_1 = g.Wand_Texte_1[0]; schrift.Wand_Text_2 = g.Wand_Texte_2[0]; schrift.Spielername = "Anna";
            schrift.WriteText();
            Engine.Step();
            Assert.True(schrift.transform.parent.GetComponent<MeshRenderer>().enabled);
            Assert.Equal(g.Wand_Texte_1[0] + "\nAnna\n" + g.Wand_Texte_2[0], schrift.GetComponent<TextMeshPro>().text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void MikrofonLautstaerkeVergroessertDieGeraeuschkugelDieDieKreaturHoert()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6);
            var g = Kreatur();
            var laut = Ich().GetComponent<MicInput>().LautheitOBJ;
            Gehen(0, -4);
            Microphone.HostSamples(new float[256]);
            for (int i = 0; i < 3; i++) { Halten(g, 0, 8); Engine.Step(10); }   // 12 m away: out of sight and, silent, out of earshot
            Assert.Equal(0.1f, laut.transform.localScale.x, 3);
            Assert.Null(g.Ohren.GetNearest());
            Microphone.HostSamples(Enumerable.Repeat(0.1f, 256).ToArray());
            for (int i = 0; i < 3; i++) { Halten(g, 0, 8); Engine.Step(10); }
            Assert.Equal(10f, laut.transform.localScale.x, 3);
            Assert.Same(laut, g.Ohren.GetNearest());
            Assert.Same(laut, g.GehörterSpieler);
            Microphone.HostSamples(new float[256]);
            for (int i = 0; i < 6; i++) { Halten(g, 0, 8); Engine.Step(10); }   // a second later the sphere shrinks back
            Assert.Equal(0.1f, laut.transform.localScale.x, 3);
            Assert.Null(g.Ohren.GetNearest());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void FunkgeraetAntwortetNurImZimmerDerKreaturUndNieUeberEineLaufendeAntwort()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6, "Radio");
            var g = Kreatur();
            Nehmen("Radio", KeyCode.Alpha1);
            Benutzen();
            Gehen(0, -4);
            var stimme = Ich().transform.GetChild(10).GetComponent<AudioSource>();
            var antworten = Ich().transform.GetChild(10).GetChild(0).GetComponent<RadioExtern>();
            var anzeige = Ich().GetComponent<SteuerungInventar>().Ego_Radio.transform.GetChild(32).GetComponent<TextMeshPro>();
            HinstellenIn(g, "Küche");
            float aggro = g.AggroLevel;
            SpeechHost.Say("where are you");
            Engine.Step(2);
            Assert.EndsWith("where are you", anzeige.text);   // the question is shown, but no answer comes from another room
            Assert.False(stimme.isPlaying);
            Assert.True(g.AggroLevel < aggro + 1);   // and asking through the radio does not anger it
            HinstellenIn(g, "Flur");
            SpeechHost.Say("where are you");
            Engine.Step(2);
            Assert.Same(antworten.A_Ort[0], stimme.clip);
            SpeechHost.Say("how old are you");   // while the answer plays
            Engine.Step(2);
            Assert.Same(antworten.A_Ort[0], stimme.clip);
            Assert.True(Spielumgebung.Bis(() => !stimme.isPlaying, 200));
            HinstellenIn(g, "Flur");
            SpeechHost.Say("how old are you");
            Engine.Step(2);
            Assert.Same(antworten.A_Alter[0], stimme.clip);
            Assert.True(stimme.isPlaying);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ExorzismusZaehltNurZeilenDerReiheNachMitBuchInDerHandUndGefangenerKreatur()
    {
        using (Spielumgebung.Booten())
        {
            DataToSave.Save("XP", "300");
            Betreten(8, "Kreide", "ExoBuch");
            var g = Kreatur();
            Nehmen("Kreide", KeyCode.Alpha1);
            Nehmen("ExoBuch", KeyCode.Alpha2);
            Gehen(0, -6);
            Lesen("exorcizamus te omnis immundus spiritus");   // the creature walks free
            Assert.Equal(0, g.Exorzismus_Stufe);
            Assert.Equal(Color.red, Ich().GetComponent<SteuerungInventar>().Ego_Exobuch.GetComponent<ExoBuch>().Part1.GetComponent<TextMeshPro>().color);   // heard at the first hold
            Spielumgebung.Taste(KeyCode.Alpha1);
            Blicken(new Vector3(0, 0, -4));
            Benutzen();
            g.transform.position = GameObject.Find("PentaKreide").transform.position;
            Engine.Step(3);
            Assert.True(g.ImPentaGefangen);
            Lesen("exorcizamus te omnis immundus spiritus");   // the book is not in the hand
            Assert.Equal(0, g.Exorzismus_Stufe);
            Spielumgebung.Taste(KeyCode.Alpha2);
            Lesen("omnis satanica potestas omnis incursio");   // the second line first
            Lesen("amen");
            Assert.Equal(0, g.Exorzismus_Stufe);
            Lesen("exorcizamus te omnis immundus spiritus");
            Lesen("exorcizamus te omnis immundus spiritus");
            Lesen("amen");   // too early
            Assert.Equal(1, g.Exorzismus_Stufe);
            Assert.False(g.Zerstört);
            Assert.Equal("1", DataToSave.Load("Experte_Nachtmahr", "0"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SperreUndAbklingzeitVerhindernDasZweiteMal()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(6);
            var g = Kreatur();
            var tür = GameObject.Find("Eingangstür").transform.Find("doorWing").GetComponent<door>();
            Gehen(0, -4);
            while (!g.ZeigtBeweise) { SpeechHost.Say("hello"); for (int i = 0; i < 10; i++) { Halten(g, 6, -6); Engine.Step(); } }
            var kreuz = Object.FindObjectOfType<Kruzefix>();
            g.Macht_Verwendbar = 100;
            for (int i = 0; i < 10; i++) { Halten(g, -2, 4); Engine.Step(); }
            var gedreht = kreuz.transform.localRotation;
            var wurf = Gefunden(g, 5, 3, "WurfGegenstand_Kugel").transform.parent.GetComponent<Gegenstand_Geist>();
            wurf.Geistwirft(g.transform.position);
            g.StartCoroutine(wurf.CoolDown());
            Engine.Step(60);
            var liegt = wurf.transform.position;
            g.Macht_Verwendbar = 100;
            for (int i = 0; i < 200; i++) { Halten(g, liegt.x - 2, liegt.z); Engine.Step(); }   // twenty ticks beside it while it cools down
            Assert.Equal(liegt, wurf.transform.position);
            for (int i = 0; i < 50; i++) { Halten(g, -2, 4); Engine.Step(); }   // the crucifix turns once only
            Assert.Equal(gedreht, kreuz.transform.localRotation);

            Gehen(0.3f, -7);
            while (!g.JagdModus) { SpeechHost.Say("hello"); Engine.Step(10); }
            Engine.Step(5);
            Assert.True(tür.verschlossen);
            Ziehen(tür, -3);   // the hunt locked the entrance: it stays shut
            Assert.Equal(0f, tür.Winkel);
            Assert.True(tür.CloseRot);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    static string Szene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    static GameObject Ich() => Spielumgebung.Ich();
    static Geist Kreatur() => GameObject.FindWithTag("Geist")?.GetComponent<Geist>();
    static string GeistRaum() => GameObject.Find("ZimmerErkennung").GetComponent<AlleZimmer>().GeistImZimmer;

    /// <summary>Skips the tutorial, buys the items in the shop, picks creature typ in the newspaper and starts the mission
    /// in Haus1 with the newspaper's start button; returns once the player and the creature are in the house.</summary>
    static void Betreten(int typ, params string[] kaufen)
    {
        Engine.Step(60);
        Spielumgebung.Taste(KeyCode.Delete);
        if (kaufen.Length > 0)
        {
            Klicken(GameObject.Find("Heft"));
            foreach (var e in kaufen) GameObject.Find("Kaufen").transform.Find("KaufenUI/" + e + "/KaufenKnopf").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Spielumgebung.Taste(KeyCode.Escape);
        }
        var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        z.AusgewählterTyp = typ;
        z.AusgewähltesLVL = "Haus1";
        z.AusgewählesOverlay = new GameObject("Auswahl");   // as the tutorial does: a pick that the house's loading clears
        z.DiffAuswahl.GetComponent<ZeitungLevelDiff>().SchwierigkeitWählen(2);
        z.GogogoOV.GetComponent<ZeitungLevelLos>().StarteLVL();
        Assert.True(Spielumgebung.Bis(() => Szene() == "Haus1" && Kreatur() != null && Ich() != null, 1500));
        Engine.Step(10);
    }

    /// <summary>Turns the player's view onto a point with the mouse (0.1 degree per unit).</summary>
    static void Blicken(Vector3 ziel) => Spielumgebung.Blicken(ziel);

    /// <summary>Looks at ziel and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);

    /// <summary>The right button: uses the held item.</summary>
    static void Benutzen() { Input.HostMouseButton(1, true); Engine.Step(); Input.HostMouseButton(1, false); Engine.Step(); }

    /// <summary>Takes the shown trunk item of that name and holds it with the number key of its slot.</summary>
    static void Nehmen(string name, KeyCode slot)
    {
        Klicken(Object.FindObjectsOfType<Transform>().Where(t => t.name == name).OrderBy(t => Vector3.Distance(t.position, Ich().transform.position)).First().gameObject);
        Spielumgebung.Taste(slot);
    }

    /// <summary>Grabs the door wing with the left button, moves the mouse up (+) or down (-) and lets go.</summary>
    static void Ziehen(door tür, float ruck)
    {
        Blicken(tür.transform.position);
        Input.HostMouseButton(0, true); Engine.Step(2);
        Input.HostMouseDelta(new Vector2(0, ruck * 10)); Engine.Step();
        Input.HostMouseButton(0, false); Engine.Step(2);
    }

    /// <summary>Keeps the creature standing at a spot of the floor (it would walk on to its next target).</summary>
    static void Halten(Geist g, float x, float z) => g.transform.position = new Vector3(x, 0, z);

    /// <summary>The haunted object of that name that the creature's sensor detects at a spot (between two of its ticks).</summary>
    static GameObject Gefunden(Geist g, float x, float z, string name)
    {
        while (Time.frameCount % 10 > 7) Engine.Step();
        Halten(g, x, z);
        Engine.Step();
        return g.sensor.GetDetectedByName(name).Single();
    }

    /// <summary>Reads a line of the exorcism aloud.</summary>
    static void Lesen(string zeile) { SpeechHost.Say(zeile); Engine.Step(2); }

    /// <summary>The thermometer's reading on its display.</summary>
    static int Anzeige(ObjektFunktion thermo) => int.Parse(thermo.transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text);

    /// <summary>Puts the player at a spot of the floor (room triggers fire as it lands there).</summary>
    static void Gehen(float x, float z) { Ich().transform.position = new Vector3(x, 0, z); Engine.Step(12); }

    /// <summary>Takes the creature out of the house for a frame (a room notices only who walks in), then puts it into the
    /// middle of a room.</summary>
    static void HinstellenIn(Geist g, string raum)
    {
        var r = GameObject.Find("ZimmerErkennung").transform.Find(raum).position;
        Halten(g, 0, 40);
        Engine.Step();
        Halten(g, r.x, r.z);
        Engine.Step(2);
        Assert.Equal(raum, GeistRaum());
    }
}
