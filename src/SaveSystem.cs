/*
 * Writes a SaveDate holding a string dictionary to SaveData.ppp under
 * Application.persistentDataPath with BinaryFormatter, and can read that file back or delete it.
 * Loading installs SaveDateBinder, which resolves SaveDate, string and core-library generic
 * collections whose arguments pass the same check. The binder throws SerializationException for
 * any other type named in the stream. Saving replaces an existing file, and loading returns null
 * when no file exists.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

[System.Serializable]
public class SaveDate
{
    #region Konversation
    public string PlayerPrefsToSave;
    public string SpielerName;
    public string Geld;
    public string XP;
    #endregion
    #region NEU: Universal
    public Dictionary<string, string> DataDictionary = new Dictionary<string, string>();
    #endregion

    /// <summary>
    /// The constructor fills only DataDictionary; the three string fields stay null.
    /// </summary>
    public SaveDate(DataToSave datatosave)
    {
        DataDictionary = datatosave.DataDictionary;
    }
}

sealed class SaveDateBinder : SerializationBinder
{
    /// <summary>
    /// BinaryFormatter calls this during LoadData for each type named in the stream; returning a
    /// type lets deserialization go on, and throwing aborts it.
    /// </summary>
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(SaveDate).FullName)
        {
            return typeof(SaveDate);
        }
        if (assemblyName.StartsWith("mscorlib") &&
            (typeName == "System.String" || typeName.StartsWith("System.Collections.Generic.")))
        {
            // A name that cannot be resolved yields null, which IsAllowed rejects, so the
            // exception below is thrown.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (IsAllowed(type))
            {
                return type;
            }
        }
        throw new SerializationException("Unerlaubter Typ im Speicherstand: " + typeName);
    }

    /// <summary>
    /// Checks arrays by their element type and generic types by each argument. For example,
    /// Dictionary&lt;string,string&gt; passes, while a List of a type from outside
    /// System.Collections.Generic fails.
    /// </summary>
    private static bool IsAllowed(System.Type type)
    {
        if (type == null) return false;
        if (type.IsArray) return IsAllowed(type.GetElementType());
        if (type == typeof(string)) return true;
        // Excluding nested types also turns away members such as a dictionary's KeyCollection or
        // Enumerator.
        if (type.IsNested || type.Namespace != "System.Collections.Generic" || type.Assembly != typeof(string).Assembly) return false;
        foreach (System.Type arg in type.GetGenericArguments())
        {
            if (!IsAllowed(arg)) return false;
        }
        return true;
    }
}

public static class SaveSystem
{

    public static void SaveData(DataToSave datatosave)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/SaveData.ppp";
        FileStream stream = new FileStream(path, FileMode.Create);


        SaveDate saveData = new SaveDate(datatosave);
        formatter.Serialize(stream, saveData);

        stream.Close();
    }

    public static SaveDate LoadData()
    {
        string path = Application.persistentDataPath + "/SaveData.ppp";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveDateBinder();
            FileStream stream = new FileStream(path, FileMode.Open);

            // The cast gives null if the root object is not a SaveDate.
            SaveDate data = formatter.Deserialize(stream) as SaveDate;
            stream.Close();

            return data;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Returns null in both cases; only the log message tells a deleted file from a missing one.
    /// </summary>
    public static SaveDate DeleteSaveGame()
    {
        string path = Application.persistentDataPath + "/SaveData.ppp";
        if (File.Exists(path))
        {
            File.Delete(path);
            Debug.Log("Speicherstand gelöscht in " + path);
            return null;
        }
        else
        {
            Debug.Log("Speicherstand kann nicht gelöscht werden! Keinen Speicherstand gefunden in " + path);
            return null;
        }
    }
}
