using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One whole mission from the menu to the pay, through the devices and the scripts' own handlers.</summary>
public class MissionTests
{
    [Fact]
    public void MissionVomMenueBisZurBezahlung()
    {
        using (Spielumgebung.Booten())
        {
            // Offline start: the own player stands in the menu; the EMF meter is bought in the shop ("Heft").
            Assert.True(Spielumgebung.Bis(() => Ich() != null, 300));
            Engine.Step(30);
            Assert.True(PhotonNetwork.OfflineMode);
            Klicken(Nächstes("Heft"));
            Knopf("Kaufen/KaufenUI/EMF/KaufenKnopf");
            Spielumgebung.Taste(KeyCode.Escape);
            int geld = int.Parse(DataToSave.Load("Geld", "0"));

            // The newspaper at the driver's window: a mission (in whatever house the paper drew) is picked and started.
            Klicken(Nächstes("SP"));
            ZeitungArtikel artikel = null;
            Assert.True(Spielumgebung.Bis(() => (artikel = Object.FindObjectsOfType<ZeitungArtikel>().FirstOrDefault(a => a.Typ != 0)) != null, 200));
            Knopf(artikel.name + "_OL");
            Knopf("GogogoOV");
            Assert.True(Spielumgebung.Bis(() => Szene() == "Loading", 300));
            Assert.True(Spielumgebung.Bis(() => Szene() == artikel.LevelName && Ich() != null && GameObject.FindWithTag("Geist") != null, 1500));
            Engine.Step(10);

            // The creature wanders (its nearest target lies 1.4 m from its spawn; it stops short of it).
            var geist = GameObject.FindWithTag("Geist").GetComponentInParent<Geist>();
            var start = geist.transform.position;
            Assert.True(Spielumgebung.Bis(() => Vector3.Distance(geist.transform.position, start) > 0.5f, 500));

            // The EMF meter from the trunk, in hand, switched on with the use key.
            var inventar = Ich().GetComponent<SteuerungInventar>();
            Klicken(Nächstes("EMF"));
            Assert.Contains("EMF", inventar.Inventar);
            Spielumgebung.Taste(KeyCode.Alpha1);
            Assert.True(inventar.InHand_EMF);

            // Walking in: W held until the player stands in a room.
            var spieler = Ich().GetComponent<Spieler>();
            Gehen(GameObject.Find("Flur").transform.position, () => spieler.ZimmerObj != null && spieler.ZimmerObj.name == "Flur");
            Input.HostMouseButton(1, true); Engine.Step(); Input.HostMouseButton(1, false); Engine.Step(3);
            Assert.True(inventar.EMF_AnOderAus);

            // The journal (J): the creature's true evidence ticked, the creature chosen. The journal lists the creatures
            // 6 s after the start (StartNachPhotonConnection); no player opens it sooner.
            Assert.True(Spielumgebung.Bis(() => Time.time > 6.1f));
            Spielumgebung.Taste(KeyCode.J);
            var buch = GameObject.Find("Buch").GetComponent<BuchNotizen>();
            foreach (var (beweis, hat) in new[] { ("EMF", geist.ReagiertAufEMF), ("EMF5", geist.EMF5), ("Temp", geist.ReagiertAufTemp), ("Minus", geist.MinusGrade),
                ("BMelder", geist.ReagiertAufBMelder), ("Ghostbox", geist.ReagiertAufGhostBox), ("Fingerprint", geist.GibtFingerabdruck), ("Orb", geist.HatOrb) })
                if (hat) Knopf("Buch/BuchUI/Beweise/Toggle_" + beweis);
            var typ = buch.AuswahlGeist.GetComponent<Dropdown>();
            typ.value = typ.options.FindIndex(o => o.text == buch.AlleKreaturen_String[geist.Geist_Typ_Int]);
            Spielumgebung.Taste(KeyCode.J);
            // Eight right answers and the right creature: what the summary must pay.
            var lohn = Object.FindObjectOfType<fortschritt>();
            int erwartet = geld + 8 * lohn.GeldBeweis + lohn.KorrekterGeist;

            // Back at the car, the driver's window ends the mission; the summary pays in the menu.
            var fenster = Nächstes("SP").transform.position;
            Gehen(fenster, () => Vector3.Distance(fenster, spieler.transform.position) < 2);
            Klicken(Nächstes("SP"));
            Assert.True(Spielumgebung.Bis(() => Szene() == "MainMenuAfterStart", 1500));
            Assert.True(Spielumgebung.Bis(() => Object.FindObjectOfType<fortschritt>() == null, 300));
            Assert.True(GameObject.Find("Fazit").transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(erwartet.ToString(), DataToSave.Load("Geld", "0"));
            Assert.Equal(erwartet, Ich().GetComponent<Spieler>().Kontostand);
            Assert.Equal("30", DataToSave.Load("XP", "0"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    static string Szene() => SceneManager.GetActiveScene().name;

    /// <summary>The local player, null while none has spawned.</summary>
    static GameObject Ich() => Spielumgebung.Ich();

    /// <summary>Of the shown objects named name, the one nearest to the player.</summary>
    static GameObject Nächstes(string name) => Spielumgebung.Nächstes(name);

    /// <summary>Clicks a shown UI button, given by its path from the root object.</summary>
    static void Knopf(string pfad)
    {
        Spielumgebung.Knopf(pfad);
        Engine.Step();
    }

    /// <summary>Turns the player's view onto a point with the mouse (0.1 degree per unit at the default sensitivity).</summary>
    static void Blick(Vector3 punkt)
    {
        var ich = Ich();
        var d = punkt - Camera.main.transform.position;
        float gier = Mathf.DeltaAngle(ich.transform.eulerAngles.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg);
        float nick = -Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg - ich.GetComponentInChildren<Mausblick>().xRotation;
        Input.HostMouseDelta(new Vector2(gier, -nick) * 10);
        Engine.Step(2);
    }

    /// <summary>Walks towards a point: turns the view onto it and holds W until angekommen holds.</summary>
    static void Gehen(Vector3 punkt, System.Func<bool> angekommen)
    {
        Blick(punkt);
        Input.HostKeyDown(KeyCode.W);
        Assert.True(Spielumgebung.Bis(angekommen, 600));
        Input.HostKeyUp(KeyCode.W);
        Engine.Step();
    }

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);
}
