using System.Linq;
using Photon.Pun;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Windows.Speech;
using Xunit;

/// <summary>The creature and artefacts, the voice, newspaper and rooms, the player and journal: each mended slip seen
/// failing through the job it stopped.</summary>
public class FehlerTestsKreaturZeitungSpieler
{
    [Fact]
    public void KreaturZahltMachtNurFuerWasSieTut()
    {
        using (Spielumgebung.Booten())
        {
            var g = InsHaus(1, 2);
            var sp = Ich().GetComponent<Spieler>();
            // Seeds before the creature's ticks: it saves up 36 before spending; the EMF pause at the hunt's start is 25 s.
            Takt(3);
            Jagd(g, 4);
            Engine.Step(30);
            Gehen(0, -11);   // out of the house: the hunt ends
            Assert.True(Spielumgebung.Bis(() => !g.JagdModus, 100));
            Assert.True(g.Macht_Verwendbar >= 10);

            // Walking into the creature: a breath costs power and brings fear, a breath that did not go out costs nothing.
            float vor = Berühren(g, 2);
            Assert.True(g.BereitZumHauchen);
            Assert.Equal(vor, g.Macht_Verwendbar);
            Gehen(0, -11);
            vor = Berühren(g, 3);
            Assert.False(g.BereitZumHauchen);
            Assert.Equal(vor - g.Macht_Preis_Hauch, g.Macht_Verwendbar);

            // Fear of 15 gave the creature 10; outside the house fear falls, and a fall of 10 takes the 10 back.
            Gehen(0, -11, 1);
            float macht = g.Macht, puffer = sp.Angst_Buffer;
            for (int i = 0; i < 200 && sp.Angst_Buffer == puffer; i++) { macht = g.Macht; Engine.Step(); }
            Assert.True(sp.Angst_Buffer < puffer);
            Assert.Equal(macht - 10, g.Macht, 3);

            // The next EMF window is paid from the spendable pool.
            Assert.True(Spielumgebung.Bis(() => g.EMF_Verfügbar, 1500));
            Takt(1);
            vor = g.Macht_Verwendbar;
            Engine.Step();
            Assert.True(g.ZeigtEMF);
            Assert.True(vor - g.Macht_Verwendbar >= g.Macht_Preis_EMF);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KreaturStartWaffenUndVernichtung()
    {
        using (Spielumgebung.Booten())
        {
            var g = InsHaus(1, 2, 5);   // seed 5: the house's first draws reach the last walk, artefact and spot
            Engine.Step(5);
            // Difficulty 2 makes the creature 5 % faster, and it walks at that speed.
            Assert.Equal(g.Speed, g.Agent.speed, 3);
            // Random picks reach the last entry: the last of the two walks, the last artefact and the last spot.
            var art = Object.FindObjectOfType<Artefakte>();
            Assert.Equal(g.BewegungsArten.Count - 1, g.ZufallBewegung);
            Assert.True(art.AlleArtefakte_Array.Last().transform.position.y > -10);
            Assert.Contains(art.AlleArtefakte_Array, a => a.transform.position == art.AlleArtefakte_Positionen_Array.Last().transform.position);

            // A silver shell does nothing to this creature; the normal shell after it still hits.
            g.MitFlinteAngeschossen(1);
            g.MitFlinteAngeschossen(0);
            Engine.Step(2);
            Assert.Equal(g.HP_Voll - 5, g.HP);

            // Three stabs during a hunt destroy it; destroyed, it is announced once and its aggression rests at 0.
            Jagd(g, 0);
            for (int i = 0; i < 3; i++) { g.MitMesserAbgestochen(); Engine.Step(2); }
            Assert.True(Spielumgebung.Bis(() => g.Zerstört, 20));
            Engine.Step(30);
            Assert.Equal(0, g.AggroLevel);
            Assert.True(GameObject.Find("Fortschritt").GetComponent<fortschritt>().GeistBesiegt);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ZeitungNameUndSpanischeStimme()
    {
        using (Spielumgebung.Booten())
        {
            // The newspaper places its first creature 0.1 to 0.99 s (twice) after the run that the first tick starts.
            var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
            Assert.False(z.SpracheGewählt);
            int lauf = 0;
            while (z.Anzahl_Aktuell_Monster == 0 && Time.frameCount < 600)
            {
                bool bereit = z.SpracheGewählt;
                Engine.Step();
                if (bereit && lauf == 0 && Time.frameCount % 10 == 0) lauf = Time.frameCount;
            }
            Assert.True(lauf > 0 && Time.frameCount - lauf >= 10);

            // On a first start the save takes the Steam persona name; the first player shows it, and the player spawned next
            // (going online) takes the saved name too.
            string name = SteamFriends.GetPersonaName();
            Assert.True(Spielumgebung.Bis(() => Ich() != null, 300));
            var alt = Ich();
            Assert.True(Spielumgebung.Bis(() => alt.GetComponent<Spieler>().NamensSchild.text == name, 100));
            Assert.Equal(name, DataToSave.Load("SpielerName", ""));
            Spielumgebung.Taste(KeyCode.Tab);             // the cursor locks for mouse look
            Input.HostMouseDelta(new Vector2(1800, 0));   // turn round to the "Join" spot and click it
            Engine.Step(2);
            Input.HostMouseButton(0, true); Engine.Step(); Input.HostMouseButton(0, false);
            Assert.True(Spielumgebung.Bis(() => Ich() != null && Ich() != alt, 300));
            Assert.Equal(name, Ich().GetComponent<Spieler>().Spielername);

            // In Spanish, "estupido" is one of the insults that anger the creature by 5 steps instead of 4.
            Sprache("Spanisch");
            var g = InsHaus(1, 1);
            Gehen(0, -4, 20);
            Takt(0);
            Engine.Step();
            float aggro = g.AggroLevel;
            Assert.Equal(1, SpeechHost.Say("estupido"));
            Engine.Step(2);
            Assert.Equal(aggro + 5 * g.AggroZufallBonus, g.AggroLevel, 3);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void JournalSpracheUndTodDesSpielers()
    {
        using (var web = Spielumgebung.Booten())
        {
            // Every creature name has a French entry in the translation table, which the game downloads at its start.
            var buch = Object.FindObjectsOfType<BuchNotizen>(true).Single();
            var namen = new[] { buch.OR_not_selected, buch.OR_String_Geist, buch.OR_String_Dschinn, buch.OR_String_Nonne, buch.OR_String_Dämon,
                buch.OR_String_Nachtmahr, buch.OR_String_Poltergeist, buch.OR_String_Wiedergänger, buch.OR_String_Shojo, buch.OR_String_YukiOnna,
                buch.OR_String_Banshee, buch.OR_String_Buruburu, buch.OR_String_Domowoj, buch.OR_String_BabaYaga, buch.OR_String_Drak,
                buch.OR_String_Phantom, buch.OR_String_Formwandler, buch.OR_String_Arachne, buch.OR_String_Ghul };
            foreach (var n in namen) web.SeedTranslation(buch.GetComponent<deepl_integration>().Codiert(n) + "d", "FR", "FR " + n);
            Spielumgebung.Neustart();
            buch = Object.FindObjectsOfType<BuchNotizen>(true).Single();
            Assert.True(Spielumgebung.Bis(() => buch.AlleKreaturen.Count == 19 && Spielumgebung.WebFertig(), 600));

            // In French the creature list of the journal is rebuilt once all 19 names are in.
            Assert.True(Spielumgebung.Bis(() => Ich() != null, 300));
            Sprache("Französisch");
            Engine.Step(60);
            Assert.Equal(namen.Select(n => "FR " + n), buch.AlleKreaturen.Keys);

            // The tutorial's intro mission: entering the house shows the hint for the house, line by line.
            var t = Object.FindObjectOfType<Tutorial>();
            while (t.AktuelleAufgabe < 18) t.AufgabeErledigt(t.AktuelleAufgabe);
            Engine.Step(60);
            Spielumgebung.Taste(KeyCode.Space);
            Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
            Gehen(0, -7);
            Assert.True(Spielumgebung.Bis(() => t.HinweisBG.activeSelf, 200));
            Assert.Contains("\nWhen you have lit the grave", t.HinweisAufDisplay.text);
            // A pick from a player in another language names a creature this journal has no key for: it counts as none.
            buch.GetComponent<PhotonView>().RPC("RPC_WähleGeist", RpcTarget.All, buch.OR_String_Geist, 1);
            Assert.Equal(0, GameObject.Find("Fortschritt").GetComponent<fortschritt>().Spieler_Typ_Int);

            // A dead player stops its interaction animation once, not again every frame.
            var sp = Ich().GetComponent<Spieler>();
            Gehen(0, -4, 20);
            sp.TakeDamage(sp.HP);   // what the creature's attack calls
            Assert.True(Spielumgebung.Bis(() => sp.TotObjErstellt, 100));
            Assert.True(sp.Anim.GetBool("Inter_Stop"));
            sp.Anim.ResetTrigger("Inter_Stop");   // the animation has taken the trigger
            Engine.Step(5);
            Assert.False(sp.Anim.GetBool("Inter_Stop"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    /// <summary>The own player, once spawned.</summary>
    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>Clicks the shown button of that name.</summary>
    static void Knopf(string name)
    {
        Object.FindObjectsOfType<Button>().First(b => b.name == name).onClick.Invoke();
        Engine.Step();
    }

    /// <summary>Picks the game's language with its button on the pause menu's options page and closes both again.</summary>
    static void Sprache(string knopf)
    {
        Engine.Step(5);
        Spielumgebung.Taste(KeyCode.Escape);
        Knopf("OptionenKnopf");
        Knopf(knopf);
        Spielumgebung.Taste(KeyCode.Escape);
        Spielumgebung.Taste(KeyCode.Escape);
    }

    /// <summary>Puts the own player at (x, 0, z) and lets frames run (room triggers, fear).</summary>
    static void Gehen(float x, float z, int frames = 3)
    {
        Ich().transform.position = new Vector3(x, 0, z);
        Engine.Step(frames);
    }

    /// <summary>Insults the creature from the hall until its tick starts a hunt; the EMF draw after the evidence shows
    /// up is seeded with emfSaat.</summary>
    static void Jagd(Geist g, int emfSaat)
    {
        Gehen(0, -4, 20);
        bool gesät = false;
        for (int i = 0; i < 40 && !g.JagdModus; i++)
        {
            SpeechHost.Say("stupid");
            Takt(g.ZeigtBeweise && !gesät ? emfSaat : 0);
            gesät |= g.ZeigtBeweise;
            Engine.Step();
        }
        Assert.True(g.JagdModus);
        if (!gesät) Takt(emfSaat);
    }

    /// <summary>Runs frames up to the creature's next tick (every tenth frame), then seeds the random draws (0: no seed).</summary>
    static void Takt(int saat)
    {
        while (Time.frameCount % 10 != 9) Engine.Step();
        if (saat != 0) Random.InitState(saat);
    }

    /// <summary>Walks into the creature with the random draws seeded; returns the spendable power before.</summary>
    static float Berühren(Geist g, int saat)
    {
        Takt(0);
        Engine.Step();
        float vor = g.Macht_Verwendbar;
        Random.InitState(saat);
        Ich().transform.position = g.transform.position;
        Engine.Step();
        return vor;
    }

    /// <summary>As the newspaper does: the creature type and difficulty go to GeistCreator, then the game's own load path
    /// through the Loading scene into Haus1; the house's random draws start from saat.</summary>
    static Geist InsHaus(int typ, int grad, int saat = 1)
    {
        Spielumgebung.AmSpawn();
        var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        Assert.True(Spielumgebung.Bis(() => z.LadeTipps.Count > 0, 300));
        z.AusgewählterTyp = typ;
        z.AusgewähltesLVL = "Haus1";
        Object.FindObjectOfType<GeistCreator>().SchwierigkeitsGrad = grad;
        System.Action<Scene, LoadSceneMode> seed = (s, m) => { if (s.name == "Haus1") Random.InitState(saat); };
        SceneManager.sceneLoaded += seed;
        z.ZurückZumHM_FKT(false);
        z.LoadLadeScreen();
        Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
        SceneManager.sceneLoaded -= seed;
        return GameObject.FindWithTag("Geist").GetComponent<Geist>();
    }
}
