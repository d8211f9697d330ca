// The host's part of loading the game: registers the scene and prefab builders, starts the web stand-in, loads MainMenu.
using System;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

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

    /// <summary>A UI element under parent carrying the component T (Text, Button, Image ...).</summary>
    public static T Ui<T>(string name, GameObject parent) where T : Component => Obj(name, parent, typeof(RectTransform)).AddComponent<T>();

    /// <summary>A UI text under parent.</summary>
    public static Text Text(string name, GameObject parent, string inhalt = "") { var t = Ui<Text>(name, parent); t.text = inhalt; return t; }

    /// <summary>A button under parent whose click runs klick (the handler the scene's inspector would hold).</summary>
    public static Button Knopf(string name, GameObject parent, UnityEngine.Events.UnityAction klick)
    {
        var b = Ui<Button>(name, parent);
        b.onClick.AddListener(klick);
        return b;
    }

    /// <summary>Switches the object off (a window or overlay a script opens later) and returns it.</summary>
    public static GameObject Aus(this GameObject g) { g.SetActive(false); return g; }

    /// <summary>Places the object at a world position and returns it.</summary>
    public static GameObject Bei(this GameObject g, float x, float y, float z) { g.transform.position = new Vector3(x, y, z); return g; }

    /// <summary>Adds a box collider of the given size (a trigger if asked) and returns the object.</summary>
    public static GameObject Box(this GameObject g, float x, float y, float z, bool trigger = false)
    {
        var c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
        return g;
    }

    /// <summary>Adds a PhotonView with a scene view id: the given one, else the next free one (SzenenID).</summary>
    public static PhotonView View(this GameObject g, int id = 0)
    {
        var v = g.AddComponent<PhotonView>();
        v.ViewID = id != 0 ? id : SzenenID();
        return v;
    }

    /// <summary>The lowest view id below 1000 that no live view holds: PUN gives scene objects such ids, players' views start at 1000.</summary>
    public static int SzenenID()
    {
        int id = 1;
        while (PhotonView.Find(id) != null) id++;
        return id;
    }

    /// <summary>Gives each named field of c (a GameObject, or a component such as Text) a new child of parent named after
    /// the field, carrying that component: the references a scene's inspector would hold.</summary>
    public static void Felder(Component c, GameObject parent, params string[] felder)
    {
        foreach (var name in felder)
        {
            var f = c.GetType().GetField(name);
            var g = Obj(name, parent, typeof(RectTransform));
            f.SetValue(c, f.FieldType == typeof(GameObject) ? g : (object)g.AddComponent(f.FieldType));
        }
    }
}
