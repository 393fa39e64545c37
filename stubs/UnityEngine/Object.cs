// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with activation (Awake, OnEnable, OnDisable) as Unity runs it.
// Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A tag with no object gives null here; Unity instead throws when the tag itself is not
    /// defined.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>A prefab is built and activated; any other asset is copied.</summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject prefab = original as GameObject;
            if (prefab == null)
                return (Object)original.MemberwiseClone();
            GameObject root = new GameObject(prefab.name);
            root.SetActive(false);
            prefab.build(root);
            root.SetActive(true);
            return root;
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject)
                Engine.destroyed.Add((GameObject)obj);
        }

        /// <summary>
        /// Unity's ToString adds the type in parentheses after the name, but this stub gives the
        /// name alone.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly Action<GameObject> build;
        internal bool dead;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(transform);
        }

        /// <summary>A prefab asset, outside the scene: Instantiate runs build on a new object.</summary>
        internal GameObject(string name, Action<GameObject> build)
        {
            this.name = name;
            this.build = build;
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy)
                Activate(value);
        }

        internal void Activate(bool on)
        {
            foreach (Component component in components.ToList())
                component.Activate(on);
            if (!on)
                Engine.StopRoutines(this);
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active)
                    child.gameObject.Activate(on);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (transform != null && activeInHierarchy)
                component.Activate(true);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        internal virtual bool isEnabled { get { return true; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Awake the first time, then OnEnable or OnDisable while enabled.</summary>
        internal void Activate(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (isEnabled)
                Send(on ? "OnEnable" : "OnDisable");
        }

        /// <summary>Calls a message method of that name, of any access, on the class or its bases.</summary>
        internal void Send(string message)
        {
            System.Reflection.MethodInfo method = Engine.FindMethod(GetType(), message);
            if (method != null)
                Engine.Run(() => method.Invoke(this, null));
        }
    }

    public class Behaviour : Component
    {
        private bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (gameObject.activeInHierarchy)
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal override bool isEnabled { get { return on; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
        }

        /// <summary>Runs to the first yield at once; the rest runs in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Schedule(new Engine.Timer { owner = this, routine = routine }, 0);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            System.Reflection.MethodInfo method = Engine.FindMethod(GetType(), methodName);
            Engine.Schedule(new Engine.Timer { owner = this, invoke = () => method.Invoke(this, null), repeat = repeatRate }, time);
        }

        public void CancelInvoke()
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.invoke != null);
        }
    }

    /// <summary>Positions add up along the parents; rotation and scale are kept as they are set.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentTransform; }
            // The localPosition is kept, so the world position moves with the new parent. Unity's
            // parent setter keeps the world position, and it also sends OnEnable or OnDisable when
            // the move changes whether the object is active in the hierarchy; this stub sends
            // neither.
            set
            {
                (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (value == null ? Engine.roots : value.children).Add(this);
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }
    }
}
