using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The difficulty choice of the newspaper (DiffAuswahl): 1 Rookie, 2 Hunter, 3 Winchester. Its three
/// labels are translated through deepl_integration on the same object and switch language together
/// once all three are in. ZeitungLevelLos hands the choice to GeistCreator.
/// </summary>
public class ZeitungLevelDiff : MonoBehaviour
{
    public int Schwierigkeit = 1;

    public string String_Rookie;
    public string String_Hunter;
    public string String_Winchester;
    public int TranslatedDiffs;

    public Text Text_Rookie;
    public Text Text_Hunter;
    public Text Text_Winchester;

    public GameObject SprachObj;
    public string Sprache;

    /// <summary>
    /// Click of a difficulty button, with 1, 2 or 3.
    /// </summary>
    public void SchwierigkeitWählen(int Grad)
    {
        Schwierigkeit = Grad;
    }

    void Update()
    {
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            TranslatedDiffs = 0;
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff("Rookie", "Rookie"));
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff("Hunter", "Hunter"));
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringDiff("Winchester", "Winchester"));
        }

        if (TranslatedDiffs >= 3)
        {
            TranslatedDiffs = 0;
            Text_Rookie.text = String_Rookie;
            Text_Hunter.text = String_Hunter;
            Text_Winchester.text = String_Winchester;
        }
    }
}
