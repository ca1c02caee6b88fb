// Stand-in for the Unity engine (not Unity's code): time, random numbers, the log, PlayerPrefs kept
// in memory, scenes, input as the host sets it, and point queries over collider boxes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        /// <summary>For a host: reads lines of key TAB int|float|string TAB value.</summary>
        public static void Load(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length < 3) continue;
                string value = string.Join("\t", p.Skip(2));
                if (p[1] == "int") SetInt(p[0], int.Parse(value, CultureInfo.InvariantCulture));
                else if (p[1] == "float") SetFloat(p[0], float.Parse(value, CultureInfo.InvariantCulture));
                else SetString(p[0], value);
            }
        }

        /// <summary>For a host: writes what Load reads, as Unity does at a normal quit.</summary>
        public static void Save(string path) =>
            File.WriteAllLines(path, values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v =>
                v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.SceneName;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> Colliders() => Engine.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider2D>());

        // Distance from a point to the collider's box around its transform.
        static float Distance(Collider2D c, Vector2 p)
        {
            Vector3 centre = c.transform.position;
            float dx = Math.Max(Math.Abs(p.x - centre.x - c.offset.x) - c.size.x / 2, 0);
            float dy = Math.Max(Math.Abs(p.y - centre.y - c.offset.y) - c.size.y / 2, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Colliders().FirstOrDefault(c => Distance(c, origin) == 0) };

        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            Colliders().FirstOrDefault(c => (layerMask.value & (1 << c.gameObject.layer)) != 0 && Distance(c, point) <= radius);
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
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
        /// <summary>The scene is emptied at the end of the frame and the host's loader builds the named one.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}

namespace UnityEngine.EventSystems
{
    // HeadUI names this namespace in a using; nothing in it is called.
    static class Marker { }
}
