using System.Collections;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// An object the creature can throw; its "WurfGegenstand_Kugel" child is what the creature's sensor
/// detects. Thrown, it flies away from the creature in an arc and lands at the height it was thrown
/// from. Between throws it rests for the cooldown.
/// </summary>
public class Gegenstand_Geist : MonoBehaviour
{
    public bool verfügbar;

    void Start()
    {
        verfügbar = true;
    }

    public void Geistwirft(Vector3 GeistPosition)
    {
        // Every client flies the same arc from the creature's position sent along.
        transform.GetComponent<PhotonView>().RPC("RPC_Geistwirft", RpcTarget.AllViaServer, GeistPosition);
    }

    [PunRPC]
    public void RPC_Geistwirft(Vector3 GeistPosition)
    {
        StartCoroutine(Flug(GeistPosition));
    }

    /// <summary>
    /// Starts at 4 m/s away from the creature and 3 m/s upwards; gravity brings it back down after
    /// about 0.6 seconds and 2.4 metres.
    /// </summary>
    public IEnumerator Flug(Vector3 GeistPosition)
    {
        float Boden = transform.position.y;
        Vector3 Weg = new Vector3(transform.position.x - GeistPosition.x, 0, transform.position.z - GeistPosition.z);
        Vector3 Geschwindigkeit = Weg * (4f / Vector3.Distance(Vector3.zero, Weg)) + Vector3.up * 3f;
        do
        {
            Geschwindigkeit.y -= 9.81f * Time.deltaTime;
            transform.position += Geschwindigkeit * Time.deltaTime;
            yield return null;
        }
        while (transform.position.y > Boden);
        transform.position = new Vector3(transform.position.x, Boden, transform.position.z);
    }

    /// <summary>
    /// Sets verfügbar false for 60 seconds, then back to true.
    /// </summary>
    public IEnumerator CoolDown()
    {
        verfügbar = false;
        yield return new WaitForSeconds(60);
        verfügbar = true;
    }
}
