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
    public static readonly LayerMask NO_LAYERS = (int)0;

    /// <summary>
    /// Shared layermasks
    /// </summary>

    public static readonly LayerMask Default = (int)1 << 0;
    /// <summary>
    /// Each mask is one bit, 1 &lt;&lt; n for layer n; combine with | to test several layers, e.g.
    /// Tool | Mannequin = 0x300.
    /// </summary>
    public static readonly LayerMask TransparentFX = (int)1 << 1;
    /// <summary>
    /// Unlike the neighbouring masks this one is bit 31, not bit 2, so it only matches an object on
    /// layer 31.
    /// </summary>
    public static readonly LayerMask IgnoreRaycast = (int)1 << 31;
    public static readonly LayerMask Water = (int)1 << 4;
    public static readonly LayerMask UI = (int)1 << 5;
    public static readonly LayerMask Bounds = (int)1 << 6;
    public static readonly LayerMask Cutout = (int)1 << 7;
    public static readonly LayerMask Tool = (int)1 << 8;
    public static readonly LayerMask Mannequin = (int)1 << 9;
    public static readonly LayerMask IconRender = (int)1 << 10;
    public static readonly LayerMask WorldSpaceUI = (int)1 << 11;
}
