/*
 * Static helpers that reload the MainMenu scene, read the saved userRatedApp flag (1 means rated),
 * and mute or unmute all audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScript {

    public static int team1;

    public static void LoadMainMenuScene() {
        SceneManager.LoadScene("MainMenu");
    }

    public static bool hasUserRatedApp() {
        return PlayerPrefs.GetInt("userRatedApp", 0) == 1;
    }

    public static void toggleSoundOnOff(bool on) {
        AudioListener.volume = on ? 1 : 0;
    }
}
