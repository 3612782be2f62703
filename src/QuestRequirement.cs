/*
 * Quest requirements judge a finished Dress against a QuestDefinition and describe themselves for
 * the sketchbook, the gifting text and the sidebar. QuestRequirement holds an optional gate read
 * from PlayerProgress through Applies. It also holds default scoring that reports 1 or 0 from
 * IsMet against a target of 1. Subclasses that set HasNumericScore override both score methods, so
 * a caller can show progress such as 3 of 5. Each subclass reads a different part of the dress:
 * quality, tag scores, accessory states, cut panels, fabric and color area fractions, or the
 * chosen garment slots.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public abstract class QuestRequirement
{
    /// <summary>
    /// When gated is true, the requirement counts only while gateVariable holds gateValue; see
    /// Applies.
    /// </summary>
    public bool gated;
    public StoryVariable gateVariable;
    public float gateValue;

    public abstract bool IsMet(Dress dress, QuestDefinition quest);
    public abstract string GetSketchbookDisplayString();
    public abstract string GetSketchbookGiftingString();

    /// <summary>
    /// Ungated requirements always apply. Gated ones use the float Compare with Exactly, so the
    /// variable must approximately equal gateValue: a gate of 2 passes at 2 but not at 3, even when
    /// the variable has moved past it.
    /// </summary>
    public bool Applies(PlayerProgress progress)
    {
        return !gated || Compare(progress.GetNumericVariable(gateVariable), gateValue, ComparisonType.Exactly);
    }

    public virtual bool HasNumericScore => false;
    /// <summary>
    /// Pass/fail requirements score 1 when met and 0 otherwise, against the target of 1 below, so
    /// they fit the same progress display as numeric ones.
    /// </summary>
    public virtual float GetCurrentScore(Dress dress, QuestDefinition quest) { return IsMet(dress, quest) ? 1f : 0f; }
    public virtual float GetTargetScore() { return 1f; }
    /// <summary>Short label shown in the sidebar for this requirement (e.g. "Practicality", "Belt", "Necklaces")</summary>
    public virtual string GetSidebarLabel() { return ""; }

    /// <summary>
    /// An unknown comparison returns false rather than passing. Exactly uses Mathf.Approximately,
    /// so small float rounding still counts as equal.
    /// </summary>
    protected static bool Compare(float value, float threshold, ComparisonType comparison)
    {
        switch (comparison)
        {
            case ComparisonType.AtLeast:
                return value >= threshold;
            case ComparisonType.Exactly:
                return Mathf.Approximately(value, threshold);
            case ComparisonType.AtMost:
                return value <= threshold;
            default:
                return false;
        }
    }

    /// <summary>
    /// The integer overload tests Exactly with plain ==.
    /// </summary>
    protected static bool Compare(int value, int threshold, ComparisonType comparison)
    {
        switch (comparison)
        {
            case ComparisonType.AtLeast:
                return value >= threshold;
            case ComparisonType.Exactly:
                return value == threshold;
            case ComparisonType.AtMost:
                return value <= threshold;
            default:
                return false;
        }
    }
}

[System.Serializable]
public class QualityRequirement : QuestRequirement
{
    public ComparisonType comparison;
    public float threshold;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        // The score depends on the quest giver's measurements, so the same dress can score
        // differently for different characters.
        return Compare(dress.GetQualityScore(quest.questGiverCharacter.measurements), threshold, comparison);
    }

    public override string GetSketchbookDisplayString()
    {
        // AtMost picks the max template and any other comparison uses the plain one. The threshold
        // is rounded only for display, so 72.6 shows as 73 while IsMet still compares against
        // 72.6.
        return LocalizedContent.Format(
            comparison == ComparisonType.AtMost ? UiTemplates.QualityMax : UiTemplates.Quality,
            Mathf.RoundToInt(threshold));
    }

    public override string GetSketchbookGiftingString()
    {
        return LocalizedContent.Format(UiTemplates.QualityLabel);
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest)
    {
        return dress.GetQualityScore(quest.questGiverCharacter.measurements);
    }
    public override float GetTargetScore() { return threshold; }
    public override string GetSidebarLabel() { return LocalizedContent.Format(UiTemplates.QualityLabel); }
}

[System.Serializable]
public class TagScoreRequirement : QuestRequirement
{
    public ItemTag tag;
    public ComparisonType comparisonType;
    public float targetScore;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        var tagScores = dress.GetTagScores(); 
        if (tag == null)
        {
            Debug.Log("Trying to get null req for quest " + quest.name);
        }
        // A tag absent from the scores leaves score at 0, so AtMost requirements pass and AtLeast
        // ones with a positive target fail; AtMost 2 with no score for the tag gives 0 <= 2, met.
        tagScores.TryGetValue(tag, out float score);
        return Compare(score, targetScore, comparisonType);
    }

    public override string GetSketchbookDisplayString()
    {
        if (tag == null)
            return "(no tag)";

        return LocalizedContent.Format(
            comparisonType == ComparisonType.AtMost ? UiTemplates.TagScoreMax : UiTemplates.TagScore,
            tag.PrettyName, Mathf.RoundToInt(targetScore));
    }

    public override string GetSketchbookGiftingString()
    {
        return tag.PrettyName;
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest)
    {
        // A missing tag scores 0 without a lookup.
        if (tag == null) return 0f;
        dress.GetTagScores().TryGetValue(tag, out float score);
        return score;
    }
    public override float GetTargetScore() { return targetScore; }
    public override string GetSidebarLabel()
    {
        if (tag == null) return "";
        // Only AtMost gets a label template; other comparisons show the bare tag name.
        return comparisonType == ComparisonType.AtMost
            ? LocalizedContent.Format(UiTemplates.TagScoreMaxLabel, tag.PrettyName)
            : tag.PrettyName;
    }
}

[System.Serializable]
public class AccessoryCountRequirement : QuestRequirement
{
    public AccessoryType requiredType;
    public int minimumCount = 1;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        // With no required type nothing can be counted, so the requirement fails whatever
        // minimumCount is.
        if (requiredType == null) return false;
        // With no accessory list, the requirement holds only when minimumCount is 0 or less.
        if (dress.state.accessoryStates == null) return minimumCount <= 0;
        return GetCount(dress) >= minimumCount;
    }

    /// <summary>
    /// Counts matching items and their beads: two items whose accessoryType matches, plus one item
    /// whose beadAccessoryType matches with beadCount 5, give 7. An item matching both ways adds 1
    /// plus its beads.
    /// </summary>
    private int GetCount(Dress dress)
    {
        if (dress.state.accessoryStates == null) return 0;
        int count = 0;
        foreach (var acc in dress.state.accessoryStates)
        {
            if (acc.definition.accessoryType == requiredType) count++;           // the item itself counts
            if (acc.definition.beadAccessoryType == requiredType) count += acc.beadCount;  // its beads count too
        }
        return count;
    }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.AccessoryCount, requiredType.PrettyName, minimumCount);
    }

    public override string GetSketchbookGiftingString()
    {
        return requiredType.PrettyName;
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return GetCount(dress); }
    public override float GetTargetScore() { return minimumCount; }
    public override string GetSidebarLabel() { return requiredType != null ? requiredType.PrettyName : ""; }
}

[System.Serializable]
public class TrimLengthRequirement : QuestRequirement
{
    public AccessoryType requiredType;
    public int minimumLengthCm = 10;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        if (requiredType == null) return false;
        // Same null handling as the count requirement: no type fails, and no accessory list passes
        // only for a minimum of 0 or less.
        if (dress.state.accessoryStates == null) return minimumLengthCm <= 0;
        return GetLengthCm(dress) >= minimumLengthCm;
    }

    private float GetLengthCm(Dress dress)
    {
        if (dress.state.accessoryStates == null) return 0f;
        // Sums PathLength over every accessory of the required type and multiplies by 100 to
        // compare with the centimetre threshold; a total of 0.08 gives 8, below the default 10.
        return dress.state.accessoryStates
            .Where(a => a.definition.accessoryType == requiredType)
            .Sum(a => a.PathLength()) * 100f;
    }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.TrimLength, requiredType.PrettyName, minimumLengthCm);
    }
    public override string GetSketchbookGiftingString()
    {
        return requiredType.PrettyName;
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return GetLengthCm(dress); }
    public override float GetTargetScore() { return minimumLengthCm; }
    public override string GetSidebarLabel() { return requiredType != null ? requiredType.PrettyName : ""; }
}

[System.Serializable]
public class FabricTypeRequirement : QuestRequirement
{
    public List<FabricType> allowedTypes = new List<FabricType>(); // empty list = no restriction

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        // A null or empty list places no restriction, so the requirement is met.
        if (allowedTypes == null || allowedTypes.Count == 0) return true;
        foreach (var panel in dress.PanelPieces)
        {
            // Uncut panels are ignored, so a dress with no cut panels passes. One cut panel whose
            // fabric type is outside the list fails the whole dress.
            if (!panel.HasBeenCut) continue;
            if (!allowedTypes.Contains(panel.state.fabric.fabricType)) return false;
        }
        return true;
    }

    public override string GetSketchbookDisplayString()
    {
        // An unrestricted list gives an empty string, which GetSidebarLabel passes on.
        if (allowedTypes == null || allowedTypes.Count == 0) return "";
        // Null entries are dropped from the names but still count toward the list being non-empty
        // in IsMet.
        var names = allowedTypes.Where(t => t != null).Select(t => t.PrettyName).ToList();
        return LocalizedContent.Format(UiTemplates.FabricTypesOnly, names);
    }

    public override string GetSketchbookGiftingString()
    {
        if (allowedTypes == null || allowedTypes.Count == 0) return "";
        var names = allowedTypes.Where(t => t != null).Select(t => t.PrettyName).ToList();

        return string.Join(", ", names);
    }

    /// <summary>
    /// HasNumericScore stays false, so this requirement reports the default 1 or 0 score.
    /// </summary>
    public override string GetSidebarLabel() { return GetSketchbookDisplayString(); }
}

[System.Serializable]
public class FabricCompositionRequirement : QuestRequirement
{
    public FabricType fabricType;
    [Range(0f, 100f)] public float minimumPercentage = 50f;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        // The area fraction is scaled to a percentage, so 0.45 gives 45, which fails the default
        // 50.
        return dress.GetFabricTypeAreaFraction(fabricType) * 100f >= minimumPercentage;
    }

    public override string GetSketchbookGiftingString()
    {
        return fabricType.PrettyName;
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return dress.GetFabricTypeAreaFraction(fabricType) * 100f; }
    public override float GetTargetScore() { return minimumPercentage; }
    public override string GetSidebarLabel() { return fabricType.PrettyName; }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.FabricComposition, fabricType.PrettyName, Mathf.RoundToInt(minimumPercentage));
    }
}

[System.Serializable]
public class ColorCompositionRequirement : QuestRequirement
{
    public ColorType colorType;
    [Range(0f, 100f)] public float minimumPercentage = 50f;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        // Same percentage scaling as the fabric composition check, applied to the color's area
        // fraction.
        return dress.GetColorTypeAreaFraction(colorType) * 100f >= minimumPercentage;
    }

    public override string GetSketchbookGiftingString()
    {
        return colorType.ToLocalized();
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return dress.GetColorTypeAreaFraction(colorType) * 100f; }
    public override float GetTargetScore() { return minimumPercentage; }
    public override string GetSidebarLabel() { return colorType.ToLocalized(); }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.ColorComposition, colorType.ToLocalized(), Mathf.RoundToInt(minimumPercentage));
    }
}

[System.Serializable]
public class ColorTypeRequirement : QuestRequirement
{
    public List<ColorType> allowedTypes = new List<ColorType>(); // empty list = no restriction

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        if (allowedTypes == null || allowedTypes.Count == 0) return true;
        foreach (var panel in dress.PanelPieces)
        {
            if (!panel.HasBeenCut) continue;
            // A panel fails if any of its fabric's colors is outside the list, so a multicolored
            // fabric needs every one of its colors allowed.
            if (panel.state.fabric.colors.Any(c => !allowedTypes.Contains(c))) return false;
        }
        return true;
    }

    public override string GetSketchbookDisplayString()
    {
        if (allowedTypes == null || allowedTypes.Count == 0) return "";
        var allowedColors = allowedTypes.ToList();
        // Denied colors are every ColorType value that is not in the list.
        var deniedColors = System.Enum.GetValues(typeof(ColorType)).Cast<ColorType>().Where(c => !allowedColors.Contains(c)).ToList();
        // The shorter phrasing wins: when some colors are denied and fewer are denied than
        // allowed, the text names the denied ones. Allowing 8 values of a 10-value enum leaves 2
        // denied and lists those, while allowing 3 lists the 3 allowed. Duplicate entries raise
        // the allowed count.
        if (deniedColors.Count > 0 && deniedColors.Count < allowedColors.Count) {
            return LocalizedContent.Format(UiTemplates.ColorsNone, deniedColors.Select(t => t.ToLocalized()).ToList());
        }
        return LocalizedContent.Format(UiTemplates.ColorsOnly, allowedTypes.Select(t => t.ToLocalized()).ToList());
    }

    public override string GetSketchbookGiftingString()
    {
        return GetSketchbookDisplayString();
    }

    public override string GetSidebarLabel() { return GetSketchbookDisplayString(); }
}

[System.Serializable]
public class SpecificGarmentRequirement : QuestRequirement
{
    public GarmentComponent requiredGarment;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        if (requiredGarment == null) return false;
        // Met if the garment fills any of the four slots: bodice, skirt, collar or sleeve.
        return dress.state.bodiceDefinition == requiredGarment
            || dress.state.skirtDefinition == requiredGarment
            || dress.state.collarDefinition == requiredGarment
            || dress.state.sleeveDefinition == requiredGarment;
    }

    public override string GetSketchbookDisplayString()
    {
        if (requiredGarment == null) return "";
        return LocalizedContent.Format(UiTemplates.Garment, requiredGarment.PrettyName);
    }

    public override string GetSketchbookGiftingString()
    {
        return requiredGarment.PrettyName;
    }

    public override string GetSidebarLabel() { return GetSketchbookDisplayString(); }
}

[System.Serializable]
public class AccessoryVarietyRequirement : QuestRequirement
{
    public int minimumDistinctAccessories = 1;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        if (dress.state.accessoryStates == null) return minimumDistinctAccessories <= 0;
        return GetDistinctCount(dress) >= minimumDistinctAccessories;
    }

    private int GetDistinctCount(Dress dress)
    {
        if (dress.state.accessoryStates == null) return 0;
        // Counts distinct accessory definitions, so two copies of the same accessory count once;
        // entries without a definition are skipped.
        return dress.state.accessoryStates
            .Where(a => a.definition != null)
            .Select(a => a.definition)
            .Distinct()
            .Count();
    }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.AccessoryVariety, minimumDistinctAccessories);
    }

    public override string GetSketchbookGiftingString()
    {
        return GetSketchbookDisplayString();
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return GetDistinctCount(dress); }
    public override float GetTargetScore() { return minimumDistinctAccessories; }
    public override string GetSidebarLabel() { return LocalizedContent.Format(UiTemplates.AccessoryVarietyLabel); }
}

[System.Serializable]
public class ColorVarietyRequirement : QuestRequirement
{
    public int minimumDistinctColors = 1;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        if (dress.state.panelStates == null) return minimumDistinctColors <= 0;
        return GetDistinctCount(dress) >= minimumDistinctColors;
    }

    private int GetDistinctCount(Dress dress)
    {
        if (dress.state.panelStates == null) return 0;
        // Reads every panel state that has a fabric, with no HasBeenCut filter, flattens their
        // colors and counts distinct ones: one red-and-blue panel plus one red panel give 2.
        return dress.state.panelStates
            .Where(a => a.fabric != null) 
            .SelectMany(a => a.fabric.colors)
            .Distinct()
            .Count();
    }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.ColorVariety, minimumDistinctColors);
    }

    public override string GetSketchbookGiftingString()
    {
        return GetSketchbookDisplayString();
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return GetDistinctCount(dress); }
    public override float GetTargetScore() { return minimumDistinctColors; }
    public override string GetSidebarLabel() { return LocalizedContent.Format(UiTemplates.ColorVarietyLabel); }
}

[System.Serializable]
public class FabricVarietyRequirement : QuestRequirement
{
    public int minimumDistinctFabrics = 1;

    public override bool IsMet(Dress dress, QuestDefinition quest)
    {
        return GetDistinctCount(dress) >= minimumDistinctFabrics;
    }

    private int GetDistinctCount(Dress dress)
    {
        // Counts distinct fabric objects, not fabric types, so two fabrics of the same type count
        // as two. Cut state is not checked.
        return dress.PanelPieces
            .Where(p => p.state.fabric != null)
            .Select(p => p.state.fabric)
            .Distinct()
            .Count();
    }

    public override string GetSketchbookDisplayString()
    {
        return LocalizedContent.Format(UiTemplates.FabricVariety, minimumDistinctFabrics);
    }

    public override string GetSketchbookGiftingString()
    {
        return GetSketchbookDisplayString();
    }

    public override bool HasNumericScore => true;
    public override float GetCurrentScore(Dress dress, QuestDefinition quest) { return GetDistinctCount(dress); }
    public override float GetTargetScore() { return minimumDistinctFabrics; }
    public override string GetSidebarLabel() { return LocalizedContent.Format(UiTemplates.FabricVarietyLabel); }
}
