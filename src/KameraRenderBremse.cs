/*
 * Turns off the Camera on this object in Start; Update does nothing, so the camera stays off
 * unless other code turns it on.
 */
using UnityEngine;

public class KameraRenderBremse : MonoBehaviour
{
    public int fps = 20;

    private float elapsed;
    private UnityEngine.Camera cam;

    void Start()
    {
        cam = GetComponent<UnityEngine.Camera>();
        cam.enabled = false;
    }

    void Update()
    {
    }
}
