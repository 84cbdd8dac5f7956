// Stand-in of the Unity engine, not the engine: only what the scripts and the host's part call. It renders, plays and opens nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // the GameObjects of the loaded scenes
        internal static readonly List<GameObject> loaded = new List<GameObject>();

        public string name;

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        public static T FindObjectOfType<T>() where T : Component =>
            loaded.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static implicit operator bool(Object o) =>
            o != null && loaded.Contains(o as GameObject ?? ((Component)o).gameObject);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awake;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            loaded.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // as in the engine, a component's Awake waits until its object is active
        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        void Wake()
        {
            foreach (Component component in components.Where(c => activeSelf && !c.awake).ToArray())
            {
                component.awake = true;
                Send(component, "Awake", null);
            }
        }

        public static GameObject Find(string name) => loaded.FirstOrDefault(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                Send(component, methodName, value);
        }

        static void Send(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (component is MonoBehaviour && method != null)
                method.Invoke(component, value == null ? null : new[] { value });
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public static class Application
    {
        // the build settings' scene list, set by the host: a scene's build index is its place here
        public static string[] scenesInBuild = { };
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            Object.loaded.RemoveAll(g => !g.kept);
            foreach (GameObject kept in Object.loaded.ToArray())
                kept.SendMessage("OnLevelWasLoaded", Array.IndexOf(scenesInBuild, name));
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
            openedURL = url;
        }
    }

    public static class Debug
    {
        // false, as in a release build, unless the host sets it
        public static bool isDebugBuild;
    }

    // the stand-in device: every Java call gives an object, and a call naming "android_id" gives its id
    public class AndroidJavaObject
    {
        public static string androidId = "standin-device-1";

        public T Call<T>(string methodName, params object[] args) =>
            (T)(args.Contains("android_id") ? androidId : (object)new AndroidJavaObject());
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) => Call<T>(fieldName);

        public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);
    }
}

// ButtonController names it and uses none of it
namespace UnityEngine.UI { }
