/*
 * Fills a container with ShopTag copies describing a fabric or accessory, cloned from a prototype
 * that stays in the container. Each build clears earlier tags, then creates one tag for the fabric
 * type, one per colour, and one per positively weighted tag. Each tag is coloured low if the
 * current quest says to avoid it, high if the quest asks for it, and default otherwise; the avoid
 * check wins when both match. Start delays grow from tag to tag so tags appear in a stagger, and
 * noDelay and noAnimation flatten this. With no current quest, every tag gets the default colour.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public static class ItemTagBuilder
{
    /// <summary>
    ///     Clears the container.
    /// </summary>
    public static void ClearTags(Transform tagParent, ShopTag tagPrototype)
    {
        // The prototype is skipped; every other child is deactivated first so it drops out of the
        // layout straight away.
        foreach (Transform child in tagParent.GetChildren())
        {
            if (child != tagPrototype.transform)
            {
                child.gameObject.SetActive(false);
                child.gameObject.SmartDestroy();
            }
        }
    }

    /// <summary>
    ///     Generates tags for fabric.
    /// </summary>
    /// <param name="noDelay">Equivalent of delay = 0.01f</param>
    /// <param name="noAnimation">Equivalent of animation time = 0</param>
    public static void BuildFabricTags(Fabric fabric, ShopTag tagPrototype, Transform tagParent, bool noDelay = false, bool noAnimation = false)
    {
        ClearTags(tagParent, tagPrototype);

        // Look up current quest requirements
        var quest = PlayerProgress.Current.CurrentQuestDefinition;
        // With no quest, empty lists make every Contains check below false.
        List<FabricType> questTypes = quest != null
            ? quest.GetQuestFabricTypes() : new List<FabricType>();
        List<FabricType> avoidTypes = quest != null
            ? quest.GetAvoidFabricTypes() : new List<FabricType>();
        List<ColorType> questColors = quest != null
            ? quest.GetQuestColors() : new List<ColorType>();
        List<ColorType> avoidColors = quest != null
            ? quest.GetAvoidColors() : new List<ColorType>();

        var tag = Object.Instantiate(tagPrototype, tagParent);
        tag.text.text = fabric.fabricType.PrettyName ?? "";
        if (avoidTypes.Contains(fabric.fabricType))
        {
            tag.SetColorLow();
        }
        else if (questTypes.Contains(fabric.fabricType))
        {
            tag.SetColorHigh();
        }
        else
        {
            tag.SetColorDefault();
        }
        tag.gameObject.SetActive(true);
        // The type tag starts at 0.01 whatever noDelay says.
        tag.Animate(0.01f, noAnimation ? 0 : 0.18f);
        var delay = 0.1f;

        // Colour tags start at 0.1, 0.12, 0.14 and so on, unless noDelay pins them all at 0.01.
        foreach (var colorType in fabric.colors)
        {
            tag = Object.Instantiate(tagPrototype, tagParent);
            tag.Animate(noDelay ? 0.01f : delay, noAnimation ? 0 : 0.18f);
            tag.text.text = colorType.ToLocalized() ?? "";
            if (avoidColors.Contains(colorType))
            {
                tag.SetColorLow();
            }
            else if (questColors.Contains(colorType))
            {
                tag.SetColorHigh();
            }
            else
            {
                tag.SetColorDefault();
            }
            tag.gameObject.SetActive(true);
            delay += 0.02f;
        }

        // noDelay is passed on as noIncrementDelay, so weighted tags then start at 0 rather than
        // 0.01.
        AddWeightedTags(fabric.tagWeights, tagPrototype, tagParent, noDelay, noAnimation);
    }

    /// <summary>
    ///     Builds accessory tags.
    /// </summary>
    public static void BuildAccessoryTags(AccessoryDefinition accessory, ShopTag tagPrototype, Transform tagParent, bool noAnimation = false)
    {
        ClearTags(tagParent, tagPrototype);
        // Accessory tags always pass true for the delay flag, so they all start at once with zero
        // delay.
        AddWeightedTags(accessory.tagWeights, tagPrototype, tagParent, true, noAnimation);
    }

    /// <summary>
    /// Delays step by a quarter of tagDelay: the first three kept tags start at 0.025, 0.05 and
    /// 0.075. Skipped tags don't advance the delay.
    /// </summary>
    private static void AddWeightedTags(List<TagWeight> tagWeights, ShopTag tagPrototype, Transform tagParent, bool noIncrementDelay = false, bool noAnimation = false)
    {
        var quest = PlayerProgress.Current.CurrentQuestDefinition;
        var questTags = quest != null ? quest.GetQuestTags() : null;
        var avoidTags = quest != null ? quest.GetAvoidQuestTags() : null;

        var tagDelay = 0.1f;
        foreach (var tagWeight in tagWeights)
        {
            // Zero or negative weights produce no tag.
            if (tagWeight.weight <= 0) continue;
            var tag = Object.Instantiate(tagPrototype, tagParent);
            tag.Animate(noIncrementDelay ? 0 : tagDelay * 0.25f, noAnimation ? 0 : 0.18f);
            tagDelay += 0.1f;
            // The weight is rounded to the nearest whole number, so 2.6 shows as 3.
            tag.text.text = LocalizedContent.Format(UiTemplates.TagWeight, tagWeight.tag.PrettyName, Mathf.RoundToInt(tagWeight.weight));
            if (avoidTags != null && avoidTags.Contains(tagWeight.tag))
            {
                tag.SetColorLow();
            }
            else if (questTags != null && questTags.Contains(tagWeight.tag))
            {
                tag.SetColorHigh();
            }
            else
            {
                tag.SetColorDefault();
            }
            tag.gameObject.SetActive(true);
        }
    }
}
