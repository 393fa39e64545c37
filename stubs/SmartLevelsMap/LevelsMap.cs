// Stand-in for the SmartLevelsMap plug-in: level stars kept in PlayerPrefs, and the map's level
// events, raised when the host passes on a tap on a level.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
    public interface IMapProgressManager
    {
        int LoadLevelStarsCount(int level);
        void SaveLevelStarsCount(int level, int starsCount);
    }

    /// <summary>Each fighter (PlayerNumber) has stars of his own.</summary>
    public class PlayerPrefsMapProgressManager : IMapProgressManager
    {
        public static int PlayerNumber;

        private static string Key(int level)
        {
            return "Player" + PlayerNumber + "Level" + level;
        }

        public int LoadLevelStarsCount(int level)
        {
            return PlayerPrefs.GetInt(Key(level), 0);
        }

        public void SaveLevelStarsCount(int level, int starsCount)
        {
            PlayerPrefs.SetInt(Key(level), starsCount);
        }
    }

    public class LevelReachedEventArgs : EventArgs
    {
        public int Number { get; private set; }

        public LevelReachedEventArgs(int number)
        {
            Number = number;
        }
    }

    public static class LevelsMap
    {
        public static bool IsConfirmationEnabled;
        public static event EventHandler<LevelReachedEventArgs> LevelSelected;
        public static event EventHandler<LevelReachedEventArgs> LevelReached;
        private static readonly IMapProgressManager progress = new PlayerPrefsMapProgressManager();

        public static void CompleteLevel(int number, int starsCount)
        {
            progress.SaveLevelStarsCount(number, starsCount);
        }

        public static bool GetIsConfirmationEnabled()
        {
            return IsConfirmationEnabled;
        }

        /// <summary>A tap on a level; a locked one (the one before it without stars) is ignored.</summary>
        public static void TapLevel(int number)
        {
            if (number > 1 && progress.LoadLevelStarsCount(number - 1) == 0)
                return;
            LevelReachedEventArgs args = new LevelReachedEventArgs(number);
            if (LevelSelected != null)
                LevelSelected(null, args);
            if (LevelReached != null)
                LevelReached(null, args);
        }
    }
}
