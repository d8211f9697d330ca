using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>Boots the game through the start's builders in a fresh data folder; tests run one at a time.</summary>
public static class Spielumgebung
{
    /// <summary>A fresh data folder, the engine reset and MainMenu loaded (with the web stand-in unless web is false).</summary>
    public static WebStandIn Booten(bool web = true)
    {
        var ordner = Path.Combine(Path.GetTempPath(), "spieltest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ordner);
        Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", ordner);
        Environment.SetEnvironmentVariable("STANDIN_WEB_BASE", null);
        return Spielstart.Starten(web);
    }

    /// <summary>Restarts the game in the same data folder (a new run of the program reading the saved data).</summary>
    public static void Neustart()
    {
        Engine.Reset();
        Engine.LoadSceneNow("MainMenu");
    }

    /// <summary>Steps frames until the condition holds; false when it did not within max frames.</summary>
    public static bool Bis(Func<bool> bedingung, int max = 3000)
    {
        for (int i = 0; i < max; i++)
        {
            if (bedingung()) return true;
            Engine.Step();
        }
        return bedingung();
    }

    /// <summary>Steps frames until every web request has its reply (real HTTP on loopback, so it waits a little).</summary>
    public static bool WebFertig(int maxMs = 10000)
    {
        var ende = DateTime.UtcNow.AddMilliseconds(maxMs);
        do
        {
            Engine.Step();
            if (UnityWebRequest.InFlight == 0) { Engine.Step(2); return true; }
            System.Threading.Thread.Sleep(5);
        } while (DateTime.UtcNow < ende);
        return false;
    }

    /// <summary>A key pressed for one frame and released.</summary>
    public static void Taste(KeyCode taste)
    {
        Input.HostKeyDown(taste);
        Engine.Step();
        Input.HostKeyUp(taste);
        Engine.Step();
    }
}
