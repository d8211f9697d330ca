using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The newspaper's missions, the loading screen, the creature with its graves and notes, the journal's
/// evidence, banishing at the grave, the summary with pay, the artefacts.</summary>
public class ZeitungTests
{
    [Fact]
    public void ZeitungFuelltArtikelMitKreaturenUndHaeusern()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            Klicken(Nächstes("SP"));
            var z = Zeitung();
            Assert.True(z.LevelAuswahlBuchChild.activeInHierarchy);
            Assert.True(Spielumgebung.Bis(() => z.ArtikelAussehenDurchgeführt, 600));
            Engine.Step(2);
            var artikel = Object.FindObjectsOfType<ZeitungArtikel>();
            var missionen = artikel.Where(a => a.Typ != 0).ToArray();
            Assert.InRange(missionen.Length, 1, z.Anzahl_Start_Monster);
            // The creatures' headlines: the general ones plus those only some have (the demon's and the djinn's cover them).
            var kreaturÜberschriften = z.Überschrift_Generisch.Concat(z.Überschrift_Dämon).Concat(z.Überschrift_Dschinn);
            foreach (var a in missionen)
            {
                Assert.Contains(a.Typ, z.AlleTypen);
                Assert.Contains(a.LevelName, z.Level);
                Assert.Equal(z.LevelLadeBildschirm[a.LevelName], a.Ort_Text.text);
                Assert.Contains(a.Überschrift_Text.text, kreaturÜberschriften);
            }
            // Plain news: no house, each headline only once in the paper.
            var nachrichten = artikel.Where(a => a.Typ == 0).ToArray();
            Assert.All(nachrichten, a => Assert.Equal("", a.Ort_Text.text));
            Assert.All(nachrichten, a => Assert.Contains(a.Überschrift_Text.text, z.Überschrift_None));
            Assert.Equal(nachrichten.Length, nachrichten.Select(a => a.Überschrift_Text.text).Distinct().Count());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GewaehlteMissionLaedtUeberLadebildschirmInsHausMitKreaturGrabUndZettel()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            Klicken(Nächstes("SP"));
            var z = Zeitung();
            ZeitungArtikel artikel = null;
            Assert.True(Spielumgebung.Bis(() => (artikel = Object.FindObjectsOfType<ZeitungArtikel>().FirstOrDefault(a => a.Typ != 0)) != null, 600));
            string hausName = artikel.LevelName;   // whatever house the paper drew: each one is built
            int typ = artikel.Typ;
            Knopf(artikel.name + "_OL");
            Assert.True(GameObject.Find(artikel.name + "_OL").transform.Find("Kreis").gameObject.activeSelf);
            Knopf("Hunter");
            Knopf("GogogoOV");
            Assert.True(Spielumgebung.Bis(() => Szene() == "Loading", 100));
            var haus = GameObject.Find("Einblendungen").transform.GetChild(1);
            var titel = haus.GetChild(0).GetComponent<TextMeshPro>();
            var text = haus.GetChild(1).GetChild(0).GetComponent<Text>();
            var tipp = GameObject.Find("TippText").GetComponent<Text>();
            Assert.True(Spielumgebung.Bis(() => Szene() == hausName, 300));
            Assert.Equal(z.LevelLadeBildschirm[hausName], titel.text);
            Assert.Equal(z.LevelLadeBildschirmBeschreibung[hausName], text.text);
            Assert.Contains(tipp.text, z.LadeTipps);

