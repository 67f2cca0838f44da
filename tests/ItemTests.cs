/*
 * Checks that containers break at zero health and drop one entry chosen by a seeded roll, and that
 * each pickup gives its effect and message. The pickup checks run in order on one level, so each
 * later check starts from the stats the earlier ones left.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void ContainersBreakAtZeroHealthAndDropOneEntryByItsWeight()
    {
        // Each entry: the item dropped by a roll below its bound; null for the "nothing" entry.
        var drops = new (string container, (string item, float below)[] entries)[]
        {
            ("Barell", new[] { ("Coin", 0.7f), (null, 1f) }),
            ("Pot", new[] { ("Coin", 0.3f), ("Small_Pill", 0.7f), (null, 1f) }),
            ("Chest", new[] { ("Small_Pill", 0.3f), ("Big_Pill", 0.7f), ("Book", 1f) }),
        };
        foreach (var (container, entries) in drops)
            for (int seed = 0; seed < 6; seed++)
            {
                Play.Level();
                var at = Play.At(container);
                // The same seed is set again after drawing, so the container's first Random.Range
                // sees the same roll the test drew. For example, a Pot roll of 0.5 is not below
                // 0.3 but is below 0.7, so the expected drop is Small_Pill.
                Random.InitState(seed);
                float roll = Random.Range(0f, 1f);
                Random.InitState(seed);
                Play.Get<Container>(container).health = 0;
                Game.Run("wait 0.05");
                Assert.Null(GameObject.Find(container));
                // Array.Find takes the first entry whose bound is above the roll. The null entry
                // expects no item, so all four counts must then be 0.
                var expected = System.Array.Find(entries, e => roll < e.below).item;
                foreach (var item in new[] { "Coin", "Small_Pill", "Big_Pill", "Book" })
                    Assert.Equal(item == expected ? 1 : 0, System.Array.FindAll(Play.Spawned(item), o => o.transform.position == at).Length);
            }
    }

    [Fact]
    public void EachPickupGivesItsEffectAndMessage()
    {
        Play.Level();
        var player = Play.Player;
        var master = Play.Master;
        player.health = 90;
        float score = master.currentScore;
        Take("Health_Potion", "Health Heal +25");
        // 90 plus 25 would be 115, but health stays at 100, the maximum health.
        Assert.Equal(100, player.health);
        Take("Coin", "Score +100");
        // The lower bound allows for the countdown during the 0.05 s wait, about 0.075 points.
        Assert.InRange(master.currentScore - score, 99, 100);
        Take("Book", "Obtained Book");
        Assert.Equal(1, master.bookAmount);
        Assert.NotNull(GameObject.Find("Book_Icon_1"));
        Assert.Null(GameObject.Find("Book_Icon_2"));
        Take("Damage_Boost", "Damage UP");
        // Damage goes from 10 to 15 and the interval from 0.5 to 0.4, against the starting stats
        // the stat screen shows.
        Assert.Equal((15, 0.4f), (player.playerDamage, player.projectileInterval));
        Take("Speed_Boost", "Speed UP");
        Assert.Equal((7, 7f), (player.maxSpeed, player.speed));
        Take("Health_Boost", "Maxhealth +20");
        // Maximum health rises from 100 to 120, but health stays at 100.
        Assert.Equal((120, 100), (player.maxHealth, player.health));
    }

    static void Take(string item, string message)
    {
        var pickup = GameObject.Find(item);
        // Putting the player on the pickup's position makes the two overlap on the next steps.
        Play.Player.transform.position = pickup.transform.position;
        Game.Run("wait 0.05");
        Assert.DoesNotContain(pickup, Engine.Objects);
        Assert.Equal(message, Play.Shown("Message"));
    }
}
