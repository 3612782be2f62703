/*
 * Serializable data for garment variants and the pattern panels they are made of. Each panel
 * records the mannequin zones it covers as a flag set and turns them into localized text. NameKey
 * builds the string-table key that LocalizedPrettyName looks up. GetZonesDescription walks every
 * Zones flag, maps each set one to a side label and formats the list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GarmentComponentVariant
{
    public List<PatternPanelDefinition> panels = new List<PatternPanelDefinition>();
    public Texture2D sketchedSprite;
    public Material mannequinMaterial;
}

[System.Serializable]
public class PatternPanelDefinition
{
    /// <summary>
    /// Bit flags, so one panel may cover several zones at once.
    /// </summary>
    public Mannequin.Zones zones;
    public Mesh mannequinMesh;
    public Vector3 grainDirection = Vector3.up;  // Where the line should point once draped to the body
    public string prettyName;
    public bool isBiasCut;

    /// <summary>
    /// Localized display name, looked up via the key derived from <see cref="prettyName"/>.
    /// Falls back to the raw value if no entry exists in the string table.
    /// </summary>
    public string LocalizedPrettyName
    {
        get
        {
            // Null or empty names are returned as they are, which skips both the key lookup and
            // the Replace call.
            if (string.IsNullOrEmpty(prettyName)) return prettyName;
            return LocalizedContent.Get("Content", NameKey(prettyName), prettyName);
        }
    }

    public static string NameKey(string prettyName)
    {
        // Spaces are stripped, so "Front Bodice" gives "Panel/FrontBodice".
        return "Panel/" + prettyName.Replace(" ", "");
    }

    public string GetZonesDescription()
    {
        var zoneNames = new List<string>();
        // Enum.GetValues yields each defined flag, and each is a single bit, so every set bit is
        // tested once.
        foreach (Mannequin.Zones zone in System.Enum.GetValues(typeof(Mannequin.Zones)))
        {
            if (zone == Mannequin.Zones.None) continue;
            if ((zone & zones) == 0) continue;
            string zoneName = ZoneLabel(zone);
            // Collar has no label and is skipped. Left and right labels repeat across bodice,
            // skirt and arm and are not merged, so a panel covering BodiceLeft and SkirtLeft lists
            // the Left label twice.
            if (zoneName != null) zoneNames.Add(zoneName);
        }
        return LocalizedContent.Format(UiTemplates.ZonesList, zoneNames);
    }

    private static string ZoneLabel(Mannequin.Zones zone)
    {
        switch (zone)
        {
            case Mannequin.Zones.BodiceFront:
            case Mannequin.Zones.SkirtFront:
                return LocalizedContent.Format(UiTemplates.ZoneFront);
            case Mannequin.Zones.BodiceBack:
            case Mannequin.Zones.SkirtBack:
                return LocalizedContent.Format(UiTemplates.ZoneBack);
            case Mannequin.Zones.BodiceLeft:
            case Mannequin.Zones.SkirtLeft:
            case Mannequin.Zones.ArmLeft:
                return LocalizedContent.Format(UiTemplates.ZoneLeft);
            case Mannequin.Zones.BodiceRight:
            case Mannequin.Zones.SkirtRight:
            case Mannequin.Zones.ArmRight:
                return LocalizedContent.Format(UiTemplates.ZoneRight);
            case Mannequin.Zones.CuffLeft:
                return LocalizedContent.Format(UiTemplates.ZoneCuffLeft);
            case Mannequin.Zones.CuffRight:
                return LocalizedContent.Format(UiTemplates.ZoneCuffRight);
            default:
                return null;
        }
    }
}
