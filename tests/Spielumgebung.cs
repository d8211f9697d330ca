using System;
using System.IO;
using UnityEngine;

/// <summary>Boots the game through the start's builders in a fresh data folder; tests run one at a time.</summary>
public static class Spielumgebung
{
    public static readonly object Sperre = new object();

    /// <summary>A fresh data folder, the engine reset and MainMenu loaded.</summary>
    public static UnityEngine.Networking.WebStandIn Booten(bool web = true)
    {
        var ordner = Path.Combine(Path.GetTempPath(), "spieltest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ordner);
        Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", ordner);
        Environment.SetEnvironmentVariable("STANDIN_WEB_BASE", null);
        return Spielstart.Starten(web);
    }
}
