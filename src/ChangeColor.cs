using UnityEngine;
using Photon.Pun;

[RequireComponent(typeof(Renderer))]
[RequireComponent(typeof(PhotonView))]
public class ChangeColor : MonoBehaviour {
	private PhotonView photonView;

	/// <summary>
	/// Start runs on every client for every instance, and each sends its own random colour. The
	/// object is recoloured once per client, and the last one to arrive wins.
	/// </summary>
	void Start() {
		photonView = GetComponent<PhotonView>();

		// setting the color in the Start method.
		// check this out: this color will be setted for every connected client (!)
		Color randomColor = Random.ColorHSV();
		// randomColor is Color but we need Vector3
		photonView.RPC("ChangeColour", RpcTarget.All, new Vector3(randomColor.r, randomColor.g, randomColor.b));
	}

	[PunRPC]
	private void ChangeColour(Vector3 randomColor) {

        GetComponent<Renderer>().material.SetColor("_Color", new Color(randomColor.x, randomColor.y, randomColor.z));
    }
}
