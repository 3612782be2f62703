/// <summary>
/// Storylet requirement met when the flag's stored value equals requiredValue, which is true by
/// default.
/// </summary>
[System.Serializable]
public class StoryFlagRequirement : StoryletRequirement
{
    public StoryFlag flag;
    public bool requiredValue = true;

    public override bool IsMet(PlayerProgress progress)
    {
        return progress.GetStoryFlag(flag) == requiredValue;
    }
}
