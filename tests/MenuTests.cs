/*
 * Drives the main menu and header scenes through the GameTest harness and checks the results. Each
 * test either sets saved PlayerPrefs or static config and then calls Scene.Open, or sends Run
 * command strings (click, key, type, wait) to the live scene. It then checks objects with Find,
 * label text with Text, and side effects in static state, the prefs file and the captured Output
 * log. Order matters: prefs and flags have to be set before Scene.Open, because opening is when
 * the scene reads them.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void OpeningShowsSavedFighterTexturesAndMutedToggle()
    {
        // The saved player must be in place before Scene.Open; with 15 saved, the test expects the
        // first child under PlayerPostion to be the one named "3".
        PlayerPrefs.SetInt("currentPlayer", 15);
        UFE.config.music = false;
        Scene.Open();
        Animator model = Find("PlayerPostion").transform.GetChild(0).GetComponent<Animator>();
        Assert.Equal("3", model.gameObject.name);
        Assert.Equal("Idle", model.state);
        Assert.Equal("Karatte", model.runtimeAnimatorController.name);
        Assert.Equal("1", Scene.bg.mainTexture.name);
        Assert.Equal("g1", Scene.ground.mainTexture.name);
        // The sky texture may be either of two, so both are accepted.
        Assert.Contains(Scene.sky.mainTexture.name, new[] { "sky1", "sky2" });
        // The toggle being checked stands for muted, the inverse of music = false set above.
        Assert.True(Find("MusicToggle").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Assert.NotNull(Find("Header"));
    }

    [Fact]
    public void OnlyTheFirstOpeningSendsBecomeActive()
    {
        GameConstants.isfirstTime = true;
        Scene.Open();
        Assert.Equal(AdConstants.States.OnBecomeActive, AdConstants.currentState);
        // Opening again without resetting isfirstTime must report OnMainMenu rather than
        // OnBecomeActive.
        Scene.Open();
        Assert.Equal(AdConstants.States.OnMainMenu, AdConstants.currentState);
    }

    [Fact]
    public void SoundOnOffMutesWhenTheToggleIsChecked()
    {
        // The trailing true is the toggle value passed to the handler; checking it turns off
        // music, sound effects and the global listener volume together.
        Run("click MainMenu SoundOnOff true");
        Assert.False(UFE.config.music);
        Assert.False(UFE.config.soundfx);
        Assert.Equal(0, AudioListener.volume);
        // Unchecking restores music and a listener volume of 1; soundfx is not asserted here.
        Run("click MainMenu SoundOnOff false");
        Assert.True(UFE.config.music);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void QuickStartOpensTheMapInMapMode()
    {
        Run("click MainMenu quickStartButtonClicked");
        Assert.Equal(GameMode.MapMode, UFE.gameMode);
        // Quick start makes slot 1 human-controlled and slot 2 CPU-controlled.
        Assert.False(UFE.cpu[1]);
        Assert.True(UFE.cpu[2]);
        Assert.NotNull(Find("MapMenu"));
        Assert.Null(Find("MainMenu"));
        // The camera rotation is compared through its string form and must be reset to zero.
        Assert.Equal("(0, 0, 0)", Find("MainCamera").transform.eulerAngles.ToString());
    }

    [Fact]
    public void CareerOpensTheKnockoutTournament()
    {
        Run("click MainMenu GoToCareerModeScreen");
        Assert.Equal(GameMode.KnockoutMode, UFE.gameMode);
        Assert.NotNull(Find("SuddenDeathTournament"));
        Assert.Null(Find("MainMenu"));
    }

    [Fact]
    public void EditPlayerAndSettingsLeaveTheMainMenu()
    {
        Run("click MainMenu editPlayerButtonClicked");
        Assert.NotNull(Find("PlayerProfileMenu"));
        Assert.Null(Find("MainMenu"));
        // The menu is reopened because the previous click left it.
        Scene.Open();
        Run("click MainMenu settingButtonClicked");
        // Settings is only observable through the Output log entry naming UFE.StartOptionsScreen.
        Assert.Contains("UFE.StartOptionsScreen", Output);
        Assert.Null(Find("MainMenu"));
    }

    [Fact]
    public void ClearAllForgetsEverySavedKey()
    {
        // Coins are added first so clearing has something to erase: 100 drops to 0 and the prefs
        // file ends up empty.
        Run("click Header addCoinsButtonClicked", "click MainMenu clearAllClicked");
        Assert.Equal(0, GameConstants.getCoins());
        Assert.Equal("", System.IO.File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Run("click MainMenu RateUsButtonClicked", "click MainMenu moreGames", "click MainMenu YoutubeLink");
        // Link clicks are seen through OpenURL lines in Output; only the Rate Us link is matched
        // with its package name, the others by prefix.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + AdConstants.packageName, Output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Output);
        Assert.Contains("OpenURL https://www.youtube.com/channel/", Output);
    }

    [Fact]
    public void ExitAndEscapeQuit()
    {
        int quits = 0;
        System.Action quit = () => quits++;
        // A counting handler on Application.quitting records each quit, so the exit button and the
        // Escape key must each raise it once, for 2.
        Application.quitting += quit;
        Run("click MainMenu exitButton", "key Escape");
        // Unsubscribing before the assert keeps later tests from adding to this counter.
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }
}

public class HeaderTests : GameTest
{
    [Fact]
    public void ShowsSavedCoinsAndName()
    {
        // Coins and name are saved before opening because the header reads them when the scene
        // opens.
        GameConstants.updateCoins(250);
        PlayerPrefs.SetString("playerName", "Ann");
        Scene.Open();
        Assert.Equal("250", Text("CoinsLabel"));
        Assert.Equal("Ann", Text("PlayerName"));
    }

    [Fact]
    public void AddCoinsSavesAHundredMore()
    {
        // Each click adds 100, so 0 → 100 → 200, and the label follows the saved value.
        Run("click Header addCoinsButtonClicked", "click Header addCoinsButtonClicked");
        Assert.Equal(200, GameConstants.getCoins());
        Assert.Equal("200", Text("CoinsLabel"));
    }

    [Fact]
    public void OpensSettingsAndProfile()
    {
        Run("click Header settingsButtonClicked", "click Header updateProfileButtonClicked");
        Assert.NotNull(Find("SettingsMenu"));
        Assert.NotNull(Find("PlayerProfileMenu"));
    }

    [Fact]
    public void HomeReloadsTheMainMenuUnlessLocked()
    {
        // The wait lets the main menu reload before it is looked up.
        Run("click MainMenu editPlayerButtonClicked", "click Header homeButtonClicked", "wait 0.1");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("PlayerProfileMenu"));
        // In either locked state, home must leave the profile menu open; Scene.Open resets the
        // scene for the next state.
        foreach (MenuManager.MenuState locked in new[] { MenuManager.MenuState.LOCK_MENU, MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU })
        {
            Run("click MainMenu editPlayerButtonClicked");
            MenuManager.state = locked;
            Run("click Header homeButtonClicked", "wait 0.1");
            Assert.NotNull(Find("PlayerProfileMenu"));
            Scene.Open();
        }
    }

    [Fact]
    public void MoreGamesAndVideoAskTheAdService()
    {
        // More games is seen through the ad state, while the rewarded video request only appears
        // in Output.
        Run("click Header moreGamesButtonClicked", "click Header WatchVideoAdsClicked");
        Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
        Assert.Contains("Ad: rewarded video", Output);
    }
}
