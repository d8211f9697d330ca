using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

/// <summary>
/// Waiting screen at the start of a mission, on the object "WarteAufSpieler". While its child 0 is
/// shown, every player reports itself ready each frame; once all players in the room are ready the
/// screen closes, and with it the block on looking and walking.
/// </summary>
public class WarteAufSpieler : MonoBehaviour
{
    public List<string> BereiteSpieler;
    public bool Gemeldet;

    /// <summary>
    /// The own report is sent once; every client then counts the same names.
    /// </summary>
    public void SpielerReady(string Spielername)
    {
        if (!Gemeldet)
        {
            Gemeldet = true;
            transform.GetComponent<PhotonView>().RPC("RPC_SpielerReady", RpcTarget.AllViaServer, Spielername);
        }
    }

    [PunRPC]
    public void RPC_SpielerReady(string Spielername)
    {
        if (!BereiteSpieler.Contains(Spielername))
        {
            BereiteSpieler.Add(Spielername);
        }
        if (BereiteSpieler.Count >= PhotonNetwork.PlayerList.Length)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
