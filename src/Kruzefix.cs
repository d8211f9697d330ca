using UnityEngine;
using Photon.Pun;

/// <summary>
/// A crucifix in the house. The creature (Geist) turns it upside down once; its "Kreuz" child is
/// what the creature's sensor detects.
/// </summary>
public class Kruzefix : MonoBehaviour
{
    public bool BereitsBenutzt;

    public void KreuzDrehen()
    {
        // Buffered, so players who join later see the cross upside down too.
        transform.GetComponent<PhotonView>().RPC("RPC_KreuzDrehen", RpcTarget.AllBuffered);
    }

    [PunRPC]
    public void RPC_KreuzDrehen()
    {
        // A second request that was sent before the first arrived does not turn it back.
        if (!BereitsBenutzt)
        {
            BereitsBenutzt = true;
            transform.localRotation = transform.localRotation * Quaternion.Euler(0, 0, 180);
        }
    }
}
