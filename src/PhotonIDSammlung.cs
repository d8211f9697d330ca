/*
 * Keeps two parallel lists of GameObjects and the PhotonView IDs registered for them.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

[System.Serializable]
public class PhotonIDSammlung : MonoBehaviour
{
    public List<GameObject> Objekte;
    public List<int> Benutzte_IDs;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Appends both values together, so index i in each list refers to the same entry; duplicates
    /// are not checked.
    /// </summary>
    public void Schreiben(GameObject Objekt, int Benutzte_ID)
    {
        Objekte.Add(Objekt);
        Benutzte_IDs.Add(Benutzte_ID);
    }

}
