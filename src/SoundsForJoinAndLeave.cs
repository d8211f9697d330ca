/*
 * Plays a sound clip whenever another player joins or leaves the Photon room. Both callbacks look
 * up one scene AudioSource on first use and then share it.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class SoundsForJoinAndLeave : MonoBehaviourPunCallbacks
{
    public AudioClip JoinClip;
    public AudioClip LeaveClip;

    private AudioSource source;

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        if(JoinClip != null)
        {
            if (source == null)
            {
                // The source can come from any object in the scene, and is cached so later events
                // skip the search.
                source = GameObject.FindObjectOfType<AudioSource>();
            }

            source.PlayOneShot(JoinClip);
        } 
    }

    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        if(LeaveClip != null)
        {
            if (source == null)
            {
                source = GameObject.FindObjectOfType<AudioSource>();
            }

            source.PlayOneShot(LeaveClip);
        }
    }
}
