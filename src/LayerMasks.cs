using UnityEngine;

/// <summary>
/// Layermasks to be used when casting rays/doing collision detection
/// </summary>
public static class LayerMasks
{
    /// <summary>
    /// Ignorable layermask values to be used in collision filters
    /// </summary>

    public static readonly LayerMask ALL_LAYERS = ~(0);
    /// <summary>
    /// Zero selects no layer, so a cast or overlap filtered by this mask matches nothing.
    /// </summary>
    public static readonly LayerMask NO_LAYERS = 0;

    /// <summary>
    /// Shared layermasks
    /// </summary>

    public static readonly LayerMask Default = 1 << Layer.Default;
    /// <summary>
    /// Each mask is one bit, 1 &lt;&lt; n for layer n; combine with | to test several layers, e.g.
    /// Tool | Mannequin = 0x300.
    /// </summary>
    public static readonly LayerMask TransparentFX = 1 << Layer.TransparentFX;
    /// <summary>
    /// Unlike the neighbouring masks this one is bit 31, not bit 2, so it only matches an object on
    /// layer 31.
    /// </summary>
    public static readonly LayerMask IgnoreRaycast = 1 << 31;
    public static readonly LayerMask Water = 1 << Layer.Water;
    public static readonly LayerMask UI = 1 << Layer.UI;
    public static readonly LayerMask Bounds = 1 << Layer.Bounds;
    public static readonly LayerMask Cutout = 1 << Layer.Cutout;
    public static readonly LayerMask Tool = 1 << Layer.Tool;
    public static readonly LayerMask Mannequin = 1 << Layer.Mannequin;
    public static readonly LayerMask IconRender = 1 << Layer.IconRender;
    public static readonly LayerMask WorldSpaceUI = 1 << Layer.WorldSpaceUI;
}
