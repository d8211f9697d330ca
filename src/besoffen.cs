using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Sits on "PostProcessing". While betrunken (set by drinking, cleared by Spieler on death and in the
/// menu) the drunk volume fades in over two seconds; afterwards it fades out again.
/// </summary>
public class besoffen : MonoBehaviour
{
    public bool betrunken;
    public Volume BesoffenVolume;

    // Update is called once per frame
    void Update()
    {
        if (betrunken && BesoffenVolume.weight < 1)
        {
            BesoffenVolume.weight = Mathf.Clamp(BesoffenVolume.weight + Time.deltaTime / 2f, 0, 1);
        }
        if (!betrunken && BesoffenVolume.weight > 0)
        {
            BesoffenVolume.weight = Mathf.Clamp(BesoffenVolume.weight - Time.deltaTime / 2f, 0, 1);
        }
    }
}
