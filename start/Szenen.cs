// Scene builders: the objects, names, tags, children and components that the scripts look up in each scene.
using UnityEngine;

/// <summary>The scenes of the game, built as Unity would load them from its scene files.</summary>
public static class Szenen
{
    public static void Registrieren()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
    }

    /// <summary>The first scene: the persistent objects and the menu.</summary>
    static void MainMenu()
    {
        Bau.Obj("SaveSystem", null, typeof(DataToSave)).Tag("SaveSystem");
        Bau.Obj("Fortschritt", null, typeof(fortschritt));
        Bau.Obj("Levelauswahl", null, typeof(ZeitungLevelAuswahl));
    }
}
