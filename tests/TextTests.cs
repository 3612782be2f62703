/*
 * Checks the sketchbook lines that requirements and pattern panels build from their settings
 * against the exact text the player sees.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TextTests : GameTest
{
    [Fact]
    public void RequirementLinesListTheirNamesThroughTheTemplates()
    {
        var fabrics = new FabricTypeRequirement
        {
            allowedTypes = { Resources.Load<FabricType>("FabricTypes/Cotton"), Resources.Load<FabricType>("FabricTypes/Linen") }
        };
        Assert.Equal("Use only: Cotton, Linen", fabrics.GetSketchbookDisplayString());

        // Fewer colours banned than allowed: the line names the banned ones.
        var allColours = System.Enum.GetValues(typeof(ColorType)).Cast<ColorType>();
        var colours = new ColorTypeRequirement { allowedTypes = allColours.Where(c => c != ColorType.Red && c != ColorType.Orange).ToList() };
        Assert.Equal("Avoid: Red, Orange", colours.GetSketchbookDisplayString());
        // Replacing the list with two allowed colours reverses the case: the allowed set is now
        // the smaller one, so the line switches to naming those instead.
        colours.allowedTypes = new List<ColorType> { ColorType.Blue, ColorType.Green };
        Assert.Equal("Use only: Blue, Green", colours.GetSketchbookDisplayString());

        // Two zone flags are combined into one value, and the description joins their names with a
        // slash.
        var panel = new PatternPanelDefinition { zones = Mannequin.Zones.BodiceFront | Mannequin.Zones.BodiceLeft };
        Assert.Equal("Front/Left", panel.GetZonesDescription());
    }
}
