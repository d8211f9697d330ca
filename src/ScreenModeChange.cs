using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen mode dropdown (0 full screen, 1 borderless, 2 windowed) with its entries in the chosen
/// language. The deepl_integration on this object fills the _TR names and clears Übersetzegerade.
/// </summary>
public class ScreenModeChange : MonoBehaviour
{
    public Dropdown Auswahl;
    public string Vollbild_TR, Rahmenlos_TR, Fenster_TR;
    public bool Übersetzegerade;

    public GameObject SprachObj;
    public string Sprache_Buffer;

    static readonly FullScreenMode[] Modi = { FullScreenMode.ExclusiveFullScreen, FullScreenMode.FullScreenWindow, FullScreenMode.Windowed };

    void Update()
    {
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
            return;
        }
        // Only one set of requests at a time; the next language change waits until it is done.
        if (!Übersetzegerade && Sprache_Buffer != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache)
        {
            Sprache_Buffer = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
            Übersetzegerade = true;
            deepl_integration Übersetzer = transform.GetComponent<deepl_integration>();
            StartCoroutine(Übersetzer.TranslateScreenMode("Fullscreen", "Vollbild"));
            StartCoroutine(Übersetzer.TranslateScreenMode("Borderless", "Rahmenlos"));
            StartCoroutine(Übersetzer.TranslateScreenMode("Windowed", "Fenster"));
        }

        Auswahl.options[0].text = Vollbild_TR;
        Auswahl.options[1].text = Rahmenlos_TR;
        Auswahl.options[2].text = Fenster_TR;
    }

    /// <summary>
    /// The dropdown's value-changed handler; the engine keeps the mode for the next start.
    /// </summary>
    public void ScreenModeÄndern(int Index)
    {
        Screen.fullScreenMode = Modi[Index];
    }
}
