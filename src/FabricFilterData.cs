/*
 * Holds fabric filter sets by type, colour and tag; a null or empty set means that category
 * doesn't filter.
 */
using System.Collections.Generic;

[System.Serializable]
public struct FabricFilterData
{
    public HashSet<FabricType> fabricTypes;
    public HashSet<ColorType> colors;
    public HashSet<ItemTag> tags;

    public static FabricFilterData Default => new()
    {
        fabricTypes = new(),
        colors = new(),
        tags = new()
    };

    /// <summary>
    /// Null and empty sets count alike, so both Default and an all-null default(FabricFilterData)
    /// report true.
    /// </summary>
    public bool IsDefault =>
        (fabricTypes == null || fabricTypes.Count == 0) &&
        (colors == null || colors.Count == 0) &&
        (tags == null || tags.Count == 0);

    /// <summary>
    /// Counts active categories, not selected entries: two colours and one tag give 2.
    /// </summary>
    public int ActiveFilterCount
    {
        get
        {
            int count = 0;
            if (fabricTypes != null && fabricTypes.Count > 0) count++;
            if (colors != null && colors.Count > 0) count++;
            if (tags != null && tags.Count > 0) count++;
            return count;
        }
    }
}
