using UnityEngine;

/// <summary>
/// Joins the menus to UFE: it keeps the header, puts the camera back where the scene placed it,
/// and keeps who won and lost the last match.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

    public enum MenuState
    {
        MAIN_MENU,
        MAP_MENU
    };

    public static MenuState state;
    public static UFEBridgeScript instance;
    public GameObject HeaderMenu;
    public string winnerName;
    public string looserName;
    // "me" when player 1 won, else "cpu".
    public string Category;
    public int enemyIndex;
    private Vector3 cameraPosition;
    private Quaternion cameraRotation;

    void Awake () {
        instance = this;
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        cameraPosition = mainCamera.position;
        cameraRotation = mainCamera.rotation;
    }

    void OnEnable () {
        UFE.OnGameEnds += OnGameEnds;
    }

    void OnDisable () {
        UFE.OnGameEnds -= OnGameEnds;
    }

    public void setCameraToInitialPosition() {
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        mainCamera.position = cameraPosition;
        mainCamera.rotation = cameraRotation;
    }

    void OnGameEnds(UFECharacter winner, UFECharacter loser) {
        winnerName = winner.characterName;
        looserName = loser.characterName;
        Category = winner == UFE.config.player1Character ? "me" : "cpu";
        // The knockout match number counts from 0, so the tenth enemy is 9.
        enemyIndex = UFEGameConstants.getKnockoutMatchNumber();
    }
}
