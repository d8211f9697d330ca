using UnityEngine;

/// <summary>
/// Holds the chosen shadow quality (0 off to 4 very high) on the object "Spracheinstellungen";
/// every AutoLichtUpdater applies it to its light. Optionen_Grafik changes it. At start it also
/// puts the saved graphics level in force.
/// </summary>
public class OptionenBuffer : MonoBehaviour
{
    public int SchattenQuali;

    /// <summary>
    /// Read from the file, because the lights look for this value before DataToSave has loaded it.
    /// The default is that of the reset in DataToSave.
    /// </summary>
    void Awake()
    {
        SaveDate Daten = SaveSystem.LoadData();
        SchattenQuali = 3;
        if (Daten != null && Daten.DataDictionary.ContainsKey("Grafik_Schatten"))
        {
            SchattenQuali = int.Parse(Daten.DataDictionary["Grafik_Schatten"]);
        }
        // The saved graphics level is applied here, as the graphics options (Optionen_Grafik) are
        // closed at start.
        if (Daten != null && Daten.DataDictionary.ContainsKey("Grafik_allgemein"))
        {
            QualitySettings.SetQualityLevel(int.Parse(Daten.DataDictionary["Grafik_allgemein"]));
        }
    }
}
