// Stand-in for the UFE fighting-game engine: its static entry point and configuration. Sounds,
// music and screens are printed, not played or drawn; the battle itself is the host's.
using System;
using UnityEngine;

public enum GameMode
{
    VersusMode,
    MapMode,
    KnockoutMode
}

public enum AIDifficultyLevel
{
    VeryEasy,
    Easy,
    Normal,
    Hard,
    VeryHard,
    Impossible
}

public enum SubStates
{
    Resting,
    Stunned
}

public class UFECharacter
{
    public string characterName;
    public float currentGaugePoints;
    public float maxGaugePoints;
}

public class UFEAIOptions
{
    public AIDifficultyLevel selectedDifficultyLevel;
}

public class UFEConfig
{
    public UFECharacter[] characters;
    public UFEAIOptions aiOptions = new UFEAIOptions();
    public bool music = true;
    public bool soundfx = true;
    public UFECharacter player1Character;
    public UFECharacter player2Character;
    public int currentRound;
}

public static class UFE
{
    public static UFEConfig config;
    public static GameMode gameMode;
    public static bool canvasScalerEnabled;
    public static bool timerPaused;
    public static readonly bool[] cpu = new bool[3];

    /// <summary>Raised by the battle when a match is over.</summary>
    public static event Action<UFECharacter, UFECharacter> OnGameEnds;

    public static void EndGame(UFECharacter winner, UFECharacter loser)
    {
        if (OnGameEnds != null)
            OnGameEnds(winner, loser);
    }

    public static void DelayLocalAction(Action action, float seconds)
    {
        Engine.Delay(action, seconds);
    }

    public static void PlayMusic(AudioClip music)
    {
        Debug.Log("UFE.PlayMusic " + music);
    }

    public static void PlaySound(AudioClip sound)
    {
        Debug.Log("UFE.PlaySound " + sound);
    }

    public static void StopSounds()
    {
        Debug.Log("UFE.StopSounds");
    }

    public static void EnableCanvasScaler()
    {
        canvasScalerEnabled = true;
    }

    public static void DisableCanvasScaler()
    {
        canvasScalerEnabled = false;
    }

    public static void SetSoundFX(bool on)
    {
        config.soundfx = on;
    }

    public static void SetMusic(bool on)
    {
        config.music = on;
    }

    public static void SetCPU(int player, bool on)
    {
        cpu[player] = on;
    }

    public static void StartOptionsScreen()
    {
        Debug.Log("UFE.StartOptionsScreen");
    }

    public static void PauseTimer()
    {
        timerPaused = true;
    }

    public static void PlayTimer()
    {
        timerPaused = false;
    }
}
