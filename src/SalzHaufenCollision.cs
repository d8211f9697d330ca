/*
 * Any collider entering the trigger marks the salt pile as in use, and the flag is broadcast to
 * all clients. A ghost that reacts to salt also activates the first child. SalzVerbindung polls
 * NutzungStartSalz to start its countdown.
 */
using UnityEngine;
using Photon.Pun;

public class SalzHaufenCollision : MonoBehaviour
{
    PhotonView PV;
    public bool NutzungStartSalz;
    void Start()
    {
        PV = GetComponent<PhotonView>();
    }

    void OnTriggerEnter(Collider other)
    {
        NutzungStartSalz = true;
        // This RPC goes out for every entering collider, not only for the ghost.
        PV.RPC("RPC_Salz_NutzungStart", RpcTarget.AllViaServer, NutzungStartSalz);
        if (other.gameObject.tag == "Geist" && other.transform.GetComponent<Geist>().ReagiertAufSalz == true)
        {
            transform.GetChild(0).transform.gameObject.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
    }

    [PunRPC]
    void RPC_Salz_NutzungStart(bool RPCBool)
    {
        NutzungStartSalz = RPCBool;
    }
}
