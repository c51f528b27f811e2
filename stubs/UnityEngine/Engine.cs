// Stand-in for UnityEngine's services: Debug, Application, Screen, PlayerPrefs, Input, SystemInfo, Physics and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Where the log goes; the player prints it, a test may read it.</summary>
        public static TextWriter Out = Console.Out;
        public static bool isDebugBuild => true;
        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // Listeners always get an empty stack trace, where Unity passes the real one.
            Application.Log(text, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        /// <summary>
        /// The debug drawing calls and Break do nothing, while Unity draws in the Scene view and
        /// Break pauses the editor.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
        public static void DrawRay(Vector3 a, Vector3 b) { }
        public static void Break() { }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Log(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);
        /// <summary>
        /// The platform, language and reachability are fixed values rather than read from the
        /// device.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent");
        public static string temporaryCachePath => Path.GetTempPath();
        public static string version => "1.0.0";
        public static string unityVersion => "stand-in";
        public static string identifier => "game.client";
        public static string bundleIdentifier => identifier;
        public static string productName => "Game";
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get; private set; } = "";
        public static bool QuitRequested { get; private set; }
        public static string LastOpenedURL { get; private set; }
        /// <summary>
        /// Only the request is recorded; Unity closes the player.
        /// </summary>
        public static void Quit() { QuitRequested = true; }
        /// <summary>Scenes are not part of the stand-in: the level's name is kept, and nothing is loaded.</summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }
        /// <summary>
        /// The build index is stored as the level name; Unity would load that scene and report its
        /// real name.
        /// </summary>
        public static void LoadLevel(int index) { loadedLevelName = index.ToString(); }
        /// <summary>
        /// The URL is stored, not opened as in Unity.
        /// </summary>
        public static void OpenURL(string url) { LastOpenedURL = url; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi => 96;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string v) => values[key] = v;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string d) => values.TryGetValue(key, out var v) && v is string s ? s : d;
        public static void SetInt(string key, int v) => values[key] = v;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int d) => values.TryGetValue(key, out var v) && v is int i ? i : d;
        public static void SetFloat(string key, float v) => values[key] = v;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float d) => values.TryGetValue(key, out var v) && v is float f ? f : d;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Values live only in memory for the process, so Save writes nothing and nothing survives
        /// a restart, unlike Unity.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>No device: no key or button is down and the pointer rests where a test put it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static bool anyKey => false;
        public static bool anyKeyDown => false;
        public static bool multiTouchEnabled { get; set; }
        public static bool GetMouseButton(int b) => false;
        public static bool GetMouseButtonDown(int b) => false;
        public static bool GetMouseButtonUp(int b) => false;
        public static bool GetKey(KeyCode k) => false;
        public static bool GetKeyDown(KeyCode k) => false;
        public static bool GetKeyUp(KeyCode k) => false;
        public static bool GetButton(string b) => false;
        public static bool GetButtonDown(string b) => false;
        public static bool GetButtonUp(string b) => false;
        public static float GetAxis(string a) => 0;
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, A = 97, D = 100, S = 115, W = 119, Home = 278, F1 = 282, Mouse0 = 323 }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "local-device";
        public static string deviceModel => "stand-in";
        public static string deviceName => "local";
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 24576;
        public static string graphicsDeviceName => "none";
    }

    public static class Physics
    {
        /// <summary>Casts against the active, enabled BoxColliders of the scene (axis-aligned boxes).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (BoxCollider c in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var b = c.bounds;
                if (Slab(ray, b, out float d) && d <= best) { best = d; found = true; hit = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c }; }
            }
            return found;
        }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = -1) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1) =>
            Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
        /// <summary>
        /// At most the nearest hit is returned, while Unity returns every collider along the ray.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = -1) =>
            Raycast(ray, out var h, maxDistance, layerMask) ? new[] { h } : new RaycastHit[0];

        static bool Slab(Ray r, Bounds b, out float dist)
        {
            // Because tmin starts at 0, a ray starting inside a box hits it at distance 0; Unity
            // does not report colliders that contain the origin.
            float tmin = 0, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], d = r.direction[i], mn = b.min[i], mx = b.max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < mn || o > mx) { dist = 0; return false; } continue; }
                float t1 = (mn - o) / d, t2 = (mx - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) { dist = 0; return false; }
            }
            dist = tmin;
            return true;
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static Color ambientLight { get; set; }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn and no button is ever pressed.</summary>
    public static class GUILayout
    {
        public sealed class Option { }
        public static Option ExpandHeight(bool e) => new Option();
        public static Option ExpandWidth(bool e) => new Option();
        public static Option Width(float w) => new Option();
        public static Option Height(float h) => new Option();
        public static void BeginVertical(params Option[] o) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params Option[] o) { }
        public static void EndHorizontal() { }
        public static void Space(float pixels) { }
        public static void Label(string text, params Option[] o) { }
        public static bool Button(string text, params Option[] o) => false;
        public static string TextField(string text, params Option[] o) => text;
    }

    /// <summary>The Android bridge: not on this platform, so static calls do nothing and return defaults.</summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The device's native classes by name: what a static call on the class does (none: nothing).</summary>
        public static readonly Dictionary<string, Action<string, object[]>> Natives = new Dictionary<string, Action<string, object[]>>();
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        public string ClassName { get; }
        public void Call(string method, params object[] args) { }
        public T Call<T>(string method, params object[] args) => default;
        public void CallStatic(string method, params object[] args) { if (Natives.TryGetValue(ClassName, out var native)) native(method, args); }
        /// <summary>
        /// Static calls with a result and static fields always give the type's default.
        /// </summary>
        public T CallStatic<T>(string method, params object[] args) => default;
        public T GetStatic<T>(string field) => default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// These attributes discard their arguments; Unity's keep them in fields (header, tooltip, min
    /// and max).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string item) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } public AddComponentMenu(string menu, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
}
