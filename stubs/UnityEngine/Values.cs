// Stand-in for Unity's value types and static helpers (see Engine.cs).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    /// <summary>Holds euler angles only.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame reports the fixed 1/30 s, unlike Unity's measured frame time.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
        public static float time => (float)Engine.now;
    }

    public static class Screen
    {
        public static int width => Engine.screenWidth;
        public static int height => Engine.screenHeight;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Engine.Print("url: " + url);
    }

    public static class PlayerPrefs
    {
        public static bool HasKey(string key) => Engine.prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Engine.prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Engine.prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            Engine.prefs[key] = value;
            // Each set rewrites the whole prefs file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            Engine.SavePrefs();
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, A, Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches => Engine.touch == null ? new Touch[0] : new[] { Engine.touch.Value };
        public static int touchCount => touches.Length;
        public static Vector3 mousePosition => Engine.pointer;
        /// <summary>
        /// The button number is ignored and the single faked touch stands for every button, unlike
        /// Unity's state for each button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => Engine.touch?.phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => Engine.touch?.phase == TouchPhase.Ended;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
