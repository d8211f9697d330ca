using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The name label of the item in hand (child 0 of SteuerungInventar.EinblendungGegenstand_Obj). The
/// item labels are set by SteuerungInventar; with empty hands it renames the parent to
/// "nichtsgarnichts" and re-enables this component, which then shows the empty-hands text in the
/// chosen language through the deepl_integration on this object.
/// </summary>
public class Sprache_Text : MonoBehaviour
{
    void OnEnable()
    {
        if (transform.parent.gameObject.name == "nichtsgarnichts")
        {
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateString("empty hands", transform.GetComponent<Text>()));
        }
    }
}
