// Stand-in for TextMesh Pro: text components holding their text, font, size, style and alignment.
using System;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>Font asset placeholder.</summary>
    public class TMP_FontAsset : UnityEngine.Object { }

    [Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028 }

    /// <summary>Base of the TextMesh Pro texts.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public TMP_FontAsset font;
        public float fontSize = 36f;
        public FontStyles fontStyle;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
    }

    /// <summary>Text in the 3-D world.</summary>
    public class TextMeshPro : TMP_Text { }
}
