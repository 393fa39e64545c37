/// <summary>
/// Static ad settings: current ad state, an in-match banner flag starting at 1, and package name.
/// </summary>
public class AdConstants {

    public enum States
    {
        OnBecomeActive,
        OnMainMenu,
        OnMoreGames,
        OnGameOver
    };

    public static States currentState;
    public static int shouldBannerShowInMatch = 1;
    public static string packageName = "com.examplestudio.fighter";
}
