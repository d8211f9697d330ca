/*
 * Lets a tester switch the Cam culling mask to one of seven fixed mask values by releasing the
 * top-row number keys 0 to 6.
 */
using UnityEngine;

public class KameraCullingMaskTestScript : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector, otherwise the first matching key release throws a
    /// NullReferenceException.
    /// </summary>
    public Camera Cam;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only on the frame the key is released, so each press sets the mask
        // once; the last matching key checked wins.
        if (Input.GetKeyUp(KeyCode.Alpha0))
        {
            Cam.cullingMask = -1032393;
        }
        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            Cam.cullingMask = Cam.cullingMask = 132122423;
        }
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            Cam.cullingMask = Cam.cullingMask = 198182711;
        }
        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            Cam.cullingMask = Cam.cullingMask = 330303287;
        }
        if (Input.GetKeyUp(KeyCode.Alpha4))
        {
            Cam.cullingMask = Cam.cullingMask = 594544439;
        }
        if (Input.GetKeyUp(KeyCode.Alpha5))
        {
            Cam.cullingMask = Cam.cullingMask = 1123026743;
        }
        if (Input.GetKeyUp(KeyCode.Alpha6))
        {
            Cam.cullingMask = Cam.cullingMask = -2114975945;
        }
    }
}
