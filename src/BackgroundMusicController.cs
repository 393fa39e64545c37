using UnityEngine;

/// <summary>
/// Holds the map and profile menus ready for the main menu to open.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

    public static BackgroundMusicController instance;
    public GameObject MapMenus;
    public GameObject PlayerProfileMenu;

    void Awake () {
        instance = this;
    }
}
