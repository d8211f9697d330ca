using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The mended slips of the languages, the inventory and trunk, the controls and the rest.</summary>
public class FehlerTestsSpracheInventarSteuerung
{
    [Fact]
    public void AbstimmungstextMitSonderzeichenKommtGanzAnUndGehtBereinigtZumServer()
    {
        const string text = "Hexe & \"Golem's\" 50% +1\nNeu";
        using (var web = Spielumgebung.Booten())
        {
            web.SeedElection(new Election { Number = 2, Title = "Wahl", Description = text, From = System.DateTime.UtcNow.AddDays(-1),
                To = System.DateTime.UtcNow.AddDays(3), Options = new[] { "Vampir", "Hexe", "Golem" }, Votes = new[] { 1, 2, 3 } });
            Engine.Step(10);
            Spielumgebung.Taste(KeyCode.Escape);   // the pause menu asks for the running vote and translates its texts
            var d = Object.FindObjectOfType<DemoCrazy>();
            string code = d.GetComponent<deepl_integration>().Codiert(text);
            Assert.True(Spielumgebung.Bis(() => { Spielumgebung.WebFertig(); return web.Translation(code, "EN") != null; }, 20));
            // The text reaches the translation service whole (escaped in the address)...
            Assert.Equal(text, d.Obj_Abstimmung_Beschreibung.text);
            // ... and every clean-up rule applies to what is stored on the server ("&" to a space, '"' to "-", "'" escaped).
            Assert.Equal("Hexe   -Golem's- 50% +1\nNeu", web.Translation(code, "EN"));
            // A one-character text gets a key of its own.
            Assert.Equal("1xxx", d.GetComponent<deepl_integration>().Codiert("X"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KofferraumNimmtBewegungsmelderZurueckUndLaesstGeldLiegen()
    {
        using (Spielumgebung.Booten())
        {
            Besitzen("AnzahlBMelder");
            var auto = GameObject.Find("AutoInventar").GetComponent<AutoInventar>();
            Klicken(auto.GetComponentsInChildren<Transform>().First(t => t.name == "Bewegungsmelder").gameObject);
            Assert.Empty(auto.Liste_Inventar_Auto_BMelder);
            Spielumgebung.Taste(KeyCode.Alpha1);
            Spielumgebung.Taste(Steuerung.GM.DropObject);
            var melder = GameObject.FindGameObjectsWithTag("Drop").Single();
            Assert.Equal("Bewegungsmelder", melder.name);
            melder.transform.position = GameObject.Find("Kofferraum").transform.position;
            Assert.True(Spielumgebung.Bis(() => auto.Liste_Inventar_Auto_BMelder.Count == 1, 200));
            Engine.Step(3);
            Assert.True(melder == null);
            // A bundle of money is no trunk item: it stays where it was thrown.
            Spielumgebung.Taste(Steuerung.GM.DropCash);
            var geld = GameObject.FindGameObjectsWithTag("Drop").Single();
            Assert.Equal(600, Ich().GetComponent<Spieler>().Kontostand);
            geld.transform.position = GameObject.Find("Kofferraum").transform.position;
            Engine.Step(100);
            Assert.False(geld == null);
            Assert.Equal(100, geld.GetComponent<Drop>().Munition);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void LadebildschirmSchliesstOffenenKleidungskatalog()
    {
        using (Spielumgebung.Booten())
        {
            Besitzen("AnzahlModeheft");
            Klicken(GameObject.Find("ModeHeft"));
            var katalog = GameObject.Find("Kleidung").GetComponent<KleidungKaufen>();
            Assert.True(katalog.transform.GetChild(0).gameObject.activeSelf);
            // The host starts a mission while this player still looks at the catalogue.
            MissionLaden(1);
            Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Loading", 300));
            Engine.Step(2);
            Assert.False(katalog.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(katalog.Benutzer == null);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SchattenAusGiltBeimStartUndLiveFlagFolgtDemServer()
    {
        using (var web = Spielumgebung.Booten())
        {
            Streamen(web, "1", "Anna", "EN");
            Streamen(web, "2", "Boris", "RU");
            Spielumgebung.Neustart();
            Engine.Step(5);
            Spielumgebung.WebFertig();
            var live = GameObject.Find("LiveOverlay").GetComponent<LiveOverlayScript>();
            Assert.True(live.StreamInDieserSpracheGefunden);
            // Shadows off in the options: applied again at the next start.
            Spielumgebung.Taste(KeyCode.Escape);
            GameObject.Find("OptionenKnopf").GetComponent<Button>().onClick.Invoke();
            Engine.Step(2);
            var schatten = GameObject.Find("SchattenSlider").GetComponent<Slider>();
            schatten.value = 1;   // the slider starts at 0 whatever the save holds
            schatten.value = 0;
            Engine.Step(3);
            Assert.Equal(0f, GameObject.Find("DosenLicht").GetComponent<HDAdditionalLightData>().shadowFadeDistance);
            Spielumgebung.Neustart();
            Engine.Step(5);
            Spielumgebung.WebFertig();
            Assert.Equal(0f, GameObject.Find("DosenLicht").GetComponent<HDAdditionalLightData>().shadowFadeDistance);
            // Anna's stream ends; with only a Russian one left the next scene finds none in English.
            live = GameObject.Find("LiveOverlay").GetComponent<LiveOverlayScript>();
            Assert.True(live.StreamInDieserSpracheGefunden);
            Beenden(web, "1");
            MissionLaden(1);
            Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1", 1500));
            Spielumgebung.WebFertig();
            Assert.False(live.StreamInDieserSpracheGefunden);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AdminTafelWechseltMitLeertaste()
    {
        const ulong admin = 76561190000004242;
        try
        {
            using (Spielumgebung.Booten())
            {
                Engine.Step(30);
                // The scene's inspector names the allowed account and turns the Space toggle on.
                var check = Object.FindObjectOfType<CreatureAdminCheckID>(true);
                check.ID_Renmero = new CSteamID(admin);
                check.ToggleBar = true;
                SteamStandIn.SetUser(admin);
                Klicken(Nächstes("SP"));
                var tafel = check.transform.GetChild(0).gameObject;
                Engine.Step(61);
                Assert.False(tafel.activeSelf);
                Spielumgebung.Taste(KeyCode.Space);
                Engine.Step(61);
                Assert.True(tafel.activeSelf);
                Spielumgebung.Taste(KeyCode.Space);
                Engine.Step(61);
                Assert.False(tafel.activeSelf);
                Assert.Empty(Engine.Exceptions);
            }
        }
        finally { SteamStandIn.Reset(); }
    }

    [Fact]
    public void ArachneJagdLaesstLampeFlackernUndVerbranntesNetzGibtSpielerFrei()
    {
        using (Spielumgebung.Booten())
        {
            Besitzen("AnzahlTL", "AnzahlFZ");
            MissionLaden(30);
            Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
            Engine.Step(30);
            var auto = GameObject.Find("AutoInventar");
            foreach (var n in new[] { "Taschenlampe", "Feuerzeug" }) Klicken(auto.GetComponentsInChildren<Transform>().First(t => t.name == n).gameObject);
            var ich = Ich();
            var g = GameObject.FindWithTag("Geist").GetComponent<Geist>();
            ich.transform.position = new Vector3(0, 0, -4);
            Assert.True(Spielumgebung.Bis(() => g.SpielerImHaus, 300));
            // The creature's answers on the ghost box raise its aggression until it hunts; the hunt bans the flashlight.
            Assert.True(Spielumgebung.Bis(() => { g.GeistAggroSteigerungRadio(50); return g.JagdModus; }, 20));
            Spielumgebung.Taste(KeyCode.Alpha1);
            Assert.True(Spielumgebung.Bis(() => ich.GetComponent<SteuerungInventar>().TL_Verboten, 50));
            var licht = ich.GetComponentsInChildren<TLLichtSync>().First(l => l.name == "TLLicht").GetComponent<Light>();
            // Switched on, then through UV and off back on one second later: the first flicker cycle is stopped, so its
            // end does not cut into the new one; each phase lasts one to two seconds (50 to 100 frames), not always one.
            Benutzen();
            Engine.Step(43);
            for (int i = 0; i < 3; i++) Benutzen();
            var phasen = new List<int>();
            for (int i = 0, start = Time.frameCount; i < 6; i++, start = Time.frameCount)
            {
                bool an = licht.enabled;
                Assert.True(Spielumgebung.Bis(() => licht.enabled != an, 120));
                phasen.Add(Time.frameCount - start);
            }
            Assert.True(phasen.Min() >= 49 && phasen.Max() > 53, string.Join(",", phasen));
            // The player walks into a web the spider left; a lit lighter dropped into it burns it.
            Assert.True(Spielumgebung.Bis(() => g.Arachne_Spinnennetze.Any(n => n != null), 1500));
            var netz = g.Arachne_Spinnennetze.Last(n => n != null);
            var lauf = ich.GetComponent<movementplayer>();
            ich.transform.position = netz.transform.position;
            Assert.True(Spielumgebung.Bis(() => lauf.SpinnenNetz && lauf.speed == 0, 10));
            Spielumgebung.Taste(KeyCode.Alpha2);
            Benutzen();
            Spielumgebung.Taste(Steuerung.GM.DropObject);
            GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == "Feuerzeug").transform.position = netz.transform.position;
            Engine.Step(2);
            Assert.True(netz.GetComponent<SpinnenNetz>().Brennen.activeSelf);
            Assert.True(Spielumgebung.Bis(() => netz == null, 300));
            Assert.False(lauf.SpinnenNetz);
            Assert.True(lauf.speed > 0);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // ---- helpers ----

    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>Of the objects named name, the one nearest to the player.</summary>
    static GameObject Nächstes(string name) => Spielumgebung.Nächstes(name);

    /// <summary>The save holds one bought item of that kind (and a finished tutorial); the game starts again with it.</summary>
    static void Besitzen(params string[] schlüssel)
    {
        Engine.Step(30);
        foreach (var s in schlüssel) DataToSave.Save(s, "1");
        DataToSave.Save("Tutorial_Abgeschlossen", "1");
        Spielumgebung.Neustart();
        Assert.True(Spielumgebung.Bis(() => Ich() != null, 300));
        Engine.Step(30);
    }

    /// <summary>As the newspaper's start button does: creature type and difficulty to GeistCreator, then the load path.</summary>
    static void MissionLaden(int typ)
    {
        var z = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        z.AusgewählterTyp = typ;
        z.AusgewähltesLVL = "Haus1";
        var gc = Object.FindObjectOfType<GeistCreator>();
        gc.Typ = typ;
        gc.SchwierigkeitsGrad = 1;
        z.ZurückZumHM_FKT(false);
        z.LoadLadeScreen();
    }

    /// <summary>Another player's game registering or ending a stream with the server.</summary>
    static void Streamen(WebStandIn web, string id, string name, string sprache) => Senden(web, "StreamerAddStream.php",
        new Dictionary<string, string> { ["SteamID_Post"] = id, ["SpielerName_Post"] = name, ["Link_Post"] = "https://stream.example/" + name, ["Sprache_Post"] = sprache });

    static void Beenden(WebStandIn web, string id) => Senden(web, "StreamerDeleteStream.php", new Dictionary<string, string> { ["SteamID_Post"] = id });

    static void Senden(WebStandIn web, string seite, Dictionary<string, string> felder)
    {
        using (var http = new System.Net.Http.HttpClient())
            http.PostAsync(web.BaseAddress + "/MetaEvents/" + seite, new System.Net.Http.FormUrlEncodedContent(felder)).Wait();
    }

    /// <summary>The use key (right mouse button by default).</summary>
    static void Benutzen() => Spielumgebung.Taste(Steuerung.GM.UseObject);

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);
}
