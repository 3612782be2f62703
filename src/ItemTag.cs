/*
 * Defines the ItemTag value set as assets made from the Unity asset menu. It offers one static
 * accessor for each named tag and one for the whole set. Each accessor stores its result in a
 * protected static field on first read, so the ScriptableEnum lookup runs once per tag; if the
 * lookup returns null, it runs again on the next read. Each instance also carries a serialized
 * display name. PrettyNameUnlocalizedEnglishDefault falls back from that field to the asset name,
 * and PrettyName passes the same fallback to LocalizedContent.Get, together with a term key built
 * from the asset name.
 */
using System;
using UnityEngine;
using Framework;

/// <summary>
/// Assets created through this menu entry get no named static accessor of their own; the named
/// properties below cover only the keys written into them.
/// </summary>
[CreateAssetMenu(fileName = "Item Tag", menuName = "Scriptable Enum/Item Tag")]
public class ItemTag : ScriptableEnum {
    /// <summary>
    /// Cache for AllItemTags; it is null until the first read.
    /// </summary>
    protected static ItemTag[] __allItemTags;
    public static ItemTag[] AllItemTags
    {
        get
        {
            // Only the first read calls GetValues. Every later read returns the same array
            // instance, so a caller that writes into the array changes what all other callers see.
            if (__allItemTags == null)
            {
                __allItemTags = ScriptableEnum.GetValues<ItemTag>();
            }
            return __allItemTags;
        }
    }

