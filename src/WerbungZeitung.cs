using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An advert in the newspaper (one of ZeitungLevelAuswahl.AlleWerbungen). On every scene change the
/// newspaper writes the scene name with a trailing "+" into SceneBuffer; the advert then has its
/// headline and text translated again through deepl_integration on the same object and drops the
/// "+". A new language does the same.
/// </summary>
public class WerbungZeitung : MonoBehaviour
{
    public string SceneBuffer;

    public string WerbungÜberschrift;
    public string WerbungText;
    public string WerbungÜberschrift_TR;
    public string WerbungText_TR;
    public bool ÜbersetzegeradeÜberschrift;
    public bool ÜbersetzegeradeText;

    public Text Überschrift_Text;
    public Text Werbung_Text;

    public GameObject SprachObj;
    public string Sprache;

    void Update()
    {
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (SceneBuffer.EndsWith("+") || Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            SceneBuffer = SceneBuffer.TrimEnd('+');
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            ÜbersetzegeradeÜberschrift = true;
            ÜbersetzegeradeText = true;
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateZeitungWerbung(WerbungÜberschrift, "Zeitungsüberschrift"));
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateZeitungWerbung(WerbungText, "Zeitungstext"));
        }

        string Überschrift = !ÜbersetzegeradeÜberschrift && WerbungÜberschrift_TR != "" ? WerbungÜberschrift_TR : WerbungÜberschrift;
        string Text = !ÜbersetzegeradeText && WerbungText_TR != "" ? WerbungText_TR : WerbungText;
        if (Überschrift_Text.text != Überschrift)
        {
            Überschrift_Text.text = Überschrift;
        }
        if (Werbung_Text.text != Text)
        {
            Werbung_Text.text = Text;
        }
    }
}
