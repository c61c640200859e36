using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine's scene files held, built in code: only the objects that the scripts use, look up or
/// that a player clicks, under the names the scripts look up.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene(0, "Start", Start);
        Engine.AddScene(1, "Birth", () => Frame(10));
        Engine.AddScene(2, "Feeding", () => Frame(10));
        Engine.AddScene(3, "Kids", () => Frame(15));
        Engine.AddScene(4, "Tiles", () => Frame(10));
        Engine.AddScene(5, "Pimples", () => Frame(10));
        Engine.AddScene(6, "Tinder", () => Frame(15));
        Engine.AddScene(7, "Cups", () => Frame(15));
        Engine.AddScene(8, "Lecture", () => Frame(12));
        Engine.AddScene(9, "Wedding", () => Frame(15));
        Engine.AddScene(10, "Coffee", () => Frame(10));
        Engine.AddScene(11, "Midlife", () => Frame(12));
        Engine.AddScene(12, "Pills", () => Frame(15));
        Engine.AddScene(13, "Death", Death);
        Engine.AddScene(14, "Credits", Credits);
    }

    /// <summary>What every scene holds: the camera, the level's GameManager, its panels and the countdown bar.</summary>
    static void Frame(float timeToComplete)
    {
        var camera = Make("MainCamera", 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.timeToStart = 1;
        manager.timeToComplete = timeToComplete;
        manager.startPanel = Make("StartPanel");
        manager.gameUI = Make("GameUI");
        manager.losePanel = Make("LosePanel");
        Make("CountDownBar").AddComponent<RectTransform>();
    }

    static void Start()
    {
        Frame(10);
        Make("Events").AddComponent<Events>();
        var music = Make("Music");
        music.AddComponent<dontdestroy>();
        music.AddComponent<AudioSource>().playOnAwake = true;
        Typed("Title", "From birth to the credits", 0.1f);
    }

    static void Death()
    {
        Frame(5);
        Make("Level").AddComponent<deathScript>();
        Make("StopMusic").AddComponent<deathstopmusic>();
        var end = Make("End");
        end.AddComponent<Image>();
        end.AddComponent<endScript>().time = 5;
    }

    static void Credits()
    {
        Frame(10);
        Make("Level").AddComponent<creditsScript>();
        Typed("Credits", "Thanks for playing", 0.05f);
    }

    static void Typed(string name, string text, float letterPause)
    {
        var typed = Make(name);
        typed.AddComponent<Text>().text = text;
        typed.AddComponent<AudioSource>();
        var typer = typed.AddComponent<autoType>();
        typer.letterPause = letterPause;
        typer.sound = new AudioClip { name = "Letter" };
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }
}
