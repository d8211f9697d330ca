using UnityEngine;

/// <summary>
/// Holds the chosen shadow quality (0 off to 4 very high) on the object "Spracheinstellungen";
/// every AutoLichtUpdater applies it to its light. Optionen_Grafik changes it.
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
    }
}
