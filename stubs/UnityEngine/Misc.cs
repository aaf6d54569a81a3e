// Stand-in for the Unity engine: Debug, PlayerPrefs, Resources and assets, Application, SystemInfo, Input, GUI, JsonUtility, audio, Animator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values are lost when the process ends; Unity writes them to
        /// storage.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Only the size is read, from the big-endian width and height at bytes 16 to 23 of the PNG
        /// header; no pixels are kept, unlike Unity's textures.
        /// </summary>
        internal static Texture2D FromPng(byte[] b) =>
            b != null && b.Length >= 24 ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) : new Texture2D(0, 0);
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name };
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            if (EngineHost.prefabs.TryGetValue(path, out var go)) return go;
            var dir = Path.Combine(EngineHost.ResourcesFolder, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                var ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext == ".json" || ext == ".txt" || ext == ".bytes") return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
                if (ext == ".png") { var t = Texture2D.FromPng(File.ReadAllBytes(f)); t.name = Path.GetFileName(path); return t; }
            }
            return null;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, LinuxPlayer = 13 }

    public static class Application
    {
        public static string version { get; internal set; } = "1.0";
        public static string identifier { get; internal set; } = "com.example.game";
        public static string productName => "Game";
        /// <summary>
        /// Always LinuxPlayer here, whatever machine runs the code.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void Quit() => EngineHost.QuitCalled = true;
        public static void LoadLevel(string name) => EngineHost.LoadedLevel = name;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The same fixed value on every run and machine here, unlike Unity.
        /// </summary>
        public static string deviceUniqueIdentifier => "0123456789abcdef0123456789abcdef";
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, C = 99, X = 120, Z = 122 }

    public static class Input
    {
        static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), now = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => now.Contains(key);
        internal static void Press(KeyCode key) => next.Add(key);
        internal static void BeginFrame() { now.Clear(); now.UnionWith(next); next.Clear(); }
        internal static void Reset() { now.Clear(); next.Clear(); }
    }

    public static class GUI
    {
        static readonly HashSet<string> next = new HashSet<string>(), now = new HashSet<string>();
        public static bool Button(Rect position, string text) => now.Contains(text);
        internal static void Press(string label) => next.Add(label);
        internal static void BeginFrame() { now.Clear(); now.UnionWith(next); next.Clear(); }
        internal static void Reset() { now.Clear(); next.Clear(); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json writes public properties and public fields here and skips private
        /// [SerializeField] fields, whereas Unity's JsonUtility writes public and [SerializeField]
        /// fields but no properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public class AudioClip : Object { }

    public enum AudioType { WAV = 20 }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        // clips have no length here: what is started plays until Stop
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { isPlaying |= clip != null; }
    }

    public class Animator : Behaviour { }

    public class AssetBundle : Object { }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace UnityEngine.Experimental.UIElements
{
    public class ScrollView { }
}
