/*
 * Checks enemy behaviour in the loaded level, driving it through Game.Run scripts and single
 * Engine.Frame calls. The tests cover the slime's idle, chase and lunge states, the guard's owned
 * and aimed shots, removal and scoring at zero health, and the tower's steady fire. Each test
 * starts from Play.Level, so it begins from the level as loaded.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void SlimeIdlesOutOfRangeChasesWithinMaxDistanceAndLungesToHurtThePlayer()
    {
        Play.Level();
        var slime = Play.Get<Slime_0>("Slime_0");
        Assert.Equal("Idle", slime.AIState);
        Assert.Equal(-15, Play.At("Slime_0").x);
        Play.Move("Player", -11, 6);
        Game.Run("wait 0.3");
        Assert.Equal("Moving", slime.AIState);
        Assert.True(Play.At("Slime_0").x > -15);
        Game.Run("wait 0.9");
        Assert.Equal("Attacking", slime.AIState);
        // Health is still 100 when the slime turns to Attacking, and 90 a second later, so the
        // lunge's single hit costs 10.
        Assert.Equal(100, Play.Player.health);
        Game.Run("wait 1");
        Assert.Equal(90, Play.Player.health);

        // Held back, as by a wall, a lunge ends in its time and leaves the slime where it stood.
        Play.Move("Player", Play.At("Slime_0").x + 1.9f, 6);
        // The loop is capped at 120 frames, so a lunge that never ends fails the asserts instead
        // of hanging the test. It stops as soon as attackDeltaTime is no longer positive.
        for (int frame = 0; frame < 120 && slime.attackDeltaTime > 0; frame++)
            Engine.Frame(new KeyCode[0]);
        Vector3 held = Play.At("Slime_0");
        Play.Move("Player", 0, 6);
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame(new KeyCode[0]);
            // Putting the slime back each frame for the first 30 frames stands in for a wall.
            if (frame < 30)
                Play.Move("Slime_0", held.x, held.y);
            // The check runs after every frame, including the 30 frames without pinning. The slime
            // must therefore stay put even though the player has moved to (0, 6).
            Assert.Equal(held, Play.At("Slime_0"));
        }
    }

    [Fact]
    public void GuardShootsAimedProjectilesAtAPlayerWithinMinDistanceThatSpareItself()
    {
        Play.Level();
        Play.Move("Player", -9, -6);
        // At (-9, -6) a full second passes without damage, so the guard does not shoot there.
        Game.Run("wait 1");
        Assert.Equal(100, Play.Player.health);
        Play.Move("Player", -15, -2);
        Game.Run("wait 0.6");
        // Filtering on owner leaves out the tower's shots. Exactly one projectile may belong to
        // Guard_0.
        var shot = Assert.Single(Play.Spawned("Projectile"), p => p.GetComponent<Projectile>().owner == GameObject.Find("Guard_0"));
        Assert.True(shot.GetComponent<Rigidbody2D>().velocity.y > 0);
        Game.Run("wait 0.4");
        Assert.Equal(90, Play.Player.health);
        // The guard keeps its 30 health, so its own shot does not hurt it.
        Assert.Equal(30, Play.Get<Guard_0>("Guard_0").health);
    }

    [Fact]
    public void AnEnemyAtZeroHealthIsDestroyedAndItsWorthAddedOnce()
    {
        Play.Level();
        float score = Play.Master.currentScore;
        Play.Get<Guard_0>("Guard_0").health = 0;
        Game.Run("wait 0.5");
        Assert.Null(GameObject.Find("Guard_0"));
        // The range allows for the score countdown during the 0.5 s wait. At 1.5 a second that
        // wait costs 0.75, so 80 is seen as about 79.25. Adding the worth twice would give about
        // 160.
        Assert.InRange(Play.Master.currentScore - score, 79, 80);
    }

    [Fact]
    public void TowerFiresInItsDirectionEveryInterval()
    {
        Play.Level();
        // The cap counts frames, not seconds. The loop stops at the first projectile.
        for (int frames = 0; frames < 130 && Play.Spawned("Projectile").Length == 0; frames++)
            Engine.Frame(new KeyCode[0]);
        var first = Assert.Single(Play.Spawned("Projectile"));
        Assert.True(first.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal((17f, -8f), (first.transform.position.x, first.transform.position.y));
        Game.Run("wait 1.9");
        Assert.Single(Play.Spawned("Projectile"));
        Game.Run("wait 0.15");
        // One shot after 1.9 s and two after 2.05 s put the tower's second shot between those two
        // times.
        Assert.Equal(2, Play.Spawned("Projectile").Length);
    }
}
