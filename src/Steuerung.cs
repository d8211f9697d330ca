using UnityEngine;

/// <summary>
/// Holds the key bindings for the whole game; GM is the one instance every script reads.
/// TastenBelegungUI changes the bindings and saves them under the keys read here.
/// </summary>
public class Steuerung : MonoBehaviour
{
    public static Steuerung GM;

    public KeyCode Forward, Backward, Left, Right, Run, Flashlight, DropObject, JournalOpen, UseObject, Dance, DropCash, PushToTalk;

    /// <summary>
    /// The save file is read directly, like DataToSave.GetLangBeforeSetup, because Awake runs before
    /// DataToSave has loaded it. The defaults are those of the reset in DataToSave.
    /// </summary>
    void Awake()
    {
        GM = this;
        DontDestroyOnLoad(gameObject);

        SaveDate Daten = SaveSystem.LoadData();
        Forward = Taste(Daten, "forwardKey", "W");
        Backward = Taste(Daten, "backwardKey", "S");
        Left = Taste(Daten, "leftKey", "A");
        Right = Taste(Daten, "rightKey", "D");
        Run = Taste(Daten, "runKey", "LeftShift");
        Flashlight = Taste(Daten, "flashKey", "T");
        DropObject = Taste(Daten, "dropKey", "G");
        JournalOpen = Taste(Daten, "journalKey", "J");
        UseObject = Taste(Daten, "rightClick", "Mouse1");
        Dance = Taste(Daten, "danceKey", "X");
        // These two have no default in DataToSave.
        DropCash = Taste(Daten, "CashDrop", "C");
        PushToTalk = Taste(Daten, "PushToTalkKey", "V");
    }

    /// <summary>
    /// The value is the enum name that TastenBelegungUI saved, e.g. "W" or "Mouse1".
    /// </summary>
    static KeyCode Taste(SaveDate Daten, string Schlüssel, string Standard)
    {
        string Wert = Standard;
        if (Daten != null && Daten.DataDictionary.ContainsKey(Schlüssel))
        {
            Wert = Daten.DataDictionary[Schlüssel];
        }
        return (KeyCode)System.Enum.Parse(typeof(KeyCode), Wert);
    }
}
