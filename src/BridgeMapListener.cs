/*
 * Runs a level-select map screen. On start it sets the menu state, camera and header, records
 * level 1 with three stars and shows a banner ad when the ad flag is 1. While enabled it listens
 * to the map's level events. Reaching a level sets AI difficulty and countdown bounds from the
 * level number, logs an analytics event, opens the versus menu and destroys this screen. Back
 * returns to the main menu the same way, and changeBelt swaps the belt texture once the highest
 * unlocked level meets the chosen colour's threshold.
 */
using UnityEngine;
using UnityEngine.Analytics;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class BridgeMapListener : MonoBehaviour
{

    public int SelectedLevelNumber;
    /// <summary>
    /// Static so the static lock checks can read saved star counts without an instance.
    /// </summary>
    static Assets.Plugins.SmartLevelsMap.Scripts.IMapProgressManager _mapProgressManager = new Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager();
    public Material playerBelt;
    public static int currentLevelNumber;
    /// <summary>
    /// Keeps its value between calls, so a belt whose threshold is unmet reloads the previously
    /// chosen texture.
    /// </summary>
    private int number = 1;

    void Awake()
    {
        // Done in Awake so the player number is set before Start and any star reads.
        PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.getCurrentPlayer();
    }

    // Use this for initialization
    void Start()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        UFEBridgeScript.instance.setCameraToInitialPosition();
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);


        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }


        // Giving level 1 stars is what unlocks level 2 under IsLevelLocked.
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(1, 3);


        if (AdConstants.shouldBannerShowInMatch == 1)
        {

            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();

        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void CheckUnlockedLevel()
    {
        // Stops at the first locked level, leaving currentLevelNumber at the last unlocked one;
        // with stars on levels 1 to 4 only, level 6 is locked and the result is 5.
        for (int i = 0; ; i++)
        {
            if (IsLevelLocked(i))
                break;
            currentLevelNumber = i;
        }
    }


    public static bool IsLevelLocked(int number)
    {
        // Levels 0 and 1 are never locked; any higher level needs at least one star on the level
        // before it.
        return number > 1 && _mapProgressManager.LoadLevelStarsCount(number - 1) == 0;
    }



    public void OnEnable()
    {
        // Paired with the removals in OnDisable so the static events stop calling this object once
        // it is disabled or destroyed.
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.LevelSelected += OnLevelSelected;
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.LevelReached += OnLevelReached;

    }
    public void OnDisable()
    {
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.LevelSelected -= OnLevelSelected;
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.LevelReached -= OnLevelReached;

    }

    private void OnLevelSelected(object sender, Assets.Plugins.SmartLevelsMap.Scripts.LevelReachedEventArgs e)
    {
        if (Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.GetIsConfirmationEnabled())
        {
            // A selection is stored only when the map asks for confirmation.
            SelectedLevelNumber = e.Number;

        }
    }
    private void OnLevelReached(object sender, Assets.Plugins.SmartLevelsMap.Scripts.LevelReachedEventArgs e)
    {

        GameModeManager.mode = GameModeManager.GameMode.MAP;
        GameConstants.MapLevelNo = e.Number;

        // These are separate ifs, so later matches overwrite earlier ones: level 35 ends VeryHard
        // with bounds 2 to 10, and level 50 ends Impossible with 6 to 10.
        if (GameConstants.MapLevelNo < 5)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryEasy;
            GameConstants.MinimunCOuntDownValue = 0;
            GameConstants.MaximumCOuntDownValue = 6;            
        }
        if (GameConstants.MapLevelNo >= 5 && GameConstants.MapLevelNo <= 10)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Easy;
            GameConstants.MinimunCOuntDownValue = 0;
            GameConstants.MaximumCOuntDownValue = 7;
        }
        if (GameConstants.MapLevelNo > 10 && GameConstants.MapLevelNo < 20)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Normal;
            GameConstants.MinimunCOuntDownValue = 2;
            GameConstants.MaximumCOuntDownValue = 8;
        }
        if (GameConstants.MapLevelNo >= 20)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard;
            GameConstants.MinimunCOuntDownValue = 1;
            GameConstants.MaximumCOuntDownValue = 9;
        }
        if (GameConstants.MapLevelNo > 30)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard;
            GameConstants.MinimunCOuntDownValue = 2;
            GameConstants.MaximumCOuntDownValue = 10;
        }
        if (GameConstants.MapLevelNo > 45)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Impossible;
            GameConstants.MinimunCOuntDownValue = 6;
            GameConstants.MaximumCOuntDownValue = 10;
        }

        // Levels above 40 are logged under a different key.
        if (GameConstants.MapLevelNo > 40)
        {
            Analytics.CustomEvent("LevelNumber", new System.Collections.Generic.Dictionary<string, object>
            {
            { "levelHigh", e.Number            },
            });
        }
        else
        {
            Analytics.CustomEvent("LevelNumber", new System.Collections.Generic.Dictionary<string, object>
           {
            { "level", e.Number    },

           });
        }

        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        Instantiate(Resources.Load("SubMenus/VersusMenu"));

        // Destroying the root after creating the versus menu removes the whole map screen.
        Destroy(transform.root.gameObject);
    }

    public void Back()
    {
        Debug.Log("Back button map menu");
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    public void changeBelt(GameObject beltColour)
    {
        
        CheckUnlockedLevel();
        string colourName = beltColour.name;
       
        // Checked from the highest threshold down, and the object's name must match exactly;
        // picking Blue at level 9 sets 3, while Black at level 10 matches nothing.
        if (currentLevelNumber >= 20 && colourName == "Black")
        {
            number = 2;
        }
        else if (currentLevelNumber >= 16 && colourName == "Red")
        {
            number = 6;
        }
        else if (currentLevelNumber >= 12 && colourName == "Orange")
        {
            number = 5;
        }
        else if (currentLevelNumber >= 8 && colourName == "Blue")
        {
            number = 3;
        }
        else if (currentLevelNumber >= 4 && colourName == "Green")
        {
            number = 4;
        }
        else if (currentLevelNumber >= 1 && colourName == "White")
        {
            number = 1;
        }
        // The index is appended to the path, giving names such as Belt03.
        playerBelt.mainTexture = Resources.Load("Textures/Belt/Belt0" + number) as Texture2D;

    }
}
