/*
 * Fills a statistics screen from saved data: total XP and the level derived from it, an expert
 * level for each of eighteen creature types capped at 30, a kill count per type, an event text,
 * and a list of the types whose expert level has reached 30. OnEnable and
 * StatsAnpassenFunktionButton run the same load-and-display sequence. They differ in how level and
 * XP are formatted, and only the button path clamps the xpgeladen field itself. Both end by
 * calling FotoAnpassen on the photo object and then SetzeExperteFürText. That call must come after
 * the expert list text is built, because it copies whatever that text holds at the moment. All
 * state lives in public fields that each run overwrites from storage, so values set in the
 * Inspector for the parsed numbers and the display names do not survive enabling the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    /// <summary>
    /// Text object for the level. OnEnable writes a bare number here, while
    /// StatsAnpassenFunktionButton writes the form "N / 10".
    /// </summary>
    public GameObject Level_Text;
    /// <summary>
    /// Total XP parsed from the "XP" key. OnEnable leaves it unclamped and only clamps what it
    /// displays. StatsAnpassenFunktionButton lowers the field itself to at most 1350, so other code
    /// reading it afterwards sees the capped value.
    /// </summary>
    public int xpgeladen;
    /// <summary>
    /// The Kill_ objects each need a Text component. They receive the stored kill string for their
    /// type unparsed, so whatever string is stored under the matching "Kill_&lt;Type&gt;" key
    /// appears verbatim.
    /// </summary>
    public GameObject Kill_Demon;
    public GameObject Kill_Geist;
    public GameObject Kill_Dschinn;
    public GameObject Kill_Nonne;
    public GameObject Kill_Nachtmahr;
    public GameObject Kill_Poltergeist;
    public GameObject Kill_Wiedergaenger;
    public GameObject Kill_Shojo;
    public GameObject Kill_YukiOnna;
    public GameObject Kill_Banshee;
    public GameObject Kill_Buruburu;
    public GameObject Kill_Domowoj;
    public GameObject Kill_BabaYaga;
    public GameObject Kill_Drak;
    public GameObject Kill_Phantom;
    public GameObject Kill_Formwandler;
    public GameObject Kill_Arachne;
    public GameObject Kill_Ghul;

    /// <summary>
    /// Each Obj_Experte_ object shows one type's expert level as "&lt;level&gt; / 30", for example
    /// "12 / 30". It needs a Text component, or the assignment throws when the method reaches it.
    /// </summary>
    public GameObject Obj_Experte_Demon;
    public GameObject Obj_Experte_Geist;
    public GameObject Obj_Experte_Dschinn;
    public GameObject Obj_Experte_Nonne;
    public GameObject Obj_Experte_Nachtmahr;
    public GameObject Obj_Experte_Poltergeist;
    public GameObject Obj_Experte_Wiedergaenger;
    public GameObject Obj_Experte_Shojo;
    public GameObject Obj_Experte_YukiOnna;
    public GameObject Obj_Experte_Banshee;
    public GameObject Obj_Experte_Buruburu;
    public GameObject Obj_Experte_Domowoj;
    public GameObject Obj_Experte_BabaYaga;
    public GameObject Obj_Experte_Drak;
    public GameObject Obj_Experte_Phantom;
    public GameObject Obj_Experte_Formwandler;
    public GameObject Obj_Experte_Arachne;
    public GameObject Obj_Experte_Ghul;

    /// <summary>
    /// Text object that receives the string stored under the "EventStats" key.
    /// </summary>
    public GameObject EventStats;
    /// <summary>
    /// Raw string loaded from the "EventStats" key and copied straight into the EventStats text.
    /// </summary>
    public string EventStats_Events;

    /// <summary>
    /// Shown in the expert list when no type has reached level 30. It is reassigned to "nichts..."
    /// on every refresh, so a value set in the Inspector is replaced.
    /// </summary>
    public string Bezeichnung_Experte_NICHTS;

    /// <summary>
    /// Display names used when building the expert list. Both refresh methods reassign all of them
    /// before the list is built, so the order of those steps matters: building the list first would
    /// use Inspector values or nulls.
    /// </summary>
    public string Bezeichnung_Experte_Demon;
    public string Bezeichnung_Experte_Geist;
    public string Bezeichnung_Experte_Dschinn;
    public string Bezeichnung_Experte_Nonne;
    public string Bezeichnung_Experte_Nachtmahr;
    public string Bezeichnung_Experte_Poltergeist;
    public string Bezeichnung_Experte_Wiedergaenger;
    public string Bezeichnung_Experte_Shojo;
    public string Bezeichnung_Experte_YukiOnna;
    public string Bezeichnung_Experte_Banshee;
    public string Bezeichnung_Experte_Buruburu;
    public string Bezeichnung_Experte_Domowoj;
    public string Bezeichnung_Experte_BabaYaga;
    public string Bezeichnung_Experte_Drak;
    public string Bezeichnung_Experte_Phantom;
    public string Bezeichnung_Experte_Formwandler;
    public string Bezeichnung_Experte_Arachne;
    public string Bezeichnung_Experte_Ghul;

    /// <summary>
    /// Expert levels parsed from the "Experte_&lt;Type&gt;" keys. Values above 30 are lowered to
    /// 30, but values below zero are kept, so the range is anything up to 30. A type appears in the
    /// expert list only at exactly 30 after clamping.
    /// </summary>
    public int Stufe_Experte_Demon;
    public int Stufe_Experte_Geist;
    public int Stufe_Experte_Dschinn;
    public int Stufe_Experte_Nonne;
    public int Stufe_Experte_Nachtmahr;
    public int Stufe_Experte_Poltergeist;
    public int Stufe_Experte_Wiedergaenger;
    public int Stufe_Experte_Shojo;
    public int Stufe_Experte_YukiOnna;
    public int Stufe_Experte_Banshee;
    public int Stufe_Experte_Buruburu;
    public int Stufe_Experte_Domowoj;
    public int Stufe_Experte_BabaYaga;
    public int Stufe_Experte_Drak;
    public int Stufe_Experte_Phantom;
    public int Stufe_Experte_Formwandler;
    public int Stufe_Experte_Arachne;
    public int Stufe_Experte_Ghul;

    /// <summary>
    /// Text object holding the newline-separated list of types at level 30. The same object must
    /// also carry a deepl_integration component, which SetzeExperteFürText writes into.
    /// </summary>
    public GameObject ExperteFuer_Obj;

    /// <summary>
    /// Text object for the XP number. OnEnable shows at most 1350 with no suffix, and
    /// StatsAnpassenFunktionButton shows "&lt;xp&gt;/ 1350".
    /// </summary>
    public GameObject XP_Text;
    /// <summary>
    /// Object expected to carry a FotoVomSpieler component. Both refresh methods call FotoAnpassen
    /// on it near their end.
    /// </summary>
    public GameObject SpielerFoto;
    /// <summary>
    /// Runs each time Unity enables the component. It reloads everything from storage so that
    /// reopening the screen shows current values.
    /// </summary>
    void OnEnable()
    {
        // Int32.Parse throws a FormatException on a non-numeric stored string and an
        // OverflowException beyond int range. Either stops the rest of OnEnable, leaving later
        // texts unchanged.
        xpgeladen = System.Int32.Parse(DataToSave.Load("XP", "0"));

        // Each pair loads one type's level and caps it at 30. For example, a stored "45" becomes
        // 30 and "7" stays 7. A negative stored value passes through unchanged.
        Stufe_Experte_Demon = System.Int32.Parse(DataToSave.Load("Experte_Demon", "0"));
        if (Stufe_Experte_Demon > 30) { Stufe_Experte_Demon = 30; }
        Stufe_Experte_Geist = System.Int32.Parse(DataToSave.Load("Experte_Geist", "0"));
        if (Stufe_Experte_Geist > 30) { Stufe_Experte_Geist = 30; }
        Stufe_Experte_Dschinn = System.Int32.Parse(DataToSave.Load("Experte_Dschinn", "0"));
        if (Stufe_Experte_Dschinn > 30) { Stufe_Experte_Dschinn = 30; }
        Stufe_Experte_Nonne = System.Int32.Parse(DataToSave.Load("Experte_Nonne", "0"));
        if (Stufe_Experte_Nonne > 30) { Stufe_Experte_Nonne = 30; }
        Stufe_Experte_Nachtmahr = System.Int32.Parse(DataToSave.Load("Experte_Nachtmahr", "0"));
        if (Stufe_Experte_Nachtmahr > 30) { Stufe_Experte_Nachtmahr = 30; }
        Stufe_Experte_Poltergeist = System.Int32.Parse(DataToSave.Load("Experte_Poltergeist", "0"));
        if (Stufe_Experte_Poltergeist > 30) { Stufe_Experte_Poltergeist = 30; }
        Stufe_Experte_Wiedergaenger = System.Int32.Parse(DataToSave.Load("Experte_Wiedergaenger", "0"));
        if (Stufe_Experte_Wiedergaenger > 30) { Stufe_Experte_Wiedergaenger = 30; }
        Stufe_Experte_Shojo = System.Int32.Parse(DataToSave.Load("Experte_Shojo", "0"));
        if (Stufe_Experte_Shojo > 30) { Stufe_Experte_Shojo = 30; }
        Stufe_Experte_YukiOnna = System.Int32.Parse(DataToSave.Load("Experte_YukiOnna", "0"));
        if (Stufe_Experte_YukiOnna > 30) { Stufe_Experte_YukiOnna = 30; }
        Stufe_Experte_Banshee = System.Int32.Parse(DataToSave.Load("Experte_Banshee", "0"));
        if (Stufe_Experte_Banshee > 30) { Stufe_Experte_Banshee = 30; }
        Stufe_Experte_Buruburu = System.Int32.Parse(DataToSave.Load("Experte_Buruburu", "0"));
        if (Stufe_Experte_Buruburu > 30) { Stufe_Experte_Buruburu = 30; }
        Stufe_Experte_Domowoj = System.Int32.Parse(DataToSave.Load("Experte_Domowoj", "0"));
        if (Stufe_Experte_Domowoj > 30) { Stufe_Experte_Domowoj = 30; }
        Stufe_Experte_BabaYaga = System.Int32.Parse(DataToSave.Load("Experte_BabaYaga", "0"));
        if (Stufe_Experte_BabaYaga > 30) { Stufe_Experte_BabaYaga = 30; }
        Stufe_Experte_Drak = System.Int32.Parse(DataToSave.Load("Experte_Drak", "0"));
        if (Stufe_Experte_Drak > 30) { Stufe_Experte_Drak = 30; }
        Stufe_Experte_Phantom = System.Int32.Parse(DataToSave.Load("Experte_Phantom", "0"));
        if (Stufe_Experte_Phantom > 30) { Stufe_Experte_Phantom = 30; }
        Stufe_Experte_Formwandler = System.Int32.Parse(DataToSave.Load("Experte_Formwandler", "0"));
        if (Stufe_Experte_Formwandler > 30) { Stufe_Experte_Formwandler = 30; }
        Stufe_Experte_Arachne = System.Int32.Parse(DataToSave.Load("Experte_Arachne", "0"));
        if (Stufe_Experte_Arachne > 30) { Stufe_Experte_Arachne = 30; }
        Stufe_Experte_Ghul = System.Int32.Parse(DataToSave.Load("Experte_Ghul", "0"));
        if (Stufe_Experte_Ghul > 30) { Stufe_Experte_Ghul = 30; }

        // Both branches end with the text equal to the loaded string, since an empty load writes
        // "" either way.
        EventStats_Events = DataToSave.Load("EventStats", "");
        if(EventStats_Events != "") { EventStats.transform.GetComponent<Text>().text = EventStats_Events; }
        else { EventStats.transform.GetComponent<Text>().text = ""; }

        // Shows the clamped level, so a stored 45 displays as "30 / 30" and not "45 / 30".
        Obj_Experte_Demon.transform.GetComponent<Text>().text = Stufe_Experte_Demon.ToString() + " / 30";
        Obj_Experte_Geist.transform.GetComponent<Text>().text = Stufe_Experte_Geist.ToString() + " / 30";
        Obj_Experte_Dschinn.transform.GetComponent<Text>().text = Stufe_Experte_Dschinn.ToString() + " / 30";
        Obj_Experte_Nonne.transform.GetComponent<Text>().text = Stufe_Experte_Nonne.ToString() + " / 30";
        Obj_Experte_Nachtmahr.transform.GetComponent<Text>().text = Stufe_Experte_Nachtmahr.ToString() + " / 30";
        Obj_Experte_Poltergeist.transform.GetComponent<Text>().text = Stufe_Experte_Poltergeist.ToString() + " / 30";
        Obj_Experte_Wiedergaenger.transform.GetComponent<Text>().text = Stufe_Experte_Wiedergaenger.ToString() + " / 30";
        Obj_Experte_Shojo.transform.GetComponent<Text>().text = Stufe_Experte_Shojo.ToString() + " / 30";
        Obj_Experte_YukiOnna.transform.GetComponent<Text>().text = Stufe_Experte_YukiOnna.ToString() + " / 30";
        Obj_Experte_Banshee.transform.GetComponent<Text>().text = Stufe_Experte_Banshee.ToString() + " / 30";
        Obj_Experte_Buruburu.transform.GetComponent<Text>().text = Stufe_Experte_Buruburu.ToString() + " / 30";
        Obj_Experte_Domowoj.transform.GetComponent<Text>().text = Stufe_Experte_Domowoj.ToString() + " / 30";
        Obj_Experte_BabaYaga.transform.GetComponent<Text>().text = Stufe_Experte_BabaYaga.ToString() + " / 30";
        Obj_Experte_Drak.transform.GetComponent<Text>().text = Stufe_Experte_Drak.ToString() + " / 30";
        Obj_Experte_Phantom.transform.GetComponent<Text>().text = Stufe_Experte_Phantom.ToString() + " / 30";
        Obj_Experte_Formwandler.transform.GetComponent<Text>().text = Stufe_Experte_Formwandler.ToString() + " / 30";
        Obj_Experte_Arachne.transform.GetComponent<Text>().text = Stufe_Experte_Arachne.ToString() + " / 30";
        Obj_Experte_Ghul.transform.GetComponent<Text>().text = Stufe_Experte_Ghul.ToString() + " / 30";

        // Names are reassigned here on every enable and must be set before the expert list below
        // reads them.
        Bezeichnung_Experte_Demon = "Dämon";
        Bezeichnung_Experte_Geist = "Geist";
        Bezeichnung_Experte_Dschinn = "Dschinn";
        Bezeichnung_Experte_Nonne = "Nonne";
        Bezeichnung_Experte_Nachtmahr = "Nachtmahr";
        Bezeichnung_Experte_Poltergeist = "Poltergeist";
        Bezeichnung_Experte_Wiedergaenger = "Wiedergänger";
        Bezeichnung_Experte_Shojo = "Shojo";
        Bezeichnung_Experte_YukiOnna = "Yuki Onna";
        Bezeichnung_Experte_Banshee = "Banshee";
        Bezeichnung_Experte_Buruburu = "Buruburu";
        Bezeichnung_Experte_Domowoj = "Domowoj";
        Bezeichnung_Experte_BabaYaga = "Baba Yaga";
        Bezeichnung_Experte_Drak = "Drak";
        Bezeichnung_Experte_Phantom = "Phantom";
        Bezeichnung_Experte_Formwandler = "Formwandler";
        Bezeichnung_Experte_Arachne = "Arachne";
        Bezeichnung_Experte_Ghul = "Ghul";

        Bezeichnung_Experte_NICHTS = "nichts...";

        // Clears the list so entries from an earlier run are not carried over, because the loop
        // below appends to the current text.
        ExperteFuer_Obj.transform.GetComponent<Text>().text = "";

        if(ExperteFuer_Obj.transform.GetComponent<Text>().text == "") { // wenn immernoch nichts drin steht, muss views übergeprüft werden.

            // The checks append in this fixed order, each name followed by "\n". For example,
            // Geist and Ghul at 30 give "Geist\nGhul\n", with a trailing newline. Since levels
            // were capped, ">= 30" matches only a level of exactly 30.
            if(Stufe_Experte_Demon >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Demon + "\n"; }
            if(Stufe_Experte_Geist >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Geist + "\n"; }
            if(Stufe_Experte_Dschinn >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Dschinn + "\n"; }
            if(Stufe_Experte_Nonne >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Nonne + "\n"; }
            if(Stufe_Experte_Nachtmahr >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Nachtmahr + "\n"; }
            if(Stufe_Experte_Poltergeist >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Poltergeist + "\n"; }
            if(Stufe_Experte_Wiedergaenger >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Wiedergaenger + "\n"; }
            if(Stufe_Experte_Shojo >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Shojo + "\n"; }
            if(Stufe_Experte_YukiOnna >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_YukiOnna + "\n"; }
            if(Stufe_Experte_Banshee >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Banshee + "\n"; }
            if(Stufe_Experte_Buruburu >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Buruburu + "\n"; }
            if(Stufe_Experte_Domowoj >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Domowoj + "\n"; }
            if(Stufe_Experte_BabaYaga >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_BabaYaga + "\n"; }
            if(Stufe_Experte_Drak >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Drak + "\n"; }
            if(Stufe_Experte_Phantom >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Phantom + "\n"; }
            if(Stufe_Experte_Formwandler >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Formwandler + "\n"; }
            if(Stufe_Experte_Arachne >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Arachne + "\n"; }
            if(Stufe_Experte_Ghul >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Ghul + "\n"; }

            // Still empty means no type reached 30, so the placeholder name is shown in place of a
            // blank field.
            if (ExperteFuer_Obj.transform.GetComponent<Text>().text == "") {
                ExperteFuer_Obj.transform.GetComponent<Text>().text = Bezeichnung_Experte_NICHTS; 
            }

        }


        // Level is derived as (XP + 150) / 150 with integer division, so every full 150 XP adds
        // one level, up to 10. For example, 150 XP gives 300 / 150 = 2, 449 XP gives 599 / 150 = 3,
        // and 1500 XP gives 10. This path adds no " / 10" suffix.
        if(xpgeladen >= 150) {
           // Mathf.Min caps the result at 10. Without it, 3000 XP would give 3150 / 150 = 21.
           // Below 150 XP, including negative values, the else branch shows "1".
           Level_Text.transform.GetComponent<Text>().text = Mathf.Min((xpgeladen + 150) / 150, 10).ToString();
        }
        else { Level_Text.transform.GetComponent<Text>().text = "1"; }
        // XP is shown up to 1350 here, with no " / 1350" suffix.
        XP_Text.transform.GetComponent<Text>().text = Mathf.Min(xpgeladen, 1350).ToString();


        
        // Kill counts are loaded as raw strings with "0" as the second argument and assigned
        // without Int32.Parse. Unlike the XP and level keys, a non-numeric stored value here
        // cannot throw.
        Kill_Demon.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Demon", "0");
        Kill_Geist.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Geist", "0");
        Kill_Dschinn.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Dschinn", "0");
        Kill_Nonne.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Nonne", "0");
        Kill_Nachtmahr.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Nachtmahr", "0");
        Kill_Poltergeist.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Poltergeist", "0");
        Kill_Wiedergaenger.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Wiedergaenger", "0");
        Kill_Shojo.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Shojo", "0");
        Kill_YukiOnna.transform.GetComponent<Text>().text = DataToSave.Load("Kill_YukiOnna", "0");
        Kill_Banshee.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Banshee", "0");
        Kill_Buruburu.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Buruburu", "0");
        Kill_Domowoj.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Domowoj", "0");
        Kill_BabaYaga.transform.GetComponent<Text>().text = DataToSave.Load("Kill_BabaYaga", "0");
        Kill_Drak.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Drak", "0");
        Kill_Phantom.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Phantom", "0");
        Kill_Formwandler.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Formwandler", "0");
        Kill_Arachne.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Arachne", "0");
        Kill_Ghul.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Ghul", "0");

        // The photo refresh runs before the expert text is handed on. This method relies on
        // SpielerFoto having a FotoVomSpieler component.
        SpielerFoto.transform.GetComponent<FotoVomSpieler>().FotoAnpassen();

        // Called last so the copied text is the fully built expert list, including the "nichts..."
        // placeholder when that case applies.
        SetzeExperteFürText();

    }

    /// <summary>
    /// Reads the current expert list text and stores it in the DE_Text field of the
    /// deepl_integration component on the same object. It copies whatever the text holds when
    /// called, so callers must invoke it only after the list is built. Both refresh methods do this
    /// as their final step.
    /// </summary>
    public void SetzeExperteFürText()
    {
        string Experten_daten = ExperteFuer_Obj.transform.GetComponent<Text>().text;
        ExperteFuer_Obj.transform.GetComponent<deepl_integration>().DE_Text = Experten_daten;
    }

    /// <summary>
    /// Public refresh meant to be called from outside, for example from a UI button. It repeats
    /// OnEnable's loading and list building, but uses the "N / 10" level labels and the "/ 1350" XP
    /// suffix, and it clamps the xpgeladen field in place.
    /// </summary>
    public void StatsAnpassenFunktionButton()
    {
        xpgeladen = System.Int32.Parse(DataToSave.Load("XP", "0"));

        // Same load-and-cap sequence as in OnEnable. A non-numeric stored value throws here and
        // stops the refresh partway through.
        Stufe_Experte_Demon = System.Int32.Parse(DataToSave.Load("Experte_Demon", "0"));
        if (Stufe_Experte_Demon > 30) { Stufe_Experte_Demon = 30; }
        Stufe_Experte_Geist = System.Int32.Parse(DataToSave.Load("Experte_Geist", "0"));
        if (Stufe_Experte_Geist > 30) { Stufe_Experte_Geist = 30; }
        Stufe_Experte_Dschinn = System.Int32.Parse(DataToSave.Load("Experte_Dschinn", "0"));
        if (Stufe_Experte_Dschinn > 30) { Stufe_Experte_Dschinn = 30; }
        Stufe_Experte_Nonne = System.Int32.Parse(DataToSave.Load("Experte_Nonne", "0"));
        if (Stufe_Experte_Nonne > 30) { Stufe_Experte_Nonne = 30; }
        Stufe_Experte_Nachtmahr = System.Int32.Parse(DataToSave.Load("Experte_Nachtmahr", "0"));
        if (Stufe_Experte_Nachtmahr > 30) { Stufe_Experte_Nachtmahr = 30; }
        Stufe_Experte_Poltergeist = System.Int32.Parse(DataToSave.Load("Experte_Poltergeist", "0"));
        if (Stufe_Experte_Poltergeist > 30) { Stufe_Experte_Poltergeist = 30; }
        Stufe_Experte_Wiedergaenger = System.Int32.Parse(DataToSave.Load("Experte_Wiedergaenger", "0"));
        if (Stufe_Experte_Wiedergaenger > 30) { Stufe_Experte_Wiedergaenger = 30; }
        Stufe_Experte_Shojo = System.Int32.Parse(DataToSave.Load("Experte_Shojo", "0"));
        if (Stufe_Experte_Shojo > 30) { Stufe_Experte_Shojo = 30; }
        Stufe_Experte_YukiOnna = System.Int32.Parse(DataToSave.Load("Experte_YukiOnna", "0"));
        if (Stufe_Experte_YukiOnna > 30) { Stufe_Experte_YukiOnna = 30; }
        Stufe_Experte_Banshee = System.Int32.Parse(DataToSave.Load("Experte_Banshee", "0"));
        if (Stufe_Experte_Banshee > 30) { Stufe_Experte_Banshee = 30; }
        Stufe_Experte_Buruburu = System.Int32.Parse(DataToSave.Load("Experte_Buruburu", "0"));
        if (Stufe_Experte_Buruburu > 30) { Stufe_Experte_Buruburu = 30; }
        Stufe_Experte_Domowoj = System.Int32.Parse(DataToSave.Load("Experte_Domowoj", "0"));
        if (Stufe_Experte_Domowoj > 30) { Stufe_Experte_Domowoj = 30; }
        Stufe_Experte_BabaYaga = System.Int32.Parse(DataToSave.Load("Experte_BabaYaga", "0"));
        if (Stufe_Experte_BabaYaga > 30) { Stufe_Experte_BabaYaga = 30; }
        Stufe_Experte_Drak = System.Int32.Parse(DataToSave.Load("Experte_Drak", "0"));
        if (Stufe_Experte_Drak > 30) { Stufe_Experte_Drak = 30; }
        Stufe_Experte_Phantom = System.Int32.Parse(DataToSave.Load("Experte_Phantom", "0"));
        if (Stufe_Experte_Phantom > 30) { Stufe_Experte_Phantom = 30; }
        // Phantom is loaded and capped a second time here. Because it reads the same key, the
        // field ends with the same value as after the first load.
        Stufe_Experte_Phantom = System.Int32.Parse(DataToSave.Load("Experte_Phantom", "0"));
        if (Stufe_Experte_Phantom > 30) { Stufe_Experte_Phantom = 30; }
        Stufe_Experte_Formwandler = System.Int32.Parse(DataToSave.Load("Experte_Formwandler", "0"));
        if (Stufe_Experte_Formwandler > 30) { Stufe_Experte_Formwandler = 30; }
        Stufe_Experte_Arachne = System.Int32.Parse(DataToSave.Load("Experte_Arachne", "0"));
        if (Stufe_Experte_Arachne > 30) { Stufe_Experte_Arachne = 30; }
        Stufe_Experte_Ghul = System.Int32.Parse(DataToSave.Load("Experte_Ghul", "0"));
        if (Stufe_Experte_Ghul > 30) { Stufe_Experte_Ghul = 30; }

        // Rewrites every level label so a level raised since the screen was enabled shows without
        // re-enabling the object.
        Obj_Experte_Demon.transform.GetComponent<Text>().text = Stufe_Experte_Demon.ToString() + " / 30";
        Obj_Experte_Geist.transform.GetComponent<Text>().text = Stufe_Experte_Geist.ToString() + " / 30";
        Obj_Experte_Dschinn.transform.GetComponent<Text>().text = Stufe_Experte_Dschinn.ToString() + " / 30";
        Obj_Experte_Nonne.transform.GetComponent<Text>().text = Stufe_Experte_Nonne.ToString() + " / 30";
        Obj_Experte_Nachtmahr.transform.GetComponent<Text>().text = Stufe_Experte_Nachtmahr.ToString() + " / 30";
        Obj_Experte_Poltergeist.transform.GetComponent<Text>().text = Stufe_Experte_Poltergeist.ToString() + " / 30";
        Obj_Experte_Wiedergaenger.transform.GetComponent<Text>().text = Stufe_Experte_Wiedergaenger.ToString() + " / 30";
        Obj_Experte_Shojo.transform.GetComponent<Text>().text = Stufe_Experte_Shojo.ToString() + " / 30";
        Obj_Experte_YukiOnna.transform.GetComponent<Text>().text = Stufe_Experte_YukiOnna.ToString() + " / 30";
        Obj_Experte_Banshee.transform.GetComponent<Text>().text = Stufe_Experte_Banshee.ToString() + " / 30";
        Obj_Experte_Buruburu.transform.GetComponent<Text>().text = Stufe_Experte_Buruburu.ToString() + " / 30";
        Obj_Experte_Domowoj.transform.GetComponent<Text>().text = Stufe_Experte_Domowoj.ToString() + " / 30";
        Obj_Experte_BabaYaga.transform.GetComponent<Text>().text = Stufe_Experte_BabaYaga.ToString() + " / 30";
        Obj_Experte_Drak.transform.GetComponent<Text>().text = Stufe_Experte_Drak.ToString() + " / 30";
        Obj_Experte_Phantom.transform.GetComponent<Text>().text = Stufe_Experte_Phantom.ToString() + " / 30";
        Obj_Experte_Formwandler.transform.GetComponent<Text>().text = Stufe_Experte_Formwandler.ToString() + " / 30";
        Obj_Experte_Arachne.transform.GetComponent<Text>().text = Stufe_Experte_Arachne.ToString() + " / 30";
        Obj_Experte_Ghul.transform.GetComponent<Text>().text = Stufe_Experte_Ghul.ToString() + " / 30";

        // Reassigned before the list is built, exactly as in OnEnable. Whichever path ran last
        // leaves these same values in the fields.
        Bezeichnung_Experte_Demon = "Dämon";
        Bezeichnung_Experte_Geist = "Geist";
        Bezeichnung_Experte_Dschinn = "Dschinn";
        Bezeichnung_Experte_Nonne = "Nonne";
        Bezeichnung_Experte_Nachtmahr = "Nachtmahr";
        Bezeichnung_Experte_Poltergeist = "Poltergeist";
        Bezeichnung_Experte_Wiedergaenger = "Wiedergänger";
        Bezeichnung_Experte_Shojo = "Shojo";
        Bezeichnung_Experte_YukiOnna = "Yuki Onna";
        Bezeichnung_Experte_Banshee = "Banshee";
        Bezeichnung_Experte_Buruburu = "Buruburu";
        Bezeichnung_Experte_Domowoj = "Domowoj";
        Bezeichnung_Experte_BabaYaga = "Baba Yaga";
        Bezeichnung_Experte_Drak = "Drak";
        Bezeichnung_Experte_Phantom = "Phantom";
        Bezeichnung_Experte_Formwandler = "Formwandler";
        Bezeichnung_Experte_Arachne = "Arachne";
        Bezeichnung_Experte_Ghul = "Ghul";

        Bezeichnung_Experte_NICHTS = "nichts...";

        // Cleared first because the checks below append to the existing text, and a second press
        // would otherwise list each name twice.
        ExperteFuer_Obj.transform.GetComponent<Text>().text = "";

        if (ExperteFuer_Obj.transform.GetComponent<Text>().text == "") { // wenn immernoch nichts drin steht, muss views überfrprüft werden.

            // Appends the name of each type at level 30 in fixed order, each followed by "\n".
            // With only Nonne at 30 the text becomes "Nonne\n".
            if (Stufe_Experte_Demon >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Demon + "\n"; }
            if (Stufe_Experte_Geist >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Geist + "\n"; }
            if (Stufe_Experte_Dschinn >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Dschinn + "\n"; }
            if (Stufe_Experte_Nonne >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Nonne + "\n"; }
            if (Stufe_Experte_Nachtmahr >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Nachtmahr + "\n"; }
            if (Stufe_Experte_Poltergeist >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Poltergeist + "\n"; }
            if (Stufe_Experte_Wiedergaenger >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Wiedergaenger + "\n"; }
            if (Stufe_Experte_Shojo >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Shojo + "\n"; }
            if (Stufe_Experte_YukiOnna >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_YukiOnna + "\n"; }
            if (Stufe_Experte_Banshee >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Banshee + "\n"; }
            if (Stufe_Experte_Buruburu >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Buruburu + "\n"; }
            if (Stufe_Experte_Domowoj >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Domowoj + "\n"; }
            if (Stufe_Experte_BabaYaga >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_BabaYaga + "\n"; }
            if (Stufe_Experte_Drak >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Drak + "\n"; }
            if (Stufe_Experte_Phantom >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Phantom + "\n"; }
            if (Stufe_Experte_Formwandler >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Formwandler + "\n"; }
            if (Stufe_Experte_Arachne >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Arachne + "\n"; }
            if (Stufe_Experte_Ghul >= 30) { ExperteFuer_Obj.transform.GetComponent<Text>().text = ExperteFuer_Obj.transform.GetComponent<Text>().text + Bezeichnung_Experte_Ghul + "\n"; }

            // No type at 30 leaves the text empty, so the placeholder is shown.
            if (ExperteFuer_Obj.transform.GetComponent<Text>().text == "")
            {
                ExperteFuer_Obj.transform.GetComponent<Text>().text = Bezeichnung_Experte_NICHTS;
            }

        }


        // Each 150 XP step maps to the next label. The ranges below do not overlap, so exactly one
        // of them matches. For example, 449 XP falls in 300 to 449 and shows "3 / 10", and
        // anything from 1350 upward shows "10 / 10". Below 150, including negative XP, the else
        // branch shows "1 / 10".
        if (xpgeladen >= 150)
        {
            if(xpgeladen >= 150 && xpgeladen < 300) { Level_Text.transform.GetComponent<Text>().text = "2 / 10"; }
            if(xpgeladen >= 300 && xpgeladen < 450) { Level_Text.transform.GetComponent<Text>().text = "3 / 10"; }
            if(xpgeladen >= 450 && xpgeladen < 600) { Level_Text.transform.GetComponent<Text>().text = "4 / 10"; }
            if(xpgeladen >= 600 && xpgeladen < 750) { Level_Text.transform.GetComponent<Text>().text = "5 / 10"; }
            if(xpgeladen >= 750 && xpgeladen < 900) { Level_Text.transform.GetComponent<Text>().text = "6 / 10"; }
            if(xpgeladen >= 900 && xpgeladen < 1050) { Level_Text.transform.GetComponent<Text>().text = "7 / 10"; }
            if(xpgeladen >= 1050 && xpgeladen < 1200) { Level_Text.transform.GetComponent<Text>().text = "8 / 10"; }
            if (xpgeladen >= 1200 && xpgeladen < 1350) { Level_Text.transform.GetComponent<Text>().text = "9 / 10"; }
            if (xpgeladen >= 1350) { Level_Text.transform.GetComponent<Text>().text = "10 / 10"; }
        }
        else { Level_Text.transform.GetComponent<Text>().text = "1 / 10"; }

        // Clamps the field itself, not just the display, so 2000 XP is stored back into xpgeladen
        // as 1350 and shown as "1350/ 1350".
        if(xpgeladen > 1350) { xpgeladen = 1350; }
        XP_Text.transform.GetComponent<Text>().text = xpgeladen.ToString() + "/ 1350";



        // Kill strings are reloaded from storage unparsed, so counts changed since enabling are
        // picked up on this refresh.
        Kill_Demon.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Demon", "0");
        Kill_Geist.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Geist", "0");
        Kill_Dschinn.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Dschinn", "0");
        Kill_Nonne.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Nonne", "0");
        Kill_Nachtmahr.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Nachtmahr", "0");
        Kill_Poltergeist.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Poltergeist", "0");
        Kill_Wiedergaenger.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Wiedergaenger", "0");
        Kill_Shojo.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Shojo", "0");
        Kill_YukiOnna.transform.GetComponent<Text>().text = DataToSave.Load("Kill_YukiOnna", "0");
        Kill_Banshee.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Banshee", "0");
        Kill_Buruburu.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Buruburu", "0");
        Kill_Domowoj.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Domowoj", "0");
        Kill_BabaYaga.transform.GetComponent<Text>().text = DataToSave.Load("Kill_BabaYaga", "0");
        Kill_Drak.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Drak", "0");
        Kill_Phantom.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Phantom", "0");
        Kill_Formwandler.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Formwandler", "0");
        Kill_Arachne.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Arachne", "0");
        Kill_Ghul.transform.GetComponent<Text>().text = DataToSave.Load("Kill_Ghul", "0");

        // Refreshes the player photo, then hands the rebuilt expert list on. The same order as in
        // OnEnable keeps the copied text current.
        SpielerFoto.transform.GetComponent<FotoVomSpieler>().FotoAnpassen();

        SetzeExperteFürText();
    }
}
