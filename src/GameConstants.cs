using UnityEngine;

/// <summary>
/// The game's saved values (coins, names, fighters, bought items) and the settings of the current
/// match.
/// </summary>
public class GameConstants {

    public enum GameMode
    {
        MAP
    };

    public static GameMode mode;
    public static bool isTutorial;
    public static bool isfirstTime = true;
    // No video recorder on this build, so the replay button stays hidden.
    public static bool isEveryPlayVideoSupported = false;
    public static int MapLevelNo;
    public static int MinimunCOuntDownValue;
    public static int MaximumCOuntDownValue;
    public static int mySelectedTeam;
    // Prices of fighters Player13 to Player18 (prefabs Players/1 to Players/6).
    public static int[] itemPrice = { 0, 500, 1000, 1500, 2000, 2500 };

    public static int getCoins() {
        return PlayerPrefs.GetInt("coins", 0);
    }

    public static void updateCoins(int coins) {
        PlayerPrefs.SetInt("coins", coins);
    }

    public static string getPlayerName() {
        return PlayerPrefs.GetString("playerName", "Player");
    }

    public static string getTempPlayerName() {
        return PlayerPrefs.GetString("tempPlayerName", getPlayerName());
    }

    public static int getCurrentPlayer() {
        return PlayerPrefs.GetInt("currentPlayer", 13);
    }

    public static void saveCurrentPlayer(int player) {
        PlayerPrefs.SetInt("currentPlayer", player);
    }

    public static void loadMySelectedTeam() {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 0);
    }

    /// <summary>An item is saved under its own name, 1 once bought.</summary>
    public static bool isItemUnlocked(string itemName) {
        return PlayerPrefs.GetInt(itemName, 0) == 1;
    }

    public static void unlockItem(string itemName) {
        PlayerPrefs.SetInt(itemName, 1);
    }

    /// <summary>The default fighter is free.</summary>
    public static void unlockLimitedItems() {
        unlockItem("Player13");
    }
}
