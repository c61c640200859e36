using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's events are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>Plays commands through the example's runner from a scene; returns what was printed.</summary>
    public static string Play(int? scene, params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Runner.Run(scene, commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Whether each text is printed after the one before it.</summary>
    public static bool InOrder(string output, params string[] texts)
    {
        int at = 0;
        foreach (var text in texts)
        {
            at = output.IndexOf(text, at, StringComparison.Ordinal);
            if (at < 0)
            {
                return false;
            }
            at += text.Length;
        }
        return true;
    }

    /// <summary>The lose panel shows and time is frozen.</summary>
    public static void AssertLost()
    {
        Assert.NotNull(GameObject.Find("LosePanel"));
        Assert.Equal(0f, Time.timeScale);
    }
}
