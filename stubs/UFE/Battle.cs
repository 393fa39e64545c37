// Stand-in for the UFE parts that a battle and its screens are made of.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlsScript : MonoBehaviour
{
    public SubStates currentSubState;
}

public class PlayerGUI
{
    public GameObject gaugeMeter;
    public GameObject lifeBar;
}

public class DefaultBattleGUI : MonoBehaviour
{
    public static DefaultBattleGUI Share;
    public PlayerGUI player1GUI = new PlayerGUI();
    public PlayerGUI player2GUI = new PlayerGUI();
    public Text TutorialMsg;
    public GameObject PointsArrow;
    public GameObject StaminaArrow;

    void Awake()
    {
        Share = this;
    }
}

/// <summary>A UFE screen: DoFixedUpdate runs every fixed step, OnShow when UFE shows it.</summary>
public class UFEScreen : MonoBehaviour
{
    void FixedUpdate()
    {
        DoFixedUpdate();
    }

    public virtual void DoFixedUpdate()
    {
    }

    public virtual void OnShow()
    {
    }

    /// <summary>Escape plays the cancel sound and runs the cancel action.</summary>
    public void DefaultNavigationSystem(AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction)
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UFE.PlaySound(cancelSound);
            cancelAction();
        }
    }

    public void HighlightOption(GameObject option, object pointerEventData)
    {
        Debug.Log("UFE highlights " + option);
    }

    public GameObject FindFirstSelectable()
    {
        return transform.childCount > 0 ? transform.GetChild(0).gameObject : null;
    }

    public void GoToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}

public class VersusModeScreen : UFEScreen
{
}

public class VersusModeAfterBattleScreen : UFEScreen
{
}
