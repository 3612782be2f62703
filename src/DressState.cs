/*
 * Holds a saved dress design (chosen part definitions and variants, panel, join and accessory
 * states, measurements and progress flags) and derives figures from it. The fabric cost and
 * most-used fabric type pair each panel state with the pattern panel at the same position in a
 * list built in bodice, skirt, collar, sleeve order, so panelStates must follow that order.
 * Approximate cost adds fabric and accessory costs. The most-used queries count only panels that
 * have already been cut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Whatever we need to save and load dress designs
/// </summary>
[Serializable]
public class DressState
{
    public CollarDefinition collarDefinition;
    public BodiceDefinition bodiceDefinition;
    public SleeveDefinition sleeveDefinition;
    public SkirtDefinition skirtDefinition;

    public int bodiceVariant;
    public int skirtVariant;
    public int collarVariant;
    public int sleeveVariant;

    public MannequinDisplayColor mannequinDisplayColor;

    public List<PanelState> panelStates;
    public List<PanelJoinState> joinStates;
    public List<AccessoryItemState> accessoryStates;

    public Measurements measurements;

    public bool sewingComplete;
    public bool finished;

    public float GetApproximateCost()
    {
        return GetFabricCost() + GetAccessoryCost();
    }

    public float GetFabricCost()
    {
        float r = 0;

        // Bodice and skirt are dereferenced without checks; collar and sleeves are optional and
        // skipped when null.
        List<PatternPanelDefinition> pieces = new List<PatternPanelDefinition>();
        pieces.AddRange(bodiceDefinition.GetVariant(bodiceVariant).panels);
        pieces.AddRange(skirtDefinition.GetVariant(skirtVariant).panels);
        if (collarDefinition != null)
            pieces.AddRange(collarDefinition.GetVariant(collarVariant).panels);
        if (sleeveDefinition != null)
            pieces.AddRange(sleeveDefinition.GetVariant(sleeveVariant).panels);

        // The loop stops at the shorter list, so extra panel states or extra pattern pieces are
        // ignored.
        for (int i = 0; i < panelStates.Count && i < pieces.Count; i++)
        {
            PanelState panel = panelStates[i];
            float area = MeshHelpers.CalculateMeshArea(pieces[i].mannequinMesh);

            // Example: mesh area 2 and fabric cost 3 give (2 × 1.1 + 0.02) × 3 = 6.66.
            r += (area * 1.1f + 0.02f) * panel.fabric.cost;
        }

        return r;
    }

    public float GetAccessoryCost()
    {
        float r = 0;

        foreach (var item in accessoryStates)
        {
            // Accessories with two or more path nodes are priced by path length; those with one
            // node or none cost their flat definition cost.
            if (item.nodes.Count > 1)
            {
                r += item.PathLength() * item.definition.cost;
            }
            else
            {
                r += item.definition.cost;
            }
        }

        return r;
    }

    public FabricType GetMostUsedFabricType()
    {
        Dictionary<FabricType, float> usage = new();

        // Collect usage info
        List<PatternPanelDefinition> pieces = new();
        pieces.AddRange(bodiceDefinition.GetVariant(bodiceVariant).panels);
        pieces.AddRange(skirtDefinition.GetVariant(skirtVariant).panels);
        if (collarDefinition != null)
            pieces.AddRange(collarDefinition.GetVariant(collarVariant).panels);
        if (sleeveDefinition != null)
            pieces.AddRange(sleeveDefinition.GetVariant(sleeveVariant).panels);
        for (int i = 0; i < panelStates.Count && i < pieces.Count; i++)
        {
            PanelState panel = panelStates[i];
            float area = MeshHelpers.CalculateMeshArea(pieces[i].mannequinMesh);

            if (panel.hasBeenCut)
            {
                FabricType k = panel.fabric.fabricType;
                usage.TryGetValue(k, out float val);
                // TryGetValue leaves val at 0 for a new key, so the first cut panel of a type
                // starts its total from zero.
                usage[k] = val + area;
            }
        }

        if (usage.Count == 0)
            return null;

        return usage.OrderByDescending(kv => kv.Value).First().Key;
    }

    public ColorType? GetMostUsedColor()
    {
        Dictionary<ColorType, float> usage = new();

        int panelCount = panelStates.Count;
        foreach (var panel in panelStates)
        {
            if (panel.hasBeenCut)
            {
                List<ColorType> panelColors = panel.fabric.colors;
                foreach (var color in panelColors)
                {
                    usage.TryGetValue(color, out float val);

                    // Each cut panel spreads a weight of 1/panelCount evenly over its colours,
                    // counting panels rather than area; with 4 panels, a two-colour panel adds
                    // 0.125 to each colour.
                    usage[color] = val + 1f / panelCount / panelColors.Count;
                }
            }
        }

        if (usage.Count == 0)
            return null;

        return usage.OrderByDescending(kv => kv.Value).First().Key;
    }
}
