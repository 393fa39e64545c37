/*
 * Runs the fighter-selection profile screen. On start it loads the current fighter's model,
 * removes lock icons for fighters already unlocked and sets the backdrop textures. Clicking an
 * item button swaps in that fighter and shows OK if it is unlocked or Buy if it is not. Buying
 * spends coins, records the unlock and refreshes the header. OK saves the name and any chosen
 * fighter, then goes back to the main menu after one second. Button numbers start at 1 and are
 * stored as players 13 and up by adding 12.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;


public class NinjaUserProfileData : MonoBehaviour {

    public enum customPlayerMenuState
    {
        NONE,
        SKIN_MENU,
        SHIRT_MENU,
        BAND_MENU,
        TROUSER_MENU,
        BELT_MENU,
        HAIR_MENU
    };

    public Text nameLabel;
    public Text ageLabel;
    public Text status;
    public Text itemCost;
    public GameObject okButton;
    public GameObject buyButton;

    public GameObject PlayerPostion;
    public GameObject Player;
    private string itemName;
    /// <summary>
    /// Number parsed from the name of the last item button clicked. It stays 0 until a button is
    /// clicked, and okBtnClicked treats 0 as no new selection.
    /// </summary>
    private int buttonNumber;


    public Material bg;
    public Material ground;
    public Material sky;

    /// <summary>
    /// Lock icons are indexed by button number minus one, so locks[0] covers button 1, which is
    /// stored as Player13.
    /// </summary>
    public GameObject[] locks;

    private string name;
    private int age;

    public static customPlayerMenuState customMenuState;
    public GameObject closeBtn;
    private string[] arrayOfTeamLogo;
    private Transform mainCamera;
    private Vector3 camInit;
    private Vector3 camFace;
    private Vector3 camShirt;
    private Vector3 camLegs;
    private int indexOfTeam1 = 1;
    // Use this for initialization
    void Start () {

        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;

        camInit = mainCamera.transform.position;
        camFace = new Vector3(-1.5f, 8f, -15f);
        camShirt = new Vector3(-1.5f, 7f, -15f);
        camLegs = new Vector3(-1.5f, 4f, -15f);

        nameLabel.text = GameConstants.getPlayerName();
        status.text = string.Empty;

        buyButton.SetActive(false);
        okButton.SetActive(true);

        GameConstants.unlockLimitedItems();

        for(int i=0; i< locks.Length ; i++)
        {
            // Lock i belongs to player i + 13. For example, i = 0 checks Player13, the same key
            // ItemButtonClicked builds for button 1 (1 + 12).
            if (GameConstants.isItemUnlocked("Player" + (i + 13)))
            {
                Destroy(locks[i].gameObject);
            }
        }


        // Turns the stored player id back into a prefab number: a saved id of 15 loads Players/3.
        int number = GameConstants.getCurrentPlayer() - 12;
        Player = Instantiate(Resources.Load ("Players/" + number))as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3 (1120f,650f,300f);
        Player.transform.localScale = new Vector3 (6500f,6500f,6500f);

        Animator anim = Player.GetComponent<Animator>();
        anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
        // Random.Range with two ints leaves out the upper bound, so Warm is set to 1 here.
        anim.SetFloat ("Warm",UnityEngine.Random.Range (1,2));
        anim.Play ("Warmup");
        Player.transform.localRotation = Quaternion.Euler (0,150,0);

        bg.mainTexture = Instantiate(Resources.Load ("Textures/" + GroundTextures.TexturesNumber))as Texture2D;
        ground.mainTexture = Instantiate(Resources.Load ("Textures/g" + GroundTextures.TexturesNumber))as Texture2D;
        // The integer Range picks sky1 or sky2, while the backdrop and ground use the shared
        // GroundTextures number.
        sky.mainTexture = Instantiate(Resources.Load ("Textures/sky" + UnityEngine.Random.Range(1,3)))as Texture2D;
    }

    // Update is called once per frame
    void Update () {
    }

    public void backButtonClicked() {
        Instantiate(Resources.Load ("Menus/MainMenu"));
        Destroy (transform.root.gameObject );
    }


    public void okBtnClicked() {
        name = nameLabel.text;
        // If the name field is empty, the saved playerName is left as it was.
        if (nameLabel.text!=string.Empty)
        {
            PlayerPrefs.SetString("playerName", name);
        }

        PlayerPrefs.SetString ("tempPlayerName",GameConstants.getPlayerName());

        PlayerPrefs.Save();


        // The header is refreshed only when one is in the scene, so the new name appears there.
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

        // A fighter is saved only when one was picked, stored as the button number plus 12. In
        // both branches the screen goes back to the main menu after one second.
        if (buttonNumber != 0)

        {
            GameConstants.saveCurrentPlayer (buttonNumber +12);
            Invoke("backButtonClicked", 1);
        }

        else if (buttonNumber == 0)
        {
            Invoke("backButtonClicked", 1);
        }
    }

    public void ItemButtonClicked(GameObject buttonClicked)
    {
        // Item buttons must be named with their number, such as "4", or int.Parse throws.
        buttonNumber = int.Parse(buttonClicked.name);

        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 12))) 
        {
            buyButton.SetActive (false);
            okButton.SetActive (true);

        }
        else 
        {
            okButton.SetActive (false);
            buyButton.SetActive (true);
            // Prices are indexed from zero, so button 4 shows itemPrice[3].
            itemCost.text = string.Empty + GameConstants.itemPrice [buttonNumber-1];
        }


        // The old model is destroyed first, then the new one gets the same offset, scale and
        // rotation that Start uses.
        Destroy (Player.gameObject);
        Player = Instantiate(Resources.Load ("Players/" + buttonNumber ))as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3 (1120f,650f,300f);
        Player.transform.localScale = new Vector3 (6500f,6500f,6500f);


        status.text = "Every Player have Differnt Career Mode";
        Invoke("hideCoinStatusLabel", 2);

        Animator anim = Player.GetComponent<Animator>();
        anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
        anim.SetFloat ("Warm",UnityEngine.Random.Range (1,2));
        anim.Play ("Warmup");
        Player.transform.localRotation = Quaternion.Euler (0,150,0);
    }

    void InstantiatePlayer()
    {

        GameObject endMenu = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        endMenu.transform.parent = gameObject.transform.root.gameObject.transform;
        Player.transform.localPosition = new Vector3 (1120f,650f,300f);
        endMenu.transform.localScale = new Vector3 (6500f,6500f,6500f);
        Player.transform.localRotation = Quaternion.Euler (0,150,0);
    }


    public void unlockItem()
    {
        // With 500 coins and a price of 300 the purchase goes through and leaves 200. With 200
        // coins it is refused. Unlike okBtnClicked, this assumes an object tagged Header exists.
        if (GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber-1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber-1]);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player" + (buttonNumber + 12));
            Destroy(locks[buttonNumber-1].gameObject);
            buyButton.SetActive(false);
            okButton.SetActive(true);

            status.text = "bought successfully";
        }
        else
        {
            status.text = "not enough Coins";
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // The status text clears after half a second, whether or not the purchase went through.
        Invoke("hideCoinStatusLabel", 0.5f);
    }


    void hideCoinStatusLabel()
    {
        status.text = string.Empty;
    }

    public void selectPlayer() {


    }






}
