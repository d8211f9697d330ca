using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The player and the inventory: walking, looking, the wheel, journal, cursor, hover, death, fear, money, items.</summary>
public class SpielerTests
{
    [Fact]
    public void GehenUndRennenMitDenBelegtenTastenAufDemBoden()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var ich = Ich();
            float gehen = Strecke(ich);
            Assert.False(ich.GetComponent<movementplayer>().Laufen);
            Input.HostKeyDown(Steuerung.GM.Run);
            float rennen = Strecke(ich);
            Input.HostKeyUp(Steuerung.GM.Run);
            // The run key raises the speed from 2 to 2.5 for the key and the axis movement alike; the floor holds the player.
            Assert.True(gehen > 2f);
            Assert.InRange(rennen / gehen, 1.23f, 1.27f);
            Assert.Equal(0f, ich.transform.position.y, 3);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void MausblickDrehtSpielerUndKameraJournalTasteUndMauszeiger()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var ich = Ich();
            var blick = ich.GetComponentInChildren<Mausblick>();
            var st = ich.GetComponent<Steuerrung>();
            float gier = ich.transform.eulerAngles.y;
            // 0.1 degree per unit of mouse movement at the default sensitivity: yaw turns the body, pitch the camera.
            Input.HostMouseDelta(new Vector2(300, 100));
            Engine.Step(2);
            Assert.Equal(30f, Mathf.DeltaAngle(gier, ich.transform.eulerAngles.y), 2);
            Assert.Equal(-10f, blick.xRotation, 2);
            Assert.False(Cursor.visible);
            // The journal key opens the book with its background and shows the cursor; the view stays still meanwhile.
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            var buch = GameObject.Find("Buch").transform.GetChild(0).gameObject;
            Assert.True(buch.activeSelf && st.JournalBG.activeSelf && Cursor.visible);
            Input.HostMouseDelta(new Vector2(300, 100));
            Engine.Step(2);
            Assert.Equal(30f, Mathf.DeltaAngle(gier, ich.transform.eulerAngles.y), 2);
            Spielumgebung.Taste(Steuerung.GM.JournalOpen);
            Assert.False(buch.activeSelf || st.JournalBG.activeSelf || Cursor.visible);
            // Tab locks the cursor, then toggles between confined and locked.
            foreach (var lage in new[] { CursorLockMode.Locked, CursorLockMode.Confined, CursorLockMode.Locked })
            {
                Spielumgebung.Taste(KeyCode.Tab);
                Assert.Equal(lage, Cursor.lockState);
            }
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TanzradNurSolangeGehaltenUndSeinTanzStartet()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var ich = Ich();
            var rad = ich.GetComponent<Steuerrung>().Interaktionsmenu;
            Input.HostKeyDown(Steuerung.GM.Dance);
            Engine.Step(2);
            Assert.True(rad.activeSelf);
            Knopf("Tanz_3");
            var anim = ich.GetComponent<movementplayer>().Anim;
            Assert.True(anim.GetBool("Inter_3"));
            Input.HostKeyUp(Steuerung.GM.Dance);
            Engine.Step(2);
            Assert.False(rad.activeSelf);
            // The next dance replaces the pending one.
            Input.HostKeyDown(Steuerung.GM.Dance);
            Engine.Step(2);
            Knopf("Tanz_5");
            Assert.True(anim.GetBool("Inter_5") && !anim.GetBool("Inter_3"));
            Input.HostKeyUp(Steuerung.GM.Dance);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GeldFallenLassenAufhebenUndZuschussWennPleite()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var ich = Ich().GetComponent<Spieler>();
            // 100 a press from the 700 at the start; at 0 the menu tops the account up to 150, once.
            for (int i = 0; i < 7; i++) Spielumgebung.Taste(Steuerung.GM.DropCash);
            var bündel = GameObject.FindGameObjectsWithTag("Drop").Where(d => d.name == "GeldDrop").ToArray();
            Assert.Equal(7, bündel.Length);
            Assert.All(bündel, b => Assert.Equal(100, b.GetComponent<Drop>().Munition));
            Assert.Equal(150, ich.Kontostand);
            Spielumgebung.Taste(Steuerung.GM.DropCash);
            Assert.Equal(50, ich.Kontostand);
            // A click on a bundle at one's feet brings its money back.
            Klicken(bündel[0]);
            Engine.Step(3);
            Assert.Equal(150, ich.Kontostand);
            Assert.Equal(7, GameObject.FindGameObjectsWithTag("Drop").Count(d => d.name == "GeldDrop"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GegenstaendeAufnehmenWaehlenFallenLassenUndLampeLinks()
    {
        using (Spielumgebung.Booten())
        {
            Besitzen("TL", "EMF", "Schaufel");   // the EMF meter's compartment lies in front of the shovel's
            var si = Ich().GetComponent<SteuerungInventar>();
            foreach (var n in new[] { "Taschenlampe", "Schaufel" })
                Klicken(ImKofferraum(n));
            Assert.Equal(new[] { "Taschenlampe", "Schaufel" }, si.Inventar);
            Assert.Equal(0, si.Aktiver_Inventarslot);
            // Hands free: the flashlight key puts the lamp into the left hand; the shovel goes into the right one beside it.
            Spielumgebung.Taste(Steuerung.GM.Flashlight);
            Assert.True(si.TL_InHand_Links && si.TL_links.activeSelf);
            Spielumgebung.Taste(KeyCode.Alpha2);
            Assert.True(si.InHand_Schaufel && si.Ego_Schaufel.activeSelf && si.TL_InHand_Links);
            // The wheel: down to slot 1 (the lamp into the main hand, out of the left one), up to slot 2 again.
            Input.HostScroll(-1); Engine.Step(2);
            Assert.Equal(1, si.Aktiver_Inventarslot);
            Assert.True(si.InHand_TL && si.Ego_Taschenlampe.activeSelf && !si.Ego_Schaufel.activeSelf && !si.TL_InHand_Links);
            Input.HostScroll(1); Engine.Step(2);
            Assert.Equal(2, si.Aktiver_Inventarslot);
            // The drop key lays the held shovel down; a click picks it up again.
            Spielumgebung.Taste(Steuerung.GM.DropObject);
            Assert.Equal(new[] { "Taschenlampe" }, si.Inventar);
            var drop = GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == "Schaufel");
            Klicken(drop);
            Engine.Step(3);
            Assert.Equal(new[] { "Taschenlampe", "Schaufel" }, si.Inventar);
            Assert.True(drop == null);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void HoverZeigtSymboleUndUebersetzteSchriftImHaus()
    {
        using (var web = Spielumgebung.Booten())
        {
            Engine.Step(30);
            GameObject.Find("Spracheinstellungen").GetComponent<spracheinstellungen>().SpracheWählen("Deutsch");
            web.SeedTranslation(Object.FindObjectOfType<deepl_integration>().Codiert("flashlight"), "DE", "Taschenlampe");
            Mission("TL");
            Assert.True(Spielumgebung.WebFertig());
            var hv = Ich().GetComponent<HoverTextSchrift>();
            // An item in the trunk: the hand and its label in the chosen language.
            Zielen(ImKofferraum("Taschenlampe"));
            Assert.True(Spielumgebung.Bis(() => hv.AktuellerText != null, 30));
            Assert.Equal("Taschenlampe", hv.AktuellerText.GetComponent<TMPro.TextMeshPro>().text);
            Assert.True(hv.HandHover.activeSelf);
            var schrift = hv.AktuellerText;
            Input.HostMouseDelta(new Vector2(0, 900));   // up into the empty sky: the label goes within its time
            Engine.Step(40);
            Assert.True(schrift == null);
            // The door (not held), a light switch and the drawer, each from a step away.
            Stehen(0, -10);
            Zielen(GameObject.Find("Eingangstür").transform.Find("doorWing").gameObject);
            Engine.Step(6);
            Assert.True(hv.TürHover.activeSelf && hv.TürUnusedHover.activeSelf && !hv.HandHover.activeSelf);
            Assert.True(hv.AktuellerText == null);
            Stehen(0, -6);
            Zielen(GameObject.Find("Schalter_Flur").transform.Find("SchalterGeist").gameObject);
            Engine.Step(6);
            Assert.True(hv.SchalterHover.activeSelf && !hv.TürHover.activeSelf);
            Stehen(-7, -6);
            var schublade = GameObject.Find("Schublade");
            Zielen(schublade);
            Engine.Step(6);
            Assert.True(hv.SchubladeHover.activeSelf && schublade.GetComponent<Schublade>().MausDrüber);
            Input.HostMouseDelta(new Vector2(0, 900));   // up into the empty sky: no symbol
            Engine.Step(6);
            Assert.False(hv.SchubladeHover.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void HoverEinstellungenSchaltenSchriftUndSymboleAb()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            DataToSave.Save("Hover_Text", "0");
            DataToSave.Save("Hover_Symbol", "0");
            Besitzen("TL");
            var hv = Ich().GetComponent<HoverTextSchrift>();
            Assert.False(hv.Hover_Text_Aktiviert || hv.Hover_Symbole_Aktiviert);
            Zielen(ImKofferraum("Taschenlampe"));
            Engine.Step(30);
            Assert.True(hv.AngesehenesObj != null && hv.AngesehenesObj.name == "Taschenlampe");
            Assert.True(hv.AktuellerText == null && !hv.HandHover.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SchadenTodKoerperGegenstaendeAmFreienPlatzJagdEndeUndWiederbelebung()
    {
        using (Spielumgebung.Booten())
        {
            Mission("TL");
            var ich = Ich().GetComponent<Spieler>();
            var si = ich.GetComponent<SteuerungInventar>();
            Klicken(ImKofferraum("Taschenlampe"));
            Assert.Equal(new[] { "Taschenlampe" }, si.Inventar);
            // In the hall the creature is provoked until it hunts.
            Stehen(0, -4);
            var g = GameObject.FindWithTag("Geist").GetComponent<Geist>();
            Assert.True(Spielumgebung.Bis(() => { g.GeistAggroSteigerungRadio(50); return g.JagdModus; }, 200));
            // At the floor's east edge facing it: the front drop spot has no ground below, so the back one is taken.
            Stehen(19.5f, 0);
            ich.transform.rotation = Quaternion.Euler(0, 90, 0);
            ich.TakeDamage(30);
            Engine.Step();
            Assert.Equal(70, ich.HP);
            Assert.False(ich.gestorben);
            ich.TakeDamage(70);
            Assert.True(Spielumgebung.Bis(() => ich.gestorben, 5));
            var tot = Object.FindObjectOfType<tot>();
            Assert.Same(ich.gameObject, tot.ToterSpieler);
            Assert.Equal(ich.transform.position, tot.transform.position);
            Assert.False(ich.GetComponent<Klick>().enabled || ich.GetComponent<CharacterController>().enabled);
            Assert.True(Spielumgebung.Bis(() => !g.JagdModus, 5));
            Assert.InRange(g.AggroLevel, 51, 80);
            var dl = ich.DropLocations.GetComponent<DropLocation>();
            Assert.Same(dl.Drop_Hinten, dl.Drop_Ausgewählt);
            Assert.False(dl.Frei_Vorne);
            GameObject lampe = null;
            Assert.True(Spielumgebung.Bis(() => (lampe = GameObject.FindGameObjectsWithTag("Drop").FirstOrDefault(d => d.name == "Taschenlampe")) != null, 150));
            Assert.Equal(18.5f, lampe.transform.position.x, 2);
            Assert.Empty(si.Inventar);
            // Alone and dead, the pause page's end-mission button brings the player back to the menu, living again.
            Spielumgebung.Taste(KeyCode.Escape);
            Knopf("PausenMenu_Button_1");
            Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "MainMenuAfterStart" && !ich.gestorben, 1500));
            Assert.Equal(100, ich.HP);
            Assert.True(ich.GetComponent<Klick>().enabled && ich.GetComponentInChildren<Mausblick>().enabled && ich.GetComponent<CharacterController>().enabled);
            Assert.True(tot == null);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AngstSteigtImDunklenZimmerUndSinktImLicht()
    {
        using (Spielumgebung.Booten())
        {
            Mission();
            var ich = Ich().GetComponent<Spieler>();
            Stehen(0, -4);
            Assert.Equal("Flur", ich.Raum);
            Engine.Step(150);
            // A third of a unit a second in a dark room.
            Assert.InRange(ich.Angst, 0.9f, 1.1f);
            Klicken(GameObject.Find("Schalter_Flur").transform.Find("SchalterGeist").gameObject);
            Assert.True(Spielumgebung.Bis(() => ich.ZimmerObj.GetComponent<Zimmer>().LichtImZimmerAn, 100));
            Assert.True(Spielumgebung.Bis(() => ich.Angst <= 0, 30));
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    /// <summary>The local player.</summary>
    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>The shown trunk object of that name.</summary>
    static GameObject ImKofferraum(string name) => GameObject.Find("AutoInventar").GetComponentsInChildren<Transform>().First(t => t.name == name).gameObject;

    /// <summary>Clicks a shown UI button by its name.</summary>
    static void Knopf(string name)
    {
        Object.FindObjectsOfType<Button>().First(b => b.name == name).onClick.Invoke();
        Engine.Step();
    }

    /// <summary>Owns the items as bought earlier (the save holds the counts; the tutorial is done) and starts the game again with them in the trunk.</summary>
    static void Besitzen(params string[] einträge)
    {
        Engine.Step(30);
        DataToSave.Save("Tutorial_Abgeschlossen", "1");
        foreach (var e in einträge) DataToSave.Save("Anzahl" + e, "1");
        Spielumgebung.Neustart();
        Engine.Step(60);
    }

    /// <summary>Owns the items, then picks the creature and difficulty in the newspaper and starts the mission into Haus1.</summary>
    static void Mission(params string[] einträge)
    {
        Besitzen(einträge);
        var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        z.AusgewählterTyp = 1;
        z.AusgewähltesLVL = "Haus1";
        z.AusgewählesOverlay = z.gameObject;
        z.DiffAuswahl.GetComponent<ZeitungLevelDiff>().SchwierigkeitWählen(1);
        z.GogogoOV.GetComponent<ZeitungLevelLos>().StarteLVL();
        Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
        Engine.Step(30);
    }

    /// <summary>Puts the player at a spot (by moving its transform).</summary>
    static void Stehen(float x, float z)
    {
        Ich().transform.position = new Vector3(x, 0, z);
        Engine.Step(3);
    }

    /// <summary>Turns the view onto the object with the mouse and points the cursor at it.</summary>
    static void Zielen(GameObject ziel) => Spielumgebung.Blicken(ziel.transform.position);

    /// <summary>Aims at the object and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);

    /// <summary>How far forward the player goes with the forward key held for 50 frames (Laufen is set meanwhile) until it stands.</summary>
    static float Strecke(GameObject ich)
    {
        var vorher = ich.transform.position;
        Input.HostKeyDown(Steuerung.GM.Forward);
        Engine.Step(50);
        Assert.True(ich.GetComponent<movementplayer>().Laufen);
        Assert.True(ich.GetComponent<movementplayer>().SchrittSoundClip.isPlaying);
        Input.HostKeyUp(Steuerung.GM.Forward);
        Engine.Step(25);
        return Vector3.Distance(vorher, ich.transform.position);
    }
}
