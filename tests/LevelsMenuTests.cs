/*
 * Checks the level select scene: which level buttons and locks a fresh run draws, that only an
 * unlocked level loads, both back routes, and the loading coroutine that feeds the progress bar.
 * Every test starts LevelsMenu again before it runs its commands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsMenuTests
{
    [Fact]
    public void ShowsEightLevelsWithALockOnEachLockedOne()
    {
        Game.Start("LevelsMenu");
        // Each drawn item is one line, so every check matches a line prefix; the space after the
        // level number stops one level's name from matching another's prefix.
        string[] drawn = Game.Run("show").Split('\n');
        Assert.Contains(drawn, line => line.StartsWith("texture bg_frame"));
        for (int level = 1; level <= 8; level++)
            Assert.Contains(drawn, line => line.StartsWith("button LevelsMenu/level" + level + " "));
        Assert.Contains(drawn, line => line.StartsWith("button LevelsMenu/back-off"));
        // Seven locks for eight levels means only one level is open, and the lock at x 185 must be
        // the one missing.
        Assert.Equal(7, drawn.Count(line => line.StartsWith("button LevelsMenu/lock")));
        Assert.DoesNotContain(drawn, line => line.StartsWith("button LevelsMenu/lock 185 "));
    }

    [Fact]
    public void OnlyAnUnlockedLevelLoads()
    {
        Game.Start("LevelsMenu");
        // A click on a locked level prints nothing about scenes, while level 1's button loads it
        // at build index 1.
        Assert.DoesNotContain("scene", Game.Run("click 320 160"));
        Assert.Equal("scene level1 (1)", Game.Run("click 160 160").Trim());
    }

    [Fact]
    public void BackAndEscapeShowAnAdAndReturnToTheMainMenu()
    {
        foreach (string back in new[] { "click 100 380", "key Escape" })
        {
            Game.Start("LevelsMenu");
            // Both routes must print an ad show, an ad load and the main menu load, exactly and in
            // that order; line endings are normalised so the string comparison holds on any
            // platform.
            Assert.Equal("ad StartApp.showAd\nad StartApp.loadAd\nscene MainMenu (0)", Game.Run(back).Trim().ReplaceLineEndings("\n"));
        }
    }

    [Fact]
    public void StartLevelFeedsTheProgressBarUntilTheLevelOpens()
    {
        Game.Start("LevelsMenu");
        // The coroutine is stepped by hand: one MoveNext before the loop, then one after each 0.03
        // second wait. The bar's _Progress is recorded each time until level1 loads or ten samples
        // are taken.
        var loading = Game.Script<LevelsMenuScript>("LevelsMenu").startLevel(1);
        var bar = Game.Script<Renderer>("ProgressBar").material;
        var progress = new List<float>();
        loading.MoveNext();
        while (!Game.Run("wait 0.03").Contains("scene level1 (1)") && progress.Count < 10)
        {
            loading.MoveNext();
            progress.Add(bar.GetFloat("_Progress"));
        }
        // Three quarter steps are expected before the scene opens.
        Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, progress);
    }
}
