// Stand-in for UnityEngine.UI (uGUI) and RectTransform: graphics hold what they show; buttons, toggles, sliders, dropdowns and input fields fire their events when their value is set, as in Unity.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Transform of a UI element: its size relative to the anchors.</summary>
    public class RectTransform : Transform { public Vector2 sizeDelta; }
}

namespace UnityEngine.UI
{
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    /// <summary>Anything drawn on a canvas: it has a colour.</summary>
    public abstract class Graphic : UIBehaviour { public Color color = Color.white; }
    public abstract class MaskableGraphic : Graphic { }

    /// <summary>Legacy UI text.</summary>
    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int resizeTextMinSize = 10;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
    }

    public class Image : MaskableGraphic { }
    public class RawImage : MaskableGraphic { public Texture texture; }

    /// <summary>Tints of a selectable in its states.</summary>
    public struct ColorBlock { public Color normalColor, highlightedColor, pressedColor, selectedColor; }

    /// <summary>Base of the interactive controls.</summary>
    public class Selectable : UIBehaviour
    {
        public ColorBlock colors = new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f),
            pressedColor = new Color(0.7843137f, 0.7843137f, 0.7843137f), selectedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f)
        };
    }

    /// <summary>Button: a click runs `onClick`.</summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>Toggle: setting `isOn` to a new value fires `onValueChanged`.</summary>
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] bool m_IsOn;
        public bool isOn { get => m_IsOn; set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
    }

    /// <summary>Slider: `value` is kept within min and max; a new value fires `onValueChanged` (not through `SetValueWithoutNotify`).</summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        [SerializeField] float m_Value;
        public float value { get => m_Value; set { float v = Clamp(value); if (m_Value == v) return; m_Value = v; onValueChanged.Invoke(v); } }
        public void SetValueWithoutNotify(float input) => m_Value = Clamp(input);
        float Clamp(float v) => Mathf.Clamp(v, minValue, maxValue);
    }

    /// <summary>Dropdown: a list of options; setting `value` to another index shows that option's text in `captionText` and fires `onValueChanged`.</summary>
    public class Dropdown : Selectable
    {
        public class OptionData { public string text; public OptionData() { } public OptionData(string text) { this.text = text; } }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] Text m_CaptionText;
        public Text captionText { get => m_CaptionText; set { m_CaptionText = value; RefreshShownValue(); } }
        public int value { get => m_Value; set { int v = Mathf.Clamp(value, 0, Mathf.Max(options.Count - 1, 0)); if (m_Value == v) return; m_Value = v; RefreshShownValue(); onValueChanged.Invoke(v); } }
        public void AddOptions(List<string> texts) { foreach (var t in texts) options.Add(new OptionData(t)); RefreshShownValue(); }
        /// <summary>Writes the chosen option's text into the caption (empty without options), as Unity does.</summary>
        void RefreshShownValue() { if (m_CaptionText != null) m_CaptionText.text = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)].text ?? "" : ""; }
    }

    /// <summary>Text entry: setting `text` to something new fires `onValueChanged`.</summary>
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        [SerializeField] string m_Text = "";
        public string text { get => m_Text; set { value ??= ""; if (m_Text == value) return; m_Text = value; onValueChanged.Invoke(value); } }
    }
}
