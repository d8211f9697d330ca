using UnityEngine;

/// <summary>
/// Turns the pages of the journal book. currentPage is the left page of the open spread; the two
/// pages of the spread are active, all others inactive (pages 24 to 41 are the creatures, 42 and 43
/// the last spread).
/// </summary>
public class Demo : MonoBehaviour
{
    public int currentPage;
    public GameObject[] Seiten;

    void Start()
    {
        SeitenAnzeigen();
    }

    public void NächsteSeite()
    {
        if (currentPage + 2 < Seiten.Length)
        {
            currentPage = currentPage + 2;
            SeitenAnzeigen();
        }
    }

    public void VorherigeSeite()
    {
        if (currentPage >= 2)
        {
            currentPage = currentPage - 2;
            SeitenAnzeigen();
        }
    }

    public void SeitenAnzeigen()
    {
        for (int i = 0; i < Seiten.Length; i++)
        {
            Seiten[i].SetActive(i == currentPage || i == currentPage + 1);
        }
    }
}
