// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): only the members the game's
// scripts call. It draws nothing: what the player would see or hear is printed as one line by Shown.Say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What the player would see or hear, one line each, printed and kept in order.
    /// </summary>
    public static class Shown
    {
        public static readonly List<string> Lines = new List<string>();

        public static void Say(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Clones the component together with the components its fields point to, each on a new GameObject.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            T clone = (T)Copy(original);
            for (Type t = clone.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(clone) is Component part)
                        field.SetValue(clone, Copy(part));
            return clone;
        }

        static Object Copy(Object original)
        {
            Object copy = (Object)original.MemberwiseClone();
            if (copy is Component component)
                component.gameObject = new GameObject();
            return copy;
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => new T { gameObject = this };
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Calls Awake on every behaviour, then Start on every one, by name, as Unity does when scenes load.
        /// </summary>
        public static void Load(params MonoBehaviour[] behaviours)
        {
            foreach (string message in new[] { "Awake", "Start" })
                foreach (MonoBehaviour behaviour in behaviours)
                    behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }

        /// <summary>
        /// Runs the routine, and the routines it yields, to their end at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // A yielded WaitForSeconds waits for nothing here, and the method returns void, where
            // Unity returns a Coroutine and spreads the routine over frames.
            while (routine.MoveNext())
                if (routine.Current is IEnumerator nested)
                    StartCoroutine(nested);
        }

        public static void print(object message) => Debug.Log(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum AndroidActivityIndicatorStyle { Large, Small }

    public static class Handheld
    {
        public static AndroidActivityIndicatorStyle activityIndicatorStyle { get; private set; }
        public static bool activityIndicatorShown { get; private set; }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => activityIndicatorStyle = style;

        public static void StartActivityIndicator()
        {
            activityIndicatorShown = true;
            Shown.Say("Busy spinner shown, " + activityIndicatorStyle);
        }

        public static void StopActivityIndicator()
        {
            activityIndicatorShown = false;
            Shown.Say("Busy spinner hidden");
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Application
    {
        /// <summary>
        /// This is the working directory, unlike Unity, which gives a per-application data folder.
        /// </summary>
        public static string persistentDataPath => Environment.CurrentDirectory;

        public static void UnloadLevel(string scene) => Shown.Say("Scene " + scene + " unloaded");
    }

    public static class Social
    {
        public static void ShowLeaderboardUI() => Shown.Say("Google Play Games leaderboards shown");

        public static void ShowAchievementsUI() => Shown.Say("Google Play Games achievements shown");
    }

    public static class SystemInfo
    {
        public static string deviceName => Environment.MachineName;
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Always gives a new object named after the path, unlike Unity, which returns null when no
        /// asset is at that path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Shown.Say("Sound " + clip.name + " played");
    }

    /// <summary>
    /// Fetches the address with a real HTTP GET when it is made.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        public string text = string.Empty;
        public string error;

        public WWW(string url)
        {
            try
            {
                // Blocks until the response arrives, unlike Unity's WWW, which downloads in the
                // background, so yielding it here waits for nothing.
                HttpResponseMessage response = client.GetAsync(url).Result;
                if (response.IsSuccessStatusCode)
                    text = response.Content.ReadAsStringAsync().Result;
                else
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetSceneByName(string name) => new Scene { name = name };

        public static void SetActiveScene(Scene scene) => Debug.Log("Active scene: " + scene.name);
    }
}
