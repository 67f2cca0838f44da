/*
 * Checks the HUD and overlays in the loaded level: the health bar and text, the timer and score
 * strings, timed messages, the pause and stat overlays by key and by button, and the death
 * screen's buttons. Overlays are read with Play.Shown, which gives null when GameObject.Find finds
 * no such object.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    [Fact]
    public void HudShowsHealthTimeScoreAndAMessageForOneAndAHalfSeconds()
    {
        Play.Level();
        Play.Player.health = 30;
        Game.Run("wait 0.05");
        // The bar is health over 100: 30 gives 0.3, checked to three places.
        Assert.Equal(0.3f, Play.Get<Image>("Health_Bar").fillAmount, 3);
        Assert.Equal("30", Play.Shown("Health_Text"));
        Assert.Matches(@"^TIME:  00:\d\d\.\d\d$", Play.Shown("Time"));
        Assert.Matches(@"^SCORE:  1000$", Play.Shown("Score"));
        Play.Player.health = -12;
        Game.Run("wait 0.05");
        Assert.Equal("0", Play.Shown("Health_Text"));
        // The text stops at 0 for negative health, but the bar does not: -12 gives -0.12.
        Assert.Equal(-0.12f, Play.Get<Image>("Health_Bar").fillAmount, 3);

        // The level is reloaded so the message test starts from fresh state.
        Play.Level();
        Play.Get<HUD_Master>("HUD_Master").showMessage("hello");
        Game.Run("wait 1.4");
        Assert.Equal("hello", Play.Shown("Message"));
        Game.Run("wait 0.15");
        // Shown at 1.4 s and gone by 1.55 s, so the message lasts somewhere in between.
        Assert.Null(Play.Shown("Message"));
    }

    [Fact]
    public void ScoreCountsDownOneAndAHalfASecondWhileThePlayerLives()
    {
        Play.Level();
        float score = Play.Master.currentScore;
        Game.Run("wait 2");
        // At 1.5 a second, 2 s cost 3 points, checked to two places.
        Assert.Equal(score - 3, Play.Master.currentScore, 2);
    }

    [Fact]
    public void PauseStopsTimeAndStopwatchShowingTheOverlayUntilPressedAgain()
    {
        // Each pair of commands runs on a freshly loaded level, so the three ways of pausing are
        // tested apart.
        foreach (var (pause, resume) in new[] { ("press P", "press P"), ("press Escape", "press Escape"), ("click togglePause", "click togglePause") })
        {
            Play.Level();
            Game.Run(pause);
            Assert.Equal(0, Time.timeScale);
            Assert.False(Play.Master.gameTimer.IsRunning);
            Assert.NotNull(Play.Shown("Pause_Overlay"));
            var at = Play.At("Player");
            Game.Run("hold D 0.5");
            // Holding D for 0.5 s with a time scale of 0 must leave the player where they were.
            Assert.Equal(at, Play.At("Player"));
            Game.Run(resume);
            Assert.Equal(1, Time.timeScale);
            Assert.True(Play.Master.gameTimer.IsRunning);
            Assert.Null(Play.Shown("Pause_Overlay"));
        }
    }

    [Fact]
    public void StatScreenShowsThePlayersStatsOnCAndSwapsWithThePauseScreen()
    {
        Play.Level();
        Game.Run("press C");
        // The overlay's lines are joined with " | " so one string can hold the player's starting
        // stats.
        Assert.Equal("SPEED: 5 | PROJECTILE DAMAGE: 10 | PROJECTILE INTERVAL: 0.5 | MAX HEALTH: 100", Play.Shown("Stat_Overlay").Replace(System.Environment.NewLine, " | "));
        Game.Run("press C");
        Assert.Null(Play.Shown("Stat_Overlay"));
        Game.Run("click togglePause");
        // With the pause overlay open, toggleStat replaces it. Toggling again brings the pause
        // overlay back.
        Game.Run("click toggleStat");
        Assert.NotNull(Play.Shown("Stat_Overlay"));
        Assert.Null(Play.Shown("Pause_Overlay"));
        Game.Run("click toggleStat");
        Assert.Null(Play.Shown("Stat_Overlay"));
        Assert.NotNull(Play.Shown("Pause_Overlay"));
    }

    [Fact]
    public void PlayAgainLoadsAFreshLevelRunningAndExitGameEndsTheProgram()
    {
        Play.Level();
        Play.Player.health = 0;
        // Zero health and 0.1 s bring up the death screen, which stops time, as PlayerTests
        // checks.
        Game.Run("wait 0.1");
        var before = Play.Master;
        Game.Run("click playAgain");
        Game.Run("wait 0.1");
        // NotSame shows a new Level_Master object, so the level was loaded again and not reused.
        Assert.NotSame(before, Play.Master);
        // The time scale was 0 after death and is 1 again after play again.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, Play.Player.health);
        Assert.Null(Play.Shown("Death_Overlay"));
        Game.Run("click exitGame");
        Assert.True(Engine.Quitting);
    }
}
