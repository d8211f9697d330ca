using System;
using System.Collections.Generic;
using System.IO;
using Photon.Pun;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scripts that talk to the web, Steam and Photon stand-ins, driven from the start.</summary>
public class AussenweltTests
{
    /// <summary>
    /// Where the game writes the downloaded language table; the tests read and pre-write this file
    /// directly.
    /// </summary>
    static string Sprachdatei => Path.Combine(Application.dataPath, "StreamingAssets", "LocalizationText.xml");

    /// <summary>Records every log message from the next engine reset on (Reset clears Application's log listeners).</summary>
    static List<string> LogAbReset()
    {
        var log = new List<string>();
        // Declared as null first so the lambda can name itself and unsubscribe.
        Action anmelden = null;
        // The handler removes itself on its first run, so only the next reset attaches a log
        // listener and it does not stay on Engine.Resetting for later resets.
        anmelden = () => { Application.logMessageReceived += (m, s, t) => log.Add(m); Engine.Resetting -= anmelden; };
        Engine.Resetting += anmelden;
        return log;
    }

    /// <summary>
    /// Invokes onClick directly instead of simulating a pointer, so the button must be findable by
    /// its object name.
    /// </summary>
    static void Klicken(string knopf) => GameObject.Find(knopf).GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void SprachtabelleVomServerLandetImDatenordner()
    {
        using (var web = Spielumgebung.Booten())
        {
            Assert.True(Spielumgebung.WebFertig());
            // A plain boot with no seeded translations leaves no language file behind.
            Assert.False(File.Exists(Sprachdatei));
            web.SeedTranslation("Hauptmenü_Start", "DE", "Spiel starten");
            web.SeedTranslation("Hauptmenü_Start", "EN", "Start game");
            // The translations are seeded after boot, so a restart is needed for the start-up
            // download to fetch them.
            Spielumgebung.Neustart();
            Assert.True(Spielumgebung.WebFertig());
            var text = File.ReadAllText(Sprachdatei);
            // The entry's key appears as the Codierung attribute in the written XML.
            Assert.Contains("Codierung=\"Hauptmenü_Start\"", text);
            Assert.Contains("Start game", text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void OhneWebEinstellungBleibtSprachdateiUndFehlerWirdGeloggt()
    {
        Spielumgebung.Booten(web: false);
        Assert.True(Spielumgebung.WebFertig());
        // A known placeholder, so the assertion below can prove the failed download left the file
        // untouched.
        File.WriteAllText(Sprachdatei, "<Sprachen/>");
        // Set up before the restart, so messages logged during the restarted start-up are caught.
        var log = LogAbReset();
        Spielumgebung.Neustart();
        Assert.True(Spielumgebung.WebFertig());
        Assert.Equal("<Sprachen/>", File.ReadAllText(Sprachdatei));
        // Accepts any of the three ways an unreachable host is reported, or an HTTP status line.
        Assert.Contains(log, m => m.StartsWith("Cannot resolve destination host") || m.StartsWith("Cannot connect to destination host") || m.StartsWith("HTTP/1.1 "));
        Assert.DoesNotContain(log, m => m.StartsWith("DownloadLNG: Webseite erreicht"));
        // Offline, neither the language table nor a failed translation request throws.
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void StreamerMeldetStreamAnUndBeendetIhn()
    {
        const ulong id = 76561190000000777;
        // Set before booting so the game reads this Steam user at start; the finally block
        // restores the default.
        SteamStandIn.SetUser(id, "Streamerin");
        try
        {
            using (var web = Spielumgebung.Booten())
            {
                web.SeedAllowedStreamer(id.ToString(), "Streamerin", "https://twitch.example/streamerin", "DE");
                var sp = GameObject.Find("StreamParent").GetComponent<StreamParent>();
                // The allowed-streamer check takes several web round trips, hence the wait of up
                // to 600 frames.
                Assert.True(Spielumgebung.Bis(() => sp.Spieler_Ist_Streamer, 600));
                Assert.True(Spielumgebung.WebFertig());
                Assert.True(sp.transform.GetChild(0).gameObject.activeSelf);

                Klicken("StreamStarten");
                Assert.True(Spielumgebung.WebFertig());
                var live = Assert.Single(web.LiveStreams);
                Assert.Equal(id.ToString(), live.SteamID);
                Assert.Equal("https://twitch.example/streamerin", live.Link);
                // Live is kept as the text "True" or "False" in the server record.
                Assert.Equal("True", web.DataOf(id.ToString()).Live);
                Assert.Equal("ongoing", web.DataOf(id.ToString()).LastStream);
                Assert.True(sp.LiveRedBG.activeSelf);

                Klicken("StreamBeenden");
                Assert.True(Spielumgebung.WebFertig());
                Assert.Empty(web.LiveStreams);
                Assert.Equal("False", web.DataOf(id.ToString()).Live);
                // After the stream ends, LastStream holds the stream's duration instead of
                // "ongoing".
                Assert.Contains("(Dauer: ", web.DataOf(id.ToString()).LastStream);
                Assert.False(sp.LiveRedBG.activeSelf);
                Assert.Empty(Engine.Exceptions);
            }
        }
        finally { SteamStandIn.Reset(); }
    }

    [Fact]
    public void StreamerPanelBleibtFuerNichtErlaubtenSpielerZu()
    {
        using (var web = Spielumgebung.Booten())
        {
            // The list holds a different ID than the default Steam user, so this player is not
            // allowed.
            web.SeedAllowedStreamer("76561190000000777", "Streamerin", "https://twitch.example/streamerin", "DE");
            var sp = GameObject.Find("StreamParent").GetComponent<StreamParent>();
            Engine.Step(5);
            Assert.True(Spielumgebung.WebFertig());
            Assert.Contains("GET /MetaEvents/StreamersErlaubt.php", web.Requests);
            Assert.False(sp.Spieler_Ist_Streamer);
            Assert.False(sp.transform.GetChild(0).gameObject.activeSelf);
            // Even for a player who is not allowed, the default user's record shows the stream as
            // ended.
            Assert.Equal("ended", web.DataOf(SteamStandIn.DefaultSteamID.ToString()).LastStream);
            Assert.Empty(web.LiveStreams);
        }
    }

    [Fact]
    public void AdminPanelBleibtFuerStandardnutzerVersteckt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            ZeitungÖffnen();
            var admin = GameObject.Find("CreatureAdmin").GetComponent<CreatureAdminCheckID>();
            // Gives the admin check time to finish before its panel is inspected.
            Engine.Step(130);
            Assert.Equal(SteamStandIn.DefaultSteamID, SteamUser.GetSteamID().m_SteamID);
            Assert.True(admin.isActiveAndEnabled);
            Assert.False(admin.transform.GetChild(0).gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void RaumVomStartGehoertDemSpielerUndRpcErreichtHandler()
    {
        using (Spielumgebung.Booten())
        {
            Assert.True(Spielumgebung.Bis(() => PhotonNetwork.InRoom, 100));
            // Alone in the room, the local player is also the master client.
            Assert.True(PhotonNetwork.IsMasterClient);
            Assert.Same(PhotonNetwork.LocalPlayer, PhotonNetwork.MasterClient);
            Assert.Same(PhotonNetwork.LocalPlayer, Assert.Single(PhotonNetwork.PlayerList));
            Assert.True(UnityEngine.Object.FindObjectOfType<Spieler>().GetComponent<PhotonView>().AmOwner);

            // J opens the journal, whose first child is the panel checked below.
            Spielumgebung.Taste(KeyCode.J);
            var buch = GameObject.Find("Buch").GetComponent<BuchNotizen>();
            Assert.True(buch.transform.GetChild(0).gameObject.activeSelf);
            Klicken("Toggle_EMF");
            Assert.True(buch.EMF);
            Assert.Empty(Engine.Exceptions);
        }
    }

    /// <summary>The player turns left to the driver's window "SP" and clicks it: the master opens the newspaper.</summary>
    static void ZeitungÖffnen()
    {
        Input.HostMouseDelta(new Vector2(-900, 0));
        Engine.Step(2);
        Input.HostMousePosition(Input.mousePosition + new Vector3(900, 0, 0));
        // The mouse button is pressed and released in separate frames, so the game sees a down and
        // then an up.
        Input.HostMouseButton(0, true);
        Engine.Step();
        Input.HostMouseButton(0, false);
        Engine.Step();
        // The newspaper belongs to the lobby object, so its active state proves that the master
        // handled the click.
        Assert.True(GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Zeitung.activeSelf);
    }
}
