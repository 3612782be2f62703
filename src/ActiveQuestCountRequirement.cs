/// <summary>
/// Storylet requirement that checks how many commissions the player has active against a fixed
/// count; e.g. AtMost with value 2 passes for 0, 1 or 2 active commissions.
/// </summary>
[System.Serializable]
public class ActiveQuestCountRequirement : StoryletRequirement
{
    public enum ComparisonType
    {
        AtLeast,
        Exactly,
        AtMost,
    }

    public int value;
    public ComparisonType comparison;

    public override bool IsMet(PlayerProgress progress)
    {
        int current = progress.activeCommissions.Count;

        switch (comparison) {
            case ComparisonType.AtLeast:
                return current >= value;
            case ComparisonType.Exactly:
                return current == value;
            case ComparisonType.AtMost:
                return current <= value;
            default:
                // Reached only if comparison holds a value outside the three named members.
                return false;
        }
    }
}
