// Stand-in for Unity's engine (UnityEngine): time, input, logging, saved prefs, resources, scenes, attributes and the
// built-in components (renderers, colliders, animation, particles, camera). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static float levelLoadTime;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
    }

    public static class Input
    {
        internal static Vector3 mouse, accel;
        public static Vector3 mousePosition { get { return mouse; } }
        public static Vector3 acceleration { get { return accel; } }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1 at start, so every run draws the same sequence until InitState; Unity
        /// seeds its generator differently each run.
        /// </summary>
        static System.Random rng = new System.Random(1);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static float value { get { return (float)rng.NextDouble(); } }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive); }
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive); }
    }

    public static class Debug
    {
        internal static void Write(string kind, object message)
        {
            string line = kind + (message ?? "Null");
            Host.Log.Add(line);
            if (!Host.Quiet) Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context object is ignored; Unity uses it to point at that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
    }

    public static class Application
    {
        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Debug.Write("OpenURL: ", url); }
        /// <summary>
        /// Only logs a line; the program keeps running, where a Unity player would quit.
        /// </summary>
        public static void Quit() { Debug.Write("", "Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and Save writes nothing, so values are lost when the process ends,
        /// unlike Unity, which keeps them on disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            Serialization.Fill(so);
            return so;
        }
    }

    /// <summary>Reads the Resources folder that the build copies beside the program.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (loaded.TryGetValue(key, out var cached)) return cached;
            string file = Path.Combine(Root, path);
            if (typeof(TextAsset).IsAssignableFrom(type))
            {
                // Only a .txt file loads as a TextAsset; Unity also accepts other text and binary
                // extensions such as .json or .bytes.
                if (!File.Exists(file + ".txt")) return null;
                return loaded[key] = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            }
            // Otherwise only a ScriptableObject saved as .json loads; any other type gives null,
            // unlike Unity.
            if (!typeof(ScriptableObject).IsAssignableFrom(type) || !File.Exists(file + ".json")) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = Path.GetFileName(path);
            Serialization.Fill(so);
            loaded[key] = so;
            var saved = JsonDocument.Parse(File.ReadAllText(file + ".json")).RootElement;
            var options = new JsonSerializerOptions { IncludeFields = true };
            foreach (var f in Serialization.Fields(type))
                if (saved.TryGetProperty(f.Name, out var value)) f.SetValue(so, JsonSerializer.Deserialize(value.GetRawText(), f.FieldType, options));
            var onEnable = Runtime.FindMethod(type, "OnEnable", 0);
            if (onEnable != null) Runtime.Call(so, onEnable, null);
            return so;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(Root, f))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(Path.ChangeExtension(f, null).Replace('\\', '/'), typeof(T)) as T)
                .Where(o => o != null).ToArray();
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public sealed class Sprite : Object { }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool flipX, flipY;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// isPlaying changes only through Play and Stop; a Unity system that does not loop also
        /// stops once its duration ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>Records the state it was told to play; the host fires the state's events.</summary>
    public class Animator : Behaviour
    {
        public string State { get; private set; }
        public float speed = 1f;
        public void Play(string stateName) { State = stateName; }
        public void Play(string stateName, int layer) { State = stateName; }
    }

    /// <summary>Plays for `length` seconds of game time (0 unless the host sets it).</summary>
    public sealed class Animation : Behaviour
    {
        public float length;
        float end = -1;
        public bool isPlaying { get { return Time.time < end; } }
        public bool Play() { end = Time.time + length; return true; }
        public void Stop() { end = -1; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // With no camera tagged MainCamera this falls back to the first camera found;
                // Unity gives null then.
                var all = Object.FindObjectsOfType<Camera>();
                return all.FirstOrDefault(c => c.tag == "MainCamera") ?? all.FirstOrDefault();
            }
        }
    }

    public class PropertyAttribute : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of this frame, as Unity does: the old scene's objects go, the host builds the new one.</summary>
        public static void LoadScene(string sceneName) { Runtime.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Runtime.activeScene }; }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Unity's UI is not used by the scripts; the namespace is imported by one of them.</summary>
    public class Graphic : MonoBehaviour { }
}
