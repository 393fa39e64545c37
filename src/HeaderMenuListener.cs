/*
 * Runs the header bar over the menus. On start it loads the selected team into the match
 * controller, shows the stored coins and player name, and writes that name into the UFE character
 * entry for the current player. Other menus call updateCoins to refresh the bar, and the buttons
 * open sub-menus, add coins, go home or hand ad requests to the object tagged "UI".
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {

    public Text coinsLabel;
    public Text playerName;

	// Use this for initialization
	void Start () {

        // The team has to be loaded before this copy, because ControllerScript.team1 takes
        // whatever mySelectedTeam holds at that moment.
        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        updateCoins();

        coinsLabel.text = string.Empty + GameConstants.getCoins();
        playerName.text = GameConstants.getPlayerName();
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;

        PlayerPrefs.SetString("tempPlayerName", playerName.text);

    }
	
	// Update is called once per frame
	void Update () {
	}

    public void updateCoins() {

        // The label pops in: it grows from zero over 0.6 s, and a 0.2 s tween brings it to full
        // size after 0.05 s. ignoretimescale keeps both tweens running when Time.timeScale is
        // zero.
        iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
        iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));

        coinsLabel.text = string.Empty + GameConstants.getCoins();
        playerName.text = GameConstants.getPlayerName();
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
    }

    public void settingsButtonClicked() {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }

    public void addCoinsButtonClicked() {
        // Adds a flat 100 coins with no limit (250 becomes 350), then refreshes and animates the
        // label.
        GameConstants.updateCoins(GameConstants.getCoins() + 100);
        updateCoins();
    }

    public void updateProfileButtonClicked() {
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
    }

    public void homeButtonClicked() {
        // Home is ignored while the menu is locked or in the post-customisation state.
        if ((MenuManager.state != MenuManager.MenuState.LOCK_MENU) && (MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)) {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            ControllerScript.LoadMainMenuScene();
        }
    }

    public void enableHomeButton() {
    }

    public void disableHomeButton() {
    }

    public void enableSettingButton() {
    }

    public void disableSettingButton() {
    }

    public void moreGamesButtonClicked() {
        GameObject ad = GameObject.FindGameObjectWithTag("UI");
        if (ad != null){
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }

    public void WatchVideoAdsClicked(){
        GameObject ad = GameObject.FindGameObjectWithTag("UI");
        if (ad != null){
            ad.GetComponent<AdController>().ShowRewardedVideo();
        }
    }
}
