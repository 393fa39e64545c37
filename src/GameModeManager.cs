/// <summary>
/// Holds the current game mode statically; its enum has only MAP.
/// </summary>
public class GameModeManager {

    public enum GameMode
    {
        MAP
    };

    public static GameMode mode;
}
