using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a level that a test builds, from a fresh start, and plays the mouse as a player would.
/// </summary>
static class Play
{
    // Without a builder, the level is one that Scenes.Register registered. As in the game, scene 0
    // comes first: its Music stays for every later scene.
    public static void Level(int index, Action build = null)
    {
        Engine.Reset();
        Input.mouseHeld = false;
        Application.systemLanguage = SystemLanguage.English;
        Scenes.Register();
        if (build != null)
        {
            Engine.AddLevel(index, "level " + index, build);
        }
        Application.LoadLevel(0);
        Engine.Frame();
        if (index != 0)
        {
            Application.LoadLevel(index);
        }
    }

    // What the engine writes out, a caught exception included, while the player acts.
    public static string Logged(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    public static void MoveTo(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Engine.Frame();
    }

    public static void Press(float x, float y)
    {
        Input.mouseHeld = true;
        MoveTo(x, y);
    }

    public static void Release()
    {
        Input.mouseHeld = false;
        Engine.Frame();
    }

    public static void Click(float x, float y)
    {
        Press(x, y);
        Release();
    }

    /// <summary>
    /// Moves fast back and forth around (x, y): 0.3 units a frame, more than the tools' 10 units a
    /// second.
    /// </summary>
    public static void Rub(float x, float y, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            MoveTo(x + (i % 2 == 0 ? 0.15f : -0.15f), y);
        }
    }
}
