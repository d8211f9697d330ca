using UnityEngine;
using Photon.Pun;

/// <summary>
/// The trigger of one room; its object name is the room's name. The local player walking in gets
/// this room as Spieler.ZimmerObj and sends it as Spieler.Raum to everyone; the creature walking in
/// is noted in AlleZimmer.GeistImZimmer. LichtImZimmerAn is kept by the room's Lichtschalter.
/// </summary>
public class Zimmer : MonoBehaviour
{
    public bool LichtImZimmerAn;

    private void OnTriggerEnter(Collider Obj)
    {
        // Each player reports only its own room; the RPC carries it to the other clients.
        if (Obj.gameObject.tag == "Player" && Obj.transform.GetComponent<PhotonView>().IsMine)
        {
            Obj.transform.GetComponent<Spieler>().ZimmerObj = gameObject;
            Obj.transform.GetComponent<Spieler>().SpielerBetrittRaum(gameObject.name);
        }
        // Every client follows the creature's position itself, so no RPC is needed here.
        if (Obj.gameObject.tag == "Geist")
        {
            GameObject.Find("ZimmerErkennung").transform.GetComponent<AlleZimmer>().GeistImZimmer = gameObject.name;
        }
    }
}
