// A plain stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The object leaves the list at once, where Unity waits for the end of the frame; a
        /// component passed here removes nothing, unlike Unity, which destroys that component.
        /// </summary>
        public static void Destroy(Object obj) => SceneManager.objects.Remove(obj as GameObject);
        public static void DontDestroyOnLoad(Object target) => ((Component)target).gameObject.kept = true;
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal List<Component> components = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();
        public GameObject() => SceneManager.objects.Add(this);
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component { public Vector3 localPosition; }
    public class AudioSource : Component { public bool mute; }

    public record struct Vector3(float x, float y);

    public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine); }
    public class WaitForSeconds(float seconds) { internal float seconds = seconds; }
    public class WaitForSecondsRealtime(float seconds) : WaitForSeconds(seconds);
    public static class Time { public static float deltaTime; }
    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new();
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static float GetFloat(string key) => prefs.GetValueOrDefault(key) as float? ?? 0;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
    }

    public static class Application { public static bool isPlaying = true; public static void Quit() => isPlaying = false; }

    public static class PlayerLoop
    {
        static float time;
        static HashSet<MonoBehaviour> started = new();
        static List<(MonoBehaviour owner, IEnumerator routine, float until)> waiting = new();

        static bool Alive(Component c) => SceneManager.objects.Contains(c.gameObject) && c.gameObject.activeSelf;

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            var behaviours = SceneManager.objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (Alive(b) && started.Add(b)) Call(b, "Start");
            foreach (var b in behaviours)
                if (Alive(b)) Call(b, "Update");
            foreach (var w in waiting.ToList())
                if (w.until <= time && waiting.Remove(w) && Alive(w.owner)) Resume(w.owner, w.routine);
        }

        /// <summary>
        /// Only non-public Start and Update are found here, and Awake is never called, unlike
        /// Unity, which sends these messages at any access level.
        /// </summary>
        static void Call(MonoBehaviour b, string name) => b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: each scene's name with what builds it.
        public static Dictionary<string, Action> scenes = new();
        public static string loadedScene;
        public static List<GameObject> objects = new();

        /// <summary>
        /// The scene swaps at once, where Unity loads it in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName)) { Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings"); return; }
            objects.RemoveAll(g => !g.kept);
            loadedScene = sceneName;
            scenes[sceneName]();
        }
    }
}
