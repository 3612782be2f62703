/*
 * Storylet requirement that compares a numeric story variable with a threshold; the comparison
 * defaults to Exactly, which uses a small floating-point tolerance, e.g. a variable of 3 passes
 * Exactly 3.
 */
using UnityEngine;

[System.Serializable]
public class StoryVariableRequirement : StoryletRequirement
{
    public StoryVariable variable;
    public ComparisonType comparison = ComparisonType.Exactly;
    public float value;

    public override bool IsMet(PlayerProgress progress)
    {
        float variableValue = progress.GetNumericVariable(variable);

        switch (comparison) {
            case ComparisonType.AtLeast:
                return variableValue >= value;
            case ComparisonType.Exactly:
                return Mathf.Approximately(variableValue, value);
            case ComparisonType.AtMost:
                return variableValue <= value;
            // Reached only if comparison holds a value outside its three named cases.
            default:
                return false;
        }
    }
}
