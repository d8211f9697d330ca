using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

[RequireComponent(typeof(PhotonView))]
public class ChangeName : MonoBehaviour {

	void Start() {
		PhotonView photonView = GetComponent<PhotonView>();
        
		// set a unique gameObject name for each player
		name = string.Format("ActorNumber {0}", photonView.OwnerActorNr);

	}
}
