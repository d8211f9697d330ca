/*
 * Each frame, once the parent's Geist reports Gebrannt, hides the parent's first child and this
 * object, which also stops this check.
 */
using UnityEngine;
using Photon.Pun;

public class DestroyGeist : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (transform.parent.transform.GetComponent<Geist>().Gebrannt)
        {
            transform.parent.transform.GetChild(0).gameObject.SetActive(false);
            transform.gameObject.SetActive(false);
        }
    }
}
