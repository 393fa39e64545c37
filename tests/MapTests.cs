/*
 * Checks the level map opened by MainMenu's quick start. It covers level 1 completed on opening,
 * tapping an unlocked or locked level, the back button, and the difficulty and countdown bands. It
 * also checks the analytics key split and the belt textures picked for each belt colour.
 * OpenMapWithStarsUpTo completes levels 1 to n with one star each, so level n + 1 is unlocked
 * before a test taps it.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// One star on a level is enough to unlock the next, as LevelsUnlockAfterAStarOnTheOneBefore
    /// shows.
    /// </summary>
    private static void OpenMapWithStarsUpTo(int level)
    {
        Run("click MainMenu quickStartButtonClicked");
        for (int i = 1; i <= level; i++)
            LevelsMap.CompleteLevel(i, 1);
    }

    [Fact]
    public void OpeningCompletesLevelOneAndShowsABanner()
    {
        Run("click MainMenu quickStartButtonClicked");
        // Opening the map alone gives level 1 three stars.
        Assert.Equal(3, new PlayerPrefsMapProgressManager().LoadLevelStarsCount(1));
        Assert.Contains("Ad: banner", Output);
    }

    [Fact]
    public void TappingALevelOpensTheVersusScreen()
    {
        Run("click MainMenu quickStartButtonClicked", "level 2");
        Assert.Equal(2, GameConstants.MapLevelNo);
        Assert.Equal(AIDifficultyLevel.VeryEasy, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Contains("Analytics LevelNumber level=2", Output);
        Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
        Assert.NotNull(Find("VersusMenu"));
        Assert.Null(Find("MapMenu"));
    }

    [Fact]
    public void LockedLevelIsIgnored()
    {
        // Only level 1 is complete, so level 2 is open but level 3 stays locked and the tap does
        // nothing.
        Run("click MainMenu quickStartButtonClicked", "level 3");
        Assert.NotNull(Find("MapMenu"));
        Assert.Null(Find("VersusMenu"));
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        Run("click MainMenu quickStartButtonClicked", "click MapMenu Back");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("MapMenu"));
    }

    /// <summary>
    /// Each row is a level, its AI difficulty and its countdown minimum and maximum. The rows test
    /// both sides of band edges such as 4/5 and 10/11; level 11, for example, gives Normal with a
    /// countdown of 2 to 8.
    /// </summary>
    [Theory]
    [InlineData(4, AIDifficultyLevel.VeryEasy, 0, 6)]
    [InlineData(5, AIDifficultyLevel.Easy, 0, 7)]
    [InlineData(10, AIDifficultyLevel.Easy, 0, 7)]
    [InlineData(11, AIDifficultyLevel.Normal, 2, 8)]
    [InlineData(20, AIDifficultyLevel.Hard, 1, 9)]
    [InlineData(31, AIDifficultyLevel.VeryHard, 2, 10)]
    [InlineData(46, AIDifficultyLevel.Impossible, 6, 10)]
    public void LevelBandsSetDifficultyAndCountdown(int level, AIDifficultyLevel difficulty, int minimum, int maximum)
    {
        OpenMapWithStarsUpTo(level - 1);
        Run("level " + level);
        Assert.Equal(difficulty, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Equal(minimum, GameConstants.MinimunCOuntDownValue);
        Assert.Equal(maximum, GameConstants.MaximumCOuntDownValue);
    }

    [Fact]
    public void AnalyticsKeySplitsAtForty()
    {
        // Levels up to 40 log under "level", from 41 under "levelHigh". Output keeps growing
        // across Scene.Open, so the second assert is on the new line.
        OpenMapWithStarsUpTo(40);
        Run("level 40");
        Assert.Contains("Analytics LevelNumber level=40", Output);
        Scene.Open();
        OpenMapWithStarsUpTo(40);
        Run("level 41");
        Assert.Contains("Analytics LevelNumber levelHigh=41", Output);
    }

    [Fact]
    public void LevelsUnlockAfterAStarOnTheOneBefore()
    {
        // With stars on levels 1 to 3, the current level is 4; levels 1 and 4 are open and level 5
        // is locked.
        OpenMapWithStarsUpTo(3);
        BridgeMapListener.CheckUnlockedLevel();
        Assert.Equal(4, BridgeMapListener.currentLevelNumber);
        Assert.False(BridgeMapListener.IsLevelLocked(1));
        Assert.False(BridgeMapListener.IsLevelLocked(4));
        Assert.True(BridgeMapListener.IsLevelLocked(5));
    }

    [Fact]
    public void BeltFollowsTheUnlockedLevelAndKeepsTheOldOne()
    {
        // With levels up to 6 done, Green gives Belt04, and Blue, not yet reached, keeps Belt04.
        // After levels up to 19, each colour gets its own texture.
        OpenMapWithStarsUpTo(6);
        Run("click MapMenu changeBelt Green");
        Assert.Equal("Belt04", Scene.belt.mainTexture.name);
        Run("click MapMenu changeBelt Blue");
        Assert.Equal("Belt04", Scene.belt.mainTexture.name);
        for (int i = 7; i <= 19; i++)
            LevelsMap.CompleteLevel(i, 1);
        foreach (string[] belt in new[] { new[] { "Black", "Belt02" }, new[] { "Red", "Belt06" }, new[] { "Orange", "Belt05" }, new[] { "Blue", "Belt03" }, new[] { "White", "Belt01" } })
        {
            Run("click MapMenu changeBelt " + belt[0]);
            Assert.Equal(belt[1], Scene.belt.mainTexture.name);
        }
    }
}

public class VersusScreenTests : GameTest
{
    [Fact]
    public void OnShowHighlightsAndPlaysAfterTheDelay()
    {
        // The highlight appears at once, while the music and load sound wait for more than 0.02
        // seconds.
        Run("click MainMenu quickStartButtonClicked", "level 2", "wait 0.02");
        Assert.Contains("UFE highlights FightOption", Output);
        Assert.DoesNotContain("UFE.PlayMusic", Output);
        Run("wait 0.1");
        Assert.Contains("UFE.PlayMusic VersusMusic", Output);
        Assert.Contains("UFE.PlaySound VersusLoadSound", Output);
    }

    [Fact]
    public void EscapeGoesToTheMainMenu()
    {
        // Escape on the versus screen returns to MainMenu within a frame.
        Run("click MainMenu quickStartButtonClicked", "level 2", "key Escape", "wait 0.02");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("VersusMenu"));
    }
}
