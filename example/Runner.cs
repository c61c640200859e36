using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: registers the scenes, loads scene 0 and then the start scene, and plays a player's
/// commands (wait, click, drag, move, key, send), one a line.
/// </summary>
public static class Runner
{
    static Vector3 pointer;

    public static void Run(int? startScene, IEnumerable<string> commands)
    {
        Engine.Reset();
        Scenes.Register();
        Events.debugMessages = true;
        pointer = new Vector3(0, 0, 0);
        Application.LoadLevel(0);
        Step(false);
        if (startScene != null)
        {
            Application.LoadLevel(startScene.Value);
            Step(false);
        }
        foreach (var line in commands.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
        {
            if (!Command(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)))
            {
                System.Console.WriteLine("Cannot run: " + line);
            }
        }
    }

    static bool Command(string[] words)
    {
        Vector3 from, to;
        switch (words[0])
        {
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = 0; i < System.Math.Round(seconds / Engine.FrameTime); i++)
                {
                    Step(false);
                }
                return true;
            case "click" when words.Length == 2 && At(words[1], out from):
                pointer = from;
                Step(true);
                Step(false);
                return true;
            case "drag" when words.Length == 3 && At(words[1], out from) && At(words[2], out to):
                pointer = from;
                Step(true);
                for (int i = 1; i <= 10; i++)
                {
                    pointer = from + (to - from) * (i / 10f);
                    Step(true);
                }
                Step(false);
                return true;
            case "move" when words.Length == 2 && At(words[1], out to):
                pointer = to;
                Step(false);
                return true;
            case "key" when words.Length == 2 && System.Enum.TryParse(words[1], out KeyCode key):
                Step(false, key);
                return true;
            case "send" when words.Length == 3 && GameObject.Find(words[1]) is GameObject target:
                target.SendMessage(words[2]);
                Step(false);
                return true;
        }
        return false;
    }

    /// <summary>A point is X,Y on the screen, or the newest active object of that name, where it is on the screen now.</summary>
    static bool At(string text, out Vector3 point)
    {
        var xy = text.Split(',');
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out point.x)
            && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out point.y))
        {
            point.z = 0;
            return true;
        }
        var found = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().LastOrDefault(t => t.gameObject.name == text);
        point = found == null ? new Vector3() : found.position - Camera.main.transform.position;
        point.z = 0;
        return found != null;
    }

    static void Step(bool button, KeyCode key = KeyCode.None) => Engine.Frame(pointer, button, key);
}
