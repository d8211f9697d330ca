/*
 * Switches this object off and on every TimeDelayToReactivate seconds after StartDelay, rerunning
 * its components' disable and enable callbacks.
 */
using UnityEngine;
using Photon.Pun;

public class FPSDemoReactivator : MonoBehaviour
{
    public float StartDelay;

    public float TimeDelayToReactivate = 3f;

    void Start()
    {
        InvokeRepeating("Reactivate", StartDelay, TimeDelayToReactivate);
    }
    
    void Reactivate()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
