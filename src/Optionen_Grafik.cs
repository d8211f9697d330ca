using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Graphics options: overall quality (0 very low to 5 ultra) and shadow quality (0 off to 4 very
/// high), each shown with its level name in the chosen language. The deepl_integration on this
/// object fills the TR_ names.
/// </summary>
public class Optionen_Grafik : MonoBehaviour
{
    public Slider GrafikSlider, SchattenSlider;
    public Text GrafikText, SchattenText;

    public string TR_SliderGra_SehrNiedrig, TR_SliderGra_Niedrig, TR_SliderGra_Mittel, TR_SliderGra_Hoch, TR_SliderGra_SehrHoch, TR_SliderGra_Ultra;
    public string TR_SliderGraSchatten_Aus, TR_SliderGraSchatten_Niedrig, TR_SliderGraSchatten_Mittel, TR_SliderGraSchatten_Hoch, TR_SliderGraSchatten_SehrHoch;

    public GameObject SprachObj;
    public string Sprache_Buffer;

    /// <summary>
    /// The sliders show the levels in force, which are the saved ones (OptionenBuffer applies the
    /// quality level at start and holds the shadow level), without their handlers, so opening the
    /// page saves nothing.
    /// </summary>
    void Start()
    {
        GrafikSlider.SetValueWithoutNotify(QualitySettings.GetQualityLevel());
        SchattenSlider.SetValueWithoutNotify(GameObject.Find("Spracheinstellungen").transform.GetComponent<OptionenBuffer>().SchattenQuali);
    }

    /// <summary>
    /// A language change requests all level names again; the labels follow the sliders and the
    /// names as they arrive.
    /// </summary>
    void Update()
    {
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
            return;
        }
        if (Sprache_Buffer != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache)
        {
            Sprache_Buffer = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
            deepl_integration Übersetzer = transform.GetComponent<deepl_integration>();
            StartCoroutine(Übersetzer.TranslateStringOptions("very low", "OR_SliderGra_SehrNiedrig"));
            StartCoroutine(Übersetzer.TranslateStringOptions("low", "OR_SliderGra_Niedrig"));
            StartCoroutine(Übersetzer.TranslateStringOptions("medium", "OR_SliderGra_Mittel"));
            StartCoroutine(Übersetzer.TranslateStringOptions("high", "OR_SliderGra_Hoch"));
            StartCoroutine(Übersetzer.TranslateStringOptions("very high", "OR_SliderGra_SehrHoch"));
            StartCoroutine(Übersetzer.TranslateStringOptions("ultra", "OR_SliderGra_Ultra"));
            StartCoroutine(Übersetzer.TranslateStringOptions("off", "OR_SliderGraSchatten_Aus"));
            StartCoroutine(Übersetzer.TranslateStringOptions("low", "OR_SliderGraSchatten_Niedrig"));
            StartCoroutine(Übersetzer.TranslateStringOptions("medium", "OR_SliderGraSchatten_Mittel"));
            StartCoroutine(Übersetzer.TranslateStringOptions("high", "OR_SliderGraSchatten_Hoch"));
            StartCoroutine(Übersetzer.TranslateStringOptions("very high", "OR_SliderGraSchatten_SehrHoch"));
        }

        string[] GrafikNamen = { TR_SliderGra_SehrNiedrig, TR_SliderGra_Niedrig, TR_SliderGra_Mittel, TR_SliderGra_Hoch, TR_SliderGra_SehrHoch, TR_SliderGra_Ultra };
        string[] SchattenNamen = { TR_SliderGraSchatten_Aus, TR_SliderGraSchatten_Niedrig, TR_SliderGraSchatten_Mittel, TR_SliderGraSchatten_Hoch, TR_SliderGraSchatten_SehrHoch };
        GrafikText.text = GrafikNamen[(int)GrafikSlider.value];
        SchattenText.text = SchattenNamen[(int)SchattenSlider.value];
    }

    /// <summary>
    /// The quality slider's value-changed handler.
    /// </summary>
    public void GrafikÄndern(float Wert)
    {
        QualitySettings.SetQualityLevel((int)Wert);
        DataToSave.Save("Grafik_allgemein", ((int)Wert).ToString());
    }

    /// <summary>
    /// The shadow slider's value-changed handler. The lights pick the new level up from
    /// OptionenBuffer in their next Update.
    /// </summary>
    public void SchattenÄndern(float Wert)
    {
        GameObject.Find("Spracheinstellungen").transform.GetComponent<OptionenBuffer>().SchattenQuali = (int)Wert;
        DataToSave.Save("Grafik_Schatten", ((int)Wert).ToString());
    }
}
