// The start: plays the engine's part. Registers the scenes, loads the first one, then runs one typed
// command a line from standard input (tap, drag, swipe, pinch, wait, show, quit) until quit or the end.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        GameScenes.Register();
        Player.Start(GameScenes.FirstScene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Player.Execute(line, Console.Out)) break;
        }
    }
}
