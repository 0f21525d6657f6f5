// The example, doing the engine's part: one level, a frame for each input line (see README).
using System;
using UnityEngine;

// Builds one scene, then plays it from standard input: each line sets that frame's input, runs one
// engine step and prints the player's position and velocity. Build has to run first, since Frame
// reads the player it stores, and the tests call both methods to play the same level.
Level.Build();
for (string line; (line = Console.ReadLine()) != null;) Level.Frame(line);

public static class Level
{
    public static GameObject player;

    /// <summary>
    /// Every object made here gets a 1 by 1 Collider2D, so it joins the engine's overlap checks;
    /// the patrol points made by Point have none.
    /// </summary>
    static GameObject Add(string name, float x, float y, string tag = "Untagged", int layer = 0)
    {
        var g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.position = new Vector3(x, y);
        g.AddComponent<Collider2D>();
        return g;
    }

    static Transform Point(float x, float y)
    {
        var t = new GameObject("point").transform;
        t.position = new Vector3(x, y);
        return t;
    }

    public static void Build()
    {
        // Clearing first lets a second Build, as each test makes, start from an empty scene and
        // fresh input state.
        Engine.Clear();
        var camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Menu>();
        new GameObject("global").AddComponent<Global>();

        player = Add("player", 0, 0, "Player");
        var moves = player.AddComponent<PlayerMovements>();
        (moves.speed, moves.jumpForce, moves.coin_goal, moves.current_level) = (60, 10, 2, 1);
        (moves.jump, moves.coin) = (new AudioClip { name = "jump" }, new AudioClip { name = "coin" });
        var keys = player.AddComponent<PlayerMovements1>();
        (keys.speed, keys.jumpForce) = (60, 10);
        var trigger = player.AddComponent<PlayerTrigger>();
        (trigger.coin, trigger.zombie) = (moves.coin, new AudioClip { name = "zombie" });
        player.AddComponent<CheckGround>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();

        // x takes only -3 and 3: two 6 by 1 blocks whose tops lie at y -0.5 and which together
        // span x -6 to 6.
        for (int x = -3; x <= 3; x += 6) Add("ground", x, -1, layer: 8).GetComponent<Collider2D>().size = new Vector2(6, 1);
        Add("coin1", 2.5f, 0, "Coin");
        Add("coin2", 4.5f, 0, "Coin");
        Add("enemy", -2.5f, 0, "enemy");
        string[] buttons = { "Quad", "Play", "Level1", "Level2", "Level3", "Level4" };
        // Integer division puts the first three buttons at x 0 and the last three at x -1, with y
        // 2, 3 or 4 from i % 3; Level2 (i 3) lands at (-1, 2).
        for (int i = 0; i < buttons.Length; i++) Add(buttons[i], -(i / 3), 2 + i % 3);
        var platform = Add("platform", 21, 2, layer: 8).AddComponent<plateforme_movement>();
        platform.moveSpead = 60;
        platform.patrolpoints = new[] { Point(20, 2), Point(22, 2) };
    }

    public static void Frame(string line)
    {
        var words = line.Split(' ');
        // Touches and keys last one frame, while the mouse position keeps the last touch.
        Input.touches.Clear();
        Input.keys.Clear();
        if (words[0] == "touch")
        {
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
            Input.touches.Add(new Touch(Input.mousePosition));
        }
        if (words[0] == "key") Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
        Engine.Step(1 / 60f);
        Console.WriteLine("player " + player.transform.position + " velocity " + (Vector3)player.GetComponent<Rigidbody2D>().velocity);
    }
}
