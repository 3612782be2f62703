/*
 * Defines single-bit rendering layer masks, one per named layer index, plus full and empty masks
 * that can be OR-ed together.
 */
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
    /// Zero has no bits set, so a mask of NO_LAYERS matches no rendering layer.
    /// </summary>
    public static readonly RenderingLayerMask NO_LAYERS = 0;

    /// <summary>
    /// Each mask shifts 1 left by the layer index, so index 3 gives 8 (binary 1000); the shift is
    /// done on a 32-bit int, and because C# uses only the low five bits of the shift count, indexes
    /// must stay within 0 to 31.
    /// </summary>
    public static readonly RenderingLayerMask Default = 1 << RenderingLayer.Default;

    public static readonly RenderingLayerMask LightLayer1 = 1 << RenderingLayer.LightLayer1;
    public static readonly RenderingLayerMask LightLayer2 = 1 << RenderingLayer.LightLayer2;
    public static readonly RenderingLayerMask LightLayer3 = 1 << RenderingLayer.LightLayer3;
    public static readonly RenderingLayerMask LightLayer4 = 1 << RenderingLayer.LightLayer4;
    public static readonly RenderingLayerMask LightLayer5 = 1 << RenderingLayer.LightLayer5;
    public static readonly RenderingLayerMask LightLayer6 = 1 << RenderingLayer.LightLayer6;
    public static readonly RenderingLayerMask LightLayer7 = 1 << RenderingLayer.LightLayer7;

    /// <summary>
    /// The two outline masks are separate bits, so one renderer can carry either, both or neither.
    /// </summary>
    public static readonly RenderingLayerMask GrainAlignedOutline = 1 << RenderingLayer.GrainAlignedOutline;
    public static readonly RenderingLayerMask GrainUnalignedOutline = 1 << RenderingLayer.GrainUnalignedOutline;

    public static readonly RenderingLayerMask CrossedOut = 1 << RenderingLayer.CrossedOut;
    public static readonly RenderingLayerMask CutOutline = 1 << RenderingLayer.CutOutline;
    public static readonly RenderingLayerMask IgnoreEdgeDetection = 1 << RenderingLayer.IgnoreEdgeDetection;
    public static readonly RenderingLayerMask Highlight = 1 << RenderingLayer.Highlight;
}
