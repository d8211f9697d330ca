// The program's start: plays Unity's part of booting the game and runs the loop.
using System;
using UnityEngine;

/// <summary>dotnet run --project start [-- frames]: loads MainMenu and runs frames until Application.Quit or the count.</summary>
public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        using (var web = Spielstart.Starten())
        {
            while (frames-- > 0 && !Engine.QuitRequested) Engine.Step();
        }
        Console.WriteLine("Frames: " + Time.frameCount + ", Szene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + ", Ausnahmen: " + Engine.Exceptions.Count);
        return 0;
    }
}
