using UnityEngine;
using Photon.Pun;

/// <summary>
/// Parent of the mounts for the camera case. Each child is a place: its child 0 holds the
/// "StellPlatz" collider the case is aimed at, its child 1 is the case set up there. A chosen
/// place is sent to every player, who hide its mount and show the case.
/// </summary>
public class MediaMother : MonoBehaviour
{
    public GameObject AusgewaehlterPlatz;

    /// <summary>
    /// Sends AusgewaehlterPlatz (a child of this object) by its child index.
    /// </summary>
    public void SynchAusgewaehlt()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject == AusgewaehlterPlatz)
            {
                GetComponent<PhotonView>().RPC("RPC_SynchAusgewaehlt", RpcTarget.AllBufferedViaServer, i);
            }
        }
    }

    [PunRPC]
    void RPC_SynchAusgewaehlt(int Platz)
    {
        AusgewaehlterPlatz = transform.GetChild(Platz).gameObject;
        AusgewaehlterPlatz.transform.GetChild(0).gameObject.SetActive(false);
        AusgewaehlterPlatz.transform.GetChild(1).gameObject.SetActive(true);
    }
}
