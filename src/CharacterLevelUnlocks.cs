/*
 * Serializable holder for a list of garment components named patterns.
 */
using System.Collections.Generic;

[System.Serializable]
public class CharacterLevelUnlocks
{
    public List<GarmentComponent> patterns = new();
}
