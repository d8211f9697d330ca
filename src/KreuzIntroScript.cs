/*
 * Sets the Animator bool TriggerKreuz when a collider tagged Trigger enters.
 */
using UnityEngine;

public class KreuzIntroScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Trigger")
        {
            GetComponent<Animator>().SetBool("TriggerKreuz", true);
        }
    }
}
