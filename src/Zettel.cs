using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// A note in the house (object "Zettel" under "AlleZettel"). Its front and back texts are translated
/// through deepl_integration on the same object; the back also carries the name from ZettelMaster,
/// the decoy name when Fake is set. Clicking it (Klick) shows it through its own camera for a while.
/// </summary>
public class Zettel : MonoBehaviour
{
    public Camera Kamera;
    public float AnzeigeDauer = 5f;

    public bool Fake;
    public TextMeshPro Text_Vorne;
    public TextMeshPro Text_Hinten;

    public string OR_Text_Vorne;
    public string OR_Text_Hinten;
    public string TR_Text_Vorne;
    public string TR_Text_Hinten;
    public string Vorne_CodierteForm;
    public string Hinten_CodierteForm;

    public GameObject SprachObj;
    public string Sprache;

    /// <summary>
    /// Shows the note through Kamera for AnzeigeDauer seconds.
    /// </summary>
    public IEnumerator KameraAktivieren()
    {
        Kamera.enabled = true;
        yield return new WaitForSeconds(AnzeigeDauer);
        Kamera.enabled = false;
    }

    void Update()
    {
        // A new language code asks for both texts again; the old translation stays shown until then.
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringZettel(OR_Text_Vorne, "OR_Text_Vorne"));
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringZettel(OR_Text_Hinten, "OR_Text_Hinten"));
        }

        ZettelMaster Master = transform.GetComponentInParent<ZettelMaster>();
        string Name = Fake ? Master.Fake_Vorname + " " + Master.Fake_Nachname : Master.Vorname + " " + Master.Nachname;
        string Vorne = TR_Text_Vorne != "" ? TR_Text_Vorne : OR_Text_Vorne;
        string Hinten = (TR_Text_Hinten != "" ? TR_Text_Hinten : OR_Text_Hinten) + "\n" + Name;
        if (Text_Vorne.text != Vorne)
        {
            Text_Vorne.text = Vorne;
        }
        if (Text_Hinten.text != Hinten)
        {
            Text_Hinten.text = Hinten;
        }
    }
}
