/*
 * Defines mannequin display colours as a scriptable enum, each asset carrying the Material used
 * for that colour. The named properties and AllMannequinDisplayColors look up values through the
 * ScriptableEnum base on first read and keep them in static fields for later reads.
 */
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Mannequin Display Color", menuName = "Scriptable Enum/Mannequin Display Color")]
public class MannequinDisplayColor : ScriptableEnum
{
    /// <summary>
    /// Set per asset; the class itself never reads or checks it, so an unassigned material stays
    /// null.
    /// </summary>
    public Material material;

    protected static MannequinDisplayColor[] __allMannequinDisplayColors;
    public static MannequinDisplayColor[] AllMannequinDisplayColors
    {
        get
        {
            // A destroyed or missing result compares as null under Unity's equality, so it
            // triggers a new GetValues call on the next read.
            if (__allMannequinDisplayColors == null)
            {
                __allMannequinDisplayColors = GetValues<MannequinDisplayColor>();
            }
            return __allMannequinDisplayColors;
        }
    }

    protected static MannequinDisplayColor __balletPink;
    public static MannequinDisplayColor BalletPink
    {
        get
        {
            if (__balletPink == null)
            {
                // Here the key contains a space while the property name does not, so keys cannot
                // be derived from property names; a new colour must state its key string
                // explicitly.
                __balletPink = GetValue<MannequinDisplayColor>("Ballet Pink");
            }
            return __balletPink;
        }
    }

    protected static MannequinDisplayColor __beige;
    public static MannequinDisplayColor Beige
    {
        get
        {
            if (__beige == null)
            {
                __beige = GetValue<MannequinDisplayColor>("Beige");
            }
            return __beige;
        }
    }

    protected static MannequinDisplayColor __black;
    public static MannequinDisplayColor Black
    {
        get
        {
            if (__black == null)
            {
                __black = GetValue<MannequinDisplayColor>("Black");
            }
            return __black;
        }
    }

    protected static MannequinDisplayColor __brown;
    public static MannequinDisplayColor Brown
    {
        get
        {
            if (__brown == null)
            {
                __brown = GetValue<MannequinDisplayColor>("Brown");
            }
            return __brown;
        }
    }

    protected static MannequinDisplayColor __hotPink;
    public static MannequinDisplayColor HotPink
    {
        get
        {
            if (__hotPink == null)
            {
                __hotPink = GetValue<MannequinDisplayColor>("Hot Pink");
            }
            return __hotPink;
        }
    }

    protected static MannequinDisplayColor __navyCotton;
    public static MannequinDisplayColor NavyCotton
    {
        get
        {
            if (__navyCotton == null)
            {
                // Reads after the first return the cached instance without a new lookup, unless
                // Unity has destroyed it in the meantime.
                __navyCotton = GetValue<MannequinDisplayColor>("Navy Cotton");
            }
            return __navyCotton;
        }
    }

    protected static MannequinDisplayColor __red;
    public static MannequinDisplayColor Red
    {
        get
        {
            if (__red == null)
            {
                // Single-word colours use the same text for key and property name, but only the
                // literal string passed to GetValue decides the match.
                __red = GetValue<MannequinDisplayColor>("Red");
            }
            return __red;
        }
    }
}
