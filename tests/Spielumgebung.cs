using System;
using System.IO;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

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

    /// <summary>The local player, null while none has spawned.</summary>
    public static GameObject Ich() => GameObject.FindGameObjectsWithTag("Player").FirstOrDefault(p => p.GetComponent<PhotonView>().IsMine);

    /// <summary>Waits for the local player and the 0.2 s after which it moves itself to the spawn; a house loaded sooner
    /// would have it look for the spawn in the Loading scene.</summary>
    public static void AmSpawn()
    {
        Assert.True(Bis(() => Ich() != null, 300));
        Engine.Step(10);
    }

    /// <summary>Of the objects named name, the one nearest to the local player.</summary>
    public static GameObject Nächstes(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name)
        .OrderBy(t => Vector3.Distance(t.position, Ich().transform.position)).First().gameObject;

    /// <summary>Clicks a shown UI button, by name or by its path from a root object.</summary>
    public static void Knopf(string pfad)
    {
        var teile = pfad.Split('/');
        var t = GameObject.Find(teile[0]).transform;
        if (teile.Length > 1) t = t.Find(string.Join("/", teile.Skip(1)));
        Assert.True(t.gameObject.activeInHierarchy, pfad + " is not shown");
        t.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>Turns the local player's view onto a point with the mouse (0.1 degree per unit at the default
    /// sensitivity) and puts the mouse on it.</summary>
    public static void Blicken(Vector3 ziel)
    {
        var ich = Ich();
        var d = ziel - Camera.main.transform.position;
        float gier = Mathf.DeltaAngle(ich.transform.eulerAngles.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg);
        float nick = -Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg - ich.GetComponentInChildren<Mausblick>().xRotation;
        Input.HostMouseDelta(new Vector2(gier, -nick) * 10);
        Engine.Step(2);
        Input.HostMousePosition(Camera.main.WorldToScreenPoint(ziel));
    }

    /// <summary>Looks at ziel and clicks it with the left button.</summary>
    public static void Klicken(GameObject ziel)
    {
        Blicken(ziel.transform.position);
        Input.HostMouseButton(0, true);
        Engine.Step();
        Input.HostMouseButton(0, false);
        Engine.Step();
    }
}
