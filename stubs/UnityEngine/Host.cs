// Stand-in for the Unity engine (4.x API): input, screen, time, application, logging, physics queries,
// IMGUI, coroutines' yield values, WWW and the script attributes. The host (the example, a test) sets
// the input, screen, time and platform through the settable statics here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum KeyCode { Space = 32 }
    public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition, acceleration;
        public static string inputString = "";
        // Key and button names held, pressed this frame and released this frame.
        public static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
        public static bool GetKeyUp(string name) { return up.Contains(name); }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }
        public static bool GetButtonUp(string name) { return up.Contains(name); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed defaults the host may change; in Unity they are read-only and come from
        /// the actual display.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        /// <summary>
        /// time never advances by itself here, unlike Unity, which moves it on each frame; the host
        /// must set it.
        /// </summary>
        public static float time, unscaledDeltaTime = 0.02f, timeScale = 1;
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static string loadedLevelName { get; private set; } = "";
        // The last URL opened, for the host to read.
        public static string openedURL;

        // Scenes are not written: the current scene's objects go, those kept by DontDestroyOnLoad stay.
        public static void LoadLevel(string name)
        {
            // The unload and the new name take effect at once, while Unity completes a LoadLevel
            // in the next frame.
            Object.UnloadScene();
            loadedLevelName = name;
        }
        public static void OpenURL(string url) { openedURL = url; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    // No physics world: no ray hits anything.
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = default(RaycastHit); return false; }
        public static void IgnoreCollision(Collider a, Collider b) { }
    }

    public class GUIStyle { }

    // Controls draw nothing; a button is true in the frame in which the host clicks the button with that text.
    public static class GUI
    {
        public static string clickedButton;
        internal static bool Clicked(string text) { return text != null && text == clickedButton; }
        public static bool Button(Rect position, string text) { return Clicked(text); }
        /// <summary>
        /// Image buttons here are never true, unlike Unity, where they report a click.
        /// </summary>
        public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return false; }
        public static void Label(Rect position, string text) { }
        public static string TextField(Rect position, string text, int maxLength)
        {
            text += Input.inputString;
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static bool Button(string text) { return GUI.Clicked(text); }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        /// <summary>
        /// The wait time is ignored; Unity's WaitForSeconds holds a coroutine for that many
        /// seconds.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string field, string value) { fields.Add(new KeyValuePair<string, string>(field, value)); }
        public void AddField(string field, int value) { AddField(field, value.ToString()); }
    }

    // The request is made when the WWW is made; text is the body, empty on any failure.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string text = "";

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            try
            {
                var response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                if (response.IsSuccessStatusCode) text = response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception) { }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
