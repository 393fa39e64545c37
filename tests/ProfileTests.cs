/*
 * Tests the player profile screen reached from the main menu: name display and saving, fighter
 * locks, prices, purchase with coins, and the return to the main menu. OpenProfile performs that
 * navigation and hands back the NinjaUserProfileData component, whose Player object shows the
 * selected fighter. As traced through the tests, fighter button n matches unlock key Player(12+n):
 * button 2 is Player14 and button 4 is Player16, and saved player 15 shows model "3".
 */
using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
    private static NinjaUserProfileData OpenProfile()
    {
        // The short wait gives the profile menu time to appear before Find looks it up.
        Run("click MainMenu editPlayerButtonClicked", "wait 0.02");
        return Find("PlayerProfileMenu").GetComponent<NinjaUserProfileData>();
    }

    [Fact]
    public void OpeningShowsNameBoughtFightersAndTheCurrentOne()
    {
        PlayerPrefs.SetString("playerName", "Ann");
        GameConstants.unlockItem("Player15");
        GameConstants.saveCurrentPlayer(15);
        NinjaUserProfileData profile = OpenProfile();
        Assert.Equal("Ann", Text("NameField"));
        // Lock1 is absent with nothing bought, and Lock3 is absent because Player15 was unlocked;
        // only Lock2 stays.
        Assert.Null(Find("Lock1"));
        Assert.NotNull(Find("Lock2"));
        Assert.Null(Find("Lock3"));
        Assert.Equal("3", profile.Player.name);
        // On this screen the model plays Warmup, not the Idle shown on the main menu.
        Assert.Equal("Warmup", profile.Player.GetComponent<Animator>().state);
    }

    [Fact]
    public void TappingAFighterShowsItsPriceOrOk()
    {
        NinjaUserProfileData profile = OpenProfile();
        // Fighter 4 is not owned, so its 1500 price and the Buy button show; fighter 1 is owned
        // from the start, so Ok shows instead.
        Run("click PlayerProfileMenu ItemButtonClicked 4");
        Assert.Equal("4", profile.Player.name);
        Assert.Equal("1500", Text("ItemCost"));
        Assert.NotNull(Find("BuyButton"));
        Assert.Null(Find("OkButton"));
        Run("click PlayerProfileMenu ItemButtonClicked 1");
        Assert.Null(Find("BuyButton"));
        Assert.NotNull(Find("OkButton"));
    }

    [Fact]
    public void BuyingNeedsEnoughCoins()
    {
        GameConstants.updateCoins(999);
        OpenProfile();
        // 999 coins are not enough for fighter 3, so coins stay at 999 and its lock remains.
        Run("click PlayerProfileMenu ItemButtonClicked 3", "click PlayerProfileMenu unlockItem");
        Assert.Equal("not enough Coins", Text("Status"));
        Assert.Equal(999, GameConstants.getCoins());
        Assert.NotNull(Find("Lock3"));
        // Fighter 2 costs 500: 999 − 500 = 499, Player14 is saved as unlocked, its lock disappears
        // and Ok replaces Buy.
        Run("click PlayerProfileMenu ItemButtonClicked 2", "click PlayerProfileMenu unlockItem");
        Assert.Equal("bought successfully", Text("Status"));
        Assert.Equal(499, GameConstants.getCoins());
        Assert.True(GameConstants.isItemUnlocked("Player14"));
        Assert.Null(Find("Lock2"));
        Assert.NotNull(Find("OkButton"));
    }

    [Fact]
    public void OkSavesNameAndFighterThenReturns()
    {
        GameConstants.unlockItem("Player16");
        OpenProfile();
        // Player16 is unlocked first so tapping 4 selects it without buying; Ok then saves the
        // typed name and player 16.
        Run("click PlayerProfileMenu ItemButtonClicked 4", "type NameField Bob", "click PlayerProfileMenu okBtnClicked");
        Assert.Equal("Bob", GameConstants.getPlayerName());
        Assert.Equal(16, GameConstants.getCurrentPlayer());
        Assert.NotNull(Find("PlayerProfileMenu"));
        // The return is delayed: the profile menu is still present right after Ok and gone after
        // one second.
        Run("wait 1");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("PlayerProfileMenu"));
    }

    [Fact]
    public void EmptyNameKeepsTheSavedOne()
    {
        PlayerPrefs.SetString("playerName", "Ann");
        OpenProfile();
        // Typing with no text leaves the field empty, and Ok must then keep the saved name.
        Run("type NameField", "click PlayerProfileMenu okBtnClicked");
        Assert.Equal("Ann", GameConstants.getPlayerName());
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        OpenProfile();
        Run("click PlayerProfileMenu backButtonClicked");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("PlayerProfileMenu"));
    }
}
