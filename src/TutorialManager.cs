/*
 * Runs a scripted fighting-game tutorial on map level 1 in map mode; otherwise it restores the
 * touch controls and switches itself off. INIT locks the touch zones, then opens the joystick and
 * four arrow zones. Update counts each distinct arrow direction and, after all four, hands off to
 * a chain of step coroutines. Each coroutine opens the next touch zone and sets CurrentButtonName.
 * Update then starts the following step when the opponent is stunned or, in the combo step, when
 * player 1's gauge is full. HitConferm is shared by Update and the coroutines so that each step
 * starts once, and GlobalNumer picks which zone BttonBlink flashes.
 */
using UnityEngine;
using System.Collections;
public class TutorialManager : MonoBehaviour
{

    public GameObject Opponent;
    public bool Freez;
    public string CurrentJoyStickName = "Forward";
    /// <summary>
    /// Guard shared with Update: true while a step coroutine is running, so a stun or full gauge
    /// that lasts several frames does not start the same step twice.
    /// </summary>
    public bool HitConferm;
    /// <summary>
    /// True from INIT until Button1 has waited its 2 s; together with iArrow it lets the arrow
    /// lesson finish only once.
    /// </summary>
    public bool MoveCheck;
    public GameObject CFinputButtons;
    /// <summary>
    /// Key for the current step, which Update maps to the coroutine started on the next stun. The
    /// coroutines move it along in this order: P1Button3, P1Button4, P1Button1, P1Button6, Fire1,
    /// combo, combo1.
    /// </summary>
    public string CurrentButtonName;
    public Animator TextAnim;
    public Animator PointsAnim;
    public Animator GaugeImage;
    public GameObject StaminaMsgBg;
    /// <summary>
    /// Touch zone index that BttonBlink and Btton2Blink read on every call, so changing it moves a
    /// running blink to another zone.
    /// </summary>
    public int GlobalNumer = 0;
    /// <summary>
    /// One flag per arrow direction: index 0 forward, 1 backward, 2 up, 3 down. Update writes
    /// indices 0 to 3, so the array needs at least four elements.
    /// </summary>
    public int[] CheckArrowNumber;
    /// <summary>
    /// Number of distinct arrow directions pressed. It reaches 4 once all four are done and is then
    /// set to 5 so the completion block runs once.
    /// </summary>
    public int iArrow;

