using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class MenueTests
{
    readonly ITestOutputHelper o;
    public MenueTests(ITestOutputHelper o) { this.o = o; }

    static void Klick(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    static string Text(GameObject g) => g.GetComponent<Text>().text;

    [Fact]
    public void StatistikZeigtStufenKillsUndExpertensperren()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(10);
            DataToSave.Save("XP", "449");
            DataToSave.Save("Experte_Geist", "30");
            DataToSave.Save("Experte_Dschinn", "15");
            DataToSave.Save("Kill_Geist", "3");
            Spielumgebung.Taste(KeyCode.J);
            o.WriteLine(">> buch " + GameObject.Find("BuchUI"));
            for (int i = 0; i < 11; i++) Klick("Weiter");
            Engine.Step(5);
            var st = Object.FindObjectOfType<Stats>();
            o.WriteLine(">> " + Text(st.Obj_Experte_Geist) + "|" + Text(st.ExperteFuer_Obj) + "|" + Text(st.Level_Text) + "|" + Text(st.XP_Text) + "|" + Text(st.Kill_Geist));
            Klick("Weiter");
            Engine.Step(2);
            foreach (var s in Object.FindObjectsOfType<Journal_Experte_Gesperrt_Overlay>())
                o.WriteLine(">> " + s.KreaturAusSeite + " " + s.Stufe + " " + s.Experte_10.activeSelf + s.Experte_20.activeSelf + s.Experte_30.activeSelf);
            foreach (var e in Engine.Exceptions.Take(10)) o.WriteLine(">> " + e.ToString());
        }
    }

    [Fact]
    public void AbstimmungWirdGezeigtUndZaehltJeSpielerEineStimme()
    {
        using (var web = Spielumgebung.Booten())
        {
            web.SeedElection(new UnityEngine.Networking.Election { Number = 4, Title = "Neue Kreatur", Description = "Welche kommt?", From = System.DateTime.UtcNow.AddDays(-1),
                To = System.DateTime.UtcNow.AddDays(3), Options = new[] { "Vampir", "Hexe", "Golem" }, Votes = new[] { 2, 6, 1 } });
            Engine.Step(10);
            Spielumgebung.Taste(KeyCode.Escape);
            Spielumgebung.WebFertig(); Engine.Step(30); Spielumgebung.WebFertig();
            var d = Object.FindObjectOfType<DemoCrazy>();
            var bc = Object.FindObjectOfType<BarChart>(true);
            o.WriteLine(">> btn " + d.DemoCrazyButton.activeSelf + " " + d.Obj_Abstimmung_Überschrift.text + "|" + d.Obj_Option_2.text + "|" + d.Obj_Option_2_Votes.text + "|" + d.Obj_Datum.text + " berechtigt " + d.IstAbstimmBerechtigt);
            o.WriteLine(">> chart " + bc.MaxValue + " " + bc.MedValueObj.GetComponent<Text>().text + " " + bc.AlleBars[0].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta);
            d.DemoCrazyButton.GetComponent<Button>().onClick.Invoke();
            Engine.Step(2);
            o.WriteLine(">> chart " + bc.MaxValue + " " + bc.MedValueObj.GetComponent<Text>().text + " " + bc.AlleBars[0].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta+ " " + bc.AlleBars[1].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta + bc.AlleBars[1].transform.GetChild(2).GetComponentInChildren<Text>().text);
            Klick("Option_2");
            Spielumgebung.WebFertig(); Engine.Step(10); Spielumgebung.WebFertig();
            o.WriteLine(">> votes " + string.Join(",", web.CurrentElection.Votes) + " ids " + web.CurrentElection.VoterIds + " voters " + web.Voters.Length + " berechtigt " + d.IstAbstimmBerechtigt + " " + d.Obj_Option_2_Votes.text);
            Klick("Option_2");
            Spielumgebung.WebFertig(); Engine.Step(10); Spielumgebung.WebFertig();
            o.WriteLine(">> votes " + string.Join(",", web.CurrentElection.Votes) + " ids " + web.CurrentElection.VoterIds + " voters " + web.Voters.Length);
            foreach (var e in Engine.Exceptions.Take(10)) o.WriteLine(">> " + e.ToString());
        }
    }

    [Fact]
    public void TutorialAufgabenInReihenfolge()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            System.Action<string> z = w => o.WriteLine(">> " + w + ": " + t.AktuelleAufgabe + " " + t.AufgabeAufDisplay.text + " | hinweis " + t.HinweisAktiv + " " + t.HinweisAufDisplay.text.Substring(0, System.Math.Min(20, t.HinweisAufDisplay.text.Length)));
            Spielumgebung.WebFertig(); z("start");
            Spielumgebung.Taste(KeyCode.J); Spielumgebung.Taste(KeyCode.J); z("J");
            Spieler().transform.position = new Vector3(0, 0, 0.8f); Engine.Step(3); Spielumgebung.WebFertig(); z("Kofferraum");
            Spieler().transform.position = Vector3.zero; Engine.Step(3);
            Klicken(GameObject.Find("Heft")); Spielumgebung.WebFertig(); z("Heft");
            foreach (var e in new[] { "TL", "EMF", "Thermo", "Benzin", "FZ" }) GameObject.Find("Kaufen").transform.Find("KaufenUI/" + e + "/KaufenKnopf").GetComponent<Button>().onClick.Invoke();
            Engine.Step(3); Spielumgebung.WebFertig(); z("Kaufen");
            Spielumgebung.Taste(KeyCode.Escape); Spielumgebung.WebFertig(); z("ESC");
            Spielumgebung.Taste(KeyCode.J); Engine.Step(60); z("J");
            Spielumgebung.Taste(KeyCode.Space); Spielumgebung.WebFertig(); z("Space");
            Spielumgebung.Taste(KeyCode.J); Spielumgebung.Taste(KeyCode.J); Engine.Step(60); z("JJ");
            Spielumgebung.Taste(KeyCode.Space);
            for (int i = 0; i < 11; i++) Klick("Weiter");
            Engine.Step(60); z("Stats");
            Spielumgebung.Taste(KeyCode.Space); Spielumgebung.Taste(KeyCode.Escape); Spielumgebung.WebFertig(); z("ESC");
            Spieler().transform.position = new Vector3(-0.8f, 0, 0); Engine.Step(3); Spielumgebung.WebFertig(); z("Fahrertür");
            Spieler().transform.position = Vector3.zero; Engine.Step(3);
            Klicken(GameObject.Find("SP")); Engine.Step(60); z("SP");
            Spielumgebung.Taste(KeyCode.Space); Engine.Step(60); z("Space");
            Spielumgebung.Taste(KeyCode.Space); Engine.Step(60); z("Space");
            Spielumgebung.Bis(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Haus1", 600); Engine.Step(30); 
            o.WriteLine(">> szene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name); z("Haus");
            foreach (var e in Engine.Exceptions.Take(10)) o.WriteLine(">> " + e.ToString());
        }
    }

    [Fact]
    public void IntroMissionSchuetztUndSchliesstTutorialAb()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            while (t.AktuelleAufgabe <= 18) t.AufgabeErledigt(t.AktuelleAufgabe);
            Assert.True(Spielumgebung.Bis(() => Szene() == "Haus1" && GameObject.FindWithTag("Geist") != null, 1500));
            Engine.Step(30);
            o.WriteLine(">> haus " + t.AktuelleAufgabe + " " + Object.FindObjectOfType<ZeitungLevelAuswahl>().AusgewähltesLVL + " typ " + Object.FindObjectOfType<GeistCreator>().Typ);
            Spieler().transform.position = new Vector3(0, 0, -7); Engine.Step(3);
            o.WriteLine(">> eingang " + t.AktuelleAufgabe + " " + t.HinweisAktiv);
            Engine.Step(60); Spielumgebung.Taste(KeyCode.Space); o.WriteLine(">> hinweis " + t.HinweisAktiv);
            var g = GameObject.FindWithTag("Geist").GetComponent<Geist>();
            g.GeistAggroSteigerungRadio(50); 
            o.WriteLine(">> aggro " + g.AggroLevel); Engine.Step(2); o.WriteLine(">> aggro " + g.AggroLevel);
            Spieler().GetComponent<Klick>().BackToMM();
            Assert.True(Spielumgebung.Bis(() => Szene() == "MainMenuAfterStart", 1500));
            Engine.Step(5);
            o.WriteLine(">> menu " + t.AktuelleAufgabe + " " + t.AufgabeAufDisplay.text + " " + DataToSave.Load("Tutorial_Abgeschlossen", "x"));
            Engine.Step(100); o.WriteLine(">> menu " + t.AktuelleAufgabe + " " + t.AufgabeAufDisplay.text);
            Engine.Step(200);
            o.WriteLine(">> weg " + (t == null));
            foreach (var e in Engine.Exceptions.Take(10)) o.WriteLine(">> " + e.ToString());
        }
    }

    [Fact]
    public void TutorialUeberspringenGiltAuchNachNeustart()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            var t = Object.FindObjectOfType<Tutorial>();
            Spielumgebung.Taste(KeyCode.Delete);
            o.WriteLine(">> " + t.AufgabeAufDisplay.text + " " + DataToSave.Load("Tutorial_Abgeschlossen", "x"));
            Engine.Step(140); o.WriteLine(">> da " + (t != null));
            Engine.Step(20); o.WriteLine(">> da " + (t != null));
            Spielumgebung.Neustart();
            Engine.Step(30);
            o.WriteLine(">> neu " + (Object.FindObjectOfType<Tutorial>() != null) + " tk " + Object.FindObjectsOfType<Tutorial_Kaufen>(true).Length);
            foreach (var e in Engine.Exceptions.Take(10)) o.WriteLine(">> " + e.ToString());
        }
    }

    [Fact]
    public void ErkundenNeustart()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(30);
            DataToSave.Save("Geld", "1234");
            DataToSave.Save("Skalierung", "70");
            Spielumgebung.Neustart();
            Engine.Step(30);
            o.WriteLine(">> geld " + DataToSave.Load("Geld", "x") + " skal " + DataToSave.Load("Skalierung", "x") + " " + UnityEngine.Rendering.DynamicResolutionHandler.Scale);
        }
    }

    static string Szene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>The local player.</summary>
    static GameObject Spieler() => GameObject.FindGameObjectsWithTag("Player").First(p => p.GetComponent<Photon.Pun.PhotonView>().IsMine);

    /// <summary>Turns the player's view onto ziel with the mouse and clicks it with the left button.</summary>
    static void Klicken(GameObject ziel)
    {
        var spieler = Spieler();
        var blick = spieler.GetComponentInChildren<Mausblick>();
        var d = ziel.transform.position - Camera.main.transform.position;
        float gier = Mathf.DeltaAngle(spieler.transform.eulerAngles.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg);
        float nick = -Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg - blick.xRotation;
        Input.HostMouseDelta(new Vector2(gier, -nick) * 10);
        Engine.Step(2);
        var r = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        RaycastHit h; bool b = Physics.Raycast(r, out h, 50);
        System.Console.WriteLine(">> ZIEL " + ziel.name + " " + ziel.transform.position + " hit " + (b ? h.collider.name + " " + h.point : "none") + " xr " + blick.xRotation + " cam " + Camera.main.transform.position);
        Input.HostMousePosition(Camera.main.WorldToScreenPoint(ziel.transform.position));
        Input.HostMouseButton(0, true);
        Engine.Step();
        Input.HostMouseButton(0, false);
        Engine.Step();
    }
}
