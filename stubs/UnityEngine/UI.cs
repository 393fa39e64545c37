// Stand-in for Unity's UI, Analytics and SceneManagement modules, as far as the scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        private float amount;

        /// <summary>Kept in 0..1.</summary>
        public float value
        {
            get { return amount; }
            set { amount = Math.Max(0, Math.Min(1, value)); }
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load destroys every object at the end of the frame and builds the scene the host added.</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static string pending;

        public static void AddScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            Action build = scenes[pending];
            pending = null;
            Engine.Clear();
            build();
        }
    }
}
