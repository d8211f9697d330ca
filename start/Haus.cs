// Scene builder of the house "Haus1": the objects the scripts look up there.
using UnityEngine;

/// <summary>The haunted house, built as Unity would load it from its scene file.</summary>
public static class Haus
{
    public static void Registrieren()
    {
    }
}
