/*
 * Sets which of three lock overlays are shown on a journal page, based on how far the player has
 * progressed as an expert for one creature. On each enable it takes the creature name from the
 * object four levels up the hierarchy. It turns that name into a fixed save key and loads the
 * saved level through DataToSave. It then switches child overlays 10, 20 and 30 on or off by
 * comparing that level with those thresholds. Nothing is cached between enables except the fields,
 * so the page refreshes every time it becomes active.
 */
using UnityEngine;
using TMPro;

public class Journal_Experte_Gesperrt_Overlay : MonoBehaviour
{
    /// <summary>
    /// Rewritten on every enable from the name of the fourth ancestor; the exact string picks which
    /// save key is read.
    /// </summary>
    public string KreaturAusSeite;

    /// <summary>
    /// If the creature name matches none of the compared strings, this keeps whatever value it held
    /// before, because nothing in OnEnable resets it.
    /// </summary>
    public int Stufe;

    /// <summary>
    /// When left unassigned, the three overlays are taken from child indices 0, 1 and 2, so the
    /// object needs at least three children or GetChild throws.
    /// </summary>
    public GameObject Experte_10;
    public GameObject Experte_20;
    public GameObject Experte_30;

    private void OnEnable()
    {
        if (Experte_10 == null)
        {
            Experte_10 = gameObject.transform.GetChild(0).gameObject;
        }
        if (Experte_20 == null)
        {
            Experte_20 = gameObject.transform.GetChild(1).gameObject;
        }
        if (Experte_30 == null)
        {
            Experte_30 = gameObject.transform.GetChild(2).gameObject;
        }

        // Walks four parents up; every one of those ancestors must exist or the access throws a
        // NullReferenceException.
        if (KreaturAusSeite != transform.parent.transform.parent.transform.parent.transform.parent.gameObject.name)
        {
            KreaturAusSeite = transform.parent.transform.parent.transform.parent.transform.parent.gameObject.name;
        }

        // The names are distinct, so at most one of these independent ifs assigns Stufe. "0" is
        // passed as the default to Load, and int.Parse throws a FormatException if the stored
        // value is not an integer.
        if (KreaturAusSeite == "Der Geist")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Geist", "0"));
        }
        if (KreaturAusSeite == "Der Dschinn")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Dschinn", "0"));
        }
        if (KreaturAusSeite == "Die Nonne")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Nonne", "0"));
        }
        if (KreaturAusSeite == "Der Dämon")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Demon", "0"));
        }
        if (KreaturAusSeite == "Der Nachtmahr")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Nachtmahr", "0"));
        }
        if (KreaturAusSeite == "Der Poltergeist")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Poltergeist", "0"));
        }
        if (KreaturAusSeite == "Wiedergänger")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Wiedergaenger", "0"));
        }
        if (KreaturAusSeite == "Der Buruburu")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Buruburu", "0"));
        }
        if (KreaturAusSeite == "Der Shojo")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Shojo", "0"));
        }
        if (KreaturAusSeite == "Die Yuki Onna")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_YukiOnna", "0"));
        }
        if (KreaturAusSeite == "Der Banshee")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Banshee", "0"));
        }
        if (KreaturAusSeite == "Der Domowoj")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Domowoj", "0"));
        }
        if (KreaturAusSeite == "Die Baba Yaga")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_BabaYaga", "0"));
        }
        if (KreaturAusSeite == "Der Drak")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Drak", "0"));
        }
        if (KreaturAusSeite == "Das Phantom")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Phantom", "0"));
        }
        if (KreaturAusSeite == "Formwandler")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Formwandler", "0"));
        }
        if (KreaturAusSeite == "Arachne")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Arachne", "0"));
        }
        if (KreaturAusSeite == "Ghul")
        {
            Stufe = int.Parse(DataToSave.Load("Experte_Ghul", "0"));
        }

        // Each overlay is hidden once Stufe reaches its threshold. For example, Stufe 15 hides
        // Experte_10 and keeps 20 and 30 shown, and Stufe 30 or more hides all three; 1 to 9 shows
        // all. SetActive is called only when the current state differs.
        if (Stufe > 0)
        {
            if (Stufe < 10)
            {
                if (Experte_10.activeSelf == false)
                {
                    Experte_10.SetActive(true);
                }
                if (Experte_20.activeSelf == false)
                {
                    Experte_20.SetActive(true);
                }
                if (Experte_30.activeSelf == false)
                {
                    Experte_30.SetActive(true);
                }
            }
            if (Stufe >= 10 && Stufe < 20)
            {
                if (Experte_10.activeSelf == true)
                {
                    Experte_10.SetActive(false);
                }
                if (Experte_20.activeSelf == false)
                {
                    Experte_20.SetActive(true);
                }
                if (Experte_30.activeSelf == false)
                {
                    Experte_30.SetActive(true);
                }
            }
            if (Stufe >= 20 && Stufe < 30)
            {
                if (Experte_10.activeSelf == true)
                {
                    Experte_10.SetActive(false);
                }
                if (Experte_20.activeSelf == true)
                {
                    Experte_20.SetActive(false);
                }
                if (Experte_30.activeSelf == false)
                {
                    Experte_30.SetActive(true);
                }
            }
            if (Stufe >= 30)
            {
                if (Experte_10.activeSelf == true)
                {
                    Experte_10.SetActive(false);
                }
                if (Experte_20.activeSelf == true)
                {
                    Experte_20.SetActive(false);
                }
                if (Experte_30.activeSelf == true)
                {
                    Experte_30.SetActive(false);
                }
            }
        }
        else
        {
            // Zero or a negative level shows all three overlays, the same result as levels 1 to 9.
            if (Experte_10.activeSelf == false)
            {
                Experte_10.SetActive(true);
            }
            if (Experte_20.activeSelf == false)
            {
                Experte_20.SetActive(true);
            }
            if (Experte_30.activeSelf == false)
            {
                Experte_30.SetActive(true);
            }
        }
    }
}
