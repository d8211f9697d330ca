/*
 * Slider for the resolution scale. When enabled it shows the saved "Skalierung" value, and it
 * passes each change to Festlegen_WertInOptionen on the DynamicResolution object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AuflösungAnpassen : MonoBehaviour
{
    public float Wert;
    public Text WertText;
    public GameObject DynamicResObj;

    private void OnEnable()
    {
        // The stored string goes through float.Parse, with "100" passed as the fallback. A stored
        // value that isn't a number throws here.
        transform.GetComponent<Slider>().value = float.Parse(DataToSave.Load("Skalierung", "100"));
        Wert = transform.GetComponent<Slider>().value;
        WertText.text = Wert.ToString();
    }

    public void WertAnpassen()
    {
        Wert = transform.GetComponent<Slider>().value;
        WertText.text = Wert.ToString();
        // Called from the slider's change event; DynamicResObj is looked up here if Update has
        // not found it yet.
        if (DynamicResObj == null)
        {
            DynamicResObj = GameObject.Find("DynamicResolution");
        }
        if (DynamicResObj != null)
        {
            DynamicResObj.transform.GetComponent<DynamicResolution>().Festlegen_WertInOptionen(Wert);
        }
    }

    private void Update()
    {
        // Retries each frame, since GameObject.Find returns null while no active object of that
        // name exists.
        if (DynamicResObj == null)
        {
            DynamicResObj = GameObject.Find("DynamicResolution");
        }
    }
}