    /// <summary>
    /// Each named tag follows this pattern: a protected static cache field and a getter that fills
    /// it from a fixed string key.
    /// </summary>
    protected static ItemTag __casual;
    public static ItemTag Casual
    {
        get
        {
            // If GetValue returns null for the key, the field stays null and the lookup repeats on
            // every read instead of being cached.
            if (__casual == null)
            {
                // The string passed here is the only link to the value; the property name plays no
                // part. In this class every key happens to be spelled the same as its property.
                __casual = ScriptableEnum.GetValue<ItemTag>("Casual");
            }
            return __casual;
        }
    }
    protected static ItemTag __cool;
    public static ItemTag Cool
    {
        get
        {
            if (__cool == null)
            {
                __cool = ScriptableEnum.GetValue<ItemTag>("Cool");
            }
            return __cool;
        }
    }
    protected static ItemTag __cute;
    public static ItemTag Cute
    {
        get
        {
            if (__cute == null)
            {
                __cute = ScriptableEnum.GetValue<ItemTag>("Cute");
            }
            return __cute;
        }
    }
    protected static ItemTag __daywear;
    public static ItemTag Daywear
    {
        get
        {
            if (__daywear == null)
            {
                __daywear = ScriptableEnum.GetValue<ItemTag>("Daywear");
            }
            return __daywear;
        }
    }
    protected static ItemTag __eclectic;
    public static ItemTag Eclectic
    {
        get
        {
            if (__eclectic == null)
            {
                __eclectic = ScriptableEnum.GetValue<ItemTag>("Eclectic");
            }
            return __eclectic;
        }
    }
    protected static ItemTag __elaborate;
    public static ItemTag Elaborate
    {
        get
        {
            if (__elaborate == null)
            {
                __elaborate = ScriptableEnum.GetValue<ItemTag>("Elaborate");
            }
            return __elaborate;
        }
    }
    protected static ItemTag __elegant;
    public static ItemTag Elegant
    {
        get
        {
            if (__elegant == null)
            {
                __elegant = ScriptableEnum.GetValue<ItemTag>("Elegant");
            }
            return __elegant;
        }
    }
    protected static ItemTag __eveningwear;
    public static ItemTag Eveningwear
    {
        get
        {
            if (__eveningwear == null)
            {
                __eveningwear = ScriptableEnum.GetValue<ItemTag>("Eveningwear");
            }
            return __eveningwear;
        }
    }
    protected static ItemTag __flowers;
    public static ItemTag Flowers
    {
        get
        {
            if (__flowers == null)
            {
                __flowers = ScriptableEnum.GetValue<ItemTag>("Flowers");
            }
            return __flowers;
        }
    }
    protected static ItemTag __formal;
    public static ItemTag Formal
    {
        get
        {
            if (__formal == null)
            {
                __formal = ScriptableEnum.GetValue<ItemTag>("Formal");
            }
            return __formal;
        }
    }
    protected static ItemTag __glamour;
    public static ItemTag Glamour
    {
        get
        {
            if (__glamour == null)
            {
                __glamour = ScriptableEnum.GetValue<ItemTag>("Glamour");
            }
            return __glamour;
        }
    }
    protected static ItemTag __goth;
    public static ItemTag Goth
    {
        get
        {
            if (__goth == null)
            {
                __goth = ScriptableEnum.GetValue<ItemTag>("Goth");
            }
            return __goth;
        }
    }
    protected static ItemTag __patterned;
    public static ItemTag Patterned
    {
        get
        {
            if (__patterned == null)
            {
                __patterned = ScriptableEnum.GetValue<ItemTag>("Patterned");
            }
            return __patterned;
        }
    }
    protected static ItemTag __playful;
    public static ItemTag Playful
    {
        get
        {
            if (__playful == null)
            {
                __playful = ScriptableEnum.GetValue<ItemTag>("Playful");
            }
            return __playful;
        }
    }
    protected static ItemTag __professional;
    public static ItemTag Professional
    {
        get
        {
            if (__professional == null)
            {
                __professional = ScriptableEnum.GetValue<ItemTag>("Professional");
            }
            return __professional;
        }
    }
    protected static ItemTag __risque;
    public static ItemTag Risque
    {
        get
        {
            if (__risque == null)
            {
                __risque = ScriptableEnum.GetValue<ItemTag>("Risque");
            }
            return __risque;
        }
    }
    protected static ItemTag __romantic;
    public static ItemTag Romantic
    {
        get
        {
            if (__romantic == null)
            {
                __romantic = ScriptableEnum.GetValue<ItemTag>("Romantic");
            }
            return __romantic;
        }
    }
    protected static ItemTag __shimmering;
    public static ItemTag Shimmering
    {
        get
        {
            if (__shimmering == null)
            {
                __shimmering = ScriptableEnum.GetValue<ItemTag>("Shimmering");
            }
            return __shimmering;
        }
    }
    protected static ItemTag __simple;
    public static ItemTag Simple
    {
        get
        {
            if (__simple == null)
            {
                __simple = ScriptableEnum.GetValue<ItemTag>("Simple");
            }
            return __simple;
        }
    }
    protected static ItemTag __uncomfortable;
    public static ItemTag Uncomfortable
    {
        get
        {
            if (__uncomfortable == null)
            {
                __uncomfortable = ScriptableEnum.GetValue<ItemTag>("Uncomfortable");
            }
            return __uncomfortable;
        }
    }
    protected static ItemTag __warm;
    public static ItemTag Warm
    {
        get
        {
            if (__warm == null)
            {
                __warm = ScriptableEnum.GetValue<ItemTag>("Warm");
            }
            return __warm;
        }
    }
    protected static ItemTag __workwear;
    public static ItemTag Workwear
    {
        get
        {
            if (__workwear == null)
            {
                __workwear = ScriptableEnum.GetValue<ItemTag>("Workwear");
            }
            return __workwear;
        }
    }
    /// <summary>
    /// Optional display name, set in the Inspector or through the PrettyName setter; when it is
    /// null or empty, the asset name stands in for it.
    /// </summary>
    [SerializeField]
    private string prettyName;
    /// <summary>
    /// Localization key built from the asset name: an asset named Cool yields "ItemTag/Cool".
    /// Setting prettyName does not change it, but renaming the asset does.
    /// </summary>
    public string termName
    {
        get
        {
            return "ItemTag/" + this.name;
        }
    }
    /// <summary>
    /// Returns prettyName unless it is null or empty, and otherwise the asset name; an asset named
    /// Daywear with no prettyName gives "Daywear". It never consults LocalizedContent.
    /// </summary>
    public string PrettyNameUnlocalizedEnglishDefault
    {
        get
        {
            if (!string.IsNullOrEmpty(this.prettyName))
            {
                return this.prettyName;
            }
            else
            {
                return this.name;
            }
        }
    }
    public string PrettyName
	{
		get
		{
			// The third argument repeats the fallback rule of PrettyNameUnlocalizedEnglishDefault
			// inline, so a change to one rule should be mirrored in the other.
			return LocalizedContent.Get("Content", this.termName, (string.IsNullOrEmpty (this.prettyName) ? this.name : this.prettyName));
		}
        set
        {
            // Writes only the serialized prettyName field; the term key and the asset name are
            // left untouched.
            this.prettyName = value;
        }
	}
}
