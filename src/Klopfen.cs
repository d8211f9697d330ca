/*
 * Plays a random knock clip on all clients. The caller picks one index and sends it through the
 * server, so every client plays the same clip unless its own source is already playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class Klopfen : MonoBehaviour
{

    public AudioSource Audio;
    public AudioClip[] Klopf_Sounds;
    public bool Verfügbar;
    public int ZufallSound;

    public void Start()
    {
        Verfügbar = true;
    }

    public void CoolDownStarten()
    {
        StartCoroutine(CoolDown());
    }

    public IEnumerator CoolDown()
    {
        Verfügbar = false;
        yield return new WaitForSeconds(60);
        Verfügbar = true;
    }

    public void SpieleKlopfen()
    {
        if (!Audio.isPlaying)
        {
            // The int overload of Random.Range excludes the upper bound, so the index lies in
            // 0..Length-1, and Klopf_Sounds must not be empty.
            ZufallSound = Random.Range(0, Klopf_Sounds.Length);
            gameObject.GetComponent<PhotonView>().RPC("RPC_Klopfen", RpcTarget.AllViaServer, ZufallSound);
        }
    }

    [PunRPC]
    public void RPC_Klopfen(int RPC_INT)
    {
        if (!Audio.isPlaying)
        {
            ZufallSound = RPC_INT;
            Audio.PlayOneShot(Klopf_Sounds[ZufallSound]);
        }
    }

}
