// Stand-in for the Unity engine's services: application and web page calls, logging, player preferences,
// input, time, screen, web requests, resources, textures and sound. The sound device is stood in by a
// printed line, and the web page around the game by printed calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, Android, IPhonePlayer, WebGLPlayer }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WebGLPlayer;

        public static void LoadLevel(string name) { Host.pendingScene = name; }

        public static float GetStreamProgressForLevel(string levelName)
        {
            return Host.StreamProgress.TryGetValue(levelName, out float progress) ? progress : 1;
        }

        public static void Quit() { Host.quitRequested = true; }
        /// <summary>
        /// Only logs the URL, where Unity opens it in the browser or a new page.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void ExternalCall(string functionName, params object[] args) { Debug.Log("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")"); }
        public static void ExternalEval(string script) { Debug.Log("ExternalEval " + script); }

        internal static void Log(string message, string stackTrace, LogType type)
        {
            Console.WriteLine(message);
            logMessageReceived?.Invoke(message, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message + "", "", LogType.Log); }
        /// <summary>
        /// The "Error: " prefix goes into the message handed to logMessageReceived too, where Unity
        /// hands on the bare message.
        /// </summary>
        public static void LogError(object message) { Application.Log("Error: " + message, "", LogType.Error); }
        public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool held, down, up;

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return Host.Touches.Count; } }
        public static Touch GetTouch(int index) { return Host.Touches[index]; }
        /// <summary>
        /// Only button 0 is reported here; Unity also reports the right and middle buttons, 1 and
        /// 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    // A real HTTP GET; a coroutine that yields it waits until it is done.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task request;
        readonly string url;
        byte[] bytes = new byte[0];

        public WWW(string url)
        {
            this.url = url;
            request = Get();
        }

        async Task Get()
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                bytes = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get; private set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// The texture has only the size read from the PNG header and no pixels, where Unity
        /// decodes the image.
        /// </summary>
        public Texture2D texture { get { return Texture2D.FromPng(bytes, Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath)); } }
    }

    public static class Resources
    {
        // Textures are PNG files in a Resources folder beside the game's assembly.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Any type but Texture2D comes back null here, where Unity loads any asset type.
            return File.Exists(file) ? Texture2D.FromPng(File.ReadAllBytes(file), Path.GetFileName(path)) as T : null;
        }

        /// <summary>
        /// Gives a new empty object named by the path on every call, where Unity returns its one
        /// built-in asset.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // The size is read from the PNG header.
        internal static Texture2D FromPng(byte[] png, string name)
        {
            int Read(int at) { return png.Length < at + 4 ? 0 : png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3]; }
            return new Texture2D(Read(16), Read(20)) { name = name };
        }
    }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
    }

    public class Collider : Behaviour { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class MultilineAttribute : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
}
