using UnityEngine;
using Photon.Pun;

public class DeaktivierenWennNichtLocal : MonoBehaviour
{
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        // Player needs a PhotonView; checked once, so later ownership changes are ignored.
        if(!Player.transform.GetComponent<PhotonView>().IsMine)
        {
            this.gameObject.SetActive(false);
        }
    }
}
