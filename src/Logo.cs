/*
 * Slides this logo from the Unten transform to the Oben transform in LateUpdate, and also turns it
 * when Rot is set, but only in four named scenes. In the two menu scenes the motion waits until
 * Photon reports a cloud region, while in the two start scenes it runs at once. Setting Fest
 * switches the slide off.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    public GameObject Oben, Unten;
    public float Velocity;
    public float NormalWert, HellerAlsNormal;
    public bool Fest, Rot, Flackert;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            if (PhotonNetwork.CloudRegion != null)
            {
                if (Fest == false)
                {
                    if (gameObject.transform.position != Oben.transform.position)
                    {
                        // Lerp clamps its factor to 0..1, and Time.time counts from the start of
                        // the game, so with Velocity 1 the logo reaches Oben after 3 seconds of
                        // play, even if that time passed before this scene loaded.
                        gameObject.transform.position = Vector3.Lerp(Unten.transform.position, Oben.transform.position, Velocity / 3f * Time.time);
                    }
                }
                if (Rot == true)
                {
                    if (gameObject.transform.rotation != Oben.transform.rotation)
                    {
                        gameObject.transform.rotation = Quaternion.Lerp(Unten.transform.rotation, Oben.transform.rotation, Velocity / 3f * Time.time);
                    }
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "Start" || SceneManager.GetActiveScene().name == "Start2")
        {
            if (Fest == false)
            {
                if (gameObject.transform.position != Oben.transform.position)
                {
                    // Here the position factor has no division by 3, so the slide ends three times
                    // sooner than the rotation below.
                    gameObject.transform.position = Vector3.Lerp(Unten.transform.position, Oben.transform.position, Velocity * Time.time);
                }
            }
            if (Rot == true)
            {
                if (gameObject.transform.rotation != Oben.transform.rotation)
                {
                    gameObject.transform.rotation = Quaternion.Lerp(Unten.transform.rotation, Oben.transform.rotation, Velocity / 3f * Time.time);
                }
            }
        }
    }

    IEnumerator ml()
    {
        gameObject.GetComponent<Renderer>().material.SetFloat("_EmissiveExposureWeight", 1f);
        yield return new WaitForEndOfFrame();
    }
}
