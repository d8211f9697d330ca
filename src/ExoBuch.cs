using UnityEngine;

/// <summary>
/// The exorcism book's page, on the same object as Stimmerkennung. Each Part is one line of the
/// rite with a TextMeshPro that Stimmerkennung turns red when the line is heard: Part1 to Part3 are
/// the three Latin lines, Part9 the closing "amen".
/// </summary>
public class ExoBuch : MonoBehaviour
{
    public GameObject Part1;
    public GameObject Part2;
    public GameObject Part3;
    public GameObject Part9;
}
