// Stand-in for the Unity engine: Time, Input, Application, PlayerPrefs (a file under persistentDataPath),
// Debug, LayerMask, Social (reports nowhere), ScriptableObject, TextAsset, Camera, Renderer/Material, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            // Unlike Unity, realtimeSinceStartup grows only by the host's dt and is not wall-clock
            // time, and deltaTime has no maximumDeltaTime clamp.
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None, Escape, Return, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_pending = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
    }

    public enum SystemLanguage { Chinese, English, Japanese, Korean, Spanish, Thai, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This stub always reports English, while Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static void Quit() { Engine.Quit(); }

        /// <summary>
        /// This stub reads the GAME_DATA_DIR variable, or falls back to a save folder under the
        /// working directory, and creates the folder on each read, unlike Unity's fixed
        /// per-platform path.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "save" : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "assets"); } }
    }

    public static class PlayerPrefs
    {
        class Data
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        internal static object s_data;
        static string path { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Data data
        {
            get
            {
                if (s_data == null)
                {
                    s_data = File.Exists(path) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(path), JsonUtility.s_options) : new Data();
                }
                return (Data)s_data;
            }
        }

        public static bool HasKey(string key) { return data.ints.ContainsKey(key) || data.strings.ContainsKey(key); }
        public static int GetInt(string key, int default_value = 0) { return data.ints.TryGetValue(key, out int v) ? v : default_value; }
        public static string GetString(string key, string default_value = "") { return data.strings.TryGetValue(key, out string v) ? v : default_value; }
        /// <summary>
        /// Each Set, and DeleteAll, rewrites the whole file at once, while Unity keeps changes in
        /// memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { data.strings[key] = value; Save(); }
        public static void DeleteAll() { s_data = new Data(); Save(); }
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(data, JsonUtility.s_options)); }
    }

    public static class Debug
    {
        public static bool s_quiet;
        public static void Log(object message) { if (!s_quiet) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (!s_quiet) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public struct LayerMask
    {
        static readonly string[] s_names = { "Default", "", "", "", "", "UI", "", "", "NGUI", "NGUI2", "NGUI3", "hero", "monster", "boss", "semiboss", "projectile", "fx" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(s_names, layerName); }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null) callback(false);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; set; }
        public float orthographicSize { get; set; } = 5f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { _values[name] = value; }
        public float GetFloat(string name) { return _values.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetColor(string name, Color value) { _values[name] = value; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public static class JsonUtility
    {
        /// <summary>
        /// This stub writes enums as names, where Unity's JsonUtility writes them as numbers;
        /// IncludeFields makes System.Text.Json read and write public fields.
        /// </summary>
        internal static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() },
        };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), s_options); }

        public static void FromJsonOverwrite(string json, object target)
        {
            object source = JsonSerializer.Deserialize(json, target.GetType(), s_options);
            // Every public field is copied from a freshly deserialized object, so a field missing
            // from the JSON takes the value its constructor gives, while Unity's FromJsonOverwrite
            // leaves such fields as they were.
            foreach (var f in target.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                f.SetValue(target, f.GetValue(source));
            }
        }
    }
}

namespace UnityEngine.Networking
{
    internal static class NetworkingNamespace { }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class SocialPlatformsNamespace { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    internal static class GameCenterNamespace { }
}
