/*
 * Plays the ambient sound of the movementplayer on any collider that enters this trigger and
 * pauses it on exit. A collider without movementplayer makes either handler throw.
 */
using UnityEngine;

public class SZ : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Zone)
    {
        Zone.gameObject.GetComponent<movementplayer>().Ambient.Play();
    }
    void OnTriggerExit(Collider Zone)
    {
        Zone.gameObject.GetComponent<movementplayer>().Ambient.Pause();
    }
}
