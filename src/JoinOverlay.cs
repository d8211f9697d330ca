using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Announces players who joined, on the object "JoinOverlayObj". Every spawned player puts its name
/// into Warteliste; the names are shown one after another for five seconds each in child 0, except
/// the own name LokalName.
/// </summary>
public class JoinOverlay : MonoBehaviour
{
    public string LokalName;
    public List<string> Warteliste;
    public Text SpielerNameText;
    public bool EinblendungAktiv;

    void Update()
    {
        if (!EinblendungAktiv && Warteliste.Count > 0)
        {
            StartCoroutine(SpielerEinblenden(Warteliste[0]));
        }
    }

    IEnumerator SpielerEinblenden(string Name)
    {
        EinblendungAktiv = true;
        if (Name != LokalName)
        {
            SpielerNameText.text = Name;
            transform.GetChild(0).gameObject.SetActive(true);
            yield return new WaitForSeconds(5);
            transform.GetChild(0).gameObject.SetActive(false);
        }
        Warteliste.Remove(Name);
        EinblendungAktiv = false;
    }
}
