/*
 * Turns on this object's camera and Beleuchtung's Light only while the first child of the
 * Autofarbe object is active. Both are switched off otherwise, and the check runs every frame.
 */
using UnityEngine;

public class LinkZuDosenLichtUndCam : MonoBehaviour
{
    public GameObject AutoMenu;
    public GameObject Beleuchtung;
    // Start is called before the first frame update
    void Start()
    {
        AutoMenu = GameObject.Find("Autofarbe").transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // The enabled checks mean each component changes only when the menu state flips.
        if (AutoMenu.gameObject.activeSelf)
        {
            if (!Beleuchtung.transform.GetComponent<Light>().enabled) { Beleuchtung.transform.GetComponent<Light>().enabled = true; }
            if (!transform.GetComponent<Camera>().enabled) { transform.GetComponent<Camera>().enabled = true; }
        }
        else
        {
            if (Beleuchtung.transform.GetComponent<Light>().enabled) { Beleuchtung.transform.GetComponent<Light>().enabled = false; }
            if (transform.GetComponent<Camera>().enabled) { transform.GetComponent<Camera>().enabled = false; }
        }
    }
}
