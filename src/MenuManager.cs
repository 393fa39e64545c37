/// <summary>
/// Holds the static current menu and sub-menu states; the sub-menu enum has only MAIN_MENU.
/// </summary>
public class MenuManager {

    public enum MenuState
    {
        MAIN_MENU,
        VERSUS_MENU,
        LOCK_MENU,
        PLAYER_POSTCUSTOM_MENU
    };

    public enum SubMenuState
    {
        MAIN_MENU
    };

    public static MenuState state;
    public static SubMenuState subState;
}
