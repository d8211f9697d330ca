using UnityEngine;
using Photon.Pun;

public class DoorClosed : MonoBehaviour
{
    public AudioSource AudioS;
    public AudioClip Türverschlossen;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    [PunRPC]
    public void RPC_DoorClosedSound()
    {
        // Each client checks its own source, so a sound already playing there is not restarted.
        if (!AudioS.isPlaying)
        {
            AudioS.PlayOneShot(Türverschlossen);
        }
    }

    public void DoorClosedSound()
    {
        // The sender checks too, so no RPC goes out while its own sound plays.
        if (!AudioS.isPlaying)
        {
            transform.GetComponent<PhotonView>().RPC("RPC_DoorClosedSound", RpcTarget.AllViaServer);
        }
    }
}
