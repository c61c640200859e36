using System.Linq;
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
        Engine.AddScene(1, "Birth", Birth);
        Engine.AddScene(2, "Feeding", Feeding);
        Engine.AddScene(3, "Kids", Kids);
        Engine.AddScene(4, "Tiles", Tiles);
        Engine.AddScene(5, "Pimples", Pimples);
        Engine.AddScene(6, "Tinder", Tinder);
        Engine.AddScene(7, "Cups", Cups);
        Engine.AddScene(8, "Lecture", Lecture);
        Engine.AddScene(9, "Wedding", Wedding);
        Engine.AddScene(10, "Coffee", Coffee);
        Engine.AddScene(11, "Midlife", Midlife);
        Engine.AddScene(12, "Pills", Pills);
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

    static void Birth()
    {
        Frame(10);
        Make("Birth").AddComponent<level10_birth>();
        var mamica = Make("Mamica").AddComponent<mamicaManager10>();
        Swing(mamica.gameObject);
        Make("SwingTrigger").AddComponent<swingTriggerManager10>();
        mamica.mamica = Many("MamicaFrame", 6);
        mamica.babies = Many("Baby", 6);
        foreach (var baby in mamica.babies)
        {
            baby.AddComponent<Animator>();
        }
        Make("BabyCry").AddComponent<AudioSource>();
    }

    static void Feeding()
    {
        Frame(10);
        var mamica = Make("Mamica").AddComponent<mamicaManager>();
        Swing(mamica.gameObject);
        mamica.mamica = Many("MamicaFrame", 5);
        mamica.baby = Make("Baby");
        mamica.baby.AddComponent<Animator>();
        mamica.baby4 = Make("Baby4");
        Make("Audio").AddComponent<AudioSource>();
    }

    /// <summary>The marker sweeps between End1 and End2; a click with it within 0.5 of the Swing's centre hits.</summary>
    static void Swing(GameObject mamica)
    {
        var swing = Make("Swing", 0, -3).AddComponent<SwingManager10>();
        swing.swingTime = 1;
        swing.clickableWidth = 0.5f;
        swing.swing = swing.gameObject;
        swing.clicker = Make("Clicker", 0, -3, 0, swing.gameObject);
        swing.end1 = Make("End1", -3, -3);
        swing.end2 = Make("End2", 3, -3);
        swing.mamica = mamica;
        swing.hitPanel = Make("HitPanel");
    }

    /// <summary>The kids walk from the middle of the room toward the traps near its corners; the stairs are bottom left.</summary>
    static void Kids()
    {
        Frame(15);
        var room = Make("Room", 0, 0, 0);
        Polygon(room, true, -6, -4, 6, -4, 6, 4, -6, 4);
        var kids = new[] { Make("Kid1", 1, 1, 0, room), Make("Kid2", -1, 1, 0, room), Make("Kid3", 1, -1, 0, room) };
        foreach (var kid in kids)
        {
            kid.layer = 8;
            kid.AddComponent<SpriteRenderer>();
            kid.AddComponent<Animator>();
            kid.AddComponent<CircleCollider2D>();
            kid.AddComponent<DragKid>();
        }
        var level = Make("Level");
        var move = level.AddComponent<moveKid>();
        move.moveSpeed = 0.4f;
        move.scaleMultiplier = 0.01f;
        move.deathDistance = 0.3f;
        move.kids = kids;
        move.deathTraps = new[] { Make("Socket", 5, 3), Make("Fire1", -5, 3), Make("Fire2", 5, -3) };
        move.noSound = Make("NoSound");
        level.AddComponent<AudioSource>();
        var sleep = level.AddComponent<sleepScript>();
        (sleep.kid1, sleep.sleep1, sleep.kid2, sleep.sleep2, sleep.kid3, sleep.sleep3) = (kids[0], 1, kids[1], 2, kids[2], 3);
        Make("smile").AddComponent<Animator>();
        var stairs = Make("Stairs", -5, -3);
        Circle(stairs, 0.8f, true);
        stairs.AddComponent<killZone>();
    }

    /// <summary>The tiles start on the left, their endpoints seven units to the right.</summary>
    static void Tiles()
    {
        Frame(10);
        var tiles = new GameObject[3];
        var endpoints = new GameObject[3];
        string[] numbers = { "3", "17", "20" };
        for (int i = 0; i < 3; i++)
        {
            tiles[i] = Make("Tile" + numbers[i], -4, 2 - 2 * i);
            Circle(tiles[i], 0.5f);
            tiles[i].AddComponent<Drag>();
            tiles[i].AddComponent<AudioSource>();
            tiles[i].AddComponent<playSound>();
            endpoints[i] = Make("Endpoint" + numbers[i], 3, 2 - 2 * i);
        }
        var sounds = new[] { Make("WinSound"), Make("LoseSound") };
        foreach (var sound in sounds)
        {
            sound.AddComponent<AudioSource>();
        }
        Make("Animation").AddComponent<Animator>();
        var level = Make("Level").AddComponent<level4Manager>();
        level.maxDistanceAllowed = 0.5f;
        (level.tile3, level.tile17, level.tile20) = (tiles[0], tiles[1], tiles[2]);
        (level.endpoint3, level.endpoint17, level.endpoint20) = (endpoints[0], endpoints[1], endpoints[2]);
        (level.winSound, level.loseSound) = (sounds[0], sounds[1]);
    }

    /// <summary>The face is an octagon of radius 3 round the origin; the pimple is an inactive template.</summary>
    static void Pimples()
    {
        Frame(10);
        Polygon(Make("Boy", 0, 0, 1), false, 3, 0, 2.1f, 2.1f, 0, 3, -2.1f, 2.1f, -3, 0, -2.1f, -2.1f, 0, -3, 2.1f, -2.1f);
        Make("Braces").AddComponent<Animator>();
        var prefab = Make("pimple");
        prefab.tag = "pimple";
        Circle(prefab, 1);
        prefab.AddComponent<AudioSource>();
        var pimple = prefab.AddComponent<pimple>();
        (pimple.timeToSplash, pimple.minSize, pimple.maxSize, pimple.timeToDestroy) = (4, 0.2f, 1, 0.5f);
        pimple.standardPuss = Make("StandardPuss");
        pimple.standardPuss.AddComponent<ParticleSystem>();
        pimple.emergencyPuss = Make("EmergencyPuss");
        pimple.emergencyPuss.AddComponent<ParticleSystem>();
        prefab.SetActive(false);
        var level = Make("Level").AddComponent<level5manager>();
        (level.winTime, level.spawnRateMin, level.spawnRateMax, level.pimplePrefab) = (1, 1, 2, prefab);
    }

    /// <summary>The four cards lie on each other in the middle; the Like and Nope buttons are below them.</summary>
    static void Tinder()
    {
        Frame(15);
        var level = Make("Level").AddComponent<level6manager>();
        var screens = new[] { "LoseScreen", "OldLadyLoseScreen", "ZoidbergLoseScreen", "KnifeLoseScreen" }.Select(name =>
        {
            var image = Make(name).AddComponent<Image>();
            image.enabled = false;
            return image;
        }).ToArray();
        string[] names = { "Cutie", "Zoidberg", "KnifeLady", "OldLady" };
        level.people = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var card = level.people[i] = Make(names[i], 0, 0.38f);
            Circle(card, 1.5f);
            var drag = card.AddComponent<level6drag>();
            (drag.maxRotation, drag.returnTime, drag.mustLike) = (20, 0.5f, i < 2);
            (drag.cutie, drag.zoidberg, drag.knifeLady, drag.oldLady) = (i == 0, i == 1, i == 2, i == 3);
            drag.like = Make("LikeStamp", 0, 0.38f, 0, card);
            drag.like.AddComponent<SpriteRenderer>();
            drag.nope = Make("NopeStamp", 0, 0.38f, 0, card);
            drag.nope.AddComponent<SpriteRenderer>();
            (drag.loseScreen, drag.oldLadyLoseScreen, drag.zoidbergLoseScreen, drag.knifeLoseScreen) = (screens[0], screens[1], screens[2], screens[3]);
        }
        foreach (var (name, x) in new[] { ("Like", 2.5f), ("Nope", -2.5f) })
        {
            var button = Make(name, x, -4);
            Circle(button, 0.8f);
            var press = button.AddComponent<level6button>();
            (press.likeButton, press.level) = (name == "Like", level.gameObject);
        }
        Make("AnimateFrame", 0, 0, 0, Make("Animate")).AddComponent<Animator>();
    }

    /// <summary>The balls lie at the bottom, the table across the middle, the cups at the top.</summary>
    static void Cups()
    {
        Frame(15);
        var level = Make("Level").AddComponent<level7Manager>();
        level.timeToWait = 1;
        var cups = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cups[i] = Make("Cup" + (i + 1), 3 * i - 3, 3);
            Circle(cups[i], 0.6f, true);
            cups[i].AddComponent<cupScript>();
            var ball = Make("Ball" + (i + 1), 3 * i - 3, -4);
            Circle(ball, 0.4f);
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<SpringJoint2D>();
            ball.AddComponent<physicsDrag>();
            ball.AddComponent<AudioSource>();
            ball.AddComponent<ballSound>();
        }
        (level.cup1, level.cup2, level.cup3) = (cups[0], cups[1], cups[2]);
        Polygon(Make("Table", 0, -1), false, -6, -0.5f, 6, -0.5f, 6, 0.5f, -6, 0.5f);
        var arrow = Make("Arrow", 0, -5.5f).AddComponent<AimingMove>();
        (arrow.from, arrow.to, arrow.swingTime) = (new Vector2(-3, -5.5f), new Vector2(3, -5.5f), 1);
    }

    /// <summary>The notes hang ahead of the camera, three units apart along x.</summary>
    static void Lecture()
    {
        Frame(12);
        var move = Make("Level").AddComponent<cameraMove>();
        (move.camera, move.timeToReachMaxSpeed, move.maxSpeed) = (GameObject.Find("MainCamera"), 2, 2);
        var teacher = Make("Teacher", 4, 0);
        teacher.AddComponent<AudioSource>();
        teacher.AddComponent<talkerScript>();
        Make("Student", -6, -3).AddComponent<headTurnScript>();
        for (int i = 1; i <= 5; i++)
        {
            var note = Make("Note" + i, 1 + 3 * i, 2);
            Circle(note, 0.5f);
            note.AddComponent<Animator>();
            note.AddComponent<Note>();
        }
    }

    /// <summary>The slots are down the middle, the loose items on either side.</summary>
    static void Wedding()
    {
        Frame(15);
        var clothes = Make("Clothes").AddComponent<clothesManager>();
        var slots = new[] { Make("TopPosition", 0, 2), Make("PantsPosition", 0, 0), Make("ShoesPosition", 0, -2) };
        (clothes.topPosition, clothes.pantsPosition, clothes.shoesPosition) = (slots[0], slots[1], slots[2]);
        Item("Suit", -5, 2, slots, true).isSuit = true;
        Item("Hoodie", -5, -1, slots, false).isSuit = true;
        Item("Pants", 5, 2, slots, true).isPants = true;
        Item("Shoes", 5, -1, slots, true).isShoes = true;
        foreach (var name in new[] { "AudioPaper", "AudioBump" })
        {
            Make(name).AddComponent<AudioSource>();
        }
        foreach (var name in new[] { "smile", "married", "Win" })
        {
            Make(name + "Frame", 0, 0, 0, Make(name)).AddComponent<Animator>();
        }
    }

    static suitScript Item(string name, float x, float y, GameObject[] slots, bool necessary)
    {
        var item = Make(name, x, y);
        item.AddComponent<SpriteRenderer>();
        Circle(item, 0.8f);
        var dressed = Make(name + "Dressed", 0, 2);
        dressed.AddComponent<SpriteRenderer>();
        if (name == "Suit")
        {
            Make("SuitTie", x, y, 0, item).AddComponent<SpriteRenderer>();
            Make("SuitDressedTie", 0, 2, 0, dressed).AddComponent<SpriteRenderer>();
        }
        var suit = item.AddComponent<suitScript>();
        (suit.topPosition, suit.pantsPosition, suit.shoesPosition, suit.dressedVersion, suit.isNecessary) = (slots[0], slots[1], slots[2], dressed, necessary);
        return suit;
    }

    /// <summary>The mug is at the origin, the ingredients on the left.</summary>
    static void Coffee()
    {
        Frame(10);
        var mug = Make("Mug").AddComponent<mugManager>();
        (mug.maxRightIngredients, mug.maxWrongIngredients) = (2, 0);
        foreach (var name in new[] { "WinMain", "LoseMain" })
        {
            Make(name + "Frame", 0, 0, 0, Make(name)).AddComponent<Animator>();
        }
        string[] names = { "Coffee", "Milk", "Salt" };
        for (int i = 0; i < 3; i++)
        {
            var ingredient = Make(names[i], -4, 3 - 3 * i);
            Circle(ingredient, 0.5f);
            var script = ingredient.AddComponent<ingredientScript>();
            script.rightIngredient = i < 2;
            script.cupIngredient = Make(names[i] + "InCup");
            script.cupIngredient.AddComponent<SpriteRenderer>();
        }
    }

    /// <summary>The items stand two units apart at height 2.2; the drop-off point rides below the camera's centre.</summary>
    static void Midlife()
    {
        Frame(12);
        var camera = GameObject.Find("MainCamera");
        var move = Make("Level").AddComponent<cameraMoveMidlife>();
        (move.camera, move.timeToReachMaxSpeed, move.maxSpeed) = (camera, 2, 1);
        Make("dropOffPoint", 0, -3, 0, camera);
        var items = Make("Items").AddComponent<level11Manager>();
        (items.necessaryCount, items.numberOfItems) = (3, 5);
        items.failText = Make("FailText");
        items.failText.AddComponent<Image>();
        items.winScreen = Make("WinScreen");
        items.winScreen.AddComponent<Animator>();
        for (int i = 1; i <= 5; i++)
        {
            var item = Make("Item" + i, 2 * i - 6, 2.2f);
            item.AddComponent<SpriteRenderer>();
            Circle(item, 0.5f);
            item.AddComponent<Rigidbody2D>();
            item.AddComponent<midlifeItemScript>().necessary = i % 2 == 1;
        }
    }

    /// <summary>The pills lie in pairs above their boxes; grandpa stands between them.</summary>
    static void Pills()
    {
        Frame(15);
        var level = Make("Level").AddComponent<level13Controller>();
        var boxes = new[] { ("green", "GreenBox"), ("red", "RedBox"), ("blue", "BlueBox") }.Select((color, i) =>
        {
            var box = Make(color.Item2, 4 * i - 4, -3);
            Circle(box, 1, true);
            var counter = box.AddComponent<pillCounter>();
            (counter.boxColor, counter.pillCount) = (color.Item1, 2);
            for (int n = 1; n <= 2; n++)
            {
                var pill = Make(color.Item1 + "Pill" + n, 4 * i - 5 + n * 0.7f, 2);
                pill.tag = color.Item1;
                Circle(pill, 0.3f);
                pill.AddComponent<Drag>();
            }
            return box;
        }).ToArray();
        (level.greenBox, level.redBox, level.blueBox) = (boxes[0], boxes[1], boxes[2]);
        var grandpa = Make("grandpa", 0, -1);
        grandpa.AddComponent<grandpaScript>();
        Make("grandpaFrame", 0, -1, 0, grandpa).AddComponent<Animator>();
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

    static GameObject[] Many(string name, int count) => Enumerable.Range(0, count).Select(i => Make(name + i)).ToArray();

    static void Circle(GameObject owner, float radius, bool trigger = false)
    {
        var circle = owner.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
    }

    /// <summary>A polygon collider from x, y pairs round its object's position.</summary>
    static void Polygon(GameObject owner, bool trigger, params float[] xy)
    {
        var polygon = owner.AddComponent<PolygonCollider2D>();
        polygon.isTrigger = trigger;
        polygon.points = Enumerable.Range(0, xy.Length / 2).Select(i => new Vector2(xy[2 * i], xy[2 * i + 1])).ToArray();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }
}
