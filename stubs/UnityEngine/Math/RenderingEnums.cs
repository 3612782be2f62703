// Stand-in for UnityEngine.Rendering / UnityEngine.Experimental.Rendering enums used by renderers and textures (Unity engine, not available here).
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }

    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }

    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum DefaultFormat { LDR, HDR, DepthStencil, Shadow, Video }
}
