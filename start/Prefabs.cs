// Prefab builders: the prefabs that the scripts load by path (Resources.Load, PhotonNetwork.Instantiate).
using UnityEngine;

/// <summary>The prefabs of the game, registered under the paths the scripts instantiate.</summary>
public static class Prefabs
{
    public static void Registrieren()
    {
    }
}
