using UnityEngine;

/// <summary>
/// Layermasks to be used for Forward+ light layers and Custom Pass volume trigger layer masks
/// </summary>
public static class RenderingLayerMasks
{
    /// <summary>
    /// Forward+ light layers and Custom Pass volume trigger layer masks
    /// </summary>

    public static readonly RenderingLayerMask ALL_LAYERS = ~(0);
    /// <summary>
    /// With no bits set, no light or Custom Pass volume will match an object.
    /// </summary>
    public static readonly RenderingLayerMask NO_LAYERS = (int)0;

    public static readonly RenderingLayerMask Default = (int)1 << 0;

    /// <summary>
    /// Bits 1 to 7 are light layers; a light only affects renderers whose mask shares one of its
    /// bits.
    /// </summary>
    public static readonly RenderingLayerMask LightLayer1 = (int)1 << 1;
    public static readonly RenderingLayerMask LightLayer2 = (int)1 << 2;
    public static readonly RenderingLayerMask LightLayer3 = (int)1 << 3;
    public static readonly RenderingLayerMask LightLayer4 = (int)1 << 4;
    public static readonly RenderingLayerMask LightLayer5 = (int)1 << 5;
    public static readonly RenderingLayerMask LightLayer6 = (int)1 << 6;
    public static readonly RenderingLayerMask LightLayer7 = (int)1 << 7;

    /// <summary>
    /// Outline, marking and highlight bits start at 8, so they never overlap the light layer bits 0
    /// to 7.
    /// </summary>
    public static readonly RenderingLayerMask GrainAlignedOutline = (int)1 << 8;
    public static readonly RenderingLayerMask GrainUnalignedOutline = (int)1 << 9;

    /// <summary>
    /// These are single bits, so an object can carry several at once, e.g. CutOutline | Highlight =
    /// 0x2800.
    /// </summary>
    public static readonly RenderingLayerMask CrossedOut = (int)1 << 10;
    public static readonly RenderingLayerMask CutOutline = (int)1 << 11;
    public static readonly RenderingLayerMask IgnoreEdgeDetection = (int)1 << 12;
    public static readonly RenderingLayerMask Highlight = (int)1 << 13;
}