    void Start()
    {
        

        // Only level 1 in map mode gets the tutorial; any other level or mode goes straight to
        // ActiveFalse.
        if (GameConstants.MapLevelNo == 1 && UFE.gameMode == GameMode.MapMode)
        {
            StartCoroutine("INIT");
        }
        else
        {
            StartCoroutine("ActiveFalse");
        }

    
    }
    /// <summary>
    /// Restores normal play without the tutorial: attack zones 0 to 3 and the joystick are shown,
    /// arrow zones 13 to 16 are hidden, and this object is deactivated.
    /// </summary>
    public IEnumerator ActiveFalse()
    {

        StaminaMsgBg.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // The controller lookup happens only after the half-second wait above, and every zone
        // access below goes through it.
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");

        for (int i = 0; i < 4; i++)
        {

            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        for (int i = 13; i < 17; i++)
        {

            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }

        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
        // A deactivated object no longer receives Update, so none of the tutorial checks run on
        // this path.
        gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
    /// <summary>
    /// Sets up the lesson. After 0.2 s it finds the opponent and controller, locks every tutorial
    /// control and shows the opening messages. It then unlocks the joystick, zone 11 and the arrow
    /// zones and starts their blinking.
    /// </summary>
    public IEnumerator INIT()
    {
        yield return new WaitForSeconds(0.2f);
        // Update reads Opponent for its stun check, so that check stays off until this line finds
        // Player2.
        Opponent = GameObject.Find("Player2");

        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        
      
        UFE.PauseTimer();
        PointsAnim = DefaultBattleGUI.Share.player2GUI.lifeBar.GetComponent<Animator>();
        GaugeImage = DefaultBattleGUI.Share.player1GUI.gaugeMeter.GetComponent<Animator>();
        MoveCheck = true;
        // Player 2 is passed false here; Button7 passes true at the end of the lesson.
        UFE.SetCPU(2, false);
        // Zones 0 to 3, zone 11, the joystick and arrow zones 13 to 16 all start disabled, so the
        // player can only do what each message asks.
        for (int i = 0; i < 4; i++)
        {
            
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        CFinputButtons.GetComponent<TouchController>().sticks[0].Disable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].DisableGUI();
        for (int i = 13; i < 17; i++)
        {
          
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }

        yield return new WaitForSeconds(2f);
        UFE.PauseTimer();
        yield return new WaitForSeconds(1f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now We Start your Basic Training ";
        yield return new WaitForSeconds(3f);

        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        DefaultBattleGUI.Share.TutorialMsg.text = "Move The JoyStick in All Direction ";
        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
        for (int i = 13; i < 17; i++)
        {
           
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        
         // 13 is the forward arrow zone, the first of the range opened just above.
         GlobalNumer = 13;
        // All four arrows blink on the same timing: first after 0.3 s, then every 0.6 s, and each
        // blink hides the zone for 0.3 s.
        InvokeRepeating("BlinkDownA", 0.3f, 0.6f);
        InvokeRepeating("BlinkForwordA", 0.3f, 0.6f);
        InvokeRepeating("BlinkUpA", 0.3f, 0.6f);
        InvokeRepeating("BlinkBackwardA", 0.3f, 0.6f);
    }
    void OpponentStart()
    {
        

        UFE.SetCPU(2, true);
    }
    // Update is called once per frame
    void Update()
    {
        // A stun on the opponent counts as a landed hit for the current step. The step's coroutine
        // sets HitConferm, so a stun that lasts several frames starts it only once.
        if (Opponent != null && HitConferm == false && Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Stunned)
        {
            if (CurrentButtonName == "P1Button3")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button2");
            }
            else if (CurrentButtonName == "P1Button4")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button3");
            }
            else if (CurrentButtonName == "P1Button1")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button4");
            }
            else if (CurrentButtonName == "P1Button6")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Fire");
            }
            else if (CurrentButtonName == "Fire1")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button5");
            }
            else if (CurrentButtonName == "combo1")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button7");
            }
        }
        // Only an axis value of exactly 1 or -1 counts. The else-if chain takes one direction per
        // frame, horizontal first.
        if (CFInput.GetAxis("P1KeyboardHorizontal") == 1)
        {
            // The Enabled check makes each direction count once. The zone is disabled just below,
            // so holding the stick on later frames does not raise iArrow again.
            if (CFinputButtons.GetComponent<TouchController>().touchZones[13].Enabled())
            {
                iArrow = iArrow + 1;
                // CancelInvoke stops every repeating blink on this component, and the other three
                // arrows are restarted after 1 s. Arrows already pressed are disabled, so their
                // Blink methods skip them.
                CancelInvoke();
                InvokeRepeating("BlinkDownA", 1f, 0.6f);
                InvokeRepeating("BlinkUpA", 1f, 0.6f);
                InvokeRepeating("BlinkBackwardA", 1f, 0.6f);

               

                
            }
            CFinputButtons.GetComponent<TouchController>().touchZones[13].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[13].DisableGUI();
            
            if (CheckArrowNumber[0] != 1)
                CheckArrowNumber[0] = 1;
        }
        else if (CFInput.GetAxis("P1KeyboardHorizontal") == -1)
        {
            // Backward maps to zone 15 and flag index 1, up to zone 16 and index 2, and down to
            // zone 14 and index 3.
            if (CFinputButtons.GetComponent<TouchController>().touchZones[15].Enabled())
            {
                iArrow = iArrow + 1;
                CancelInvoke();
                InvokeRepeating("BlinkDownA", 1f, 0.6f);
                InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                InvokeRepeating("BlinkUpA", 1f, 0.6f);

                
            }
            CFinputButtons.GetComponent<TouchController>().touchZones[15].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[15].DisableGUI();
            if (CheckArrowNumber[1] != 1)
                CheckArrowNumber[1] = 1;
        }
        else if (CFInput.GetAxis("P1KeyboardVertical") == 1)
        {
            if (CFinputButtons.GetComponent<TouchController>().touchZones[16].Enabled())
            {
                iArrow = iArrow + 1;
                CancelInvoke();
                InvokeRepeating("BlinkDownA", 1f, 0.6f);
                InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                InvokeRepeating("BlinkBackwardA", 1f, 0.6f);

                
            }
            CFinputButtons.GetComponent<TouchController>().touchZones[16].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[16].DisableGUI();
            if (CheckArrowNumber[2] != 1)
                CheckArrowNumber[2] = 1;
        }
        else if (CFInput.GetAxis("P1KeyboardVertical") == -1)
        {
            if (CFinputButtons.GetComponent<TouchController>().touchZones[14].Enabled())
            {
                iArrow = iArrow + 1;
                CancelInvoke();
                InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                InvokeRepeating("BlinkUpA", 1f, 0.6f);
                InvokeRepeating("BlinkBackwardA", 1f, 0.6f);

                
            }
            CFinputButtons.GetComponent<TouchController>().touchZones[14].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[14].DisableGUI();
            if (CheckArrowNumber[3] != 1)
                CheckArrowNumber[3] = 1;
        }

        // Example: pressing forward, backward, up and down raises iArrow to 1, 2, 3 and 4, and on
        // that frame the arrow lesson ends. MoveCheck is still true here because Button1 clears it
        // only after its 2 s wait.
        if (iArrow == 4 && MoveCheck == true)
        {
            CurrentButtonName = "P1Button3";

            // From here on, a stun of the opponent while CurrentButtonName is P1Button3 starts
            // Button2.
            StartCoroutine("Button1");
            CurrentJoyStickName = " ";
            CancelInvoke();
            for (int i = 13; i < 17; i++)
            {
            
                CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
            }
            Debug.Log("CancelInvek..........................");
            // Setting 5 keeps the iArrow == 4 test false on later frames, even before Button1
            // clears MoveCheck.
            iArrow = 5;
        }
        // During the "combo" step, a full gauge begins Button6. The name changes only after a 2 s
        // delay, and HitConferm keeps Button6 from starting again until then.
        if (UFE.config.player1Character.currentGaugePoints == UFE.config.player1Character.maxGaugePoints && CurrentButtonName == "combo" && HitConferm == false)
        {
            // Attack zones 0 to 3 stay locked while Button6 shows the next button.
            for (int i = 0; i < 4; i++)
            {
                CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
            }
            StartCoroutine("Button6");


        }
    }
    /// <summary>
    /// Opens punch zone 0 and points GlobalNumer at it for BttonBlink. It ends the joystick phase
    /// by clearing MoveCheck after the 2 s message.
    /// </summary>
    public IEnumerator Button1()
    {

        DefaultBattleGUI.Share.TutorialMsg.text = "Great....";
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Punch the Opponent ";
        GlobalNumer = 0;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].EnableGUI();
        MoveCheck = false;

       
    }
    /// <summary>
    /// Runs when the punch lands. For 4 s it shows the points animation and arrow with zone 0
    /// locked, then opens kick zone 1 and moves the step to P1Button4.
    /// </summary>
    public IEnumerator Button2()
    {
        HitConferm = true;
      
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[1].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        // The step is moved on only at the end of the coroutine, after the 4 s pause. Until then
        // HitConferm keeps Update from starting this step again.
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Kick the Opponent ";
        CancelInvoke();
        GlobalNumer = 1;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        CurrentButtonName = "P1Button4";
    }
    /// <summary>
    /// Same pattern as Button2, moving from zone 1 to zone 2; it also presets player 1's gauge.
    /// </summary>
    public IEnumerator Button3()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.......You Damage the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[1].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].DisableGUI();
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[2].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Punch the Opponent";
        CancelInvoke();
        GlobalNumer = 2;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        // Example: with maxGaugePoints of 100 the gauge is set to 25; Fire, Button5 and Button7
        // later set it to half, 50.
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 4;
        CurrentButtonName = "P1Button1";

    }
    /// <summary>
    /// Same pattern for zone 2 to zone 3. It also sets GameConstants.isTutorial, which stays set
    /// until Button7 clears it.
    /// </summary>
    public IEnumerator Button4()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[2].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Kick the Opponent";
        CancelInvoke();
        GlobalNumer = 3;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        GameConstants.isTutorial = true;
        CurrentButtonName = "P1Button6";

    }
    /// <summary>
    /// Runs on the hit from zone 3. After the 4 s pause it opens zone 11, sets the gauge to half
    /// and blinks zone 11.
    /// </summary>
    public IEnumerator Fire()
    {
        HitConferm = true;
        GameConstants.isTutorial = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Fire the Opponent";
        PointsAnim.SetBool("PointsAnim", false);
        CancelInvoke();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        CurrentButtonName = "Fire1";
        // GlobalNumer is set before InvokeRepeating, so every BttonBlink call in this step targets
        // zone 11.
        GlobalNumer = 11;
        InvokeRepeating("BttonBlink", 0f, 0.6f);

    }
    /// <summary>
    /// Runs on the Fire1 hit and locks zones 11 and 3. After 4 s it resets the gauge to half and
    /// opens all four attack zones for the free combo step.
    /// </summary>
    public IEnumerator Button5()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        CancelInvoke();
        GameConstants.isTutorial = true;
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        CancelInvoke();
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Attack the Opponents Until Full your Stamina ";
        // With this name, Update watches player 1's gauge instead of the stun; when the gauge
        // equals maxGaugePoints, Button6 starts.
        CurrentButtonName = "combo";

    }
    /// <summary>
    /// Blinks the zone chosen by ComboManager.Share.randomenumber. After 2 s it switches the step
    /// to combo1, so the next stun starts Button7 and the full-gauge test in Update no longer
    /// matches.
    /// </summary>
    public IEnumerator Button6()
    {
        HitConferm = true;
        CancelInvoke();
        GlobalNumer = ComboManager.Share.randomenumber;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Fire the Bullet";
        HitConferm = false;
        CurrentButtonName = "combo1";




    }
    /// <summary>
    /// Final step. It locks the blinked combo zone, then plays a timed run of gauge highlights and
    /// messages, 17 s of waits in total, before handing the match back.
    /// </summary>
    public IEnumerator Button7()
    {
        HitConferm = true;
        CancelInvoke();
        // Reads randomenumber again, the same field Button6 used to pick the blinking zone.
        CFinputButtons.GetComponent<TouchController>().touchZones[ComboManager.Share.randomenumber].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[ComboManager.Share.randomenumber].DisableGUI();

        DefaultBattleGUI.Share.TutorialMsg.text = "Great Shoot ";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        yield return new WaitForSeconds(3f);
        PointsAnim.SetBool("PointsAnim", false);
        GaugeImage.SetBool("ColorChangeGauge", true);
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(true);
        DefaultBattleGUI.Share.TutorialMsg.text = "Use Stamina Very Carefully ";
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "You Can't Attack With Combo Without Stamina ";
        yield return new WaitForSeconds(3f);
        GaugeImage.SetBool("ColorChangeGauge", false);
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now You Complete your Training ";
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Let's Start the fight  ";
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Good Luck  ";
        yield return new WaitForSeconds(1f);
        // Clears the flag set in Button4 and Fire and reopens attack zones 0 to 3. It then passes
        // true to SetCPU for player 2 and restarts the timer paused in INIT.
        GameConstants.isTutorial = false;
        for (int i = 0; i < 4; i++)
        {

            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        UFE.SetCPU(2, true);
        UFE.PlayTimer();
        DefaultBattleGUI.Share.TutorialMsg.text = " ";
        // Deactivating ends Update, so no later stun or gauge check can start a step again.
        gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
    /// <summary>
    /// Both branches return during the first pass, so the result is true exactly when
    /// CheckArrowNumber[0] is 1; elements 1 to 3 are not read.
    /// </summary>
    public bool CheckArrow()
    {

        for (int i = 0; i < 4; i++)
        {
            if (CheckArrowNumber[i] == 1)
            {

                return true;

            }

            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Each arrow blink method hides its zone's graphic only while the zone is enabled, so pressed
    /// arrows stop flashing; Cancelblink shows the graphic again 0.3 s later. Forward is zone 13,
    /// down 14, backward 15 and up 16.
    /// </summary>
    public void BlinkForwordA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[13].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[13].DisableGUI();
            StartCoroutine(Cancelblink(13));
        }
    }
    public void BlinkDownA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[14].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[14].DisableGUI();
            StartCoroutine(Cancelblink(14));
        }
    }
    public void BlinkBackwardA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[15].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[15].DisableGUI();
            StartCoroutine(Cancelblink(15));
        }
    }
    public void BlinkUpA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[16].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[16].DisableGUI();
            StartCoroutine(Cancelblink(16));
        }
    }
    /// <summary>
    /// Reads GlobalNumer on each call, hides that zone's graphic and schedules Cancelblink to show
    /// it again. Called every 0.6 s, this gives 0.3 s off and 0.3 s on. Unlike the arrow blinks, it
    /// does not check Enabled.
    /// </summary>
    public void BttonBlink()
    {
        int number = GlobalNumer;
        Debug.Log("....................+ButtonBlimk");
        CFinputButtons.GetComponent<TouchController>().touchZones[number].DisableGUI();
        StartCoroutine(Cancelblink(number));

    }
    /// <summary>
    /// Works like BttonBlink, but restores the graphic through Cancelblink2 and writes no log line.
    /// </summary>
    public void Btton2Blink()
    {
        int number = GlobalNumer;
        CFinputButtons.GetComponent<TouchController>().touchZones[number].DisableGUI();
        StartCoroutine(Cancelblink2(number));

    }
    /// <summary>
    /// CancelInvoke does not stop coroutines, so a restore that is already scheduled still runs and
    /// shows the zone's graphic again.
    /// </summary>
    public IEnumerator Cancelblink(int number)
    {
        yield return new WaitForSeconds(.3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[number].EnableGUI();

    }
    public IEnumerator Cancelblink2(int number)
    {
        yield return new WaitForSeconds(.3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[number].EnableGUI();

    }
}