            var creator = Object.FindObjectOfType<GeistCreator>();
            Assert.True(Spielumgebung.Bis(() => GameObject.FindWithTag("Geist") != null, 300));
            Engine.Step(5);
            var geist = GameObject.FindWithTag("Geist").GetComponentInParent<Geist>();
            Assert.Equal(typ, creator.Typ);
            Assert.Equal(2, geist.Schwierigkeitsgrad);
            Assert.Equal(fortschritt.Kreatur_Int_To_String(typ), geist.Geist_Typ);
            string name = geist.Vorname + " " + geist.Nachname;
            Assert.Equal(creator.RichtigerVorname + " " + creator.RichtigerNachname, name);
            Assert.Single(GameObject.FindGameObjectsWithTag("Grab"), g => g.GetComponent<Grab>().NamensSchild.text == name);
            Assert.Contains(Object.FindObjectsOfType<Zettel>(), n => !n.Fake && n.Text_Hinten.text.EndsWith(name));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GrabAusgrabenSalzenBenzinUndFeuerBannenDieKreatur()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var inventar = Werkzeug("Schaufel", "Salz", "Benzin", "FZ");
            var geist = HausStarten(9);   // the poltergeist: its grave must be salted
            var grab = GameObject.FindGameObjectsWithTag("Grab").Select(g => g.GetComponent<Grab>()).Single(g => g.Vorname == geist.Vorname && g.Nachname == geist.Nachname);
            var p = grab.transform.position;
            Gehen(p.x, p.z - 3);
            Benutzen(inventar, "Schaufel", Erde(p));
            Benutzen(inventar, "Schaufel", Erde(p));
            Assert.Equal(2, grab.Stufe);
            Benutzen(inventar, "Salz", p + Vector3.up * 0.45f);
            Assert.True(grab.SalzDrauf);
            Benutzen(inventar, "Benzin", p + Vector3.up * 0.45f);
            Assert.Equal(3, grab.Stufe);
            Assert.True(grab.Feuer.activeSelf);
            Anzünden(inventar, p);
            Assert.True(grab.Feuer.GetComponent<SchaufelZiel>().Angezündet);
            Assert.True(geist.Zerstört);
            Assert.True(GameObject.Find("Fortschritt").GetComponent<fortschritt>().GeistBesiegt);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void JournalBeweiseFilternKreaturenUndDieWahlBleibt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            HausStarten(9);
            var buch = Object.FindObjectOfType<BuchNotizen>();
            var auswahl = buch.AuswahlGeist.GetComponent<Dropdown>();
            Assert.True(Spielumgebung.Bis(() => buch.AlleKreaturen.Count == 19 && auswahl.options.Count > 1, 600));
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            Blättern(10);
            // Fingerprints found: the ghost, the djinn and the others without them drop out; EMF ruled out (second click)
            // removes those that need it.
            Knopf("Toggle_Fingerprint");
            Assert.DoesNotContain("Ghost", Optionen(auswahl));
            Assert.Contains("Poltergeist", Optionen(auswahl));
            Knopf("Toggle_EMF"); Knopf("Toggle_EMF");
            Assert.Equal(new[] { "not selected", "Shojo", "Baba Yaga", "Drak", "Shapeshifter", "Ghoul" }, Optionen(auswahl));
            auswahl.value = 3;
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            Assert.Equal("Drak", Optionen(auswahl)[auswahl.value]);
            // The evidence page shows the pick, copied from the dropdown's caption.
            Assert.Equal("Drak", buch.BeweiseObj.GetComponent<Beweise>().AuswahlAufSeite.GetComponent<Text>().text);
            var f = GameObject.Find("Fortschritt").GetComponent<fortschritt>();
            Assert.Equal((24, true, false), (f.Spieler_Typ_Int, f.Spieler_Fingerprint, f.Spieler_EMF));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ZurueckImMenueZeigtFazitUndZahltGeldUndXpAus()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            var geist = HausStarten(9, 2);
            string name = geist.Vorname + " " + geist.Nachname;
            geist.Angezündet();   // what the lit grave calls (see the grave test)
            Zurück();
            var fazit = Object.FindObjectOfType<Fazit>();
            Assert.True(fazit.transform.GetChild(0).gameObject.activeSelf);
            // 150 for banishing at the hunter level; of the evidence left open, only what the poltergeist lacks pays
            // (temperature and frost).
            Assert.Equal(("700", "890", "150"), (fazit.Ref_AlterKontostand.text, fazit.Ref_NeuerKontostand.text, fazit.Ref_GeistErledigt.text));
            Assert.Equal(("0", "20"), (fazit.Ref_EMF.text, fazit.Ref_Temp.text));
            Assert.Equal((name, "Poltergeist", "Hunter"), (fazit.Ref_Geist_Name.text, fazit.Ref_Geist_Typ.text, fazit.Ref_Geist_Schwierigkeit.text));
            Assert.Equal(890, Ich().GetComponent<Spieler>().Kontostand);
            // 20 XP for the hunter level, 50 for the first mission, 30 for a banished poltergeist.
            Assert.Equal(("890", "100", "1"), (DataToSave.Load("Geld", ""), DataToSave.Load("XP", ""), DataToSave.Load("Kill_Poltergeist", "")));
            Spielumgebung.Neustart();
            Engine.Step(10);
            Assert.Equal(890, Ich().GetComponent<Spieler>().Kontostand);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void OhneUebersetzteNamenZahltDasFazitDennoch()
    {
        // Without the web no translation arrives, so the journal never builds its creature names.
        using (Spielumgebung.Booten(web: false))
        {
            Engine.Step(10);
            HausStarten(9, 2).Angezündet();
            Zurück();
            var fazit = Object.FindObjectOfType<Fazit>();
            Assert.Equal(("700", "890"), (fazit.Ref_AlterKontostand.text, fazit.Ref_NeuerKontostand.text));
            Assert.Equal("890", DataToSave.Load("Geld", ""));
            Assert.DoesNotContain(Engine.Exceptions, e => e is System.Collections.Generic.KeyNotFoundException);
        }
    }

