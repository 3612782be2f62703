/*
 * Storylet requirement that compares the player's prestige with a threshold using the chosen
 * comparison; e.g. AtLeast 10 passes at 10 or higher.
 */
using UnityEngine;

[System.Serializable]
public class PrestigeRequirement : StoryletRequirement
{
    public enum ComparisonType
    {
        AtLeast,
        Exactly,
        AtMost,
    }

    public ComparisonType comparison;
    public float value;

    public override bool IsMet(PlayerProgress progress)
    {
        switch (comparison)
        {
            case ComparisonType.AtLeast:
                return progress.prestige >= value;
            case ComparisonType.Exactly:
                // A small floating-point tolerance lets prestige that comes from sums still match
                // exactly.
                return Mathf.Approximately(progress.prestige, value);
            case ComparisonType.AtMost:
                return progress.prestige <= value;
            default:
                return false;
        }
    }
}
