/*
 * Registers this object and its PhotonView ViewID with the collection object named
 * "PhotonIDSammler" on Start.
 */
using UnityEngine;
using Photon.Pun;

public class PhotonIDSchreiben : MonoBehaviour
{

    public GameObject Sammlung;

    void Start()
    {
        Sammlung = GameObject.Find("PhotonIDSammler");
        Sammlung.transform.GetComponent<PhotonIDSammlung>().Schreiben(this.gameObject, this.transform.GetComponent<PhotonView>().ViewID);
    }

    
}
