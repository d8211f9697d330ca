using UnityEngine;

/// <summary>
/// The player photo on the stats page. It has one child per outfit, named like the outfit
/// (e.g. "Top(schwarz)"), and shows the one of the saved outfit.
/// </summary>
public class FotoVomSpieler : MonoBehaviour
{
    public void FotoAnpassen()
    {
        string Outfit = DataToSave.Load("Outfit", "Top(schwarz)");
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(transform.GetChild(i).gameObject.name == Outfit);
        }
    }
}
