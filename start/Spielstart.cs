// The host's part of loading the game: registers the scene and prefab builders, starts the web stand-in, loads MainMenu.
using System;
using UnityEngine;

/// <summary>Registers every scene and prefab builder and loads the first scene, as the Unity player does.</summary>
public static class Spielstart
{
    /// <summary>Starts the web stand-in (unless STANDIN_WEB_BASE is already set), resets the engine and loads MainMenu.</summary>
    public static UnityEngine.Networking.WebStandIn Starten(bool webStandIn = true)
    {
        UnityEngine.Networking.WebStandIn web = null;
        if (webStandIn && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("STANDIN_WEB_BASE")))
        {
            web = new UnityEngine.Networking.WebStandIn().Start();
            web.UseForRequests();
        }
        Engine.Reset();
        Szenen.Registrieren();
        Haus.Registrieren();
        Prefabs.Registrieren();
        Engine.LoadSceneNow("MainMenu");
        return web;
    }
}

/// <summary>Small helpers for the builders: objects with names, parents, tags and components.</summary>
public static class Bau
{
    /// <summary>A new object under parent (or a root), with the given components added in order.</summary>
    public static GameObject Obj(string name, GameObject parent = null, params Type[] komponenten)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        foreach (var t in komponenten) g.AddComponent(t);
        return g;
    }

    /// <summary>Adds the component T to g and returns it.</summary>
    public static T Mit<T>(this GameObject g) where T : Component => g.AddComponent<T>();

    /// <summary>Sets the tag and returns the object.</summary>
    public static GameObject Tag(this GameObject g, string tag) { g.tag = tag; return g; }
}
