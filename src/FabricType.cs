/*
 * Defines the fabric type scriptable enum. It offers a cached array of every type, a lazily
 * resolved static accessor for each named type, and display names that use an optional prettyName
 * override with the asset name as fallback.
 */
using UnityEngine;
using System;
using Framework;

/// <summary>
/// Adds an entry under Scriptable Enum in the Unity editor's Create Asset menu for making fabric
/// type assets.
/// </summary>
[CreateAssetMenu(fileName = "Fabric Type", menuName = "Scriptable Enum/Fabric Type")]
public class FabricType : ScriptableEnum
{
    protected static FabricType[] __allFabricTypes;
    /// <summary>
    /// GetValues runs on first access only, and the same array is returned afterwards without
    /// refreshing.
    /// </summary>
    public static  FabricType[]   AllFabricTypes { get { if (__allFabricTypes == null) { __allFabricTypes = GetValues<FabricType>(); } return __allFabricTypes; } }

    protected static FabricType __burlap;
    protected static FabricType __cotton;
    protected static FabricType __lace;
    protected static FabricType __linen;
    protected static FabricType __sequin;
    protected static FabricType __silk;
    protected static FabricType __velvet;
    protected static FabricType __wool;

    /// <summary>
    /// Each accessor looks up its type by exact name once and caches it. A null result is retried
    /// on the next read.
    /// </summary>
    public static FabricType Burlap  { get { if (__burlap  == null) { __burlap  = GetValue<FabricType>("Burlap"); } return __burlap;  } }
    public static FabricType Cotton  { get { if (__cotton  == null) { __cotton  = GetValue<FabricType>("Cotton"); } return __cotton;  } }
    public static FabricType Lace    { get { if (__lace    == null) { __lace    = GetValue<FabricType>("Lace");   } return __lace;    } }
    public static FabricType Linen   { get { if (__linen   == null) { __linen   = GetValue<FabricType>("Linen"); } return __linen;   } }
    public static FabricType Sequin  { get { if (__sequin  == null) { __sequin  = GetValue<FabricType>("Sequin"); } return __sequin;  } }
    public static FabricType Silk    { get { if (__silk    == null) { __silk    = GetValue<FabricType>("Silk");   } return __silk;    } }
    public static FabricType Velvet  { get { if (__velvet  == null) { __velvet  = GetValue<FabricType>("Velvet"); } return __velvet;  } }
    public static FabricType Wool    { get { if (__wool    == null) { __wool    = GetValue<FabricType>("Wool");   } return __wool;    } }
    
    /// <summary>
    /// Unlike Fabric's name term, no "/Name" suffix is added; for example, Silk gives
    /// "FabricType/Silk".
    /// </summary>
    public         string    termName => "FabricType/" + name;
    [SerializeField] private string    prettyName;
    public         string    PrettyNameUnlocalizedEnglishDefault
    {
        get
        {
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
            // Uses the same prettyName-or-name fallback as PrettyNameUnlocalizedEnglishDefault.
            return LocalizedContent.Get("Content", termName, string.IsNullOrEmpty(prettyName) ? name : prettyName);
        }
    }
}
