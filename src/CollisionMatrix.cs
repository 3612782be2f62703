/*
 * Holds one collision mask per named layer, each a 32-bit LayerMask whose set bits are the layers
 * it may collide with, and every per-layer mask here is built from ALL_LAYERS.
 */
using UnityEngine;

/// <summary>
/// Layers that must collide with OTHER layers
/// </summary>
public static class CollisionMatrix
{
    #region Statics

    /// <summary>
    /// Bitwise NOT of 0 sets all 32 bits, so this mask matches every layer index from 0 through 31.
    /// </summary>
    public static readonly LayerMask ALL_LAYERS = ~(0);
    public static readonly LayerMask NO_LAYERS = 0;

    #endregion

    #region Statics - Layers

    public static readonly LayerMask DefaultCollisionMask = ALL_LAYERS;
    public static readonly LayerMask TransparentFXCollisionMask = ALL_LAYERS;
    public static readonly LayerMask IgnoreRaycastCollisionMask = ALL_LAYERS;
    public static readonly LayerMask WaterCollisionMask = ALL_LAYERS;
    public static readonly LayerMask UICollisionMask = ALL_LAYERS;
    public static readonly LayerMask BoundsCollisionMask = ALL_LAYERS;
    public static readonly LayerMask CutoutCollisionMask = ALL_LAYERS;
    public static readonly LayerMask ToolCollisionMask = ALL_LAYERS;
    public static readonly LayerMask MannequinCollisionMask = ALL_LAYERS;
    public static readonly LayerMask IconRenderCollisionMask = ALL_LAYERS;
    public static readonly LayerMask WorldSpaceUICollisionMask = ALL_LAYERS;

    #endregion
}
