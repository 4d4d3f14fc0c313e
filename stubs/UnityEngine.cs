// Stand-in for the Unity engine: only the members that the scripts and the host call. Objects,
// components and messages work as in Unity; what would reach the screen, the store or another
// level is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Animation : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + " animation plays");
        }
    }

    public class GameObject
    {
        internal static List<GameObject> scene = new List<GameObject>();

        public string name;
        readonly GameObject parent;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        string path => (parent == null ? "" : parent.path) + "/" + name;

        /// <summary>
        /// Only the flag changes in this stub, while Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A component without the method is skipped silently here, while Unity's SendMessage with
        /// its default options logs an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components)
            {
                if (activeInHierarchy)
                {
                    component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.activeInHierarchy && (name.StartsWith("/") ? o.path == name : o.path.EndsWith("/" + name)));
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        /// <summary>
        /// Prefs live in a key=value text file in the working directory and are loaded on first
        /// use, while Unity keeps them in a platform store.
        /// </summary>
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => HasKey(key) ? int.Parse(Prefs[key]) : defaultValue;

        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();

        public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");

        public static void SetString(string key, string value) => Prefs[key] = value;

        public static void Save() => File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));

        public static void DeleteAll() => prefs = new Dictionary<string, string>();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void LoadLevel(int index) => Console.WriteLine("LoadLevel " + index);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
