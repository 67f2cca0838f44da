/*
 * Checks the path from the title screen. startGame swaps in the story screen, and between 1.9 and
 * 2.1 s later the level, HUD and player appear. At that point the story screen is gone and the
 * same Main_Menu object is still there.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void StartGameShowsTheStoryThenLoadsTheLevelKeepingTheMenu()
    {
        Game.Begin();
        var menu = GameObject.Find("Main_Menu");
        Game.Run("click startGame");
        Assert.Null(GameObject.Find("Title_Screen"));
        Assert.NotNull(GameObject.Find("Story_Screen"));
        Game.Run("wait 1.9");
        Assert.Null(GameObject.Find("Level_Master"));
        Game.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("Level_Master"));
        Assert.NotNull(GameObject.Find("HUD_Master"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        // Assert.Same requires the very object found before the click, so the menu is kept, not
        // made again.
        Assert.Same(menu, GameObject.Find("Main_Menu"));
        Assert.Null(GameObject.Find("Story_Screen"));
    }
}
