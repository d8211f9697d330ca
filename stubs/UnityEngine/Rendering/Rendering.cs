// Stand-in for Unity's rendering objects: renderers, materials, textures, fonts, lights, 3-D text, quality settings and the screen; they hold their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Material: named colour and float values.</summary>
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        [System.NonSerialized] internal Renderer instanceOf;

        public Material() { }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); floats = new Dictionary<string, float>(source.floats); }

        public void SetColor(string n, Color c) => colors[n] = c;
        public Color GetColor(string n) => colors.TryGetValue(n, out var c) ? c : Color.white;
        public void SetFloat(string n, float f) => floats[n] = f;
        public float GetFloat(string n) => floats.TryGetValue(n, out var f) ? f : 0f;
    }

    /// <summary>Blank texture placeholders.</summary>
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }

    /// <summary>Font asset placeholder.</summary>
    public class Font : Object { }

    /// <summary>Draws its materials; like Unity, reading `material`/`materials` gives this renderer its own copies, `sharedMaterials` the assets themselves.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField] Material[] mats = new Material[0];

        public Material material => mats.Length > 0 ? Own(0) : null;
        public Material[] materials { get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); } set => mats = (Material[])value.Clone(); }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }

        Material Own(int i)
        {
            if (mats[i] != null && mats[i].instanceOf != this) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)", instanceOf = this };
            return mats[i];
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    /// <summary>3-D text mesh: holds its text.</summary>
    public class TextMesh : Component { public string text = ""; }

    /// <summary>Light: holds its range and shadow map size.</summary>
    public class Light : Behaviour
    {
        public float range = 10f;
        public Rendering.LightShadowResolution shadowResolution = Rendering.LightShadowResolution.FromQualitySettings;
    }

    public enum ShadowResolution { Low, Medium, High, VeryHigh }
    /// <summary>Quality settings: the shadow map size and the level chosen among six (Very Low … Ultra).</summary>
    public static class QualitySettings
    {
        public static ShadowResolution shadowResolution = ShadowResolution.High;
        static int level = 5;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, 5);
        public static int GetQualityLevel() => level;
        static QualitySettings() => Engine.Resetting += ResetState;
        static void ResetState() { shadowResolution = ShadowResolution.High; level = 5; }
    }

    /// <summary>A display mode.</summary>
    public struct Resolution { public int width, height; }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    /// <summary>The game window: takes the size and mode last asked for and, like Unity, keeps them in PlayerPrefs for the
    /// next start ("Screenmanager ..." keys); the first start is full screen at 1920 x 1080.</summary>
    public static class Screen
    {
        const string Breite = "Screenmanager Resolution Width", Höhe = "Screenmanager Resolution Height", Modus = "Screenmanager Fullscreen mode";
        static FullScreenMode mode;
        public static Resolution currentResolution { get; private set; }
        public static FullScreenMode fullScreenMode { get => mode; set { mode = value; PlayerPrefs.SetInt(Modus, (int)value); } }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            PlayerPrefs.SetInt(Breite, width); PlayerPrefs.SetInt(Höhe, height);
            fullScreenMode = fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }
        static Screen() { Engine.Resetting += ResetState; ResetState(); }
        static void ResetState()
        {
            currentResolution = new Resolution { width = PlayerPrefs.GetInt(Breite, 1920), height = PlayerPrefs.GetInt(Höhe, 1080) };
            mode = (FullScreenMode)PlayerPrefs.GetInt(Modus, (int)FullScreenMode.FullScreenWindow);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum LightShadowResolution { FromQualitySettings = -1, Low, Medium, High, VeryHigh }
}