    [Fact]
    public void GefundenesArtefaktZaehltZurBezahlung()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            var geist = HausStarten(1);
            var artefakte = Object.FindObjectOfType<Artefakte>();
            Assert.Equal(3, geist.Artefakte_aktiv);   // the three placed artefacts count from the start
            var artefakt = artefakte.Gewählter_artefakt_0_Obj;
            var p = artefakt.transform.position;
            Gehen(p.x, p.z - 2);
            Klicken(artefakt);
            Engine.Step(5);
            Assert.True(artefakt == null);
            var f = GameObject.Find("Fortschritt").GetComponent<fortschritt>();
            Assert.Equal(1, f.Artefakte);
            Assert.Equal(2, geist.Artefakte_aktiv);
            // Without a banishing the creature must be named right, or the pay is void; the ghost lacks three evidence.
            Kreaturwahl("Ghost");
            int lohn = f.KorrekterGeist + 3 * f.GeldBeweis;
            Zurück();
            Assert.Equal("15", Object.FindObjectOfType<Fazit>().Ref_Geist_ArtefakteGefunden.text);
            Assert.Equal((700 + lohn + 15).ToString(), DataToSave.Load("Geld", ""));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void FalschesGrabUndFalscheReihenfolgeBannenNicht()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var inventar = Werkzeug("Schaufel", "Salz", "Benzin", "FZ");
            var geist = HausStarten(9);
            var gräber = GameObject.FindGameObjectsWithTag("Grab").Select(g => g.GetComponent<Grab>()).ToArray();
            var grab = gräber.First(g => g.Vorname != geist.Vorname);
            var p = grab.transform.position;
            Gehen(p.x, p.z - 3);
            // Petrol and salt on a closed grave are refused and not used up.
            Benutzen(inventar, "Benzin", p + Vector3.up * 0.45f);
            Benutzen(inventar, "Salz", p + Vector3.up * 0.45f);
            Assert.Equal((0, false, false), (grab.Stufe, grab.BenzinDrauf, grab.SalzDrauf));
            Assert.Equal((1, 3), (inventar.Ego_Benzin.GetComponent<ObjektFunktion>().Munition, inventar.Ego_Salz.GetComponent<ObjektFunktion>().Munition));
            // Digging stops at an open grave.
            for (int i = 0; i < 3; i++) Benutzen(inventar, "Schaufel", Erde(p));
            Assert.Equal(2, grab.Stufe);
            // Fully prepared and lit, but not the creature's grave: it burns, the creature stays.
            Benutzen(inventar, "Salz", p + Vector3.up * 0.45f);
            Benutzen(inventar, "Benzin", p + Vector3.up * 0.45f);
            Anzünden(inventar, p);
            Assert.True(grab.Feuer.GetComponent<SchaufelZiel>().Angezündet);
            Assert.False(geist.Zerstört);
            Assert.False(GameObject.Find("Fortschritt").GetComponent<fortschritt>().GeistBesiegt);
            Assert.All(gräber.Where(g => g != grab), g => Assert.Equal(0, g.Stufe));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void FalscheKreaturOhneBannenZahltNichtsAuchKeinArtefakt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            HausStarten(1);
            var artefakt = Object.FindObjectOfType<Artefakte>().Gewählter_artefakt_0_Obj;
            Gehen(artefakt.transform.position.x, artefakt.transform.position.z - 2);
            Klicken(artefakt);
            Engine.Step(5);
            Assert.Equal(1, GameObject.Find("Fortschritt").GetComponent<fortschritt>().Artefakte);
            Kreaturwahl("Demon");
            Zurück();
            var fazit = Object.FindObjectOfType<Fazit>();
            Assert.Equal(("0", "0", "700"), (fazit.Ref_Typ.text, fazit.Ref_GeistErledigt.text, fazit.Ref_NeuerKontostand.text));
            Assert.Equal(("700", "0"), (DataToSave.Load("Geld", ""), DataToSave.Load("XP", "")));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ZeitungStartetNurEineGewaehlteMission()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            Klicken(Nächstes("SP"));
            var z = Zeitung();
            Assert.True(Spielumgebung.Bis(() => z.ArtikelAussehenDurchgeführt, 600));
            // Nothing picked: the start button does nothing. Plain news is no mission and cannot be picked.
            Knopf("GogogoOV");
            var nachricht = Object.FindObjectsOfType<ZeitungArtikel>().First(a => a.Typ == 0);
            Knopf(nachricht.name + "_OL");
            Assert.False(GameObject.Find(nachricht.name + "_OL").transform.Find("Kreis").gameObject.activeSelf);
            Assert.Null(z.AusgewählesOverlay);
            Knopf("GogogoOV");
            Engine.Step(60);
            Assert.Equal("MainMenu", Szene());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Theory]
    [InlineData(22, 0)]
    [InlineData(8, 1)]
    public void KreaturMitFestemGeschlechtTraegtOnlineDenNamenIhresGrabes(int typ, int geschlecht)
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            Klicken(Nächstes("Join"));
            Assert.True(Spielumgebung.Bis(() => !PhotonNetwork.OfflineMode && PhotonNetwork.InRoom, 300));
            Engine.Step(30);
            // A roll of the other gender, as picking an article rolls again.
            var creator = Object.FindObjectOfType<GeistCreator>();
            for (int seed = 1; creator.ZufallGeschlecht == geschlecht; seed++)
            {
                Random.InitState(seed);
                creator.SucheExtern();
            }
            // The Baba Yaga is always female and the Nachtmahr always male: the spawn sends the gender once more,
            // and the names must be drawn for it.
            var geist = HausStarten(typ);
            Engine.Step(60);
            Assert.Equal(geschlecht == 0 ? "w" : "m", geist.Geschlecht);
            Assert.Contains(geist.Vorname, geschlecht == 0 ? creator.W_Vornamen_Liste_Original : creator.M_Vornamen_Liste_Original);
            Assert.Contains(GameObject.FindGameObjectsWithTag("Grab"), g => g.GetComponent<Grab>().Vorname == geist.Vorname && g.GetComponent<Grab>().Nachname == geist.Nachname);
            Assert.Equal(geist.Vorname, GameObject.Find("AlleZettel").GetComponent<ZettelMaster>().Vorname);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    static string Szene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    static ZeitungLevelAuswahl Zeitung() => GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();

    /// <summary>The local player.</summary>
    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>Of the objects named name, the one nearest to the player.</summary>
    static GameObject Nächstes(string name) => Spielumgebung.Nächstes(name);

    /// <summary>Puts the player at a spot of the floor (a trigger by moving the transform).</summary>
    static void Gehen(float x, float z)
    {
        Ich().transform.position = new Vector3(x, 0, z);
        Engine.Step(2);
    }

    /// <summary>Buys the tools in the shop on "Heft" and takes them out of the trunk; returns the player's inventory.</summary>
    static SteuerungInventar Werkzeug(params string[] einträge)
    {
        Klicken(GameObject.Find("Heft"));
        foreach (var e in einträge) Knopf("KaufenKnopf", e);
        Spielumgebung.Taste(KeyCode.Escape);
        var kofferraum = GameObject.Find("AutoInventar");
        foreach (var e in einträge)
            Klicken(kofferraum.GetComponentsInChildren<Transform>().First(t => t.name == (e == "FZ" ? "Feuerzeug" : e)).gameObject);
        var inventar = Ich().GetComponent<SteuerungInventar>();
        Assert.Equal(einträge, inventar.Inventar);
        return inventar;
    }

    /// <summary>Starts Haus1 with a creature of that type the way the newspaper's start button does, and waits for the creature.</summary>
    static Geist HausStarten(int typ, int schwierigkeit = 1)
    {
        Spielumgebung.AmSpawn();
        var z = Zeitung();
        z.AusgewählterTyp = typ;
        z.AusgewähltesLVL = "Haus1";
        Object.FindObjectOfType<GeistCreator>().SchwierigkeitsGrad = schwierigkeit;
        z.ZurückZumHM_FKT(false);
        z.LoadLadeScreen();
        Assert.True(Spielumgebung.Bis(() => Szene() == "Haus1" && GameObject.FindWithTag("Geist") != null, 600));
        Engine.Step(20);
        return GameObject.FindWithTag("Geist").GetComponentInParent<Geist>();
    }

    /// <summary>Picks the creature in the journal's list once the list is built.</summary>
    static void Kreaturwahl(string kreatur)
    {
        var buch = Object.FindObjectOfType<BuchNotizen>();
        var auswahl = buch.AuswahlGeist.GetComponent<Dropdown>();
        Assert.True(Spielumgebung.Bis(() => buch.AlleKreaturen.Count == 19 && auswahl.options.Count > 1, 600));
        auswahl.value = System.Array.IndexOf(Optionen(auswahl), kreatur);
    }

    /// <summary>Ends the mission at the car's driver's window and waits for the summary in the menu.</summary>
    static void Zurück()
    {
        // The progress reads the creature's true evidence two seconds after it knows the creature.
        var f = GameObject.Find("Fortschritt").GetComponent<fortschritt>();
        Assert.True(Spielumgebung.Bis(() => f.GeistScan, 300));
        Engine.Step(110);
        Gehen(0, -15);
        Klicken(Nächstes("SP"));
        Assert.True(Spielumgebung.Bis(() => Szene() == "MainMenuAfterStart", 1500));
        Assert.True(Spielumgebung.Bis(() => GameObject.Find("Fortschritt") == null, 100));
    }

    /// <summary>Takes the tool into the hand with its number key, aims at the point and uses it (the use key, right mouse button).</summary>
    static void Benutzen(SteuerungInventar inventar, string werkzeug, Vector3 punkt)
    {
        Spielumgebung.Taste(KeyCode.Alpha1 + inventar.Inventar.IndexOf(werkzeug));
        Zielen(punkt);
        Spielumgebung.Taste(Steuerung.GM.UseObject);
        Engine.Step(3);
    }

    /// <summary>The middle of a grave's earth, where the shovel is aimed from 3 m before the grave.</summary>
    static Vector3 Erde(Vector3 grab) => new Vector3(grab.x, 0.15f, grab.z);

    /// <summary>Lights the lighter in hand and drops it into the grave from its edge.</summary>
    static void Anzünden(SteuerungInventar inventar, Vector3 grab)
    {
        Gehen(grab.x, grab.z - 1.2f);
        Benutzen(inventar, "FZ", grab + Vector3.up * 0.45f);
        Spielumgebung.Taste(Steuerung.GM.DropObject);
        Engine.Step(5);
    }

    /// <summary>Clicks a shown UI button found by name (and its parent's name).</summary>
    static void Knopf(string name, string eltern = null)
    {
        var k = Object.FindObjectsOfType<Button>().Single(b => b.name == name && (eltern == null || b.transform.parent.name == eltern));
        Assert.True(k.gameObject.activeInHierarchy, name + " is not shown");
        k.onClick.Invoke();
    }

    static string[] Optionen(Dropdown d) => d.options.Select(o => o.text).ToArray();

    /// <summary>Turns the journal's pages forward.</summary>
    static void Blättern(int mal)
    {
        for (int i = 0; i < mal; i++) Knopf("Weiter");
        Engine.Step(2);
    }

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);

    /// <summary>Turns the player's view onto a point with the mouse and puts the mouse on it.</summary>
    static void Zielen(Vector3 punkt) => Spielumgebung.Blicken(punkt);
}
