/*
 * Tests the game end to end in two ways. Play feeds command lines to Program.Run and cuts the
 * captured console output into screens. Load builds a small "test" scene from the game's scripts,
 * after which Touch and Wait step frames directly and Shown or the scripts' fields are checked.
 * Every test shares the engine's static state: the current scene, the mouse, PlayerPrefs, and
 * static fields such as ProjectileDragging4.num or the clocks' Ontime. Because of this the tests
 * run one at a time, and each sets the state it relies on before acting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene for the whole run, as the engine does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// This equals Program's frame time, so Wait here and "wait" in Play step the same number of
    /// frames.
    /// </summary>
    const float FrameTime = 0.02f;

    // Runs the start on the given lines and gives back what it printed, a screen per line after the first.
    static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // A button left held by an earlier test would make the first "down" of this run not count
        // as a press.
        Input.buttonHeld = false;
        try
        {
            Program.Run(new StringReader(string.Join("\n", commands)));
        }
        finally
        {
            // Restored in finally, so a throwing Run does not leave the console pointed at the
            // buffer.
            Console.SetOut(console);
        }
        // The output starts with "scene ", so Skip(1) drops only the empty piece before it. Other
        // lines printed during a step, such as the ad messages, end up in the screen printed
        // before them.
        return output.ToString().Split("scene ").Skip(1).ToArray();
    }

    /// <summary>
    /// Presses at (0, -4), where Playermain and spawnPoint are, drags through the four targets of
    /// level 1 at y = 2, then lets go.
    /// </summary>
    static readonly string[] WinLevel1 = { "down 0 -4", "move -6 2", "move -2 2", "move 2 2", "move 6 2", "up" };

    // Lets the button go, then loads a level as its scene would hold it: a piece at the mouse, count targets at
    // x = 2, 4, ... and what build adds.
    static void Load(int targets, Action build)
    {
        // Re-registering "test" replaces the previous build, so each Load builds a fresh scene.
        Engine.AddScene("test", () =>
        {
            var piece = new GameObject("piece") { tag = "Playeris" };
            piece.AddComponent<ProjectileDragging4>();
            piece.AddComponent<BoxCollider2D>();
            for (int i = 1; i <= targets; i++)
                Target<playerdel>(2 * i);
            build();
        });
        Input.mousePosition = new Vector3(0, -5, 0);
        Input.buttonHeld = false;
        // This frame still runs in the previous scene. Because it ends with the button up, the
        // first held frame of the new scene counts as a press.
        Engine.Frame(FrameTime);
        Application.LoadLevel("test");
        // Loads "test", then runs Awake, Start and one Update on its objects.
        Engine.Frame(FrameTime);
    }

    static T Target<T>(float x, float y = 0) where T : Component, new()
    {
        // The object is named after the script type, so "playerdel" or "changered" is what Shown
        // and the name lookups search for.
        var obj = new GameObject(typeof(T).Name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.AddComponent<BoxCollider2D>();
        return obj.AddComponent<T>();
    }

    // A level's clock or counter on an object with a Text, its objects (obr, obr2, obrend) and countText wired.
    static T Script<T>() where T : Component, new()
    {
        var obj = new GameObject(typeof(T).Name);
        var text = obj.AddComponent<Text>();
        var script = obj.AddComponent<T>();
        // Each public GameObject field gets its own object, named like "ShowObj6 obr", and each
        // Text field gets the Text made above. Called inside a scene build, all of these join the
        // scene.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(obj.name + " " + field.Name));
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, text);
        return script;
    }

    // Drags the piece there with the button held; it touches what is there in the frame after it arrives.
    static void Touch(float x, float y = 0)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.buttonHeld = true;
        // Collide runs before Update in each frame. The piece moved in the first frame's Update is
        // therefore checked for overlap only in the second frame. The button stays held, so
        // consecutive Touch calls keep dragging without a new press.
        Wait(2 * FrameTime);
    }

    static void TouchTargets(params int[] xs)
    {
        foreach (int x in xs)
            Touch(x);
    }

    static void Wait(float seconds)
    {
        // Rounds the same way as Program's "wait", so Wait(1.1f) runs 55 frames.
        for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Objects destroyed in a frame leave sceneObjects at its end, so they stop counting as shown.
    /// </summary>
    static bool Shown(string name) => Engine.sceneObjects.Any(o => o.name == name && o.activeSelf);

    [Fact]
    public void Menu_Show_opens_hra_in_landscape()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        // Setting these to other values first shows that the menu's own scripts changed them.
        // screens[0] is printed after the first frame, before any command.
        Camera.main.aspect = 1;
        var screens = Play("press Show");
        Assert.StartsWith("menu, LandscapeLeft, aspect 1.78", screens[0]);
        Assert.StartsWith("hra", screens[1]);
    }

    [Fact]
    public void Clock_counts_down_as_M_SS_and_is_held_once_the_level_is_won()
    {
        // screens[1] follows press Show, screens[2] comes 80 s (4000 frames) later, and the last
        // screen follows the win and 20 more seconds.
        var screens = Play(new[] { "press Show", "wait 80" }.Concat(WinLevel1).Append("wait 20").ToArray());
        Assert.Contains("MyClock: 1:29", screens[1]);
        Assert.Contains("MyClock: 0:09", screens[2]);
        Assert.Contains("MyClock: 1:", screens.Last());
        Assert.DoesNotContain("MyClock obr", screens.Last());
    }

    [Fact]
    public void Time_out_shows_0_00_the_overlay_and_an_interstitial()
    {
        var screens = Play("press Show", "wait 91");
        // The two ad lines must appear in this order; the "\r" is removed so the check also holds
        // with Windows line ends.
        Assert.Contains("ad: interstitial loaded\nad: interstitial shown", string.Join("", screens).Replace("\r", ""));
        Assert.Contains("MyClock: 0:00", screens[2]);
        Assert.Contains("MyClock obr", screens[2]);
    }

    [Fact]
    public void Game_over_with_no_lives_goes_to_menu_and_with_lives_shows_the_buttons()
    {
        // A first launch, nothing saved, after level 3 ran out of time.
        var saved = typeof(PlayerPrefs).GetField("ints", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        ((System.Collections.IDictionary)saved.GetValue(null)).Clear();
        Load(0, () => { Script<MyClock3>().Seconds = 1; Script<ShowObj3>(); });
        // 1.1 s is 55 frames, enough for the 1 s clock to run out in the level 3 scene.
        Wait(1.1f);
        // screens[1] follows press Show, and [2], [3] and [4] follow the 91, 2 and 2.5 second
        // waits.
        var screens = Play("press Show", "wait 91", "wait 2", "wait 2.5");
        Assert.DoesNotContain("gameover", screens[1]);
        Assert.Contains("ShowObj: 3", screens[2]);
        Assert.Contains("gameover", screens[2]);
        Assert.DoesNotContain("rest", screens[3]);
        Assert.StartsWith("hra", screens[4]);
        Assert.Contains("  rest\n  back\n  text\n", screens[4].Replace("\r", ""));

        // With point at 0, the next timed-out level 1 run has no lives left.
        PlayerPrefs.SetInt("point", 0);
        screens = Play("press Show", "wait 91", "wait 6");
        Assert.Contains("ShowObj: 0", screens[2]);
        Assert.Contains("gameover", screens[2]);
        Assert.StartsWith("menu", screens[3]);
        Assert.Equal(3, PlayerPrefs.GetInt("point"));
    }

    [Fact]
    public void Playermain_spawns_one_piece_that_the_release_destroys()
    {
        // screens[2] follows a press away from Playermain, [4] a press on it, [5] a drag, [6] the
        // release and [7] another press on Playermain.
        var screens = Play("press Show", "down 3 -1", "up", "down 0 -4", "move 3 -1", "up", "down 0 -4", "up");
        Assert.DoesNotContain("piece", screens[2]);
        Assert.Contains("piece", screens[4]);
        Assert.Contains("piece", screens[5]);
        Assert.DoesNotContain("piece", screens[6]);
        Assert.Contains("piece", screens[7]);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Hitting_all_targets_wins_unless_the_time_ran_out(bool timedOut)
    {
        var screens = Play((timedOut ? new[] { "press Show", "wait 91" } : new[] { "press Show" }).Concat(WinLevel1).ToArray());
        Assert.Contains("ShowObj1: 0", screens.Last());
        Assert.DoesNotContain("target", screens.Last());
        // Both cases end with the count at 0 and no targets, but obr2 shows only when the clock
        // had not run out.
        Assert.Equal(!timedOut, screens.Last().Contains("ShowObj1 obr2"));
    }

    [Fact]
    public void Holding_the_button_on_a_piece_destroys_playerdel1()
    {
        // "clear" has no collider; the touch at (3, 3) is away from every target.
        Load(0, () => new GameObject("clear").AddComponent<playerdel1>());
        Assert.True(Shown("clear"));
        Touch(3, 3);
        Assert.False(Shown("clear"));
    }

    [Fact]
    public void Level6_playersix_wins_and_playerother_fails_once_the_count_is_0()
    {
        Action level = () => { Script<MyClock6>(); Script<ShowObj6>(); Target<playersix>(0, 3); Target<playerother>(3, 3); };
        Load(6, level);
        Touch(0, 3);
        // The first touch of playersix comes before the count is used up, so it must not win. The
        // second touch, after all six targets are hit, must show both obr and obr2.
        TouchTargets(2, 4, 6, 8, 10, 12);
        Assert.False(Shown("ShowObj6 obr"));
        Touch(0, 3);
        Assert.True(Shown("ShowObj6 obr") && Shown("ShowObj6 obr2"));

        Load(6, level);
        // In the second build playerother is touched only after the count is 0; Ontime is a static
        // field checked after that.
        TouchTargets(2, 4, 6, 8, 10, 12);
        Touch(3, 3);
        Assert.True(Shown("ShowObj6 obrend"));
        Assert.True(MyClock6.Ontime);
    }

    [Fact]
    public void Level7_order_targets_win_only_at_their_counts()
    {
        Action level = () => { Script<MyClock7>(); Script<ShowObj7>(); Target<playerfour>(0, 3); Target<playerfive>(3, 3); };
        Load(9, level);
        TouchTargets(2, 4, 6, 8);
        // playerfour and playerfive are touched after four and five targets respectively. The win
        // is expected only when the five-target order is followed and all nine are hit.
        Touch(0, 3);
        Touch(10);
        Touch(3, 3);
        TouchTargets(12, 14, 16, 18);
        Assert.True(Shown("ShowObj7 obr") && Shown("ShowObj7 obr2"));
        Assert.False(Shown("ShowObj7 obrend"));

        Load(9, level);
        // Touching playerfive first, with no targets hit yet, must end the level.
        Touch(3, 3);
        Assert.True(Shown("ShowObj7 obrend"));
        Assert.True(MyClock7.Ontime);
    }

    [Fact]
    public void Level10_order_target_touched_early_ends_the_level()
    {
        Action level = () =>
        {
            Script<MyClock10>();
            Script<ShowObj10>();
            var free = Target<playerfree>(0, 3).gameObject;
            free.AddComponent<playerfreedel>();
            free.AddComponent<playerfreedel2>();
        };
        Load(9, level);
        TouchTargets(2, 4, 6, 8);
        // The free target is touched after four hits; in the second build it is touched before any
        // hit, which must show obrend.
        Touch(0, 3);
        TouchTargets(10, 12, 14, 16, 18);
        Assert.True(Shown("ShowObj10 obr"));
        Assert.False(Shown("ShowObj10 obrend"));

        Load(9, level);
        Touch(0, 3);
        Assert.True(Shown("ShowObj10 obrend"));
    }

    [Fact]
    public void Forbidden_target_ends_the_level_only_while_the_count_is_above_1()
    {
        Action level = () => { Script<MyClock8>().Seconds = 2; Script<ShowObj8>(); Target<playerdont>(0, 3); };
        Load(7, level);
        TouchTargets(2, 4, 6, 8, 10, 12);
        Touch(0, 3);
        // After the forbidden target is touched at a count of 1, 3 s (150 frames) pass on a 2 s
        // clock, and neither obrend nor Ontime may appear.
        Wait(3);
        Assert.False(Shown("ShowObj8 obrend"));
        Assert.False(MyClock8.Ontime);

        Load(7, level);
        Touch(0, 3);
        Assert.True(Shown("ShowObj8 obrend"));
        Assert.True(MyClock8.Ontime);
    }

    [Fact]
    public void Guard_ends_the_level_while_black_and_is_hit_while_white()
    {
        Action level = () =>
        {
            Script<MyClock13>();
            Script<ShowObj13>();
            var guard = Target<changered>(0, 3).gameObject;
            guard.AddComponent<playerdelon>();
            guard.AddComponent<playerdont1>();
            guard.AddComponent<SpriteRenderer>();
        };
        Load(0, level);
        // 2.1 s is 105 frames and 4.1 s is 205 frames; the guard is checked black after the first
        // wait and white after the second.
        Wait(2.1f);
        Assert.Equal(Color.black, Engine.sceneObjects.Single(o => o.name == "changered").GetComponent<SpriteRenderer>().color);
        Touch(0, 3);
        Assert.True(Shown("ShowObj13 obrend"));

        Load(0, level);
        Wait(4.1f);
        Assert.Equal(Color.white, Engine.sceneObjects.Single(o => o.name == "changered").GetComponent<SpriteRenderer>().color);
        Touch(0, 3);
        // Hitting the guard while white must set the static count to 14 and remove the guard.
        Assert.Equal(14, ShowObj13.count);
        Assert.False(Shown("changered"));
        Assert.False(Shown("ShowObj13 obrend"));
    }

    [Fact]
    public void Blue_target_sets_the_ball_moving_and_the_stop_target_halts_it()
    {
        GameObject ball = null;
        Load(0, () =>
        {
            ball = new GameObject("ball");
            ball.AddComponent<BallControl1>();
            Target<playerblue>(2);
            Target<playerbluestop>(4);
        });
        Touch(2);
        // At speed 8, one second of 50 frames of 0.02 s moves the ball 8 units; the check allows a
        // difference in the first decimal.
        Assert.Equal(8, BallControl1.speed);
        float x = ball.transform.position.x;
        Wait(1);
        Assert.Equal(x + 8, ball.transform.position.x, 1);
        Touch(4);
        x = ball.transform.position.x;
        Wait(1);
        Assert.Equal(x, ball.transform.position.x);
    }

    [Fact]
    public void Line_grows_from_BodA_to_BodB_while_num_is_1()
    {
        Scall scall = null;
        Load(0, () =>
        {
            var line = new GameObject("line");
            line.AddComponent<LineRenderer>();
            scall = line.AddComponent<Scall>();
            scall.BodA = new GameObject("A").transform;
            scall.BodB = new GameObject("B").transform;
            scall.BodB.position = new Vector3(3, 4, 0);
        });
        var lineRenderer = scall.GetComponent<LineRenderer>();
        // num is static and read by Scall, so it is set to 1 for this test and reset to 0 in
        // finally for the other tests.
        ProjectileDragging4.num = 1;
        try
        {
            // Runs exactly one frame, after which the line's end must already have moved 0.05
            // along x.
            Wait(FrameTime);
            Assert.Equal(0.2f, lineRenderer.startWidth);
            Assert.Equal(0.05f, lineRenderer.GetPosition(1).x, 3);
            Wait(2);
            Assert.Equal(3f, lineRenderer.GetPosition(1).x, 3);
            Assert.Equal(4f, lineRenderer.GetPosition(1).y, 3);
        }
        finally
        {
            ProjectileDragging4.num = 0;
        }
    }

    [Fact]
    public void Velocity_is_the_move_since_the_last_frame_over_the_frame_time()
    {
        bounc body = null;
        Load(0, () => body = new GameObject("body").AddComponent<bounc>());
        body.transform.position = new Vector3(1, 0, 0);
        Engine.Frame(FrameTime);
        // The body moved 1 unit since the last frame, and 1 / 0.02 = 50.
        Assert.Equal(50f, body.Velocity.x, 3);
    }
}
