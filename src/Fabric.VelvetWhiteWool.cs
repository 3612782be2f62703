/*
 * Gives each fabric asset a static accessor that looks it up once by a string key through GetValue
 * and caches it. It also supplies display names, tag queries and UI material setup for a fabric.
 * Names use an optional prettyName override and fall back to the asset name. The localized form
 * passes that same fallback to LocalizedContent.Get, with a term built from the asset name. All
 * tag queries read tagWeights and count an entry only when its weight is above zero, and
 * HasAllTags builds on HasTag. CopyToRawImage copies this fabric's material settings into a fresh
 * copy of a RawImage's material and hands back the tiling it computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;
using UnityEngine.UI;

public partial class Fabric : ScriptableEnum, IUnlockableItem
{
    /// <summary>
    /// Each accessor resolves its asset by name on first read and keeps it in its backing field. If
    /// the lookup yields null, the field stays null and the lookup runs again on the next read.
    /// </summary>
    public static Fabric VelvetMauveLight { get { if (__velvetMauveLight == null) { __velvetMauveLight = GetValue<Fabric>("VelvetMauveLight"); } return __velvetMauveLight; } }
    public static Fabric VelvetMerlotRed { get { if (__velvetMerlotRed == null) { __velvetMerlotRed = GetValue<Fabric>("VelvetMerlotRed"); } return __velvetMerlotRed; } }
    public static Fabric VelvetMermaidBlue { get { if (__velvetMermaidBlue == null) { __velvetMermaidBlue = GetValue<Fabric>("VelvetMermaidBlue"); } return __velvetMermaidBlue; } }
    public static Fabric VelvetMidnightBlue { get { if (__velvetMidnightBlue == null) { __velvetMidnightBlue = GetValue<Fabric>("VelvetMidnightBlue"); } return __velvetMidnightBlue; } }
    public static Fabric VelvetMistGrey { get { if (__velvetMistGrey == null) { __velvetMistGrey = GetValue<Fabric>("VelvetMistGrey"); } return __velvetMistGrey; } }
    public static Fabric VelvetMocha { get { if (__velvetMocha == null) { __velvetMocha = GetValue<Fabric>("VelvetMocha"); } return __velvetMocha; } }
    public static Fabric VelvetMossGreen { get { if (__velvetMossGreen == null) { __velvetMossGreen = GetValue<Fabric>("VelvetMossGreen"); } return __velvetMossGreen; } }
    public static Fabric VelvetMulberry { get { if (__velvetMulberry == null) { __velvetMulberry = GetValue<Fabric>("VelvetMulberry"); } return __velvetMulberry; } }
    public static Fabric VelvetMushroom { get { if (__velvetMushroom == null) { __velvetMushroom = GetValue<Fabric>("VelvetMushroom"); } return __velvetMushroom; } }
    public static Fabric VelvetMushroomGrey { get { if (__velvetMushroomGrey == null) { __velvetMushroomGrey = GetValue<Fabric>("VelvetMushroomGrey"); } return __velvetMushroomGrey; } }
    public static Fabric VelvetMushroomPolka { get { if (__velvetMushroomPolka == null) { __velvetMushroomPolka = GetValue<Fabric>("VelvetMushroomPolka"); } return __velvetMushroomPolka; } }
    public static Fabric VelvetMysticGrey { get { if (__velvetMysticGrey == null) { __velvetMysticGrey = GetValue<Fabric>("VelvetMysticGrey"); } return __velvetMysticGrey; } }
    public static Fabric VelvetPearlGrey { get { if (__velvetPearlGrey == null) { __velvetPearlGrey = GetValue<Fabric>("VelvetPearlGrey"); } return __velvetPearlGrey; } }
    public static Fabric VelvetPigeonGrey { get { if (__velvetPigeonGrey == null) { __velvetPigeonGrey = GetValue<Fabric>("VelvetPigeonGrey"); } return __velvetPigeonGrey; } }
    public static Fabric VelvetPrussianBlue { get { if (__velvetPrussianBlue == null) { __velvetPrussianBlue = GetValue<Fabric>("VelvetPrussianBlue"); } return __velvetPrussianBlue; } }
    public static Fabric VelvetPurple { get { if (__velvetPurple == null) { __velvetPurple = GetValue<Fabric>("VelvetPurple"); } return __velvetPurple; } }
    public static Fabric VelvetRaspberry { get { if (__velvetRaspberry == null) { __velvetRaspberry = GetValue<Fabric>("VelvetRaspberry"); } return __velvetRaspberry; } }
    public static Fabric VelvetRose { get { if (__velvetRose == null) { __velvetRose = GetValue<Fabric>("VelvetRose"); } return __velvetRose; } }
    public static Fabric VelvetRoyalBlue { get { if (__velvetRoyalBlue == null) { __velvetRoyalBlue = GetValue<Fabric>("VelvetRoyalBlue"); } return __velvetRoyalBlue; } }
    public static Fabric VelvetSageGreen { get { if (__velvetSageGreen == null) { __velvetSageGreen = GetValue<Fabric>("VelvetSageGreen"); } return __velvetSageGreen; } }
    public static Fabric VelvetSienna { get { if (__velvetSienna == null) { __velvetSienna = GetValue<Fabric>("VelvetSienna"); } return __velvetSienna; } }
    /// <summary>
    /// The lookup key here contains spaces and differs from the property name, so the asset name
    /// must match this string exactly rather than the identifier. The same holds for the Taj Mahal,
    /// wool pinstripe and plaid entries that quote spaced names.
    /// </summary>
    public static Fabric VelvetStarryNightBlue { get { if (__velvetStarryNightBlue == null) { __velvetStarryNightBlue = GetValue<Fabric>("VelvetStarry Night Blue"); } return __velvetStarryNightBlue; } }
    public static Fabric VelvetStarryNight { get { if (__velvetStarryNight == null) { __velvetStarryNight = GetValue<Fabric>("VelvetStarryNight"); } return __velvetStarryNight; } }
    public static Fabric VelvetStarryNightRed { get { if (__velvetStarryNightRed == null) { __velvetStarryNightRed = GetValue<Fabric>("VelvetStarryNightRed"); } return __velvetStarryNightRed; } }
    public static Fabric VelvetStrawberry { get { if (__velvetStrawberry == null) { __velvetStrawberry = GetValue<Fabric>("VelvetStrawberry"); } return __velvetStrawberry; } }
    public static Fabric VelvetTajMahalFloral { get { if (__velvetTajMahalFloral == null) { __velvetTajMahalFloral = GetValue<Fabric>("VelvetTajMahalFloral"); } return __velvetTajMahalFloral; } }
    public static Fabric VelvetTajMahalFloralBloom { get { if (__velvetTajMahalFloralBloom == null) { __velvetTajMahalFloralBloom = GetValue<Fabric>("VelvetTajMahalFloral Bloom"); } return __velvetTajMahalFloralBloom; } }
    public static Fabric VelvetTajMahalFloralForest { get { if (__velvetTajMahalFloralForest == null) { __velvetTajMahalFloralForest = GetValue<Fabric>("VelvetTajMahalFloral Forest"); } return __velvetTajMahalFloralForest; } }
    public static Fabric VelvetTeal { get { if (__velvetTeal == null) { __velvetTeal = GetValue<Fabric>("VelvetTeal"); } return __velvetTeal; } }
    public static Fabric VelvetTechnicolourPurpleOrange { get { if (__velvetTechnicolourPurpleOrange == null) { __velvetTechnicolourPurpleOrange = GetValue<Fabric>("VelvetTechnicolourPurpleOrange"); } return __velvetTechnicolourPurpleOrange; } }
    public static Fabric VelvetTechnicolourYellowGreen { get { if (__velvetTechnicolourYellowGreen == null) { __velvetTechnicolourYellowGreen = GetValue<Fabric>("VelvetTechnicolourYellowGreen"); } return __velvetTechnicolourYellowGreen; } }
    public static Fabric VelvetTurquoise { get { if (__velvetTurquoise == null) { __velvetTurquoise = GetValue<Fabric>("VelvetTurquoise"); } return __velvetTurquoise; } }
    public static Fabric WhiteWool { get { if (__whiteWool == null) { __whiteWool = GetValue<Fabric>("WhiteWool"); } return __whiteWool; } }
    public static Fabric WoolPinstripeRansom { get { if (__woolPinstripeRansom == null) { __woolPinstripeRansom = GetValue<Fabric>("Wool Pinstripe Ransom"); } return __woolPinstripeRansom; } }
    public static Fabric WoolPinstripeSandstorm { get { if (__woolPinstripeSandstorm == null) { __woolPinstripeSandstorm = GetValue<Fabric>("Wool Pinstripe Sandstorm"); } return __woolPinstripeSandstorm; } }
    public static Fabric WoolArctic { get { if (__woolArctic == null) { __woolArctic = GetValue<Fabric>("WoolArctic"); } return __woolArctic; } }
    public static Fabric WoolArgyleBlack { get { if (__woolArgyleBlack == null) { __woolArgyleBlack = GetValue<Fabric>("WoolArgyleBlack"); } return __woolArgyleBlack; } }
    public static Fabric WoolArgyleBlue { get { if (__woolArgyleBlue == null) { __woolArgyleBlue = GetValue<Fabric>("WoolArgyleBlue"); } return __woolArgyleBlue; } }
    public static Fabric WoolArgyleBrown { get { if (__woolArgyleBrown == null) { __woolArgyleBrown = GetValue<Fabric>("WoolArgyleBrown"); } return __woolArgyleBrown; } }
    public static Fabric WoolArgyleGreen { get { if (__woolArgyleGreen == null) { __woolArgyleGreen = GetValue<Fabric>("WoolArgyleGreen"); } return __woolArgyleGreen; } }
    public static Fabric WoolAshGrey { get { if (__woolAshGrey == null) { __woolAshGrey = GetValue<Fabric>("WoolAshGrey"); } return __woolAshGrey; } }
    public static Fabric WoolBeige { get { if (__woolBeige == null) { __woolBeige = GetValue<Fabric>("WoolBeige"); } return __woolBeige; } }
    public static Fabric WoolBlack { get { if (__woolBlack == null) { __woolBlack = GetValue<Fabric>("WoolBlack"); } return __woolBlack; } }
    public static Fabric WoolBordeaux { get { if (__woolBordeaux == null) { __woolBordeaux = GetValue<Fabric>("WoolBordeaux"); } return __woolBordeaux; } }
    public static Fabric WoolCaramelBrown { get { if (__woolCaramelBrown == null) { __woolCaramelBrown = GetValue<Fabric>("WoolCaramelBrown"); } return __woolCaramelBrown; } }
    public static Fabric WoolCerulean { get { if (__woolCerulean == null) { __woolCerulean = GetValue<Fabric>("WoolCerulean"); } return __woolCerulean; } }
    public static Fabric WoolChocolate { get { if (__woolChocolate == null) { __woolChocolate = GetValue<Fabric>("WoolChocolate"); } return __woolChocolate; } }
    public static Fabric WoolCinnamon { get { if (__woolCinnamon == null) { __woolCinnamon = GetValue<Fabric>("WoolCinnamon"); } return __woolCinnamon; } }
    public static Fabric WoolDarkBeige { get { if (__woolDarkBeige == null) { __woolDarkBeige = GetValue<Fabric>("WoolDarkBeige"); } return __woolDarkBeige; } }
    public static Fabric WoolDarkGreen { get { if (__woolDarkGreen == null) { __woolDarkGreen = GetValue<Fabric>("WoolDarkGreen"); } return __woolDarkGreen; } }
    public static Fabric WoolEcru { get { if (__woolEcru == null) { __woolEcru = GetValue<Fabric>("WoolEcru"); } return __woolEcru; } }
    public static Fabric WoolFawn { get { if (__woolFawn == null) { __woolFawn = GetValue<Fabric>("WoolFawn"); } return __woolFawn; } }
    public static Fabric WoolGreenChevronTweed { get { if (__woolGreenChevronTweed == null) { __woolGreenChevronTweed = GetValue<Fabric>("WoolGreenChevronTweed"); } return __woolGreenChevronTweed; } }
    public static Fabric WoolHazel { get { if (__woolHazel == null) { __woolHazel = GetValue<Fabric>("WoolHazel"); } return __woolHazel; } }
    public static Fabric WoolHoundstoothBlack { get { if (__woolHoundstoothBlack == null) { __woolHoundstoothBlack = GetValue<Fabric>("WoolHoundstoothBlack"); } return __woolHoundstoothBlack; } }
    public static Fabric WoolHoundstoothCool { get { if (__woolHoundstoothCool == null) { __woolHoundstoothCool = GetValue<Fabric>("WoolHoundstoothCool"); } return __woolHoundstoothCool; } }
    public static Fabric WoolHoundstoothRed { get { if (__woolHoundstoothRed == null) { __woolHoundstoothRed = GetValue<Fabric>("WoolHoundstoothRed"); } return __woolHoundstoothRed; } }
    public static Fabric WoolMahogany { get { if (__woolMahogany == null) { __woolMahogany = GetValue<Fabric>("WoolMahogany"); } return __woolMahogany; } }
    public static Fabric WoolMinkBrown { get { if (__woolMinkBrown == null) { __woolMinkBrown = GetValue<Fabric>("WoolMinkBrown"); } return __woolMinkBrown; } }
    public static Fabric WoolMinkGrey { get { if (__woolMinkGrey == null) { __woolMinkGrey = GetValue<Fabric>("WoolMinkGrey"); } return __woolMinkGrey; } }
    public static Fabric WoolMossGreen { get { if (__woolMossGreen == null) { __woolMossGreen = GetValue<Fabric>("WoolMossGreen"); } return __woolMossGreen; } }
    public static Fabric WoolOlive { get { if (__woolOlive == null) { __woolOlive = GetValue<Fabric>("WoolOlive"); } return __woolOlive; } }
    public static Fabric WoolOrange { get { if (__woolOrange == null) { __woolOrange = GetValue<Fabric>("WoolOrange"); } return __woolOrange; } }
    public static Fabric WoolPinstripesBlue { get { if (__woolPinstripesBlue == null) { __woolPinstripesBlue = GetValue<Fabric>("WoolPinstripesBlue"); } return __woolPinstripesBlue; } }
    public static Fabric WoolPinstripesBrown { get { if (__woolPinstripesBrown == null) { __woolPinstripesBrown = GetValue<Fabric>("WoolPinstripesBrown"); } return __woolPinstripesBrown; } }
    public static Fabric WoolPinstripesWhite { get { if (__woolPinstripesWhite == null) { __woolPinstripesWhite = GetValue<Fabric>("WoolPinstripesWhite"); } return __woolPinstripesWhite; } }
    public static Fabric WoolPlaidBlack { get { if (__woolPlaidBlack == null) { __woolPlaidBlack = GetValue<Fabric>("WoolPlaid Black"); } return __woolPlaidBlack; } }
    public static Fabric WoolPlaidGreen { get { if (__woolPlaidGreen == null) { __woolPlaidGreen = GetValue<Fabric>("WoolPlaid Green"); } return __woolPlaidGreen; } }
    public static Fabric WoolPlaidRed { get { if (__woolPlaidRed == null) { __woolPlaidRed = GetValue<Fabric>("WoolPlaid Red"); } return __woolPlaidRed; } }
    public static Fabric WoolRosewood { get { if (__woolRosewood == null) { __woolRosewood = GetValue<Fabric>("WoolRosewood"); } return __woolRosewood; } }
    public static Fabric WoolRusset { get { if (__woolRusset == null) { __woolRusset = GetValue<Fabric>("WoolRusset"); } return __woolRusset; } }
    public static Fabric WoolSienna { get { if (__woolSienna == null) { __woolSienna = GetValue<Fabric>("WoolSienna"); } return __woolSienna; } }
    public static Fabric WoolSlateGrey { get { if (__woolSlateGrey == null) { __woolSlateGrey = GetValue<Fabric>("WoolSlateGrey"); } return __woolSlateGrey; } }
    public static Fabric WoolThistle { get { if (__woolThistle == null) { __woolThistle = GetValue<Fabric>("WoolThistle"); } return __woolThistle; } }
    public static Fabric WoolThunderstorm { get { if (__woolThunderstorm == null) { __woolThunderstorm = GetValue<Fabric>("WoolThunderstorm"); } return __woolThunderstorm; } }
    public static Fabric WoolYellowChevronTweed { get { if (__woolYellowChevronTweed == null) { __woolYellowChevronTweed = GetValue<Fabric>("WoolYellowChevronTweed"); } return __woolYellowChevronTweed; } }

    public Sprite Icon => null;

    /// <summary>
    /// This is the localization term for the name; for example, an asset named WoolBeige gives
    /// "Fabric/WoolBeige/Name".
    /// </summary>
    public string nameTermName { get { return "Fabric/" + name + "/Name"; } }
    public string PrettyNameUnlocalizedEnglishDefault
    {
        get
        {
            // A null or empty prettyName counts as unset, so the asset name is used instead.
            if (!string.IsNullOrEmpty(prettyName))
            {
                return prettyName;
            }
            return name;
        }
    }

    public string PrettyName
    {
        get
        {
            // The third argument is the same prettyName-or-name fallback as
            // PrettyNameUnlocalizedEnglishDefault, so both properties must change together if that
            // fallback rule changes.
            return LocalizedContent.Get("Content",
                nameTermName,
                string.IsNullOrEmpty(prettyName) ? name : prettyName);
        }
    }
    
    /// <summary>
    /// The property name is resolved once to an integer ID, so SetVector in CopyToRawImage avoids a
    /// string lookup on each call.
    /// </summary>
    private static readonly int Tiling = Shader.PropertyToID("_Tiling");

    public List<ColorType> colors = new();

    /// <summary>
    /// Returns true when any tagWeights entry has this tag with a weight above zero. An entry with
    /// zero or negative weight counts as absent, and duplicate entries for a tag are harmless
    /// because the first positive match returns.
    /// </summary>
    public bool HasTag(ItemTag tag)
    {
        // Null tagWeights means no tags, so the answer is false for every tag.
        if (tagWeights == null) { return false; }
        foreach (var tw in tagWeights)
        {
            if (tw.tag == tag && tw.weight > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when at least one positively weighted entry's tag is in the given set; an empty
    /// set yields false.
    /// </summary>
    public bool HasAnyTag(HashSet<ItemTag> tags)
    {
        if (tagWeights == null) { return false; }
        foreach (var tw in tagWeights)
        {
            if (tw.weight > 0) {
                if (tags.Contains(tw.tag)) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Calls HasTag once per requested tag, so each check rescans tagWeights from the start. An
    /// empty set gives true when tagWeights is non-null, but false when it is null because of the
    /// guard below.
    /// </summary>
    public bool HasAllTags(HashSet<ItemTag> tags)
    {
        if (tagWeights == null) { return false; }
        foreach (var tag in tags)
        {
            // Stops at the first requested tag that has no positively weighted entry.
            if (!HasTag(tag))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Builds a text list of tag name and weight for positive weights only. For example, entries
    /// Cozy 2 and Formal 0 give "Cozy 2,". Null tagWeights or no positive entries give an empty
    /// string.
    /// </summary>
    public string GetTagString()
    {
        if (tagWeights == null) { return ""; }
        var str = "";
        foreach (var tw in tagWeights)
        {
            if (tw.weight > 0)
            {
                // Every entry, including the last, gets a trailing comma, so callers splitting on
                // commas see an empty final piece.
                str += $"{tw.tag.name} {tw.weight},";
            }
        }
        return str;
    }
    
    /// <summary>
    /// Shows this fabric in a UI RawImage. The image takes the material's main texture and colour,
    /// and a new material copied from the image's current one receives the fabric's shader values.
    /// The tiling written to that copy is also returned through tiling for the caller.
    /// </summary>
    public void CopyToRawImage(RawImage image, out Vector2 tiling)
    {
        // Only the main texture goes on the image itself; the detail normal map and the remaining
        // values go into the material copy below.
        image.texture = material.mainTexture;
        var m = material;
        
        // Instantiate makes a copy, so the values set below change only this image and not a
        // material it may share with others. Each call creates another copy.
        var im = Instantiate(image.material);
        
        im.SetTexture("_DetailNormal", m.GetTexture("_DetailNormal"));
        // The detail normal scale is shrunk by the same 0.165 factor used for the main tiling
        // below.
        im.SetTextureScale("_DetailNormal", m.GetTextureScale("_DetailNormal") * 0.165f);
        im.SetFloat("_DetailNormalStrength", m.GetFloat("_DetailNormalStrength"));

        // Worked example: a main texture scale of (2, 2) becomes (0.33, 0.33) after the 0.165
        // factor, then (0.495, 1.98) after the per-axis (1.5, 6) factor.
        tiling = m.mainTextureScale * 0.165f * new Vector2(1.5f, 6);
        im.SetVector(Tiling, tiling);

        // These lighting values are copied one to one from the fabric material, with no scaling.
        im.SetFloat("_WrapValue", m.GetFloat("_WrapValue"));
        im.SetFloat("_Smoothness", m.GetFloat("_Smoothness"));
        im.SetFloat("_ExtraSpecularTightness", m.GetFloat("_ExtraSpecularTightness"));
        im.SetFloat("_SpecularTint", m.GetFloat("_SpecularTint"));
        im.SetFloat("_SpecularLightStrength", m.GetFloat("_SpecularLightStrength"));
        im.SetFloat("_SpecularLightStrengthMax", m.GetFloat("_SpecularLightStrengthMax"));
        im.SetColor("_SpecularColor", m.GetColor("_SpecularColor"));
        im.SetColor("_Albedo", m.GetColor("_SpecularColor"));

        // The keyword state is passed as a float property, 1 when _ANISOTROPIC_ON is enabled on
        // the fabric material and 0 otherwise.
        im.SetFloat("_IsAnisotropic", m.IsKeywordEnabled("_ANISOTROPIC_ON") ? 1 : 0);

        
        // The copy is assigned only after all its properties are set, replacing the image's
        // material.
        image.material = im;
        // The fabric material's colour tints the image.
        image.color = material.color;
    }
}
