// The start: a console host in the engine's place. It builds the "menu" and "hra" (level 1) scenes from the
// game's own classes, loads "menu" and plays the typed lines as the player's mouse:
// press NAME | down X Y | move X Y | up | wait S. After each line it prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// At 0.02 s a frame, one game second is 50 frames, so "wait 91" runs Math.Round(4550) = 4550
    /// frames.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // The piece is made once and kept in a static field, so later calls of Run, such as each
        // test's Play, reuse the same template. It is made before any scene load, so it joins no
        // scene.
        piece ??= MakePiece();
        // AddScene replaces a scene of the same name, so registering both scenes again on each Run
        // is harmless.
        Engine.AddScene("menu", Menu);
        Engine.AddScene("hra", Level1);
        // LoadLevel only records the name. The Frame call below builds "menu" and runs its Awake,
        // Start and Update, and only then is the first screen printed.
        Application.LoadLevel("menu");
        Engine.Frame(FrameTime);
        Print();
        for (string line; (line = input.ReadLine()) != null;)
        {
            // A blank line gives no words, so FirstOrDefault is null and the line falls to the
            // default branch.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "press":
                    // The first active object with that name is pressed. When no object has that
                    // name, or it has no Button, nothing is called but a frame still runs. A
                    // LoadLevel made by onClick takes effect at the start of the frame run just
                    // after it, so the printed screen already shows the new scene.
                    Engine.sceneObjects.FirstOrDefault(o => o.activeSelf && o.name == words[1])?.GetComponent<Button>()?.onClick();
                    Engine.Frame(FrameTime);
                    break;
                case "down":
                case "move":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    // "down X Y" both moves the mouse and holds the button. "move" leaves the
                    // button as it was, because |= with false changes nothing, so it drags only
                    // after a down. The frame after a down sees GetMouseButtonDown, since the
                    // frame before it ended with the button up.
                    Input.buttonHeld |= words[0] == "down";
                    Engine.Frame(FrameTime);
                    break;
                case "up":
                    Input.buttonHeld = false;
                    Engine.Frame(FrameTime);
                    break;
                case "wait":
                    // Seconds are rounded to whole frames, so "wait 2.5" runs 125 frames; zero or
                    // a negative time runs none.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--)
                        Engine.Frame(FrameTime);
                    break;
                default:
                    Console.WriteLine("? " + line);
                    // Unknown commands are echoed with "? " and, through continue, run no frame
                    // and print no screen.
                    continue;
            }
            Print();
        }
    }

    /// <summary>
    /// The invariant culture makes a dot the decimal sign in any locale. A word that is not a
    /// number throws and ends Run, as does a command that lacks its X or Y.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Print()
    {
        // Each screen begins with "scene ", which the tests split the output on. The aspect is
        // rounded to two decimals, so 16/9 prints as 1.78.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, {1}, aspect {2:0.00}",
            Engine.scene, Screen.orientation, Camera.main.aspect));
        // Objects print in the order they joined the scene. Inactive ones, such as gameover before
        // a script shows it, are left out.
        foreach (var obj in Engine.sceneObjects.Where(o => o.activeSelf))
        {
            var text = obj.GetComponent<Text>();
            Console.WriteLine("  " + obj.name + (text == null ? "" : ": " + text.text));
        }
    }

    /// <summary>
    /// An object made while a scene builds joins that scene.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static void Menu()
    {
        var start = Make("menu");
        start.AddComponent<Screenaspest1>();
        // Fields are wired right after AddComponent and before the scene's Awake calls, which run
        // only once the build returns.
        var script = start.AddComponent<menu>();
        script.Show = Make("Show").AddComponent<Button>();
        script.Show.onClick = script.Shows;
    }

    // Level 1: a 1:30 clock, the lives, Playermain that spawns the piece, and four targets to hit.
    static void Level1()
    {
        var clockObj = Make("MyClock");
        clockObj.AddComponent<Text>();
        var clock = clockObj.AddComponent<MyClock>();
        clock.Minutes = 1;
        clock.Seconds = 30;
        clock.obr = Make("MyClock obr");

        var livesObj = Make("ShowObj");
        var lives = livesObj.AddComponent<ShowObj>();
        lives.countText = livesObj.AddComponent<Text>();
        lives.obr = Make("ShowObj obr");
        lives.gameover = Make("gameover");
        // Starts hidden, so it is not printed until a script activates it.
        lives.gameover.SetActive(false);
        lives.rest = Make("rest");
        lives.back = Make("back");
        lives.text = Make("text");
        lives.spawnPoint = Make("spawnPoint", 0, -4).transform;
        Make("Playermain", 0, -4).AddComponent<BoxCollider2D>();
        // The one template is shared by every load of "hra"; Instantiate puts a copy of it into
        // the scene.
        lives.objectToSpawn = piece;

        var countObj = Make("ShowObj1");
        var count = countObj.AddComponent<ShowObj1>();
        count.countText = countObj.AddComponent<Text>();
        count.obr = Make("ShowObj1 obr");
        count.obr2 = Make("ShowObj1 obr2");

        for (int i = 0; i < 4; i++)
            Make("target" + (i + 1), 4 * i - 6, 2).AddComponent<playerdel>().gameObject.AddComponent<BoxCollider2D>();
    }

    // The piece's template, made outside any scene.
    static Transform piece;

    static Transform MakePiece()
    {
        // Built without Make, so its position stays at the origin, and while no scene is being
        // built, so it stays out of every scene.
        var obj = new GameObject("piece") { tag = "Playeris" };
        obj.AddComponent<ProjectileDragging4>();
        obj.AddComponent<BoxCollider2D>();
        return obj.transform;
    }
}
