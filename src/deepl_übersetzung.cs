using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The translation cache object "DeepLTranslationCache". Every deepl_integration registers its
/// object here at Start, so the list reaches every text that is translated.
/// </summary>
public class deepl_übersetzung : MonoBehaviour
{
    public List<GameObject> AlleObjToBeTranslated;

    /// <summary>
    /// Objects destroyed by a scene change drop out of the list.
    /// </summary>
    void Update()
    {
        AlleObjToBeTranslated.RemoveAll(Obj => Obj == null);
    }
}
