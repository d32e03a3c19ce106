// Engine stand-in: input, time, screen, recorded GUI, levels, PlayerPrefs and logging as plain
// statics fed by the host (see Engine). Not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only four keys exist, and their numbers differ from Unity's KeyCode, where Space is 32.
    /// </summary>
    public enum KeyCode { None, Space, RightArrow, Menu }

    public static class Input
    {
        internal static bool held, wasHeld, nextHeld;
        internal static Vector3 position, accel;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

        internal static void Clear()
        {
            held = wasHeld = nextHeld = false;
            position = accel = Vector3.zero;
            keys.Clear(); lastKeys.Clear(); nextKeys.Clear();
        }

        internal static void BeginFrame()
        {
            wasHeld = held;
            held = nextHeld;
            lastKeys = keys;
            keys = new HashSet<KeyCode>(nextKeys);
        }

        public static Vector3 mousePosition => position;
        public static Vector3 acceleration => accel;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !keys.Contains(key) && lastKeys.Contains(key);
        /// <summary>
        /// A name that matches no key gives KeyCode.None and so false, where Unity throws for an
        /// unknown key name.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Code(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Code(name));
        static KeyCode Code(string name) => Enum.GetValues<KeyCode>().FirstOrDefault(k => k.ToString().ToLowerInvariant() == name);
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
        public static float time => (float)Engine.time;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
        public static bool fullScreen;
        public static Resolution[] resolutions => new[] { new Resolution { width = 800, height = 480 }, new Resolution { width = 1280, height = 720 } };

        /// <summary>
        /// Takes effect at once, where Unity applies the new resolution only when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed at 512, unlike Unity, which reports the device's graphics memory.
        /// </summary>
        public static int graphicsMemorySize => 512;
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.level;

        /// <summary>Loads at the end of the frame: every object not kept goes, then the level's scene is built.</summary>
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Logs.Add(message?.ToString() ?? "Null");
        public static void LogError(object message) => Log(message);
        public static void LogException(Exception exception) => Log(exception.GetType().Name + ": " + exception.Message);
    }

    /// <summary>Saved to a file beside the program, which a later run reads.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, string[]> prefs;

        static Dictionary<string, string[]> Prefs => prefs ??= File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
            : new Dictionary<string, string[]>();

        static string Get(string key, string type) => Prefs.TryGetValue(key, out var v) && v[0] == type ? v[1] : null;

        public static void SetInt(string key, int value) => Prefs[key] = new[] { "int", value.ToString() };
        public static void SetFloat(string key, float value) => Prefs[key] = new[] { "float", value.ToString("R") };
        public static void SetString(string key, string value) => Prefs[key] = new[] { "string", value };
        public static int GetInt(string key, int defaultValue = 0) => Get(key, "int") is string s ? int.Parse(s) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, "float") is string s ? float.Parse(s) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "string") ?? defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteAll() => Prefs.Clear();
        /// <summary>
        /// Writes only when Save is called; Unity also writes the preferences when the application
        /// quits.
        /// </summary>
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(Prefs));
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture { get; } = new Texture2D { name = "white" };
    }

    public class Font : Object { }

    public class GUIStyle
    {
        public static implicit operator GUIStyle(string name) => new GUIStyle();
    }

    public enum EventType { Repaint }

    /// <summary>The engine's one GUI pass a frame (Engine.Step) is its repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type => EventType.Repaint;
    }

    /// <summary>Records what is drawn (see Engine.Drawn); a Button is true in the frame a click is released inside it.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;
        static Vector2 scale = Vector2.one, pivot;

        internal static void Begin()
        {
            color = Color.white;
            depth = 0;
            scale = Vector2.one;
            pivot = Vector2.zero;
        }

        internal static void ScaleAroundPivot(Vector2 s, Vector2 p)
        {
            scale = s;
            pivot = p;
        }

        internal static Rect Transform(Rect r) => new Rect(pivot.x + (r.x - pivot.x) * scale.x, pivot.y + (r.y - pivot.y) * scale.y,
            r.width * scale.x, r.height * scale.y);

        public static void DrawTexture(Rect position, Texture image) => Engine.Record("Texture", position, null, image);
        public static void Label(Rect position, string text) => Engine.Record("Label", position, text, null);
        public static bool Button(Rect position, string text) => Clicked("Button", position, text, null);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Clicked("Button", position, null, image);

        static bool Clicked(string kind, Rect position, string text, Texture image)
        {
            Engine.Record(kind, position, text, image);
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && Transform(position).Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) => GUI.ScaleAroundPivot(scale, pivotPoint);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
