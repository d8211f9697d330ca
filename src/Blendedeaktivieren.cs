/*
 * Hides its own object as soon as the description text is non-empty or the main menu object is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blendedeaktivieren : MonoBehaviour
{
    public Text Beschreibung;
    public GameObject MainMenuObj;

    void Update()
    {
        if(Beschreibung.text != "")
        {
            gameObject.SetActive(false);
        }
        if (MainMenuObj.activeSelf == true)
        {
            gameObject.SetActive(false);
        }
    }
}
