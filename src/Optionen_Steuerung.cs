using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mouse sensitivity option on the pause menu object. Mausblick takes mouseSensitivity over while
/// the pause menu is open.
/// </summary>
public class Optionen_Steuerung : MonoBehaviour
{
    public float mouseSensitivity;
    public Slider MausSlider;

    /// <summary>
    /// Read from the file, because this object exists before DataToSave has loaded it; otherwise
    /// the default would replace the saved value in Mausblick. The slider only shows the value: its
    /// handler would save before DataToSave has loaded the file.
    /// </summary>
    void Start()
    {
        SaveDate Daten = SaveSystem.LoadData();
        mouseSensitivity = 100;
        if (Daten != null && Daten.DataDictionary.ContainsKey("MausEmpfindlichkeit"))
        {
            mouseSensitivity = float.Parse(Daten.DataDictionary["MausEmpfindlichkeit"]);
        }
        MausSlider.SetValueWithoutNotify(mouseSensitivity);
    }

    /// <summary>
    /// The slider's value-changed handler.
    /// </summary>
    public void MausEmpfindlichkeitÄndern(float Wert)
    {
        mouseSensitivity = Wert;
        DataToSave.Save("MausEmpfindlichkeit", Wert.ToString());
    }
}
