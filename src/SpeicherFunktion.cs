/*
 * Static save, load and delete entry points. Callers of LadeDaten and DeleteSave must cope with a
 * null return.
 */
using UnityEngine;

public static class SpeicherFunktion
{
    public static void SpielSpeichern(Pause pause)
    {
    }

    public static SpeicherDaten LadeDaten()
    {
        return null;
    }

    public static SpeicherDaten DeleteSave()
    {
        return null;
    }
}
