/*
 * Holds a filter's accessory-type and tag sets. Default gives each caller fresh empty sets.
 * IsDefault and ActiveFilterCount treat a null set the same as an empty one, so a zeroed struct
 * also counts as default.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct AccessoryFilterData
{
    public HashSet<AccessoryType> accessoryTypes;
    public HashSet<ItemTag> tags;

    public static AccessoryFilterData Default
    {
        get { return new AccessoryFilterData
        { 
            accessoryTypes = new HashSet<AccessoryType>(), 
            tags = new HashSet<ItemTag>()
        }; }
    }

    public bool IsDefault =>
        (accessoryTypes == null || accessoryTypes.Count == 0)
        && (tags == null || tags.Count == 0);

    /// <summary>
    /// Counts sets that are non-empty rather than their entries, so the result is always 0, 1 or 2;
    /// for example, three types and no tags gives 1.
    /// </summary>
    public int ActiveFilterCount
    {
        get
        {
            int count = 0;
            if (accessoryTypes != null && accessoryTypes.Count > 0) count++;
            if (tags != null && tags.Count > 0) count++;
            return count;
        }
    }
}
