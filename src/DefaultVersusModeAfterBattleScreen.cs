using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen
{
    public AudioClip onLoadSound, music, selectSound, cancelSound, moveCursorSound;
    public float delayBeforePlayingMusic = 0.1f;

    public bool stopPreviousSoundEffectsOnLoad = false;
    private int stars;
    public Text instruction, coinLabel;
    public Slider SliderBar;
    public GameObject replayButton;
    public GameObject MainButtons;
    public GameObject nextBattleButton, repeatBattleButton, mainMenuButton;

    #region Standard GUI Engine methods.
    public override void DoFixedUpdate()
    {
        base.DoFixedUpdate();
        this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
    }

    void Awake()
    {
       

        if (GameConstants.isEveryPlayVideoSupported )
        {
            replayButton.SetActive(true);
        }
        else
        {
            replayButton.SetActive(false);

        }
        MainButtons.SetActive(false);
        StartCoroutine("INITSliders");
    }

    #endregion

    #region USER METHODS HERE

    void Start()
    {
       
        UFE.DisableCanvasScaler();
        if (!ControllerScript.hasUserRatedApp() && UFEBridgeScript.instance.Category == "me")
        {
            Instantiate(Resources.Load("SubMenus/5StarRatingDialog"));
        }

        if (GameObject.FindGameObjectWithTag("HUD") != null)
        {
            GameObject.FindGameObjectWithTag("HUD").SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {

            GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchController>().enabled = false;
            GameObject.FindGameObjectWithTag("GameController").SetActive(false);
        }


        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            if (UFEBridgeScript.instance.Category != "me")
            {
                instruction.text = "you are knocked out !!! better luck next time";
                KnockoutSummaryManager.descriptionText = "KNOCKED OUT !!!";
                coinLabel.text = "0";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                nextBattleButton.SetActive(false);
                repeatBattleButton.SetActive(false);
                UFEGameConstants.setKnockoutMatchNumber(0);

            }
            else
            {
                if (UFEBridgeScript.instance.enemyIndex != 9)
                {
                    instruction.text = "Great !!! you kick out " + UFEBridgeScript.instance.looserName;

                    GameConstants.updateCoins(GameConstants.getCoins() + 20);
                    coinLabel.text = "" + 20;
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                    nextBattleButton.SetActive(true);
                }
                else
                {
                    instruction.text = "Congratulations, you kicked out all your enemies !!!";
                    KnockoutSummaryManager.descriptionText = "WINNER !!!";
                    Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                    nextBattleButton.SetActive(false);
                }
            }
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            nextBattleButton.SetActive(true);
            if (UFEBridgeScript.instance.Category == "me")
            {

                if (UFE.config.currentRound == 3)
                {
                    stars = UnityEngine.Random.Range(1, 3);
                }
                else
                    stars = 3;
                Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelNo, stars);
                instruction.text = "Level - " + GameConstants.MapLevelNo + " cleared";

                int coinIncremetedBy = UnityEngine.Random.Range(1, 3) * 10 * GameConstants.MapLevelNo;
                GameConstants.updateCoins(GameConstants.getCoins() + (coinIncremetedBy));
                coinLabel.text = "" + coinIncremetedBy;
            }
            else
            {
                instruction.text = "Level-" + GameConstants.MapLevelNo + " failed";
                coinLabel.text = "0";
            }
        }
        else
        {
            nextBattleButton.SetActive(false);
            repeatBattleButton.SetActive(true);
            if (UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName())
            {
                instruction.text = "Welldone, you just smashed " + UFEBridgeScript.instance.looserName;
            }
            else
            {
                instruction.text = "Oh looser, Better luck next time";
            }
        }
    }

    IEnumerator INITSliders()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        yield return new WaitForSeconds(0.0f);
        for (float i = 0; i <= 1.01f; i = i + 0.01f)
        {
            SliderBar.value = i;
            yield return new WaitForSeconds(0.005f);
            if (SliderBar.value >= 1.0f)
            {
                MainButtons.SetActive(true);
                SliderBar.gameObject.SetActive(false);
                if(UI != null)
                {
                    AdConstants.currentState = AdConstants.States.OnGameOver;
                    GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
                }
            }
        }
        
    }

    void Update()
    {

    }

    #endregion

    #region UFE Engine methods
    
    public override void OnShow()
    {
        base.OnShow();
        if (music != null)
        {
            UFE.DelayLocalAction(() =>
            {
                UFE.PlayMusic(music);
            }, delayBeforePlayingMusic);
        }

        if (stopPreviousSoundEffectsOnLoad)
        {
            UFE.StopSounds();
        }
        if (onLoadSound != null)
        {
            UFE.DelayLocalAction(() =>
            {
                UFE.PlaySound(onLoadSound);
            }, delayBeforePlayingMusic);
        }
    }
    #endregion

    public void viewLastRecording()
    {
    }
}
