// Stand-in for the Unity player loop, for the host that runs the frames: Start before the first
// Update, FixedUpdate and Update every frame of 0.02 s, coroutines, Invoke and delayed actions,
// Destroy at the end of the frame, then a scene load. Not a Unity class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static int frame;

        internal class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public Action invoke;
            public float due, repeat;
            public int frame;
        }

        public static IEnumerable<GameObject> Roots { get { return roots.Select(t => t.gameObject).ToList(); } }

        /// <summary>Active objects, each parent before its children.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            return Roots.SelectMany(Tree).Where(o => o.activeInHierarchy);
        }

        private static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        public static void Frame()
        {
            frame++;
            // Time.time is a plain field here, set from the frame count (frame 50 gives 1.0 s); in
            // Unity, Time.time is a read-only property.
            Time.time = frame * frameTime;
            List<Component> live = ActiveObjects().SelectMany(o => o.components).ToList();
            foreach (Component component in live.Where(c => !c.started && Running(c)).ToList())
            {
                component.started = true;
                component.Send("Start");
            }
            // Here FixedUpdate runs exactly once per frame, just before Update; Unity may run it
            // zero or several times in a frame, depending on the fixed timestep.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (Component component in live.Where(c => c.started && Running(c)).ToList())
                    component.Send(message);
            foreach (Timer timer in timers.ToList())
                if (timers.Contains(timer) && timer.frame < frame && Time.time + 0.001f >= timer.due)
                    Fire(timer);
            foreach (GameObject gameObject in destroyed.ToList())
                Remove(gameObject);
            destroyed.Clear();
            SceneManagement.SceneManager.LoadPending();
            Input.down.Clear();
        }

        private static bool Running(Component component)
        {
            return component.gameObject.activeInHierarchy && component.isEnabled;
        }

        private static void Fire(Timer timer)
        {
            if (timer.invoke == null)
            {
                Schedule(timer, 0);
                return;
            }
            if (timer.repeat > 0)
                timer.due += timer.repeat;
            else
                timers.Remove(timer);
            timer.frame = frame;
            Run(timer.invoke);
        }

        /// <summary>A routine runs on to its next yield at once; anything else waits for its time.</summary>
        internal static void Schedule(Timer timer, float delay)
        {
            timers.Remove(timer);
            timer.frame = frame;
            if (timer.routine != null)
            {
                bool more = false;
                Run(() => more = timer.routine.MoveNext());
                if (!more || !timer.owner.gameObject.activeInHierarchy)
                    return;
                WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
                delay = wait == null ? 0 : wait.seconds;
            }
            timer.due = Time.time + delay;
            timers.Add(timer);
        }

        /// <summary>Runs the action after the delay, as UFE's own timer does.</summary>
        public static void Delay(Action action, float delay)
        {
            Schedule(new Timer { invoke = action }, delay);
        }

        internal static void StopRoutines(GameObject gameObject)
        {
            timers.RemoveAll(t => t.owner != null && t.owner.gameObject == gameObject);
        }

        private static void Remove(GameObject gameObject)
        {
            if (gameObject.dead)
                return;
            if (gameObject.activeInHierarchy)
                gameObject.Activate(false);
            foreach (GameObject part in Tree(gameObject))
            {
                part.dead = true;
                StopRoutines(part);
            }
            Transform parent = gameObject.transform.parent;
            (parent == null ? roots : parent.children).Remove(gameObject.transform);
        }

        /// <summary>Destroys every object at once, for a scene load.</summary>
        internal static void Clear()
        {
            foreach (GameObject gameObject in Roots)
                Remove(gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                    return method;
            }
            return null;
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// This stub has only time; Unity's Time class has many more members.
        /// </summary>
        public static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
