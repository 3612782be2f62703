/*
 * Toggles a pin's look by assigning one of two shared materials to its renderer.
 */
using UnityEngine;

public class AccessoryPin : MonoBehaviour
{
    public MeshRenderer pinRenderer;
    public Material highlightMaterial;
    public Material notHighlightMaterial;

    public void SetHighlighted(bool highlight)
    {
        pinRenderer.sharedMaterial = highlight ? highlightMaterial : notHighlightMaterial;
    }
}
