/*
 * Applies the saved render-scale percentage at startup and stores each new value set from the
 * options.
 */
using UnityEngine;
using photon = Photon.Pun;
using scenemanagment = UnityEngine.SceneManagement;

public class DynamicResolution : MonoBehaviour
{
    public float secondsToNextChange = 1; // seconds
    public float fractionDeltaStep = .1f; 

    public float currentScale = 1.0f; 
    public float directionOfChange = -1;
   
    public float WertInOptionen;
    public float elapsedTimeSinceChange;

    public void Festlegen_WertInOptionen(float Wert)
    {
        // The scaler lambda returns the captured Wert as a percentage each time it is queried, so
        // 100 means full resolution.
        UnityEngine.Rendering.DynamicResolutionHandler.SetDynamicResScaler(() => Wert, UnityEngine.Rendering.DynamicResScalePolicyType.ReturnsPercentage);
        DataToSave.Save("Skalierung", Wert + "");
    }

    void Start()
    {
        float Wert;
        Wert = float.Parse(DataToSave.Load("Skalierung", "100"));
        Festlegen_WertInOptionen(Wert);
    }
}
