/*
 * The L key switches to a 640×480 window, and the K key switches back to the resolution recorded
 * at start, also windowed. Current_W and Current_H are re-read from Screen.currentResolution after
 * each switch.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class RenderResolution : MonoBehaviour
{
  public int Standard_W;
  public int Standard_H;
  public int Current_W;
  public int Current_H;
    // Start is called before the first frame update
    void Start()
    {
        // The standard size is captured once here, so K restores whatever was reported at launch.
        Standard_W = Screen.currentResolution.width;
        Standard_H = Screen.currentResolution.height;
        Current_W = Screen.currentResolution.width;
        Current_H = Screen.currentResolution.height;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            Screen.SetResolution(640, 480, false);
            Current_W = Screen.currentResolution.width;
            Current_H = Screen.currentResolution.height;
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            Screen.SetResolution(Standard_W, Standard_H, false);
            Current_W = Screen.currentResolution.width;
            Current_H = Screen.currentResolution.height;
        }

    }
}
