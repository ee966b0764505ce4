// Stand-in for Unity's device and application services (not Unity's code): input set by the host,
// the screen, simulated time, PlayerPrefs kept in a JSON file, and prints of what the phone would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    public enum TextureFormat { RGB24 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host set for the current frame.</summary>
    public static class Input
    {
        internal static bool escape;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => escape;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        internal static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.RequestScene(name);
        public static void OpenURL(string url) => Console.WriteLine("[device] open " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[device] vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.Prefab(path);
    }

    /// <summary>Kept in the JSON file that the host names, written at each change.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Open(string path)
        {
            file = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    // Only so that GameState's screenshot code builds: there is no screen to read.
    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG() => new byte[0];
    }

    public class WWWForm
    {
        public void AddBinaryData(string field, byte[] contents, string fileName) { }
        public void AddField(string field, string value) { }
    }
}
