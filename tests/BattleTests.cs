/*
 * Fights a level from the map and checks the touch controls and tutorial, then ends fights and
 * checks the after-battle screen. Every step is a text command sent through GameTest.Run, which
 * advances one frame after each. BattleTests reads which touch zones, indexes 0 to 16, are enabled
 * as the tutorial and combo gauge change. AfterBattleTests ends a fight with a winner and round,
 * then checks the buttons, texts, coins, stars and knockout counter left behind. Each test starts
 * on MainMenu with PlayerPrefs cleared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// The controller is looked up anew on each call rather than cached, so it always reads the
    /// GameController in the current scene.
    /// </summary>
    private static TouchController Controls()
    {
        return Find("GameController").GetComponent<TouchController>();
    }

    /// <summary>
    /// Enabled zone indexes come back in ascending order, so the asserts can compare exact arrays
    /// such as {10, 12}.
    /// </summary>
    private static int[] ZonesOn()
    {
        return Enumerable.Range(0, 17).Where(i => Controls().touchZones[i].Enabled()).ToArray();
    }

    /// <summary>
    /// The test opens the map by quick start, taps the level, then starts the fight between
    /// characters 13 and 5. Level 1 brings the tutorial; level 2 drops it after half a second.
    /// </summary>
    private static void MapFight(int level)
    {
        Run("click MainMenu quickStartButtonClicked", "level " + level, "fight 13 5");
    }

    [Fact]
    public void TutorialOnLevelOneStepsThroughToTheFight()
    {
        MapFight(1);
        // After 6.3 seconds the joystick prompt is up. Player 2's CPU is off, the timer is paused,
        // and zones 13 onward are enabled and shown.
        Run("wait 6.3");
        Assert.Equal("Move The JoyStick in All Direction ", Text("TutorialMsg"));
        Assert.False(UFE.cpu[2]);
        Assert.True(UFE.timerPaused);
        Assert.True(Controls().touchZones.Skip(13).All(z => z.Enabled() && z.guiShown));
        // Pushing each axis both ways and back to 0 ends the joystick step; only zones 10 and 12
        // are left on.
        Run("axis P1KeyboardHorizontal 1", "axis P1KeyboardHorizontal -1", "axis P1KeyboardHorizontal 0",
            "axis P1KeyboardVertical 1", "axis P1KeyboardVertical -1", "axis P1KeyboardVertical 0");
        Assert.Equal(new[] { 10, 12 }, ZonesOn());
        Run("wait 2.1");
        Assert.Equal("Now Press Button and Punch the Opponent ", Text("TutorialMsg"));
        // A stun of half a second starts the punch step once, so a kick right after its prompt counts.
        Run("stun 25", "wait 3.6", "stun", "wait 0.5");
        Assert.Equal("Great.......You Damage the Opponent", Text("TutorialMsg"));
        // Zone 1 stays off while the praise message shows. Another 3.6 seconds brings the punch
        // prompt back without its trailing space.
        Assert.False(Controls().touchZones[1].Enabled());
        Run("wait 3.6");
        Assert.Equal("Now Press Button and Punch the Opponent", Text("TutorialMsg"));
        // Each stun followed by 4.1 seconds moves on one prompt, in this order: kick, fire, then
        // fill the stamina.
        string[] steps = { "Now Kick the Opponent", "Now Fire the Opponent", "Now Attack the Opponents Until Full your Stamina " };
        foreach (string step in steps)
        {
            Run("stun", "wait 4.1");
            Assert.Equal(step, Text("TutorialMsg"));
        }
        // At the stamina step zones 0 to 3, 10 and 12 are on, but fire zone 11 is still off.
        Assert.Equal(new[] { 0, 1, 2, 3, 10, 12 }, ZonesOn());
        Run("gauge 100", "wait 2.1");
        Assert.Equal("Now Press Button and Fire the Bullet", Text("TutorialMsg"));
        // The fire step enables the zone at the index the combo manager picked at random, read
        // back from ComboManager.Share.randomenumber.
        Assert.True(Controls().touchZones[ComboManager.Share.randomenumber].Enabled());
        Run("stun", "wait 0.5");
        Assert.Equal("Great Shoot ", Text("TutorialMsg"));
        // Twenty seconds after the shot the tutorial is over. Zone 11 joins the set, player 2's
        // CPU is back, the timer runs and TutorialManager is gone.
        Run("wait 20");
        Assert.Equal(new[] { 0, 1, 2, 3, 10, 11, 12 }, ZonesOn());
        Assert.True(UFE.cpu[2]);
        Assert.False(UFE.timerPaused);
        Assert.Null(Find("TutorialManager"));
    }

    [Fact]
    public void OtherMatchesGetTheirControlsBackAfterHalfASecond()
    {
        MapFight(2);
        Run("wait 0.4");
        // At 0.4 seconds the tutorial object still exists; by 0.6 seconds it has restored the
        // zones and stick, hidden zones 13 onward, and gone.
        Assert.NotNull(Find("TutorialManager"));
        Run("wait 0.2");
        Assert.Equal(new[] { 0, 1, 2, 3, 10, 12 }, ZonesOn());
        Assert.True(Controls().sticks[0].Enabled());
        Assert.True(Controls().touchZones.Skip(13).All(z => !z.Enabled() && !z.guiShown));
        Assert.Null(Find("TutorialManager"));
    }

    [Fact]
    public void ComboGaugeTurnsTheComboAndFireZonesOnAndOff()
    {
        MapFight(2);
        Run("wait 0.6");
        // Combo zones 4 to 9 stay off until the gauge is filled.
        Assert.DoesNotContain(ZonesOn(), i => i >= 4 && i <= 9);
        // A full gauge turns on combo zone 5 and fire zone 11. At 50 zone 5 goes off after a frame
        // while 11 stays on. At 49 zone 11 goes off too, so fire needs at least 50.
        Run("gauge 100");
        Assert.True(Controls().touchZones[5].Enabled());
        Assert.True(Controls().touchZones[11].Enabled());
        Run("gauge 50", "wait 0.02");
        Assert.False(Controls().touchZones[5].Enabled());
        Assert.True(Controls().touchZones[11].Enabled());
        Run("gauge 49");
        Assert.False(Controls().touchZones[11].Enabled());
    }
}

public class AfterBattleTests : GameTest
{
    /// <summary>
    /// The start argument names the MainMenu method to click: quick start for a map fight,
    /// GoToCareerModeScreen for knockout. The winner (1 or 2) and round go to the end command after
    /// one second of fighting.
    /// </summary>
    private static void EndFight(string start, int winner, int round)
    {
        Run("click MainMenu " + start, "fight 13 5", "wait 1", "end " + winner + " " + round);
    }

    [Fact]
    public void ScreenTurnsTheBattleOffFillsAndShowsTheButtons()
    {
        // When player 1 wins round 1, HUD and GameController go at once. The rating dialog shows
        // because nothing was rated. The main buttons appear only after 2.5 more seconds.
        EndFight("quickStartButtonClicked", 1, 1);
        Assert.Null(Find("HUD"));
        Assert.Null(Find("GameController"));
        Assert.NotNull(Find("5StarRatingDialog"));
        Assert.Null(Find("ReplayButton"));
        Assert.Null(Find("MainButtons"));
        Run("wait 2.5");
        Assert.NotNull(Find("MainButtons"));
        Assert.Null(Find("SliderBar"));
        Assert.Equal(AdConstants.States.OnGameOver, AdConstants.currentState);
        Assert.Contains("UFE.PlayMusic AfterBattleMusic", Output);
    }

    [Fact]
    public void RatedAppGetsNoDialogAndVideoShowsReplay()
    {
        // Rating the app hides the dialog, and video support shows Replay. The flag is static and
        // is not reset when a test starts, so it goes back to false at once.
        PlayerPrefs.SetInt("userRatedApp", 1);
        GameConstants.isEveryPlayVideoSupported = true;
        EndFight("quickStartButtonClicked", 1, 1);
        GameConstants.isEveryPlayVideoSupported = false;
        Assert.Null(Find("5StarRatingDialog"));
        Assert.NotNull(Find("ReplayButton"));
    }

    [Fact]
    public void KnockoutLossWinAndFinalWin()
    {
        // Starting at match 3, a loss resets the counter to 0. A win from 0 gives 20 coins and
        // counter 1. A win at match 9 is the final one: enemy 9, "WINNER !!!", counter 10, and
        // coins still read 20.
        UFEGameConstants.setKnockoutMatchNumber(3);
        EndFight("GoToCareerModeScreen", 2, 1);
        Assert.Equal("you are knocked out !!! better luck next time", Text("Instruction"));
        Assert.Equal("KNOCKED OUT !!!", KnockoutSummaryManager.descriptionText);
        Assert.NotNull(Find("KnockoutEndSummary"));
        Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());

        Scene.Open();
        EndFight("GoToCareerModeScreen", 1, 1);
        Assert.Equal("Great !!! you kick out Fighter 5", Text("Instruction"));
        Assert.Equal(20, GameConstants.getCoins());
        Assert.Equal(1, UFEGameConstants.getKnockoutMatchNumber());

        UFEGameConstants.setKnockoutMatchNumber(9);
        Scene.Open();
        EndFight("GoToCareerModeScreen", 1, 1);
        Assert.Equal(9, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal("WINNER !!!", KnockoutSummaryManager.descriptionText);
        Assert.NotNull(Find("KnockoutEndSummary"));
        Assert.Equal(20, GameConstants.getCoins());
        Assert.Equal(10, UFEGameConstants.getKnockoutMatchNumber());
    }

    [Fact]
    public void MapWinStarsAndCoinsByRoundAndLoss()
    {
        // A round-1 win on level 2 gives 3 stars and 20 or 40 coins. A round-3 win gives 1 or 2
        // stars. A loss shows the failed text and a coin label of "0".
        GameConstants.MapLevelNo = 2;
        EndFight("quickStartButtonClicked", 1, 1);
        Assert.Equal("Level - 2 cleared", Text("Instruction"));
        Assert.Equal(3, new Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager().LoadLevelStarsCount(2));
        Assert.Contains(GameConstants.getCoins(), new[] { 20, 40 });
        Assert.Equal("" + GameConstants.getCoins(), Text("CoinLabel"));

        Scene.Open();
        EndFight("quickStartButtonClicked", 1, 3);
        Assert.Contains(new Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager().LoadLevelStarsCount(2), new[] { 1, 2 });

        Scene.Open();
        EndFight("quickStartButtonClicked", 2, 1);
        Assert.Equal("Level-2 failed", Text("Instruction"));
        Assert.Equal("0", Text("CoinLabel"));
    }

    [Fact]
    public void VersusTextFollowsTheWinner()
    {
        // With no menu click the fight starts directly. The text names the opponent, character 5,
        // on a win; winner 2 gives the loss line.
        UFE.config.characters[13].characterName = "Player";
        Run("fight 13 5", "wait 1", "end 1 1");
        Assert.Equal("Welldone, you just smashed Fighter 5", Text("Instruction"));
        Scene.Open();
        Run("fight 13 5", "wait 1", "end 2 1");
        Assert.Equal("Oh looser, Better luck next time", Text("Instruction"));
    }
}
