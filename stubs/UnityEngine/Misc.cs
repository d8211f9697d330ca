// Stand-in for Unity's Application, Debug (console log), PlayerPrefs (a file in the data folder), Cursor and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Raised for every Debug.Log* message (also when the logger is switched off, as in Unity).</summary>
        public static event LogCallback logMessageReceived;
        /// <summary>
        /// persistentDataPath and dataPath both give Engine.DataPath in this stub, while Unity
        /// gives two separate folders, one for user data and one for game data.
        /// </summary>
        public static string persistentDataPath => Engine.DataPath;
        public static string dataPath => Engine.DataPath;
        /// <summary>
        /// Version and product name are fixed strings here, while Unity reads them from the player
        /// settings.
        /// </summary>
        public static string version => "1.0";
        public static string productName => "Spiel";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        /// <summary>
        /// isFocused is always true and platform is always WindowsPlayer whatever the host system,
        /// unlike Unity, which reports the real focus and platform.
        /// </summary>
        public static bool isFocused => true;
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// The exit code is ignored, and both overloads only set Engine.QuitRequested.
        /// </summary>
        public static void Quit(int exitCode) => Engine.QuitRequested = true;
        /// <summary>
        /// The body is empty, so nothing is opened, unlike Unity, which opens the URL.
        /// </summary>
        public static void OpenURL(string url) { }
        internal static void RaiseLog(string msg, string stack, LogType t)
        {
            var h = logMessageReceived; if (h == null) return;
            foreach (LogCallback d in h.GetInvocationList()) try { d(msg, stack, t); } catch (Exception) { }
        }
        internal static void ResetState() { targetFrameRate = -1; runInBackground = false; logMessageReceived = null; }
    }

    public interface ILogHandler { void LogFormat(LogType logType, Object context, string format, params object[] args); void LogException(Exception exception, Object context); }
    public interface ILogger : ILogHandler { bool logEnabled { get; set; } LogType filterLogType { get; set; } ILogHandler logHandler { get; set; } void Log(object message); void Log(LogType logType, object message); bool IsLogTypeAllowed(LogType logType); }

    /// <summary>Unity's default logger: prints to the console unless logEnabled is false or the type is filtered out.</summary>
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public ILogHandler logHandler { get; set; }
        public bool IsLogTypeAllowed(LogType t) => logEnabled && (t == LogType.Exception || t <= filterLogType);
        public void Log(object message) => Log(LogType.Log, message);
        /// <summary>
        /// Both Log overloads write through Debug.Write and ignore logHandler, whereas Unity's
        /// Logger passes its messages to its logHandler.
        /// </summary>
        public void Log(LogType logType, object message) => Debug.Write(logType, Debug.Text(message), null);
        public void LogFormat(LogType logType, Object context, string format, params object[] args) => Debug.Write(logType, string.Format(CultureInfo.InvariantCulture, format, args), null);
        public void LogException(Exception exception, Object context) => Debug.LogException(exception);
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; private set; } = new Logger();
        public static bool isDebugBuild => true;
        internal static string Text(object m) => m == null ? "Null" : m is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : m.ToString();
        internal static void Write(LogType t, string msg, string stack)
        {
            if (unityLogger.IsLogTypeAllowed(t))
            {
                var line = t == LogType.Log || t == LogType.Exception ? msg : (t == LogType.Warning ? "Warning: " : "Error: ") + msg;
                Console.Out.WriteLine(line);
                if (stack != null) Console.Out.WriteLine(stack);
            }
            Application.RaiseLog(msg, stack ?? "", t);
        }
        public static void Log(object message) => Write(LogType.Log, Text(message), null);
        /// <summary>
        /// The context object is dropped here, while in the Unity editor it lets the console
        /// highlight that object.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(CultureInfo.InvariantCulture, format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, Text(message), null);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(CultureInfo.InvariantCulture, format, args));
        public static void LogError(object message) => Write(LogType.Error, Text(message), null);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(CultureInfo.InvariantCulture, format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, Stack(exception));
        static string Stack(Exception e) => e.StackTrace == null ? null : string.Join("\n", e.StackTrace.Split('\n').Where(l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_")).Select(l => l.TrimEnd('\r')));
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Text(message), null); }
        /// <summary>
        /// The Draw methods and Break do nothing here, whereas Unity draws debug lines in the Scene
        /// view and Break pauses the editor.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void Break() { }
        internal static void ResetState() => unityLogger = new Logger();
    }

    /// <summary>Key/value store kept in the file PlayerPrefs.txt in the data folder (written on every change).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string FilePath => Path.Combine(Engine.DataPath, "PlayerPrefs.txt");
        static Dictionary<string, object> Values { get { if (s_Values == null) Reload(); return s_Values; } }

        internal static void Reload()
        {
            s_Values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                var p = line.Split('\t'); if (p.Length != 3) continue;
                var k = Unesc(p[1]); var v = Unesc(p[2]);
                if (p[0] == "i" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) s_Values[k] = i;
                else if (p[0] == "f" && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) s_Values[k] = f;
                else if (p[0] == "s") s_Values[k] = v;
            }
        }
        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i]; b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in Values)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                b.Append(t).Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
            }
            File.WriteAllText(FilePath, b.ToString(), Encoding.UTF8);
        }
        static void Set(string key, object v) { Values[key] = v; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum CursorLockMode { None, Locked, Confined }
    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        /// <summary>The texture last set (null = system cursor).</summary>
        public static Texture2D texture { get; private set; }
        /// <summary>
        /// Only the texture is recorded, and hotspot and cursorMode are ignored, while Unity also
        /// applies them to the drawn cursor.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; }
        internal static void ResetState() { visible = true; lockState = CursorLockMode.None; texture = null; }
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class TextAreaAttribute : PropertyAttribute { public readonly int minLines, maxLines; public TextAreaAttribute() { minLines = 3; maxLines = 3; } public TextAreaAttribute(int minLines, int maxLines) { this.minLines = minLines; this.maxLines = maxLines; } }
    public sealed class MultilineAttribute : PropertyAttribute { public readonly int lines; public MultilineAttribute() { lines = 3; } public MultilineAttribute(int lines) { this.lines = lines; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class, Inherited = false)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    /// <summary>
    /// Both constructors ignore their arguments, while Unity's ContextMenu keeps the item name and
    /// the validate flag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } public ContextMenu(string itemName, bool isValidateFunction) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public string oldName { get; } public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; } }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)] public class PreserveAttribute : Attribute { }
}
