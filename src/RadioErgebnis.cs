using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// The hand radio's display (child 32 of the Ego radio). It shows a spoken question with the name of
/// the player who asked it on its TextMeshPro and shows RadioScreen for five seconds; while
/// RadioScreen is up, ObjektFunktion hides the radio's on/off lights.
/// </summary>
public class RadioErgebnis : MonoBehaviour
{
    public GameObject RadioScreen;
    Coroutine Ausblenden;

    /// <summary>
    /// The question the local player just asked, shown as soon as it is recognised.
    /// </summary>
    public void TextAnzeigenString(string Phrase, string Sprecher)
    {
        transform.GetComponent<TextMeshPro>().text = Sprecher + ": " + Phrase;
        if (!RadioScreen.activeSelf)
        {
            RadioScreen.SetActive(true);
        }
        // A new question restarts the five seconds, so an older timer cannot clear it early.
        if (Ausblenden != null)
        {
            StopCoroutine(Ausblenden);
        }
        Ausblenden = StartCoroutine(AnzeigeAusblenden());
    }

    /// <summary>
    /// A question answered by the creature, sent to every client with the answer. A radio that is
    /// put away (its object inactive) shows nothing.
    /// </summary>
    public void TextAnzeigen(string Phrase, string Sprecher)
    {
        if (gameObject.activeInHierarchy)
        {
            TextAnzeigenString(Phrase, Sprecher);
        }
    }

    public IEnumerator AnzeigeAusblenden()
    {
        yield return new WaitForSeconds(5f);
        AnzeigeLeeren();
    }

    /// <summary>
    /// Putting the radio away stops the timer, so the display is cleared here as well.
    /// </summary>
    void OnDisable()
    {
        AnzeigeLeeren();
    }

    void AnzeigeLeeren()
    {
        transform.GetComponent<TextMeshPro>().text = "";
        RadioScreen.SetActive(false);
        Ausblenden = null;
    }
}
