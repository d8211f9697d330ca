/*
 * Keeps this object alive across scene loads by marking it in Awake.
 */
using UnityEngine;
using Photon.Pun;

public class DDOL : MonoBehaviourPunCallbacks
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {

    }
}
