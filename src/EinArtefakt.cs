using UnityEngine;

/// <summary>
/// Sits on every artefact (tag "Artefakt"). Artefakte gives it its slot number and itself as parent;
/// clicking the artefact reports that number to the parent (Klick).
/// </summary>
public class EinArtefakt : MonoBehaviour
{
    public int ArtefaltNummer;
    public GameObject AlleArtefakteParent;
}
