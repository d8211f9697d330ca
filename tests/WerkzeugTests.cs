using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The tools: owned (as the save holds purchases), taken from the car's trunk in Haus1 and used with the
/// use key and the mouse against the creature.</summary>
public class WerkzeugTests : System.IDisposable
{
    WebStandIn web;
    public void Dispose() => web?.Dispose();

    static GameObject Ich() => Spielumgebung.Ich();
    static SteuerungInventar Inventar() => Ich().GetComponent<SteuerungInventar>();
    static Geist Kreatur() => GameObject.FindWithTag("Geist").GetComponent<Geist>();
    static ObjektFunktion Werkzeug(string name) => Ich().GetComponentsInChildren<ObjektFunktion>(true).First(o => o.name == name);

    /// <summary>Owns two of each item (saved as a purchase is), picks creature type and difficulty as the newspaper does, goes
    /// through Loading into Haus1 and takes the named trunk objects into the slots 1, 2, ...</summary>
    void Mission(int typ, string[] besitz, params string[] nehmen)
    {
        web?.Dispose();
        web = Spielumgebung.Booten();
        Engine.Step(30);
        foreach (var b in besitz) DataToSave.Save("Anzahl" + b, "2");
        DataToSave.Save("Tutorial_Abgeschlossen", "1");
        Spielumgebung.Neustart();
        Engine.Step(60);
        var zeitung = GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>();
        zeitung.AusgewählterTyp = typ;
        zeitung.AusgewähltesLVL = "Haus1";
        GameObject.Find("GeistCreator").GetComponent<GeistCreator>().SchwierigkeitsGrad = 1;
        zeitung.ZurückZumHM_FKT(false);
        zeitung.LoadLadeScreen();
        Assert.True(Spielumgebung.Bis(() => SceneManager.GetActiveScene().name == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
        Engine.Step(30);
        var auto = GameObject.Find("AutoInventar");
        foreach (var n in nehmen)
        {
            // Stepping up to the trunk in front of the object, so no other one is in the way.
            var ding = auto.GetComponentsInChildren<Transform>(true).First(t => t.name == n && t.gameObject.activeInHierarchy).gameObject;
            Stehen(ding.transform.position.x, ding.transform.position.z + 1);
            Klicken(ding);
        }
        Assert.Equal(nehmen.Length, Inventar().Inventar.Count);
    }

    /// <summary>Turns the view onto ziel with the mouse.</summary>
    static void Zielen(Vector3 ziel)
    {
        Spielumgebung.Blicken(ziel);
        Engine.Step();
    }

    static void Klicken(GameObject ziel)
    {
        Zielen(ziel.transform.position);
        Input.HostMouseButton(0, true); Engine.Step();
        Input.HostMouseButton(0, false); Engine.Step();
    }

    /// <summary>The use key (right mouse button by default).</summary>
    static void Benutzen() => Spielumgebung.Taste(Steuerung.GM.UseObject);

    /// <summary>Puts the player at a spot (a trigger by moving the transform).</summary>
    static void Stehen(float x, float z)
    {
        Ich().transform.position = new Vector3(x, 0, z);
        Engine.Step(3);
    }

    /// <summary>Raises the creature's aggression, as the ghost box's answers do, until it hunts.</summary>
    static void Jagd()
    {
        Assert.True(Spielumgebung.Bis(() => Kreatur().SpielerImHaus, 300));
        Assert.True(Spielumgebung.Bis(() => { Kreatur().GeistAggroSteigerungRadio(50); return Kreatur().JagdModus; }, 20));
    }

    /// <summary>Stands so that the held item (1.6 m up) is d metres from the creature, towards the house's middle.</summary>
    static void Abstand(float d)
    {
        var k = Kreatur().transform.position;
        float h = Mathf.Sqrt(d * d - 1.6f * 1.6f);
        Ich().transform.position = new Vector3(k.x + (k.x < 0 ? h : -h), 0, k.z);
        Engine.Step();
    }

    [Fact]
    public void TaschenlampeSchaltetNormalesUndUVLicht()
    {
        Mission(1, new[] { "TL" }, "Taschenlampe");
        Spielumgebung.Taste(KeyCode.Alpha1);
        var si = Inventar();
        var licht = Ich().GetComponentsInChildren<TLLichtSync>(true).ToDictionary(l => l.name, l => l.GetComponent<Light>());
        Benutzen();
        Assert.True(si.TL_AN && !si.TL_AN_UV);
        Assert.True(licht["TLLicht"].enabled && !licht["TLLichtUV"].enabled);
        Assert.True(si.TL_LichtKegel.GetComponent<Light>().enabled);
        Benutzen();
        Assert.True(si.TL_AN_UV && !si.TL_AN);
        Assert.True(licht["TLLichtUV"].enabled && !licht["TLLicht"].enabled);
        Assert.True(si.TL_LichtKegelUV.GetComponent<Light>().enabled && !si.TL_LichtKegel.GetComponent<Light>().enabled);
        Benutzen();
        Assert.False(si.TL_AN || si.TL_AN_UV || licht["TLLicht"].enabled || licht["TLLichtUV"].enabled);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EMFZeigtStufeNachAbstandInDerHandUndAmBoden()
    {
        Mission(1, new[] { "EMF" }, "EMF");
        Spielumgebung.Taste(KeyCode.Alpha1);
        Benutzen();
        var emf = Werkzeug("EMFInnen");
        Assert.True(emf.EMFan);
        Stehen(0, -5);
        Jagd();
        Assert.True(Spielumgebung.Bis(() => Kreatur().ZeigtEMF, 30));
        foreach (var (d, stufe) in new[] { (3f, 5), (9.5f, 0), (6.5f, 2) })
        {
            Abstand(d);
            Assert.Equal(stufe, emf.EMF_LampenStufe);
            Assert.Equal(stufe, Inventar().EMF_Stufe);
            Assert.Equal(stufe == 5, emf.transform.GetChild(9).GetChild(9).gameObject.activeSelf);
        }
        // Dropped while on, it keeps measuring where it lies as the hunting creature comes nearer.
        Spielumgebung.Taste(Steuerung.GM.DropObject);
        var drop = GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == "EMF").GetComponent<Drop_EMF>();
        Engine.Step(3);
        Assert.InRange(drop.EMF_LampenStufe, 1, 3);
        Assert.True(Spielumgebung.Bis(() => drop.EMF_LampenStufe == 5, 300));
        Assert.True(drop.transform.GetChild(9).GetChild(9).gameObject.activeSelf);
        Assert.Equal(Kreatur().gameObject, drop.GetComponentInChildren<EMFFeld>().Geist);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BewegungsmelderNurImZimmerAufgestelltUndSchlaegtAn()
    {
        Mission(1, new[] { "BMelder" }, "Bewegungsmelder");
        Spielumgebung.Taste(KeyCode.Alpha1);
        // The hall side of the bedroom door; from outside the house the sensor is refused.
        var tür = GameObject.Find("Schlafzimmertür").transform.Find("doorWing").position + new Vector3(0, 0, -0.05f);
        Stehen(0.5f, -11);
        Zielen(tür); Benutzen();
        Assert.Null(Object.FindObjectOfType<BMelder>());
        Stehen(-1, -3);
        Zielen(tür); Benutzen();
        var melder = Object.FindObjectOfType<BMelder>();
        Assert.True(Spielumgebung.Bis(() => melder.ColliderErstellt, 10));
        Assert.Empty(Inventar().Inventar);
        // Once any sound of the placing has ended, stepping into the beam along the hall sounds it.
        Engine.Step(60);
        Assert.False(melder.Audio.isPlaying);
        Stehen(0.5f, -4);
        Assert.True(melder.Audio.isPlaying);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SalzhaufenVerbindenSichUndZeigenDieSpurDerKreatur()
    {
        Mission(1, new[] { "Salz" }, "Salz");
        Spielumgebung.Taste(KeyCode.Alpha1);
        Stehen(0, -5);
        Jagd();
        Abstand(5);
        // Two piles 1.5 m apart on the way of the creature, which comes for the player.
        var ich = Ich().transform.position;
        var weg = Kreatur().transform.position - ich; weg.y = 0; weg.Normalize();
        foreach (var m in new[] { 1.5f, 3f }) { Zielen(ich + weg * m); Benutzen(); }
        var haufen = GameObject.FindGameObjectsWithTag("Salz");
        Assert.Equal(2, haufen.Length);
        Assert.Equal(1, Werkzeug("SalzInnen").Munition);
        var verbindung = GameObject.Find("MittelSalzhaufen");
        Assert.True((verbindung.transform.position - (haufen[0].transform.position + haufen[1].transform.position) / 2).magnitude < 0.01f);
        Assert.True(Spielumgebung.Bis(() => haufen.All(h => h.transform.GetChild(0).GetChild(0).gameObject.activeSelf), 300));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PentagrammMitTeppichFaengtDieKreatur()
    {
        // The nun sees bare chalk and breaks the pentagram; under the rug it is caught.
        Mission(5, new[] { "Kreide", "Teppich" }, "Kreide", "Teppich");
        Stehen(0, -4);
        Spielumgebung.Taste(KeyCode.Alpha1);
        Zielen(new Vector3(0, 0, -3.8f)); Benutzen();
        var penta = GameObject.Find("PentaKreide").GetComponent<Pentagram>();
        Spielumgebung.Taste(KeyCode.Alpha2);
        Zielen(penta.transform.position + new Vector3(0.6f, 0.05f, 0));
        Benutzen();
        Assert.True(penta.TeppichDrauf && penta.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(new[] { "Kreide" }, Inventar().Inventar);
        Jagd();
        Assert.True(Spielumgebung.Bis(() => Kreatur().ImPentaGefangen, 600));
        Assert.Equal(penta.gameObject, Kreatur().PentaInDemGefangen);
        Assert.True(penta.PentaAktiv && penta.Decal_Leuchten_Teppich.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FeuerzeugBrenntVerbrauchtGasUndFaelltBrennend()
    {
        Mission(1, new[] { "FZ" }, "Feuerzeug");
        Spielumgebung.Taste(KeyCode.Alpha1);
        var fz = Werkzeug("FeuerzeugInnen");
        Benutzen();
        Engine.Step(10);
        Assert.True(Inventar().FZ_An && fz.transform.GetChild(5).gameObject.activeSelf);
        Assert.InRange(fz.Munition, 1780, 1790);
        Benutzen();
        int gas = fz.Munition;
        Engine.Step(10);
        Assert.False(Inventar().FZ_An || fz.transform.GetChild(5).gameObject.activeSelf);
        Assert.Equal(gas, fz.Munition);
        Benutzen();
        Spielumgebung.Taste(Steuerung.GM.DropObject);
        var drop = GameObject.FindGameObjectsWithTag("Drop").Single(d => d.name == "Feuerzeug").GetComponent<Drop>();
        Assert.True(drop.FZ_An);
        Assert.Empty(Inventar().Inventar);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FlinteTrifftMitNormalerUndSilbermunition()
    {
        // The shape-shifter: buckshot hurts it a little; silver only while a pentagram holds it, and it frees it.
        Mission(28, new[] { "Flinten", "Kreide" }, "Flinte", "Kreide");
        Spielumgebung.Taste(KeyCode.Alpha1);
        var flinte = Werkzeug("FlinteInnen");
        Stehen(0, -4);
        Abstand(4);
        int hp = Kreatur().HP;
        Zielen(Kreatur().transform.position + Vector3.up); Benutzen();
        Assert.Equal(hp - 5, Kreatur().HP);
        Assert.Equal(1, flinte.Munition);
        // Silver shells from the car.
        Stehen(0, -15);
        Klicken(GameObject.Find("NachladenSilber"));
        Assert.Equal((2, 1), (flinte.Munition, flinte.MunitionsArt));
        Stehen(0, -4);
        Spielumgebung.Taste(KeyCode.Alpha2);
        Zielen(new Vector3(0, 0, -3.8f)); Benutzen();
        var penta = GameObject.Find("PentaKreide").GetComponent<Pentagram>();
        Jagd();
        Assert.True(Spielumgebung.Bis(() => Kreatur().ImPentaGefangen, 600));
        Spielumgebung.Taste(KeyCode.Alpha1);
        Stehen(0, -6.5f);
        Zielen(Kreatur().transform.position + Vector3.up); Benutzen();
        Assert.Equal(hp - 55, Kreatur().HP);
        Assert.False(Kreatur().ImPentaGefangen);
        Assert.True(penta.verbraucht);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Waits until the hunting creature is within reach and strikes at it with the held item.</summary>
    static int Zuschlagen(float reichweite)
    {
        Assert.True(Spielumgebung.Bis(() => (Kreatur().transform.position - Ich().transform.position).magnitude < reichweite, 400));
        int hp = Kreatur().HP;
        Zielen(Kreatur().transform.position + Vector3.up); Benutzen();
        return hp - Kreatur().HP;
    }

    [Fact]
    public void MesserKatanaUndWeihwasserTreffenNurDieJagendeKreatur()
    {
        Mission(20, new[] { "Messer", "Weihwasser" }, "Messer", "Weihwasser");
        Stehen(0, -4);
        Spielumgebung.Taste(KeyCode.Alpha2);
        Abstand(2.2f);
        Assert.Equal(0, Zuschlagen(3));
        Jagd();
        Assert.Equal(5, Zuschlagen(1.6f));
        Spielumgebung.Taste(KeyCode.Alpha1);
        Assert.Equal(50, Zuschlagen(1.6f));
        Assert.True(Spielumgebung.Bis(() => !Inventar().Inventar.Contains("Messer"), 150));
        Assert.Empty(Engine.Exceptions);

        Mission(13, new[] { "Katana" }, "Katana");
        Stehen(0, -4);
        Spielumgebung.Taste(KeyCode.Alpha1);
        Jagd();
        Assert.Equal(50, Zuschlagen(2.5f));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void VideokameraZoomtUndKofferStehtAufDerHalterung()
    {
        Mission(1, new[] { "Koffer" }, "VideoCamera", "Koffer");
        Spielumgebung.Taste(KeyCode.Alpha1);
        var kamera = Werkzeug("VideoCameraInnen");
        var hover = Ich().GetComponent<HoverTextSchrift>();
        Benutzen();
        Assert.True(Spielumgebung.Bis(() => kamera.KameraBereitsGezoomt, 300));
        Assert.True((kamera.KameraBeweglichImInventarObj.transform.localPosition - kamera.KameraZoomPosObj.transform.localPosition).magnitude < 0.01f);
        Assert.False(hover.enabled || kamera.Ego_cam.GetComponent<InventarAußenFollow>().AußenInventarAktiv);
        Benutzen();
        Assert.True(Spielumgebung.Bis(() => !kamera.KameraBereitsGezoomt, 300));
        Assert.True(kamera.KameraBeweglichImInventarObj.transform.localPosition.magnitude < 0.01f);
        Assert.True(hover.enabled);
        // The case on the first mount of the living room.
        Spielumgebung.Taste(KeyCode.Alpha2);
        var platz = GameObject.Find("Kamerahalterungen").transform.GetChild(0);
        Stehen(-8, -6);
        Zielen(platz.GetChild(0).GetChild(0).position); Benutzen();
        Assert.Equal(platz.gameObject, GameObject.Find("Kamerahalterungen").GetComponent<MediaMother>().AusgewaehlterPlatz);
        Assert.False(platz.GetChild(0).gameObject.activeSelf);
        Assert.True(platz.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new[] { "VideoCamera" }, Inventar().Inventar);
        Assert.Empty(Engine.Exceptions);
    }
}
