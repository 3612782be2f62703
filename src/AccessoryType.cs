/*
 * Exposes a fixed set of accessory type values as static properties. Each property is filled on
 * first read by calling ScriptableEnum.GetValue with a literal string, and the full set comes from
 * ScriptableEnum.GetValues. Each result is kept in a protected static field, so later reads return
 * the same instance without another lookup. Each instance also carries a hard flag and a display
 * name: termName builds a localization key from the instance name, and PrettyName passes that key
 * and an English default to LocalizedContent.Get.
 */
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Accessory Type", menuName = "Scriptable Enum/Accessory Type")]
public class AccessoryType : ScriptableEnum
{
    /// <summary>
    /// Cache for AllAccessoryTypes. It stays null until the first read and, being static, is shared
    /// by every reader.
    /// </summary>
    protected static AccessoryType[] __allAccessoryTypes;
    public static new AccessoryType[] AllAccessoryTypes
    {
        get
        {
            // While GetValues keeps returning null, the lookup runs again on every read; only a
            // non-null result is kept.
            if (__allAccessoryTypes == null)
            {
                __allAccessoryTypes = ScriptableEnum.GetValues<AccessoryType>();
            }
            // Every caller gets this same array instance, so writing into its elements changes
            // what all later readers see.
            return __allAccessoryTypes;
        }
    }
    /// <summary>
    /// Each value below follows this pattern of a static cache field and a lazy property. The
    /// string literal alone decides what is fetched, so renaming a property does not change which
    /// value it returns.
    /// </summary>
    protected static AccessoryType __applique;
    public static AccessoryType Applique
    {
        get
        {
            if (__applique == null)
            {
                __applique = ScriptableEnum.GetValue<AccessoryType>("Applique");
            }
            return __applique;
        }
    }
    protected static AccessoryType __bell;
    public static AccessoryType Bell
    {
        get
        {
            if (__bell == null)
            {
                __bell = ScriptableEnum.GetValue<AccessoryType>("Bell");
            }
            return __bell;
        }
    }
    protected static AccessoryType __bow;
    public static AccessoryType Bow
    {
        get
        {
            if (__bow == null)
            {
                __bow = ScriptableEnum.GetValue<AccessoryType>("Bow");
            }
            return __bow;
        }
    }
    protected static AccessoryType __brooch;
    public static AccessoryType Brooch
    {
        get
        {
            if (__brooch == null)
            {
                __brooch = ScriptableEnum.GetValue<AccessoryType>("Brooch");
            }
            return __brooch;
        }
    }
    protected static AccessoryType __button;
    public static AccessoryType Button
    {
        get
        {
            if (__button == null)
            {
                __button = ScriptableEnum.GetValue<AccessoryType>("Button");
            }
            return __button;
        }
    }
    protected static AccessoryType __feather;
    public static AccessoryType Feather
    {
        get
        {
            if (__feather == null)
            {
                __feather = ScriptableEnum.GetValue<AccessoryType>("Feather");
            }
            return __feather;
        }
    }
    protected static AccessoryType __flower;
    public static AccessoryType Flower
    {
        get
        {
            if (__flower == null)
            {
                __flower = ScriptableEnum.GetValue<AccessoryType>("Flower");
            }
            return __flower;
        }
    }
    protected static AccessoryType __jewel;
    public static AccessoryType Jewel
    {
        get
        {
            if (__jewel == null)
            {
                __jewel = ScriptableEnum.GetValue<AccessoryType>("Jewel");
            }
            return __jewel;
        }
    }
    protected static AccessoryType __lace;
    public static AccessoryType Lace
    {
        get
        {
            if (__lace == null)
            {
                __lace = ScriptableEnum.GetValue<AccessoryType>("Lace");
            }
            return __lace;
        }
    }
    protected static AccessoryType __other;
    public static AccessoryType Other
    {
        get
        {
            if (__other == null)
            {
                __other = ScriptableEnum.GetValue<AccessoryType>("Other");
            }
            return __other;
        }
    }
    protected static AccessoryType __tassel;
    public static AccessoryType Tassel
    {
        get
        {
            if (__tassel == null)
            {
                __tassel = ScriptableEnum.GetValue<AccessoryType>("Tassel");
            }
            return __tassel;
        }
    }
    protected static AccessoryType __trim;
    public static AccessoryType Trim
    {
        get
        {
            if (__trim == null)
            {
                __trim = ScriptableEnum.GetValue<AccessoryType>("Trim");
            }
            return __trim;
        }
    }

    /// <summary>
    /// This class has no logic for this flag; new instances start with it false.
    /// </summary>
    public bool hard;
    [SerializeField]
    private string prettyName;
    /// <summary>
    /// Localization key built from the instance name; an instance named Bell gives
    /// AccessoryType/Bell.
    /// </summary>
    public string termName => "AccessoryType/" + name;
    /// <summary>
    /// Uses prettyName when it holds text and otherwise name; for example, prettyName "" with name
    /// "Bell" gives "Bell".
    /// </summary>
    public string PrettyNameUnlocalizedEnglishDefault => !string.IsNullOrEmpty(prettyName) ? prettyName : name;
    /// <summary>
    /// The key and the default are recomputed on every read and passed with the literal "Content"
    /// to LocalizedContent.Get. Nothing is cached here.
    /// </summary>
    public string PrettyName => LocalizedContent.Get("Content", termName, PrettyNameUnlocalizedEnglishDefault);
}
