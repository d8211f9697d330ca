using UnityEngine;
using Photon.Pun;

/// <summary>
/// The start button of the newspaper (GogogoOV). The master client starts the picked mission: the
/// chosen difficulty goes to GeistCreator and everyone goes through the Loading scene into the house.
/// </summary>
public class ZeitungLevelLos : MonoBehaviour
{
    public void StarteLVL()
    {
        ZeitungLevelAuswahl Zeitung = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>();
        // Nothing picked, or not the master: the Loading scene only moves on for the master client.
        if (Zeitung.AusgewählesOverlay == null || !PhotonNetwork.IsMasterClient)
        {
            return;
        }
        GameObject.Find("GeistCreator").transform.GetComponent<GeistCreator>().SchwierigkeitsGrad = Zeitung.DiffAuswahl.transform.GetComponent<ZeitungLevelDiff>().Schwierigkeit;
        Zeitung.ZurückZumHM_FKT(false);
        Zeitung.LoadLadeScreen();
    }
}
