// Stand-in for the render pipeline parts the scripts touch: post-processing Volume, HDRP light data, decals and the dynamic resolution handler; they hold their values.
using System;

namespace UnityEngine.Rendering
{
    /// <summary>Post-processing volume: its blend weight.</summary>
    public class Volume : MonoBehaviour { public float weight = 1f; }

    public enum DynamicResScalePolicyType { ReturnsPercentage, ReturnsMinMaxLerpFactor }

    /// <summary>Keeps the scaler last set; `Scale` is what it currently answers.</summary>
    public static class DynamicResolutionHandler
    {
        static Func<float> scaler = () => 1f;
        public static void SetDynamicResScaler(Func<float> scaler, DynamicResScalePolicyType scalerType = DynamicResScalePolicyType.ReturnsMinMaxLerpFactor) => DynamicResolutionHandler.scaler = scaler;
        /// <summary>Stand-in only: what the scaler last set answers now.</summary>
        public static float Scale => scaler();
        static DynamicResolutionHandler() => Engine.Resetting += ResetState;
        static void ResetState() => scaler = () => 1f;
    }
}

namespace UnityEngine.Rendering.HighDefinition
{
    /// <summary>HDRP data beside a Light: shadow fade distance, shadow map size and render requests.</summary>
    public class HDAdditionalLightData : MonoBehaviour
    {
        public float shadowFadeDistance = 10000f;
        public int shadowResolution { get; private set; } = 512;
        /// <summary>Stand-in only: how often a shadow map render was requested.</summary>
        public int shadowRenderRequests { get; private set; }
        public void SetShadowResolution(int resolution) => shadowResolution = resolution;
        public void RequestShadowMapRendering() => shadowRenderRequests++;
    }

    /// <summary>Projects its material onto surfaces.</summary>
    public class DecalProjector : MonoBehaviour { public Material material; }
}
