/*
 * Lets a spider web freeze the player who touches it and lets a lit lighter burn the web away. The
 * master client alone decides on captures and burns in OnTriggerEnter and passes them to every
 * client by RPC. Each client then freezes the player for five seconds or shows the fire. A capture
 * also raises the Geist's AggroLevel. Only the master removes the networked web: after the player
 * is released, or after three seconds of burning if no player was caught.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinnenNetz : MonoBehaviour
{
    public GameObject Geist;
    public GameObject GefangenerSpieler;
    /// <summary>
    /// Holds the player's speed from before the capture, so that it can be restored when the five
    /// seconds are over.
    /// </summary>
    public float Speed_Cache = 0;
    /// <summary>
    /// Only while this is true can the web catch a player. Capture and burning both clear it, and
    /// nothing in this class sets it back to true.
    /// </summary>
    public bool verfügbar;
    public GameObject Brennen;

    [PunRPC]
    public void RPC_SpielerGefangenNehmen(int viewID)
    {
        // Each client turns the ViewID sent by the master into its own copy of the player object,
        // so the freeze runs on every client and not only on the master.
        GefangenerSpieler = PhotonNetwork.GetPhotonView(viewID).gameObject;
        StartCoroutine(SpielerGefangenNehmen());
    }

    /// <summary>
    /// Freezes the player for five seconds and then restores the cached speed. A web that burns
    /// meanwhile is left for this to remove (see Verbrannt), so the player is always restored.
    /// </summary>
    public IEnumerator SpielerGefangenNehmen()
    {
        if (GefangenerSpieler != null)
        {
            Speed_Cache = GefangenerSpieler.transform.GetComponent<movementplayer>().speed;
            GefangenerSpieler.transform.GetComponent<movementplayer>().SpinnenNetz = true;
            GefangenerSpieler.transform.GetComponent<movementplayer>().speed = 0;
            yield return new WaitForSeconds(5);
            GefangenerSpieler.transform.GetComponent<movementplayer>().SpinnenNetz = false;
            GefangenerSpieler.transform.GetComponent<movementplayer>().speed = Speed_Cache;
            if (PhotonNetwork.IsMasterClient)
            {
                // PhotonNetwork.Destroy removes the web for all clients, so only the master calls
                // it.
                PhotonNetwork.Destroy(gameObject);
            }
        }
        yield return new WaitForEndOfFrame();
    }


    void Start()
    {
        Geist = GameObject.FindGameObjectWithTag("Geist");
    }

    /// <summary>
    /// Leaves three seconds for the burn effect before the master removes the web, unless it holds a
    /// player, whom SpielerGefangenNehmen releases before removing it.
    /// </summary>
    public IEnumerator Verbrannt()
    {
        yield return new WaitForSeconds(3);
        // On the master GefangenerSpieler is set the moment a capture happens, so a burning web
        // that holds a player is left in place here.
        if (PhotonNetwork.IsMasterClient && GefangenerSpieler == null)
        {
            PhotonNetwork.Destroy(gameObject);
        }
    }

    [PunRPC]
    public void RPC_SpinnenNetzBrennen()
    {
        // A second contact with the lit lighter finds the fire already active and does nothing, so
        // Verbrannt is not started twice.
        if (!Brennen.activeSelf)
        { 
        Brennen.SetActive(true);
        verfügbar = false;
        if (PhotonNetwork.IsMasterClient)
        {
            StartCoroutine(Verbrannt()); ;
        }
        }
    }
    public void SpinnenNetzBrennen()
    {
        // AllViaServer makes every client, this one included, receive the burn in the order the
        // server relays it.
        transform.GetComponent<PhotonView>().RPC("RPC_SpinnenNetzBrennen", RpcTarget.AllViaServer);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Tries the tag lookup again if Start found no object tagged Geist.
        if (Geist == null)
        {
            Geist = GameObject.FindGameObjectWithTag("Geist");
        }
        if (PhotonNetwork.IsMasterClient)
        {
            if (other.gameObject.tag == "Player" && verfügbar == true && Geist != null && Geist.transform.GetComponent<Geist>().Zerstört == false)
            {
                GefangenerSpieler = other.gameObject;
                // Each capture adds 100 to the aggro, so a level of 40 becomes 140.
                Geist.transform.GetComponent<Geist>().AggroLevel = Geist.transform.GetComponent<Geist>().AggroLevel + 100;
                // The player is sent as a PhotonView ID because a GameObject cannot go through an
                // RPC.
                transform.GetComponent<PhotonView>().RPC("RPC_SpielerGefangenNehmen", RpcTarget.AllViaServer, new object[] { GefangenerSpieler.transform.GetComponent<PhotonView>().ViewID });
                verfügbar = false;
            }

            // Only an object named exactly "Feuerzeug" whose FZ_An flag is set can start the fire.
            if (other.gameObject.name == "Feuerzeug" && other.gameObject.transform.GetComponent<Drop>().FZ_An)
            {
                SpinnenNetzBrennen();
            }
        }
    }


}
