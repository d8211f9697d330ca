/*
 * Sets this object's Text colour each frame from whether Check_obj is active: Genutzt_Farbe when
 * it is, Normale_Farbe when it is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class AuswahlFarbWechsel : MonoBehaviour
{
    public GameObject Check_obj;
    public Color Normale_Farbe;
    public Color Genutzt_Farbe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // activeSelf reads the object's own flag, so an inactive parent does not switch the colour
        // back.
        if (Check_obj.activeSelf)
        {
            if (transform.GetComponent<Text>().color != Genutzt_Farbe)
            {
                transform.GetComponent<Text>().color = Genutzt_Farbe;
            }
        }
        else
        {
            if (transform.GetComponent<Text>().color != Normale_Farbe)
            {
                transform.GetComponent<Text>().color = Normale_Farbe;
            }
        }
    }
}
