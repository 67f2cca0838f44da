/*
 * Checks level hazards and transitions: the spike's hurt-then-rest cycle, the web's slowdown, the
 * door's player move and camera slide, and the stairs' book check and win screen.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void SpikeHurtsAnEntityEnteringItThenRestsThreeSeconds()
    {
        Play.Level();
        Game.Run("wait 3");
        // Each round steps onto (-3, -3) and off again. The first step costs 10, a step 0.5 s
        // later costs nothing, and a step 3 s after that costs 10 more.
        foreach (var (wait, health) in new[] { (0f, 90), (0.5f, 90), (3f, 80) })
        {
            Game.Run($"wait {wait}");
            Play.Move("Player", -3, -3);
            Game.Run("wait 0.05");
            Play.Move("Player", 0, 0);
            Game.Run("wait 0.05");
            Assert.Equal(health, Play.Player.health);
        }
    }

    [Fact]
    public void WebSlowsThePlayerInsideAndLeavingRestoresMaxSpeed()
    {
        Play.Level();
        Play.Move("Player", -3, 3);
        Game.Run("wait 0.05");
        Game.Run("hold D 0.2");
        // In the web, 0.2 s of D moves only 0.5 units, from -3 to -2.5. That is 2.5 units a
        // second, half the speed of 5.
        Assert.Equal(-2.5f, Play.At("Player").x, 3);
        Game.Run("hold D 0.5");
        // After leaving the web, speed is back to the maximum speed of 5.
        Assert.Equal(5, Play.Player.speed);
    }

    [Fact]
    public void DoorMovesThePlayerOnAndSlidesTheCameraIgnoringTouchesUntilItArrives()
    {
        Play.Level();
        Game.Run("hold W 1.7");
        Assert.InRange(Play.At("Player").y, 14, 15);
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Assert.InRange(camera.position.y, 1, 21);
        Play.Move("Player", 0, 8.5f);
        Game.Run("wait 0.1");
        // The player put on the door while the camera is still sliding stays at 8.5, so the door
        // ignores that touch.
        Assert.Equal(8.5f, Play.At("Player").y);
        Game.Run("wait 1");
        Assert.Equal(new Vector3(0, 22, -10), camera.position);
    }

    [Fact]
    public void StairsAskForThreeBooksThenShowTheWinScreenAndStopTheGame()
    {
        Play.Level();
        Play.Move("Player", 0, 20);
        Game.Run("wait 0.05");
        Assert.Equal("Collect more books.", Play.Shown("Message"));
        // Walking onto these three spots collects the three books the stairs ask for.
        foreach (var (x, y) in new[] { (9, -3), (12, 3), (12, -3) })
        {
            Play.Move("Player", x, y);
            Game.Run("wait 0.05");
        }
        Play.Move("Player", 0, 20);
        // With three books, the stairs show the win overlay and stop time and the timer.
        Game.Run("wait 0.05");
        Assert.Matches(@"^YOUR SCORE: \d+\s+YOUR TIME    : \d\d:\d\d\.\d\d$", Play.Shown("Win_Overlay"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Master.gameTimer.IsRunning);
    }
}
