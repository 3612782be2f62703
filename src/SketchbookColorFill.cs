using UnityEngine;

/// <summary>
/// One colour fill on the sketch, kept with the quest so the colouring survives a save: the click
/// in reference-texture pixels and the colour it filled with.
/// </summary>
[System.Serializable]
public class SketchbookColorFill
{
    public Vector2 position;
    public Color color;
}
