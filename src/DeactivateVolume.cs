/*
 * Keeps the scene object named "Sky and Fog Volume" inactive while this object's first child is
 * active, and active again once that child is not, checking every frame.
 */
using UnityEngine;

public class DeactivateVolume : MonoBehaviour
{
    public GameObject SkyAndFogVolume;
    public GameObject Child;


    // Start is called before the first frame update
    void Start()
    {
        Child = this.transform.GetChild(0).gameObject;
        SkyAndFogVolume = GameObject.Find("Sky and Fog Volume");
    }

    // Update is called once per frame
    void Update()
    {
        // GameObject.Find only returns active objects, so this retry succeeds only while the
        // volume is active.
        if (SkyAndFogVolume == null)
        {
            SkyAndFogVolume = GameObject.Find("Sky and Fog Volume");
        }

        if (Child.activeSelf)
        {
            if (SkyAndFogVolume.activeSelf)
            {
                SkyAndFogVolume.SetActive(false);
            }
        }
        else
        {
            if (!SkyAndFogVolume.activeSelf)
            {
                SkyAndFogVolume.SetActive(true);
            }
        }
    }
}
