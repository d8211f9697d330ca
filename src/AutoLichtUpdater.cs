/*
 * Keeps one HDRP light's shadows in line with the active scene and with a shadow-quality setting.
 * Each frame it compares the active scene name with the last one seen. On a change it renders the
 * shadow map at once, then three more times two seconds apart through a coroutine that restarts
 * itself, with Durchläufe as the shared counter. It looks up the settings object by name, and
 * whenever that object's SchattenQuali differs from the level held here, it sets fade distance and
 * shadow resolution for levels 0 to 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.HighDefinition;

public class AutoLichtUpdater : MonoBehaviour
{
    public string AktuelleSzene;
    /// <summary>
    /// Counter shared by the refresh chain: set to 0 on a scene change and raised once per delayed
    /// render until it reaches 2.
    /// </summary>
    public int Durchläufe;
    public GameObject OptionenGO;
    public string LichtQuali;
    public int QualiSchatten;

    void Start()
    {
        // No quality is a level yet, so the stored one (0 too) is applied on the first check.
        QualiSchatten = -1;
    }
    public void UpdateSchatten()
    {
        transform.GetComponent<HDAdditionalLightData>().RequestShadowMapRendering();
    }
    public IEnumerator WarteDannSchattenUpdate()
    {
        // Trace after a scene change: Durchläufe is 0, so at 2 s it renders and goes to 1, at 4 s
        // renders and goes to 2, at 6 s renders and stops, giving three delayed renders.
        yield return new WaitForSeconds(2);

        UpdateSchatten();

        if (Durchläufe!=2)
        {
            Durchläufe += 1;
            StartCoroutine(WarteDannSchattenUpdate());
        }
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name != AktuelleSzene)
        {
            AktuelleSzene = SceneManager.GetActiveScene().name;

            // StartCoroutine runs only up to the first two-second wait, so the reset of Durchläufe
            // two lines down still happens before the counter is read. A scene change while a
            // chain runs resets the shared counter and starts a second chain beside the first.
            StartCoroutine(WarteDannSchattenUpdate());
            UpdateSchatten();
            Durchläufe = 0;
        }

        if (OptionenGO == null)
        {

            // Searched by name each frame until found; until then no quality level is applied.
            OptionenGO = GameObject.Find("Spracheinstellungen");
        }
        else
        {
            // Settings are applied only when the stored quality differs from the current one.
            if (QualiSchatten != OptionenGO.transform.GetComponent<OptionenBuffer>().SchattenQuali)
            {
                // Stored first, so each change is applied once; a level outside 0 to 4 is stored
                // but changes nothing.
                QualiSchatten = OptionenGO.transform.GetComponent<OptionenBuffer>().SchattenQuali;

                // Level 0 sets the fade distance to 0 and has no resolution branch below, so the
                // shadow resolution stays as it was.
                if(QualiSchatten == 0)
                {
                    if (transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance != 000)
                    {
                        transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance = 000;
                    }
                }
                // Levels 1 to 4 share a fade distance of 10000; each write is skipped when the
                // value already matches.
                if (QualiSchatten == 1)
                {
                    if (transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance != 10000)
                    {
                        transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance = 10000;
                    }
                }
                if (QualiSchatten == 2)
                {
                    if (transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance != 10000)
                    {
                        transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance = 10000;
                    }
                }
                if (QualiSchatten == 3)
                {
                    if (transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance != 10000)
                    {
                        transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance = 10000;
                    }
                }
                if (QualiSchatten == 4)
                {
                    if (transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance != 10000)
                    {
                        transform.GetComponent<HDAdditionalLightData>().shadowFadeDistance = 10000;
                    }
                }

                // Level 1 gives Low and 256, 2 gives Medium and 512, 3 gives High and 1024, 4
                // gives VeryHigh and 2048. The global QualitySettings value is set only inside the
                // check on this light, so it stays unchanged when the light already has the wanted
                // tier.
                if (QualiSchatten == 1)
                {
                    if (transform.GetComponent<Light>().shadowResolution != LightShadowResolution.Low)
                    {
                        QualitySettings.shadowResolution = ShadowResolution.Low;
                        transform.GetComponent<Light>().shadowResolution = LightShadowResolution.Low;
                        transform.GetComponent<HDAdditionalLightData>().SetShadowResolution(256);
                    }
                }
                if (QualiSchatten == 2)
                {
                    if (transform.GetComponent<Light>().shadowResolution != LightShadowResolution.Medium)
                    {
                        QualitySettings.shadowResolution = ShadowResolution.Medium;
                        transform.GetComponent<Light>().shadowResolution = LightShadowResolution.Medium;
                        transform.GetComponent<HDAdditionalLightData>().SetShadowResolution(512);
                    }
                }
                if (QualiSchatten == 3)
                {
                    if (transform.GetComponent<Light>().shadowResolution != LightShadowResolution.High)
                    {
                        QualitySettings.shadowResolution = ShadowResolution.High;
                        transform.GetComponent<Light>().shadowResolution = LightShadowResolution.High;
                        transform.GetComponent<HDAdditionalLightData>().SetShadowResolution(1024);
                    }
                }
                if (QualiSchatten == 4)
                {
                    if (transform.GetComponent<Light>().shadowResolution != LightShadowResolution.VeryHigh)
                    {
                        QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
                        transform.GetComponent<Light>().shadowResolution = LightShadowResolution.VeryHigh;
                        transform.GetComponent<HDAdditionalLightData>().SetShadowResolution(2048);
                    }
                }
            }
        }

        LichtQuali = transform.GetComponent<Light>().shadowResolution.ToString();
    }
}
