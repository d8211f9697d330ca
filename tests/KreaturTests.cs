using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

/// <summary>The creature in the house: wandering, aggression, hunts with attacks and visibility, evidence, haunting, the
/// kinds' own tricks (web, dream world, disguise), and the house's stairs, clock and drawer.</summary>
public class KreaturTests
{
    [Fact]
    public void KreaturWandertVonZielZuZiel()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1);
            var g = Kreatur();
            for (int i = 0; i < 2; i++)
            {
                GameObject ziel = null;
                Assert.True(Spielumgebung.Bis(() => (ziel = g.AktuellesZiel) != null && g.Agent.hasPath, 800));
                Assert.True(ziel.CompareTag("Ziel"));
                Assert.True(Spielumgebung.Bis(() => g.AktuellesZiel == null, 800));   // arrived: it waits, then looks for the next
                Assert.True(Vector3.Distance(g.transform.position, ziel.transform.position) <= g.Agent.stoppingDistance + 0.1f);
                Assert.Contains("NeuesZiel", g.Jobs);
            }
            // With nothing to do for 30 seconds it sets out again, each time its queue runs empty.
            for (int i = 0; i < 2; i++)
            {
                g.Jobs.Clear();
                Assert.True(Spielumgebung.Bis(() => g.Jobs.Count > 0, 2400));
                Assert.Contains("NeuesZiel", g.Jobs);
            }
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AggressionSteigtNurMitSpielerImHausUndSchnellerImBlick()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1);
            var g = Kreatur();
            Tick(g, 9, 7);
            Tick(g, 9, 7);
            Assert.Equal(1, g.AggroLevel);   // the player is still outside
            Gehen(0, -4);
            Assert.Equal(2 / 10f * g.AggroZufallBonus / 100, Zuwachs(g, 9, 7), 5);   // unseen, 14 m off: (0 + difficulty 2) / 10 * bonus / 50 / 2
            Assert.Equal(3.1f / 10 * g.AggroZufallBonus / 100, Zuwachs(g, 0, 1), 5);   // seen: sight boost 1.1 on difficulty 2
            Assert.True(g.GeistSiehtSpieler);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void JagdMitAngriffSchadenSichtbarkeitUndAbklingzeiten()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1);
            var g = Kreatur();
            var ich = Ich().GetComponent<Spieler>();
            Gehen(0, -4);
            Jagd(g, 0, 3);
            Assert.Equal(132433719, ich.Cam.cullingMask);   // from aggression 100 a sober player's camera shows the creature's own layer
            Assert.True(g.Sichtbar);
            Assert.Equal(14, g.Chosen_Aussehen.layer);
            Assert.True(Spielumgebung.Bis(() => ich.HP < 100, 300));
            float schlag = Time.time;
            Assert.Equal(50, ich.HP);   // difficulty 2
            Assert.True(g.Anim.GetBool("Attack"));
            Assert.False(g.AngriffMöglich);
            // Offline the damage lands at once, so the check for a kill (HP - 50 <= 0) holds: aggression drops 25 and the hunt ends.
            Assert.True(Spielumgebung.Bis(() => !g.JagdModus, 20));
            float ende = Time.time;
            Assert.True(g.JagdCoolDown);
            Assert.False(g.Sichtbar);
            Assert.Equal(15, g.Chosen_Aussehen.layer);
            Assert.True(Spielumgebung.Bis(() => g.AngriffMöglich, 300));
            Assert.Equal(3, Time.time - schlag, 1);
            g.AggroLevel = 100;   // during the cooldown no hunt: aggression is pushed down instead
            Engine.Step(10);
            Assert.False(g.JagdModus);
            Assert.Equal(80, g.AggroLevel, 0);
            Assert.True(Spielumgebung.Bis(() => !g.JagdCoolDown, 2400));
            Assert.Equal(45, Time.time - ende, 0);
            g.AggroLevel = 100;
            Engine.Step(10);
            Assert.True(g.JagdModus);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void BeweiseDerArtAbSchwelleMitEmfFenster()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(8);   // the nightmare: EMF 5, freezing temperatures, fingerprints
            var g = Kreatur();
            Assert.True(g.ReagiertAufEMF && g.EMF5 && g.ReagiertAufTemp && g.MinusGrade && g.GibtFingerabdruck);
            Assert.False(g.HatOrb || g.ReagiertAufBMelder || g.ReagiertAufGhostBox);
            Tick(g, 0, 18);
            Assert.False(g.ZeigtBeweise || g.ZeigtEMF);   // aggression 1 is below its threshold (10 to 14)
            g.AggroLevel = g.BeweiseTrigger;
            g.Macht_Verwendbar = 20;
            Tick(g, 0, 18);
            Assert.True(g.ZeigtBeweise);
            Tick(g, 0, 18, 2);   // the EMF window opens on a 75 % roll and is paid from the spendable power
            Assert.True(g.ZeigtEMF);
            Assert.Equal(15, g.Macht_Verwendbar);
            float auf = Time.time;
            Assert.True(Spielumgebung.Bis(() => !g.ZeigtEMF, 1000));
            float dauer = Time.time - auf;
            Assert.InRange(dauer, 5, 19.1f);
            Assert.False(g.EMF_Verfügbar);
            Assert.True(Spielumgebung.Bis(() => g.EMF_Verfügbar, 5000));   // then five times as long until the next
            Assert.Equal(5 * dauer, Time.time - auf - dauer, 0);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SpukSchaltetLichtUndKlopftGegenMachtUndAngst()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(9);   // the poltergeist switches lights and knocks
            var g = Kreatur();
            var ich = Ich().GetComponent<Spieler>();
            var licht = GameObject.Find("Schalter_Küche").transform.Find("SchalterGeist").GetComponent<Lichtschalter>();
            var klopfen = Object.FindObjectOfType<Klopfen>();
            Gehen(0, -4);
            g.Macht_Verwendbar = 100;
            float angst = ich.Angst;
            Tick(g, 10, -5, 3);   // in reach of the kitchen switch and the knock only; both coin tosses won
            Engine.Step();
            Assert.True(licht.Lichtan);
            Assert.True(klopfen.Audio.isPlaying);
            Assert.Equal(90, g.Macht_Verwendbar);
            Assert.InRange(ich.Angst - angst, 20, 20.5f);
            Tick(g, 10, -5, 2);   // both lost: only their cooldowns start
            Assert.False(licht.Verfügbar || klopfen.Verfügbar);
            Assert.True(licht.Lichtan);
            Assert.Equal(90, g.Macht_Verwendbar);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SpinnenNetzFaengtSpielerUndMachtKreaturWuetend()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(30);   // the arachne spins webs when its aggression is above 50
            var g = Kreatur();
            g.AggroLevel = 60;
            SpinnenNetz netz = null;
            for (int i = 0; i < 1200 && (netz = Object.FindObjectOfType<SpinnenNetz>()) == null; i++) { Halten(g, 8, -16); Engine.Step(); }
            Assert.NotNull(netz);
            Assert.Contains(netz.gameObject, g.Arachne_Spinnennetze);
            var mp = Ich().GetComponent<movementplayer>();
            float speed = mp.speed;
            Tick(g, 8, -20);
            Ich().transform.position = netz.transform.position;
            Engine.Step();
            Assert.Equal(160, g.AggroLevel, 1);
            Assert.Equal(0, mp.speed);
            Assert.True(mp.SpinnenNetz);
            Assert.False(netz.verfügbar);
            Engine.Step(240);
            Assert.Equal(0, mp.speed);
            Engine.Step(20);   // free after 5 s; the web is gone
            Assert.Equal(speed, mp.speed);
            Assert.False(mp.SpinnenNetz);
            Assert.True(netz == null);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void DschinnHoltSpielerInsTraumlandUndZurueck()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(3);   // the djinn
            var g = Kreatur();
            var ich = Ich();
            var spieler = ich.GetComponent<Spieler>();
            Assert.Equal(new[] { true, false, false, false }, GameObject.Find("TP_Ort").transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
            var haut = g.SkinChangeObj.GetComponent<SkinChangeJagd>();
            Gehen(0, -4);
            Jagd(g, 0, 3);
            Assert.True(Spielumgebung.Bis(() => ich.GetComponent<Teleport>().teleportiert, 300));   // caught: off to the dream place
            Assert.True(Vector3.Distance(GameObject.Find("PlayerSpawnTP").transform.position, ich.transform.position) < 0.01f);
            Assert.True(Vector3.Distance(GameObject.Find("GeistSpawnTP").transform.position, g.transform.position) < 0.1f);
            Assert.True(g.BereitsTeleportiert && spieler.BereitsTeleportiertTraumland);
            Assert.Equal(100, spieler.HP);
            Assert.Equal(haut.Skin_Jagd.name + " (Instance)", haut.Haut.materials[0].name);
            g.AggroLevel = 90;   // the hunt runs out: both come back
            Assert.True(Spielumgebung.Bis(() => !g.BereitsTeleportiert, 100));
            Assert.True(Vector3.Distance(new Vector3(0, 0, -4), ich.transform.position) < 0.01f);
            Assert.True(Vector3.Distance(g.PreTeleportPos_Geist, g.transform.position) < 0.1f);
            Assert.False(spieler.BereitsTeleportiertTraumland);
            Assert.Equal(haut.Skin_Normal.name + " (Instance)", haut.Haut.materials[0].name);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void FormwandlerNimmtZurJagdDieKleidungDesSpielersAn()
    {
        using (Spielumgebung.Booten())
        {
            DataToSave.Save("Outfit", "Jacke");
            Betreten(28);
            var g = Kreatur();
            var jacke = g.Pool_Formwandler.transform.GetChild(1).GetChild(2).gameObject;   // figure 1, outfit 2
            Assert.False(jacke.activeInHierarchy);
            Gehen(0, -4);
            Jagd(g, 9, 7);
            Engine.Step(10);
            Assert.True(jacke.activeInHierarchy);
            Assert.Same(jacke, g.Chosen_Aussehen);
            Assert.Same(jacke.GetComponent<Animator>(), g.Anim);
            Assert.Single(g.Pool_Formwandler.GetComponentsInChildren<Animator>(), a => a.gameObject.activeInHierarchy);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TreppeKnarrtUnterKreaturUndSpieler()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1);
            var g = Kreatur();
            var treppe = Object.FindObjectOfType<Treppe>();
            Assert.False(treppe.Audio.isPlaying);
            for (int i = 0; i < 60; i++) { Halten(g, -1.5f, 4 + i * 0.05f); Engine.Step(); }   // walks up to the stairs
            Assert.True(treppe.Audio.isPlaying);
            Assert.Contains(treppe.Audio.clip, new[] { treppe.Treppe1, treppe.Treppe2, treppe.Treppe3 });
            Assert.False(treppe.Verfügbar);
            Gehen(-1.5f, 6);   // silent for 30 s, then a player on the stairs makes them creak too
            Engine.Step(100);
            Assert.False(treppe.Audio.isPlaying);
            Assert.True(Spielumgebung.Bis(() => treppe.Audio.isPlaying, 1500));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void StanduhrTicktUndSchlaegt()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1, 12);   // the seed draws a short pause
            var uhr = Object.FindObjectOfType<Standuhr>();
            var q = uhr.GetComponent<AudioSource>();
            Assert.Same(uhr.Uhr_Laufen, q.clip);
            Assert.True(q.loop && q.isPlaying);
            Assert.True(Spielumgebung.Bis(() => q.clip == uhr.Uhr_Klingeln, 6000));
            Assert.InRange(Time.time, 15, 122);
            Assert.True(q.isPlaying);
            Assert.False(q.loop);
            float schlag = Time.time;
            Assert.True(Spielumgebung.Bis(() => q.clip == uhr.Uhr_Laufen, 300));   // after the chime it ticks again
            Assert.Equal(uhr.Uhr_Klingeln.length, Time.time - schlag, 0);
            Assert.True(q.loop && q.isPlaying);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SchubladeGehtMitDerMausAuf()
    {
        using (Spielumgebung.Booten())
        {
            Betreten(1);
            var lade = Object.FindObjectOfType<Schublade>();
            float zu = lade.transform.localPosition.z;
            Gehen(-8, -6);
            Blicken(lade.transform.position);
            Input.HostMouseButton(0, true); Engine.Step(2);
            Assert.Same(Ich(), lade.Benutzer);
            Input.HostMouseDelta(new Vector2(0, -30)); Engine.Step(3);   // mouse down pulls it out, up to its end
            Assert.Equal(zu + 0.3f, lade.transform.localPosition.z, 3);
            Input.HostMouseButton(0, false); Engine.Step(2);
            Assert.True(lade.Benutzer == null);
            Input.HostMouseDelta(new Vector2(0, 30)); Engine.Step(3);   // let go: it stays open
            Assert.Equal(zu + 0.3f, lade.transform.localPosition.z, 3);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    static string Szene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    static GameObject Ich() => Spielumgebung.Ich();
    static Geist Kreatur() => GameObject.FindWithTag("Geist")?.GetComponent<Geist>();

    /// <summary>Skips the tutorial, picks creature typ in the newspaper (difficulty 2) and starts the mission in Haus1 with the
    /// newspaper's start button; the dice are seeded each frame until the player and the creature are in the house.</summary>
    static void Betreten(int typ, int seed = 1)
    {
        Engine.Step(60);
        Spielumgebung.Taste(KeyCode.Delete);
        var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        z.AusgewählterTyp = typ;
        z.AusgewähltesLVL = "Haus1";
        z.AusgewählesOverlay = new GameObject("Auswahl");
        z.DiffAuswahl.GetComponent<ZeitungLevelDiff>().SchwierigkeitWählen(2);
        z.GogogoOV.GetComponent<ZeitungLevelLos>().StarteLVL();
        Assert.True(Spielumgebung.Bis(() => { Random.InitState(seed); return Szene() == "Haus1" && Kreatur() != null && Ich() != null; }, 1500));
        Engine.Step(10);
    }

    /// <summary>Turns the player's view onto a point with the mouse (0.1 degree per unit).</summary>
    static void Blicken(Vector3 ziel) => Spielumgebung.Blicken(ziel);

    /// <summary>Puts the player at a spot of the floor (room triggers fire as it lands there).</summary>
    static void Gehen(float x, float z) { Ich().transform.position = new Vector3(x, 0, z); Engine.Step(12); }

    /// <summary>Keeps the creature standing at a spot of the floor (it would walk on to its next target).</summary>
    static void Halten(Geist g, float x, float z) => g.transform.position = new Vector3(x, 0, z);

    /// <summary>Holds the creature at a spot up to and through its next tick (every tenth frame), with the dice seeded for
    /// that tick when seed is given.</summary>
    static void Tick(Geist g, float x, float z, int seed = -1)
    {
        while (Time.frameCount % 10 != 9) { Halten(g, x, z); Engine.Step(); }
        if (seed >= 0) Random.InitState(seed);
        Halten(g, x, z);
        Engine.Step();
    }

    /// <summary>The aggression one tick adds with the creature held at a spot (after a tick there to settle what it sees).</summary>
    static float Zuwachs(Geist g, float x, float z)
    {
        Tick(g, x, z);
        float vorher = g.AggroLevel;
        Tick(g, x, z);
        return g.AggroLevel - vorher;
    }

    /// <summary>Full aggression starts a hunt at the creature's next tick, held at a spot. It is raised while the creature walks
    /// to a target: a target search still pending would take the victim's place as its target and it would never strike.</summary>
    static void Jagd(Geist g, float x, float z)
    {
        Assert.True(Spielumgebung.Bis(() => g.AktuellesZiel != null && g.Agent.hasPath, 800));
        g.AggroLevel = 100;
        Tick(g, x, z);
        Assert.True(g.JagdModus);
    }
}
