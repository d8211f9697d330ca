using UnityEngine;

/// <summary>
/// The clickable overlay over one newspaper article (Artikel_N_OL). Picking it makes the article's house
/// and creature the next mission, the way the tutorial fills them in, and rings the article (Kreis).
/// </summary>
public class ZeitungLevelOverlay : MonoBehaviour
{
    public GameObject Artikel;
    public GameObject Kreis;

    /// <summary>
    /// The overlay's click. Plain news (Typ 0) is no mission and cannot be picked.
    /// </summary>
    public void Auswählen()
    {
        ZeitungLevelAuswahl Zeitung = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();
        ZeitungArtikel DieserArtikel = Artikel.transform.GetComponent<ZeitungArtikel>();
        if (DieserArtikel.Typ == 0)
        {
            return;
        }
        // Only one ring at a time.
        if (Zeitung.AusgewählesOverlay != null && Zeitung.AusgewählesOverlay.transform.GetComponent<ZeitungLevelOverlay>() != null)
        {
            Zeitung.AusgewählesOverlay.transform.GetComponent<ZeitungLevelOverlay>().Zurücksetzen();
        }
        Zeitung.AusgewählesOverlay = gameObject;
        Zeitung.AusgewählterTyp = DieserArtikel.Typ;
        Zeitung.AusgewähltesLVL = DieserArtikel.LevelName;
        Zeitung.GeschlechtAnpassenFuerGeistCreator();
        GameObject.Find("GeistCreator").transform.GetComponent<GeistCreator>().SucheExtern();
        Kreis.SetActive(true);
    }

    /// <summary>
    /// Removes the ring and the pick of this overlay. The chosen house and type stay for the running
    /// mission; ZeitungLevelAuswahl calls this 15 seconds into the house.
    /// </summary>
    public void Zurücksetzen()
    {
        Kreis.SetActive(false);
        ZeitungLevelAuswahl Zeitung = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();
        if (Zeitung.AusgewählesOverlay == gameObject)
        {
            Zeitung.AusgewählesOverlay = null;
        }
    }
}
