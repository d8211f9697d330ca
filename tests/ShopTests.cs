/*
 * Exercises the shop, the clothes and paint catalogues and the car trunk by driving the booted
 * game as a player would: clicking scene objects, pressing UI buttons by hierarchy path and
 * pressing keys. Each test boots its own environment in a using block and steps 60 frames before
 * acting. It then checks the visible state, the account balance and the values stored through
 * DataToSave. Tests that call Spielumgebung.Neustart reboot and check that the saved choice is
 * restored. Every test ends by asserting that the engine logged no exceptions.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop on "Heft", the clothes on "ModeHeft", the paint on "Dosen" and the car trunk.</summary>
public class ShopTests
{
    /// <summary>
    /// The account starts at 700 and the flashlight costs 50, which leaves the 650 asserted below.
    /// </summary>
    [Fact]
    public void LampeKaufenSenktKontoUndZeigtSieImKofferraum()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var kaufen = GameObject.Find("Kaufen").GetComponent<Kaufen>();
            Klicken(GameObject.Find("Heft"));
            // The shop's first child is its panel; it is active only while the catalogue is open.
            Assert.True(kaufen.transform.GetChild(0).gameObject.activeSelf);
            Knopf("Kaufen/KaufenUI/TL/KaufenKnopf");
            Engine.Step(3);
            Assert.Equal(650, Spieler().GetComponent<Spieler>().Kontostand);
            Assert.Equal(1, kaufen.Anzahl_TL);
            // The count and the balance are written to the save at once, not only at the end of a
            // mission.
            Assert.Equal("1", DataToSave.Load("AnzahlTL", "0"));
            Assert.Equal("650", DataToSave.Load("Geld", "0"));
            // A bought lamp must appear both in the trunk's list and as exactly one shown object
            // in the trunk.
            Assert.Single(Kofferraum().Liste_Inventar_Auto_TL);
            Assert.Single(Gezeigt("Taschenlampe"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ShopLehntUeberMaximumKontostandUndLevelAb()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            var kaufen = GameObject.Find("Kaufen").GetComponent<Kaufen>();
            Klicken(GameObject.Find("Heft"));
            // Level 1: the katana (level 3) shows no buy button, and its handler refuses too.
            Assert.False(GameObject.Find("Kaufen").transform.Find("KaufenUI/Katana/KaufenKnopf").gameObject.activeSelf);
            // The handler is called directly, not only through the hidden button, so the level
            // check inside it is tested.
            kaufen.GegenstandKaufen("Katana");
            Assert.Equal(0, kaufen.Anzahl_Katana);
            // One can of fuel at most: the second is refused.
            Knopf("Kaufen/KaufenUI/Benzin/KaufenKnopf");
            // The fuel can costs 40 (700 to 660), and the second press must leave both the count
            // and the balance unchanged.
            Knopf("Kaufen/KaufenUI/Benzin/KaufenKnopf");
            Assert.Equal(1, kaufen.Anzahl_Benzin);
            // 660 - 3 cases of 200 leaves 60: an EMF meter (80) is refused.
            for (int i = 0; i < 3; i++) Knopf("Kaufen/KaufenUI/Koffer/KaufenKnopf");
            // Three cases at 200 each take 660 down to 60, which is less than the EMF meter's 80.
            Knopf("Kaufen/KaufenUI/EMF/KaufenKnopf");
            Assert.Equal(0, kaufen.Anzahl_EMF);
            Assert.Equal(60, Spieler().GetComponent<Spieler>().Kontostand);
            Assert.Equal("60", DataToSave.Load("Geld", "0"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GewaehltesOutfitWirdGetragenUndNachNeustartWiederhergestellt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            // The clothes catalogue costs 200 and the jacket 200, so 700 falls to the 300 checked
            // after the restart.
            Kaufen("Modeheft");
            Klicken(GameObject.Find("ModeHeft"));
            Knopf("Kleidung/KleidungUI/Outfit_3");
            // The frames let the model swap for the new outfit take effect before the models are
            // checked.
            Engine.Step(12);
            Assert.Equal("Jacke", DataToSave.Load("Outfit", ""));
            // The jacket, Outfit_3, is saved as "Jacke" and shown by the Dale_Outfit2 model, while
            // the default Samantha_Outfit0 model is hidden.
            Assert.True(Modell("Dale_Outfit2").activeInHierarchy);
            Assert.False(Modell("Samantha_Outfit0").activeInHierarchy);
            // After the reboot only the save remains, so the outfit and the 300 balance must come
            // from it.
            Spielumgebung.Neustart();
            Engine.Step(60);
            Assert.True(Modell("Dale_Outfit2").activeInHierarchy);
            Assert.Equal(300, Spieler().GetComponent<Spieler>().Kontostand);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void GewaehlteAutofarbeWirdGespeichertUndAufgetragen()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            Kaufen("Dosen");
            Klicken(GameObject.Find("Dosen"));
            Knopf("Autofarbe/AutofarbeUI/Farbe_3");
            Engine.Step(3);
            // The save holds the index of the chosen paint, and both the car body and the trunk
            // lid get its material.
            Assert.Equal("3", DataToSave.Load("Autofarbe_Benutzt", "0"));
            Assert.Equal("Lack_3", Lack("Auto"));
            Assert.Equal("Lack_3", Lack("Kofferraum"));
            Spielumgebung.Neustart();
            Engine.Step(60);
            Assert.Equal("Lack_3", Lack("Auto"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KofferraumGibtLampeHerausUndNimmtSieZurueck()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            Kaufen("TL");
            var inventar = Spieler().GetComponent<SteuerungInventar>();
            // Taking the lamp moves it out of the trunk's list and hides its display object.
            Klicken(Gezeigt("Taschenlampe").First());
            Assert.Equal(new[] { "Taschenlampe" }, inventar.Inventar);
            Assert.Empty(Kofferraum().Liste_Inventar_Auto_TL);
            Assert.Empty(Gezeigt("Taschenlampe"));
            // Held in hand and dropped, then thrown into the trunk.
            Spielumgebung.Taste(KeyCode.Alpha1);
            Spielumgebung.Taste(KeyCode.G);
            Assert.Empty(inventar.Inventar);
            var drop = GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == "Taschenlampe");
            // Moving the dropped object onto the trunk is how it gets thrown in; the trunk takes
            // it within the frames waited for.
            drop.transform.position = GameObject.Find("Kofferraum").transform.position;
            Assert.True(Spielumgebung.Bis(() => Kofferraum().Liste_Inventar_Auto_TL.Count == 1, 200));
            Engine.Step(3);
            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // drop was removed once it was stored.
            Assert.True(drop == null);
            Assert.Single(Gezeigt("Taschenlampe"));
            // The EMF meter and the thermometer, switched on where no creature is, go back the same way.
            Kaufen("EMF", "Thermo");
            foreach (var name in new[] { "EMF", "Thermo" })
            {
                Klicken(Gezeigt(name).First());
                Spielumgebung.Taste(KeyCode.Alpha1);
                // A right-click press and release switches the held device on before it is
                // dropped.
                Input.HostMouseButton(1, true); Engine.Step(); Input.HostMouseButton(1, false); Engine.Step();
                Spielumgebung.Taste(KeyCode.G);
                GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == name).transform.position = GameObject.Find("Kofferraum").transform.position;
            }
            // The loop drops both devices before this single wait for both trunk lists.
            Assert.True(Spielumgebung.Bis(() => Kofferraum().Liste_Inventar_Auto_EMF.Count == 1 && Kofferraum().Liste_Inventar_Auto_Thermo.Count == 1, 200));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KofferraumGibtKeineZweiteGleicheLampe()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            // Two lamps are owned, but the player may carry only one: the second click leaves the
            // inventory as it is and one lamp in the trunk.
            Kaufen("TL", "TL");
            var inventar = Spieler().GetComponent<SteuerungInventar>();
            Klicken(Gezeigt("Taschenlampe").First());
            Klicken(Gezeigt("Taschenlampe").First());
            Assert.Equal(new[] { "Taschenlampe" }, inventar.Inventar);
            Assert.Single(Kofferraum().Liste_Inventar_Auto_TL);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void KleidungWirdEinmalBezahltUndOhneGeldWieLackAbgelehnt()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            Kaufen("Modeheft", "Dosen");             // 700 -> 300
            var konto = Spieler().GetComponent<Spieler>();
            Klicken(GameObject.Find("ModeHeft"));
            Knopf("Kleidung/KleidungUI/Outfit_3");   // Jacke 200: 300 -> 100
            Knopf("Kleidung/KleidungUI/Outfit_1");   // Hemd(blau) is free
            Knopf("Kleidung/KleidungUI/Outfit_3");   // owned: no second payment
            Knopf("Kleidung/KleidungUI/Outfit_4");   // Anzug 300: refused
            // 300 minus the 200 jacket leaves 100; the free shirt, the owned jacket and the
            // refused suit change nothing.
            Assert.Equal(100, konto.Kontostand);
            Assert.Equal("Jacke", DataToSave.Load("Outfit", ""));
            // No purchase flag is stored for the refused suit.
            Assert.Equal("0", DataToSave.Load("Outfit_Gekauft_4", "0"));
            Spielumgebung.Taste(KeyCode.Escape);
            Klicken(GameObject.Find("Dosen"));
            Knopf("Autofarbe/AutofarbeUI/Farbe_2");  // 150: refused
            Engine.Step(3);
            Assert.Equal("0", DataToSave.Load("Autofarbe_Benutzt", "0"));
            Assert.NotEqual("Lack_2", Lack("Auto"));
            Assert.Equal("100", DataToSave.Load("Geld", "0"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    /// <summary>The local player.</summary>
    static GameObject Spieler() => Spielumgebung.Ich();

    /// <summary>
    /// The trunk's lists of stored items live on the AutoInventar object.
    /// </summary>
    static AutoInventar Kofferraum() => GameObject.Find("AutoInventar").GetComponent<AutoInventar>();

    /// <summary>The trunk objects of that name that are shown.</summary>
    static GameObject[] Gezeigt(string name) =>
        Kofferraum().GetComponentsInChildren<Transform>(true).Where(t => t.name == name && t.gameObject.activeInHierarchy).Select(t => t.gameObject).ToArray();

    /// <summary>A character model of the local player.</summary>
    static GameObject Modell(string name) => Spieler().GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;

    /// <summary>The paint on the car or its trunk lid.</summary>
    static string Lack(string name) => GameObject.Find(name).GetComponent<MeshRenderer>().materials[0].name.Replace(" (Instance)", "");

    /// <summary>Opens the shop by clicking "Heft", buys the entries and closes it with Escape.</summary>
    static void Kaufen(params string[] einträge)
    {
        // Names the shop uses as Heft and the clothes catalogue as Modeheft, and each name is
        // looked up as a child path under KaufenUI.
        Klicken(GameObject.Find("Heft"));
        foreach (var e in einträge) Knopf("Kaufen/KaufenUI/" + e + "/KaufenKnopf");
        // Escape closes the shop, so the next click reaches the scene and not its UI.
        Spielumgebung.Taste(KeyCode.Escape);
    }

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel) => Spielumgebung.Klicken(ziel);

    /// <summary>Clicks a shown UI button, given by its path from the root object.</summary>
    static void Knopf(string pfad) => Spielumgebung.Knopf(pfad);
}
