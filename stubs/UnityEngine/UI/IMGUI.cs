// Stand-in for IMGUI's Event: the input event OnGUI sees, made from this frame's key and mouse presses on the Input device.
using System;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, KeyDown = 4, Repaint = 7, Layout = 8 }

    /// <summary>The current GUI event: a key press (isKey) or mouse press (isMouse) of this frame, else a repaint.</summary>
    public class Event
    {
        public EventType type = EventType.Repaint;
        public KeyCode keyCode;
        public int button;
        public bool isKey => type == EventType.KeyDown;
        public bool isMouse => type == EventType.MouseDown;

        static readonly KeyCode[] keys = Array.FindAll((KeyCode[])Enum.GetValues(typeof(KeyCode)), k => k != KeyCode.None && !k.ToString().StartsWith("Mouse") && !k.ToString().StartsWith("Joystick"));

        public static Event current
        {
            get
            {
                for (int b = 0; b < 7; b++) if (Input.GetMouseButtonDown(b)) return new Event { type = EventType.MouseDown, button = b };
                foreach (var k in keys) if (Input.GetKeyDown(k)) return new Event { type = EventType.KeyDown, keyCode = k };
                return new Event();
            }
        }
    }
}
