/*
 * Sets up the main menu scene when it starts: it resets the game mode and menu state, syncs the
 * music toggle, notifies the ad manager, spawns the stored player model and picks a random sky,
 * then starts a slow camera sway. Each navigation button stops that sway, sets the game mode and
 * CPU sides, instantiates the next menu and destroys this menu's whole root hierarchy. Ad state
 * and the coin header are only touched when objects tagged "UI" and "Header" exist.
 */
using System;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour
{
    public GameObject Player;
    public GameObject PlayerPostion;
    public GameObject MainCamera;
    public Toggle musicToggle;
    public Material bg;
    public Material ground;
    public Material sky;

    private void Start()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;

        UFE.gameMode = GameMode.VersusMode;
        UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();
        
        UFE.EnableCanvasScaler();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
        if (musicToggle != null)
        {
           // The toggle shows the inverse of the music setting, so a checked toggle means music
           // off; SoundOnOff undoes the same inversion.
           musicToggle.isOn = !UFE.config.music;
        }

        //Ads related code -- start
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            // The flag is cleared after the first visit, so only the first main menu of a session
            // reports OnBecomeActive and later visits report OnMainMenu.
            if (GameConstants.isfirstTime)
            {
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
                GameConstants.isfirstTime = false;
            }
            else
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
            
        }
        //Ads related code -- End
     
        if (GameObject.FindGameObjectWithTag("Header")!=null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

        }
        // The offset value picks the prefab by number, e.g. a stored 14 loads "Players/2"; if no
        // prefab has that name, Instantiate receives null and throws.
        int player = GameConstants.getCurrentPlayer() - 12;
        Player = Instantiate(Resources.Load("Players/" + player)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0, 0, 0);
        // The scale is relative to the PlayerPostion parent set just above, so the model's final
        // size depends on that parent's own scale.
        Player.transform.localScale = new Vector3(1000, 1000, 1000);
        Animator ani = Player.GetComponent<Animator>();
        ani.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        ani.Play("Idle");

        bg.mainTexture = Instantiate(Resources.Load("Textures/" + GroundTextures.TexturesNumber)) as Texture2D;
        ground.mainTexture = Instantiate(Resources.Load("Textures/g" + GroundTextures.TexturesNumber)) as Texture2D;

        // Integer Random.Range excludes its upper bound, so this loads "sky1" or "sky2".
        sky.mainTexture = Instantiate(Resources.Load("Textures/sky" + UnityEngine.Random.Range(1,3))) as Texture2D;

        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        StartCoroutine(TweenStart());
    }

    private IEnumerator TweenStart()
    {
        // After a one-second pause the camera turns to y = 2 over three seconds; the next
        // five-second wait covers that turn plus two idle seconds before a ping-pong sway toward y
        // = -2 begins, named "main".
        yield return new WaitForSeconds(1);
        Debug.Log("Tween.............");
        iTween.RotateTo(MainCamera.gameObject, iTween.Hash("y", 2f, "easeType", "linear", "time", 3, "loopType", "once"));
        yield return new WaitForSeconds(5);
        iTween.RotateTo(MainCamera.gameObject, iTween.Hash("name", "main", "y", -2f, "easeType", "linear", "loopType", "pingpong", "time", 3, "delay", 1f));
    }
    public void LoopTween()
    {
        Debug.Log("Tween.............LoopTween");
        iTween.RotateTo(MainCamera.gameObject, iTween.Hash("name", "main", "y", -2f, "easeType", "linear", "loopType", "pingpong", "time", 3, "delay", 0f));
    }

    private void OnEnable()
    {
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void SoundOnOff(bool Enalble)
    {
        // The argument is the toggle's checked state, which means sound off, so it is inverted
        // before being applied to effects, music and the stored setting.
        Enalble = !Enalble;
        UFE.SetSoundFX(Enalble);
        UFE.SetMusic(Enalble);
        ControllerScript.toggleSoundOnOff(Enalble);
    }
    public void exitButton()
    {
        Application.Quit();
    }

    public void quickStartButtonClicked()
    {
        // Stopping the tweens and resetting the rotation leaves the camera at a fixed angle for
        // the next menu, since the ping-pong sway would otherwise keep running.
        iTween.Stop (MainCamera.gameObject,false);
        MainCamera.gameObject.transform.eulerAngles = new Vector3 (7, 2, 0);
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;
        UFE.gameMode = GameMode.MapMode;
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        if (BackgroundMusicController.instance.MapMenus != null)
        {
            Debug.Log ("///////////////1");
            Instantiate(BackgroundMusicController.instance.MapMenus);
        }
        else
        {
            Debug.Log ("///////////////2");
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
        // The next menu is instantiated first, then this menu's root is destroyed, which also ends
        // this script and its TweenStart coroutine.
        Destroy(transform.root.gameObject);
    }


    //For career mode knockout
    public void GoToCareerModeScreen()
    {
        iTween.Stop(MainCamera.gameObject, false);
        MainCamera.gameObject.transform.eulerAngles = new Vector3(7, 2, 0);
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }


    public void editPlayerButtonClicked()
    {
        iTween.Stop(MainCamera.gameObject, false);
        MainCamera.gameObject.transform.eulerAngles = new Vector3(7, 2, 0);

        if (BackgroundMusicController.instance.PlayerProfileMenu != null)
        {
            Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
        }
        else
        {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        }
        Destroy(transform.root.gameObject);

    }

    public void settingButtonClicked()
    {
        UFE.StartOptionsScreen();
        Destroy(transform.root.gameObject);
    }

    public void clearAllClicked()
    {
        // Erases every saved PlayerPrefs key, not only this menu's settings.
        PlayerPrefs.DeleteAll();
    }
    public void RateUsButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }

    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }

    public void YoutubeLink()
    {

        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
    }
}
