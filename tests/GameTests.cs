/*
 * Plays the example level frame by frame and checks its effects. xUnit makes a new instance for
 * each test, so the constructor rebuilds the level and redirects the console before every test.
 * Play feeds input lines to Level.Frame and returns only the text printed during those frames. The
 * tests then read positions, velocities, the scripts' statics and that text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the scripts share statics; each test plays the level of play/.
public class GameTests
{
    readonly StringWriter screen = new();
    Transform Player => Level.player.transform;
    string At => Player.position.ToString();
    Rigidbody2D Body => Level.player.GetComponent<Rigidbody2D>();
    AudioSource Audio => Level.player.GetComponent<AudioSource>();

    public GameTests()
    {
        // Engine.Clear leaves these statics alone, so without this a coin count or ground flag
        // from an earlier test would carry over.
        Global.coin = Global.deltaTime = 0;
        Global.isGrounded = false;
        Console.SetOut(screen);
        Level.Build();
    }

    string Play(params string[] lines)
    {
        screen.GetStringBuilder().Clear();
        foreach (var line in lines) Level.Frame(line);
        return screen.ToString();
    }

    [Fact]
    public void LevelStartFindsThePlayerDoublesGravityAndTheCameraFollows()
    {
        // The empty first frame lets Engine.Step send Awake and Start to the new scripts before
        // any input.
        Play("", "touch 800 100", "");
        Assert.Same(Player, Global.player);
        Assert.Equal(-9.81f * 2, Physics2D.gravity.y);
        Assert.Equal(1 / 60f, Global.deltaTime);
        Assert.Equal("(1.0, 0.0, -10.0)", Camera.main.transform.position.ToString());
    }

    [Fact]
    public void OnlyLayer8SetsAndClearsTheGroundFlag()
    {
        Play("", "key D");
        Assert.True(Global.isGrounded);
        Player.position = new Vector3(0, 6);
        Play("");
        Assert.False(Global.isGrounded);
        // At (0, 2) the player overlaps only layer-0 button objects, not the ground, so the flag
        // stays false; leaving them later for (0, 6) keeps the flag set by hand.
        Player.position = new Vector3(0, 2);
        Play("");
        Assert.False(Global.isGrounded);
        Global.isGrounded = true;
        Player.position = new Vector3(0, 6);
        Play("");
        Assert.True(Global.isGrounded);
    }

    [Fact]
    public void TouchesWalkRightStayInTheMiddleBandAndTurnToWalkLeft()
    {
        Play("", "touch 800 100", "");
        Assert.Equal("(1.0, 0.0, 0.0)", At);
        Assert.Equal(new Vector3(0, 0), PlayerMovements.spawn.position);
        Play("touch 600 100");
        Assert.Equal("(1.0, 0.0, 0.0)", At);
        Play("touch 300 100");
        Assert.Equal("(0.0, 0.0, 0.0)", At);
        Assert.Equal(180, Player.eulerAngles.y);
    }

    [Fact]
    public void ARememberedQuadTapJumpsOnceAndOnlyWhenGrounded()
    {
        Play("");
        Player.position = new Vector3(0, 6); // the camera follows: the Quad is at (640, 72)
        Play("", "touch 640 72", "touch 640 72");
        Assert.Equal(0, Body.velocity.y);
        Player.position = new Vector3(0, 0);
        Play("", "touch 640 150", "touch 640 150");
        Assert.Equal(50, Body.velocity.y);
        Assert.Equal("jump", Audio.clip.name);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevels()
    {
        // The stub's GUI.Button measures y from the top, so screen y 576, 648 and 504 become GUI y
        // 144, 72 and 216.
        var shown = Play("touch 640 576", "touch 640 648", "touch 568 504", "touch 568 576", "touch 568 648", "touch 568 648");
        foreach (var level in new[] { "menu_level", "scen1", "scen2", "scen3", "scen4" })
            Assert.Contains("LoadLevel " + level + "\n", shown);
    }

    [Fact]
    public void EachCoinCountsOnceAndTheGoalEndsTheLevel()
    {
        // Each right touch moves the player 1; at x 2 its box overlaps coin1 at 2.5, and two more
        // touches reach coin2 at 4.5.
        var shown = Play("", "touch 800 100", "touch 800 100", "");
        Assert.Equal(1, Global.coin);
        Assert.Equal("coin", Audio.clip.name);
        Assert.DoesNotContain(Engine.scene, g => g.name == "coin1");
        Assert.DoesNotContain("NIVEAU FINIS", shown);
        shown = Play("touch 800 100", "touch 800 100", "");
        Assert.Equal(2, Global.coin);
        Assert.Contains("[NIVEAU FINIS]", shown);
        shown = Play("touch 640 340");
        Assert.Equal(0, Global.coin);
        Assert.Contains("LoadLevel scen2", shown);
    }

    [Fact]
    public void TheEnemyKillsAndTheNextFrameRestartsTheLevel()
    {
        Global.coin = 1;
        // Set so the expected reload is of index 3; two left touches take the player from 0 to -2,
        // where it overlaps the enemy at -2.5.
        Application.loadedLevel = 3;
        var shown = Play("", "touch 300 100", "touch 300 100", "");
        Assert.Equal("zombie", Audio.clip.name);
        Assert.Equal(0, Global.coin);
        Assert.False(PlayerMovements.mort);
        Assert.Contains("LoadLevel 3", shown);
    }

    [Fact]
    public void KeysWalkTurnAndJumpOncePerPressWhenGrounded()
    {
        Play("key D");
        Assert.Equal("(1.0, 0.0, 0.0)", At);
        Play("key Q");
        Assert.Equal("(0.0, 0.0, 0.0)", At);
        Assert.Equal(180, Player.eulerAngles.y);
        // The second S is still held from the last frame, so GetKeyDown is false and the velocity
        // stays at one jump.
        Play("key S", "key S");
        Assert.Equal(50, Body.velocity.y);
        Player.position = new Vector3(0, 6);
        // The empty frame clears the held S, so this press is new, and the test expects no jump
        // off the ground.
        Play("", "key S");
        Assert.Equal(50, Body.velocity.y);
    }

    [Fact]
    public void ThePlatformPatrolsAndTurnsOnTheWrap()
    {
        var platform = Engine.scene.Find(g => g.name == "platform").transform;
        var seen = "";
        for (int i = 0; i < 5; i++)
        {
            Play("");
            // Whole floats print without decimals, so x reads 21, not 21.0.
            seen += platform.position.x + " " + platform.eulerAngles.y + ", ";
        }
        Assert.Equal("21 0, 22 0, 21 180, 20 180, 21 0, ", seen);
    }

    [Fact]
    public void TheHudShowsTheNameUnderThePointerAndTheState()
    {
        // With the camera at (0, 0), screen (568, 504) maps to world (-1, 2), where Level2 stands.
        var shown = Play("", "touch 568 504");
        // Split yields one more piece than there are matches, so the block is expected twice.
        Assert.Equal(2, shown.Split("Pieces : 0\ncoo : Level2\ngnd? : True\n").Length - 1);
        Assert.Contains("gnd? : True\nmort? : False", shown);
    }
}
