/*
 * Checks the player's movement, shooting, projectile hits, death screen and cheat codes in the
 * loaded level. The tests drive the player with Game.Run's hold, press and type commands, and use
 * Play.Shots, which counts only projectiles the player owns.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WasdMovesBySpeedTimesTimeAndSetsTheDirection()
    {
        Play.Level();
        var animator = Play.Player.GetComponent<Animator>();
        // At speed 5, each 0.5 s hold moves 2.5 units: W to (0, 2.5), D to (2.5, 2.5), S to (2.5,
        // 0) and A back to (0, 0). Direction reads 1, 2, 3 and 4 for W, D, S and A.
        foreach (var (key, x, y, direction) in new[] { ("W", 0f, 2.5f, 1), ("D", 2.5f, 2.5f, 2), ("S", 2.5f, 0f, 3), ("A", 0f, 0f, 4) })
        {
            Game.Run($"hold {key} 0.5");
            Assert.Equal(direction, animator.GetInteger("Direction"));
            Assert.Equal(x, Play.At("Player").x, 3);
            Assert.Equal(y, Play.At("Player").y, 3);
        }
        Game.Run("wait 0.1");
        // With no key held, Direction goes back to 0.
        Assert.Equal(0, animator.GetInteger("Direction"));
    }

    [Fact]
    public void AnArrowShootsBeyondThePlayerThatWayWithItsDamageOncePerInterval()
    {
        Play.Level();
        Play.Player.playerDamage = 15;
        Game.Run("wait 0.5");
        Game.Run("hold LeftArrow 0.4");
        var shot = Assert.Single(Play.Shots());
        // The shot appears beyond x = -2 even though the player stands at 0, so it starts past the
        // player.
        Assert.True(shot.transform.position.x < -2);
        Assert.Equal(0, shot.transform.position.y, 3);
        Assert.True(shot.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(15, shot.GetComponent<Projectile>().damage);
        Game.Run("hold UpArrow 0.15");
        // A hold of 0.4 s gives one shot. 0.15 s more makes 0.55 s, which passes the 0.5 s
        // interval, so a second shot follows.
        Assert.Equal(2, Play.Shots().Length);
    }

    [Fact]
    public void AProjectileDamagesTheEntityItHitsAndIsDestroyedOnAnyCollision()
    {
        Play.Level();
        Play.Move("Player", -9, 0);
        Game.Run("wait 0.5");
        Game.Run("press DownArrow");
        Game.Run("wait 0.5");
        Assert.Equal(20, Play.Get<Monster_0>("Monster_0").health);
        // The shot that hit the monster is gone after the hit.
        Assert.Empty(Play.Shots());
        Game.Run("press LeftArrow");
        Assert.Single(Play.Shots());
        Game.Run("wait 1.2");
        // The shot fired left is gone within 1.2 s as well, so hitting something other than an
        // enemy also removes it.
        Assert.Empty(Play.Shots());
    }

    [Fact]
    public void AtZeroHealthTheDeathScreenShowsScoreAndTimeAndTheGameStops()
    {
        Play.Level();
        Play.Player.health = 0;
        Game.Run("wait 0.1");
        Assert.Matches(@"^YOUR SCORE: \d+\s+YOUR TIME    : \d\d:\d\d\.\d\d$", Play.Shown("Death_Overlay"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Master.gameTimer.IsRunning);
        // While the death screen is shown, GameObject.Find finds no Score or Time object.
        Assert.Null(GameObject.Find("Score"));
        Assert.Null(GameObject.Find("Time"));
    }

    [Fact]
    public void CheatCodesBoostOrHealOnlyWhenTypedWithoutAWrongKey()
    {
        Play.Level();
        var player = Play.Player;
        float score = Play.Master.currentScore;
        // "kooxte" has a wrong key in it, so nothing changes and maximum health stays 100.
        Game.Run("type kooxte");
        Assert.Equal(100, player.maxHealth);
        Game.Run("type koote");
        Assert.Equal((1000, 1000, 20, 800f, 0.1f, 10, 10f), (player.maxHealth, player.health, player.playerDamage, player.projectileSpeed, player.projectileInterval, player.maxSpeed, player.speed));
        // The range allows for the score countdown while the code is typed.
        Assert.InRange(Play.Master.currentScore - score, 99990, 100000);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        Assert.Single(Play.Spawned("klaas"));
        player.health = 10;
        // "heal" restores health to the boosted maximum of 1000.
        Game.Run("type heal");
        Assert.Equal(1000, player.health);
    }
}
