/*
 * Drives on-screen touch buttons from player one's gauge ratio, which Update reads every frame.
 * After a zero-second wait, INIT hides touch zones 4 through 9 and arms the combo latch. When the
 * gauge is exactly full, Combo shows zone 5 once. When the gauge later drops below full,
 * DisableCombo hides that zone, clears the slider and re-arms the latch. Outside the tutorial,
 * zone 11 is shown whenever the gauge is at least half full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComboManager : MonoBehaviour
{


    void Awake()
    {
        randomenumber = 5;
        Share = this;
    }

    // Use this for initialization
    void Start()
    {
        GameConstants.isTutorial = false;
        StartCoroutine("INIT");
       
    }

    public IEnumerator INIT()
    {
        // At least one frame required for GameManager
        yield return new WaitForSeconds(0.0f);
        ComboSlider.value = 0;
        // Update can run before this assignment, which is why the fire-button methods check this
        // reference for null.
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        SliderCheck = true;
        ButtonCheck = false;
        // Disable unwanted movement and button
        for (int i = 4; i < 10; ++i)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }

    }

    // Update is called once per frame
    void Update()
    {
        CurrentGauge = UFE.config.player1Character.currentGaugePoints / UFE.config.player1Character.maxGaugePoints;
        // SliderCheck and ButtonCheck alternate, so Combo runs once per fill and DisableCombo once
        // per drop; staying full or below full repeats neither.
        if (CurrentGauge == 1)
        {
            if (SliderCheck)
            {
                Combo();
                SliderCheck = false;
                ButtonCheck = true;
              
            }
        } 
        else
        {


            if (ButtonCheck)
            {
                StartCoroutine("DisableCombo");
                ButtonCheck = false;
            }

        }

        if (!GameConstants.isTutorial)
        {
            // A ratio of 0.5 shows the fire zone, and 0.49 hides it again.
            if (CurrentGauge >= 0.5f)
            {
                FireButtonEnable();
            } else
            {
                FireButtonDisable();
            }
        }
      
    }

    public void Combo()
    {
        // The index stays fixed at 5, so DisableCombo hides the same zone that this method shows.
        randomenumber = 5;
               
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].Enable(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].EnableGUI();
        
      
    }

    public void FireButtonEnable()
    {
        if(CFinputButtons != null)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable(true);
            CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        }

    }
    public void FireButtonDisable()
    {
        if(CFinputButtons != null)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        }

    }

    public IEnumerator DisableCombo()
    {
        yield return new WaitForSeconds(0.0f);
       
        ComboSlider.value = 0;
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].DisableGUI();
        // Re-arms the latch so the next full gauge calls Combo again.
        SliderCheck = true;
    }

    void FixedUpdate()
    {
       
    }

    public GameObject CFinputButtons;
    public Slider ComboSlider;
    public bool SliderCheck;
    public bool ButtonCheck;
    public int randomenumber;

    public static ComboManager Share;
    private float CurrentGauge;
}
