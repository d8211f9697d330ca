// Stand-in for UnityEngine.Input (keyboard, mouse, default axes) driven by the host through Input.Host* calls, and the KeyCode enum.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The input device. The host calls HostKeyDown/HostKeyUp/HostMouseButton/HostMouseDelta/HostScroll/HostMousePosition
    /// between frames; the next frame sees them (GetKeyDown/GetKeyUp are true during exactly one frame). A key pressed and
    /// released before the same frame counts as held for that frame and released in the next.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        static readonly List<(KeyCode key, bool down)> s_Events = new List<(KeyCode, bool)>();
        static Vector2 s_PendingDelta, s_Delta, s_PendingScroll, s_Scroll;
        static Vector3 s_MousePos;
        static bool s_MousePosSet;
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        const float Sensitivity = 3f, Gravity = 3f, MouseSensitivity = 0.1f;

        // ---- host side (stand-in only) ----
        public static void HostKeyDown(KeyCode key) => s_Events.Add((key, true));
        public static void HostKeyUp(KeyCode key) => s_Events.Add((key, false));
        /// <summary>Presses (down=true) or releases mouse button 0..6 (KeyCode.Mouse0..Mouse6).</summary>
        public static void HostMouseButton(int button, bool down) => s_Events.Add((KeyCode.Mouse0 + button, down));
        /// <summary>Mouse movement in pixels; "Mouse X"/"Mouse Y" give it times 0.1 and mousePosition follows it.</summary>
        public static void HostMouseDelta(Vector2 delta) { s_PendingDelta += delta; s_MousePos = ClampToScreen(mousePositionRaw + (Vector3)delta); s_MousePosSet = true; }
        /// <summary>Wheel notches (positive = up); mouseScrollDelta.y gives them and "Mouse ScrollWheel" gives them times 0.1.</summary>
        public static void HostScroll(float notches) => s_PendingScroll += new Vector2(0, notches);
        public static void HostMousePosition(Vector3 position) { s_MousePos = position; s_MousePosSet = true; }

        internal static void BeginFrame()
        {
            s_Down.Clear(); s_Up.Clear();
            var later = new List<(KeyCode, bool)>();
            foreach (var (k, down) in s_Events)
            {
                if (down) { if (s_Up.Contains(k) || later.Any(e => e.Item1 == k)) { later.Add((k, true)); continue; } if (s_Held.Add(k)) s_Down.Add(k); }
                else
                {
                    if (s_Down.Contains(k) || later.Any(e => e.Item1 == k)) { later.Add((k, false)); continue; }
                    if (s_Held.Remove(k)) s_Up.Add(k);
                }
            }
            s_Events.Clear(); s_Events.AddRange(later);
            s_Delta = s_PendingDelta; s_PendingDelta = Vector2.zero;
            s_Scroll = s_PendingScroll; s_PendingScroll = Vector2.zero;
            Smooth("Horizontal", Raw("Horizontal"));
            Smooth("Vertical", Raw("Vertical"));
        }
        static void Smooth(string axis, float target)
        {
            s_Axes.TryGetValue(axis, out var v); float dt = Time.FrameDelta;
            if (target != 0) { if (v != 0 && Math.Sign(v) != Math.Sign(target)) v = 0; v = Mathf.MoveTowards(v, target, Sensitivity * dt); }
            else v = Mathf.MoveTowards(v, 0, Gravity * dt);
            s_Axes[axis] = v;
        }
        internal static void ResetState()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Events.Clear(); s_Axes.Clear();
            s_PendingDelta = s_Delta = s_PendingScroll = s_Scroll = Vector2.zero; s_MousePosSet = false;
        }

        // ---- script side ----
        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool GetKey(string name) => GetKey(KeyFromName(name));
        public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));
        public static bool GetKeyUp(string name) => GetKeyUp(KeyFromName(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;
        /// <summary>
        /// This stub always reports a mouse as present, whereas Unity's mousePresent reflects
        /// whether a mouse device is actually detected.
        /// </summary>
        public static bool mousePresent => true;
        /// <summary>
        /// Fixed at zero in this stub, so no touch is ever reported, whereas Unity's touchCount
        /// counts the touches active on the device during the frame.
        /// </summary>
        public static int touchCount => 0;
        public static Vector2 mouseScrollDelta => s_Scroll;
        /// <summary>Pixel position (origin bottom-left); screen centre until the host moves it, and the centre while the cursor is locked.</summary>
        public static Vector3 mousePosition => Cursor.lockState == CursorLockMode.Locked ? Center : mousePositionRaw;
        static Vector3 mousePositionRaw => s_MousePosSet ? s_MousePos : Center;
        static Vector3 Center => new Vector3(Screen.currentResolution.width / 2f, Screen.currentResolution.height / 2f, 0);
        static Vector3 ClampToScreen(Vector3 p) => new Vector3(Mathf.Clamp(p.x, 0, Screen.currentResolution.width), Mathf.Clamp(p.y, 0, Screen.currentResolution.height), 0);

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": case "Vertical": return s_Axes.TryGetValue(axisName, out var v) ? v : 0f;
                default: return GetAxisRaw(axisName);
            }
        }
        public static float GetAxisRaw(string axisName) => Raw(axisName);
        static float Raw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
                case "Mouse X": return s_Delta.x * MouseSensitivity;
                case "Mouse Y": return s_Delta.y * MouseSensitivity;
                case "Mouse ScrollWheel": return s_Scroll.y * MouseSensitivity;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
            }
        }
        public static void ResetInputAxes() { s_Axes.Clear(); s_Held.Clear(); }

        static Dictionary<string, KeyCode> s_Names;
        /// <summary>Unity's key names: "a", "1", "space", "escape", "left shift", "up", "[1]", "f1", "mouse 0"...</summary>
        public static KeyCode KeyFromName(string name)
        {
            if (s_Names == null)
            {
                var d = new Dictionary<string, KeyCode>();
                for (char c = 'a'; c <= 'z'; c++) d[c.ToString()] = KeyCode.A + (c - 'a');
                for (int i = 0; i <= 9; i++) { d[i.ToString()] = KeyCode.Alpha0 + i; d["[" + i + "]"] = KeyCode.Keypad0 + i; }
                for (int i = 1; i <= 15; i++) d["f" + i] = KeyCode.F1 + (i - 1);
                for (int i = 0; i <= 6; i++) d["mouse " + i] = KeyCode.Mouse0 + i;
                var named = new (string, KeyCode)[] {
                    ("backspace", KeyCode.Backspace), ("tab", KeyCode.Tab), ("clear", KeyCode.Clear), ("return", KeyCode.Return), ("pause", KeyCode.Pause),
                    ("escape", KeyCode.Escape), ("space", KeyCode.Space), ("delete", KeyCode.Delete), ("up", KeyCode.UpArrow), ("down", KeyCode.DownArrow),
                    ("right", KeyCode.RightArrow), ("left", KeyCode.LeftArrow), ("insert", KeyCode.Insert), ("home", KeyCode.Home), ("end", KeyCode.End),
                    ("page up", KeyCode.PageUp), ("page down", KeyCode.PageDown), ("numlock", KeyCode.Numlock), ("caps lock", KeyCode.CapsLock),
                    ("scroll lock", KeyCode.ScrollLock), ("right shift", KeyCode.RightShift), ("left shift", KeyCode.LeftShift), ("right ctrl", KeyCode.RightControl),
                    ("left ctrl", KeyCode.LeftControl), ("right alt", KeyCode.RightAlt), ("left alt", KeyCode.LeftAlt), ("right cmd", KeyCode.RightCommand),
                    ("left cmd", KeyCode.LeftCommand), ("left super", KeyCode.LeftWindows), ("right super", KeyCode.RightWindows), ("alt gr", KeyCode.AltGr),
                    ("help", KeyCode.Help), ("print", KeyCode.Print), ("sys req", KeyCode.SysReq), ("break", KeyCode.Break), ("menu", KeyCode.Menu),
                    ("[.]", KeyCode.KeypadPeriod), ("[/]", KeyCode.KeypadDivide), ("[*]", KeyCode.KeypadMultiply), ("[-]", KeyCode.KeypadMinus), ("[+]", KeyCode.KeypadPlus),
                    ("enter", KeyCode.KeypadEnter), ("equals", KeyCode.KeypadEquals), ("!", KeyCode.Exclaim), ("\"", KeyCode.DoubleQuote), ("#", KeyCode.Hash),
                    ("$", KeyCode.Dollar), ("%", KeyCode.Percent), ("&", KeyCode.Ampersand), ("'", KeyCode.Quote), ("(", KeyCode.LeftParen), (")", KeyCode.RightParen),
                    ("*", KeyCode.Asterisk), ("+", KeyCode.Plus), (",", KeyCode.Comma), ("-", KeyCode.Minus), (".", KeyCode.Period), ("/", KeyCode.Slash),
                    (":", KeyCode.Colon), (";", KeyCode.Semicolon), ("<", KeyCode.Less), ("=", KeyCode.Equals), (">", KeyCode.Greater), ("?", KeyCode.Question),
                    ("@", KeyCode.At), ("[", KeyCode.LeftBracket), ("\\", KeyCode.Backslash), ("]", KeyCode.RightBracket), ("^", KeyCode.Caret),
                    ("_", KeyCode.Underscore), ("`", KeyCode.BackQuote), ("{", KeyCode.LeftCurlyBracket), ("|", KeyCode.Pipe), ("}", KeyCode.RightCurlyBracket), ("~", KeyCode.Tilde) };
                foreach (var (n, k) in named) d[n] = k;
                s_Names = d;
            }
            if (name != null && s_Names.TryGetValue(name, out var key)) return key;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    /// <summary>
    /// Only part of Unity's KeyCode: Unity also defines JoystickButton16 to JoystickButton19 and
    /// per-joystick codes such as Joystick1Button0, which this stub lacks.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, LeftCommand = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
        Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7,
        JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15,
    }
}
