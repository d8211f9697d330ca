/*
 * Each frame, turns off the Camera on this object while the scene named Loading is active, then
 * turns it back on once another scene is active. Counter tracks this: 0 after a menu scene, 1
 * after this script disabled the camera, 2 after it re-enabled it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KameraDeaktivierenLadebildschirm : MonoBehaviour
{
    public int Counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
        {
            Counter = 0;
        }
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            if (transform.GetComponent<Camera>().enabled == true)
            {
                transform.GetComponent<Camera>().enabled = false;
                Counter = 1;
            }
        }
        else
        {
            // Re-enabling happens only from state 1, so a camera that was already off when Loading
            // began is not switched on by this script.
            if (Counter == 1)
            {
                if (transform.GetComponent<Camera>().enabled == false)
                {
                    transform.GetComponent<Camera>().enabled = true;
                    Counter = 2;
                }
            }
        }
    }
}
