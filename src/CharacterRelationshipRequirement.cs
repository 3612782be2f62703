/*
 * Storylet requirement that compares the player's relationship value with one assigned character
 * against a threshold, using the chosen comparison; with no character assigned it always fails.
 */
using UnityEngine;

[System.Serializable]
public class CharacterRelationshipRequirement : StoryletRequirement
{
    public enum ComparisonType
    {
        AtLeast,
        Exactly,
        AtMost,
    }

    public CharacterDefinition character;
    public ComparisonType comparison;
    public float value;

    public override bool IsMet(PlayerProgress progress)
    {
        if (character == null)
        {
            return false;
        }

        var relationship = progress.GetCharacterRelationship(character);

        switch (comparison) { case ComparisonType.AtLeast:
                return relationship >= value;
            case ComparisonType.Exactly:
                // Approximately allows a small floating-point tolerance, so a relationship built
                // up by repeated additions can still count as exactly equal.
                return Mathf.Approximately(relationship, value);
            case ComparisonType.AtMost:
                return relationship <= value;
            default:
                return false;
        }
    }
}
