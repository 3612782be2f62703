/*
 * Declares control hint values as static properties. Each is fetched on first read through
 * ScriptableEnum.GetValue with a fixed string and kept in a protected static field, and the full
 * set comes from ScriptableEnum.GetValues. An instance pairs an action text with an array of
 * HintBinding entries set in the inspector. On each read, the localized action text comes from
 * passing termName, which is built from the instance name, and the stored actionText to
 * LocalizedContent.Get.
 */
using System;
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Control Hint", menuName = "Scriptable Enum/Control Hint")]
public class ControlHint : ScriptableEnum
{
    /// <summary>
    /// Shared cache for AllControlHints; it is null until a read returns a non-null array.
    /// </summary>
    protected static ControlHint[] __allControlHints;
    public static new ControlHint[] AllControlHints
    {
        get
        {
            // While the cached value is null, the lookup runs again on every read, so a null
            // result is never kept.
            if (__allControlHints == null)
            {
                __allControlHints = ScriptableEnum.GetValues<ControlHint>();
            }
            // All callers receive this one array, so changing an element through it affects every
            // other user.
            return __allControlHints;
        }
    }
    /// <summary>
    /// Every value below uses the same lazy pattern. The literal passed to GetValue, not the
    /// property name, decides which value is fetched.
    /// </summary>
    protected static ControlHint __addPoint;
    public static ControlHint AddPoint
    {
        get
        {
            if (__addPoint == null)
            {
                __addPoint = ScriptableEnum.GetValue<ControlHint>("AddPoint");
            }
            return __addPoint;
        }
    }
    protected static ControlHint __changeSpeedSew;
    public static ControlHint ChangeSpeedSew
    {
        get
        {
            if (__changeSpeedSew == null)
            {
                __changeSpeedSew = ScriptableEnum.GetValue<ControlHint>("ChangeSpeedSew");
            }
            return __changeSpeedSew;
        }
    }
    protected static ControlHint __finishPath;
    public static ControlHint FinishPath
    {
        get
        {
            if (__finishPath == null)
            {
                __finishPath = ScriptableEnum.GetValue<ControlHint>("FinishPath");
            }
            return __finishPath;
        }
    }
    protected static ControlHint __finishPlacement;
    public static ControlHint FinishPlacement
    {
        get
        {
            if (__finishPlacement == null)
            {
                __finishPlacement = ScriptableEnum.GetValue<ControlHint>("FinishPlacement");
            }
            return __finishPlacement;
        }
    }
    protected static ControlHint __multiPlace;
    public static ControlHint MultiPlace
    {
        get
        {
            if (__multiPlace == null)
            {
                __multiPlace = ScriptableEnum.GetValue<ControlHint>("MultiPlace");
            }
            return __multiPlace;
        }
    }
    protected static ControlHint __panCamera;
    public static ControlHint PanCamera
    {
        get
        {
            if (__panCamera == null)
            {
                __panCamera = ScriptableEnum.GetValue<ControlHint>("PanCamera");
            }
            return __panCamera;
        }
    }
    protected static ControlHint __place;
    public static ControlHint Place
    {
        get
        {
            if (__place == null)
            {
                __place = ScriptableEnum.GetValue<ControlHint>("Place");
            }
            return __place;
        }
    }
    protected static ControlHint __removeItem;
    public static ControlHint RemoveItem
    {
        get
        {
            if (__removeItem == null)
            {
                __removeItem = ScriptableEnum.GetValue<ControlHint>("RemoveItem");
            }
            return __removeItem;
        }
    }
    protected static ControlHint __reset;
    public static ControlHint Reset
    {
        get
        {
            if (__reset == null)
            {
                __reset = ScriptableEnum.GetValue<ControlHint>("Reset");
            }
            return __reset;
        }
    }
    protected static ControlHint __rotate;
    public static ControlHint Rotate
    {
        get
        {
            if (__rotate == null)
            {
                __rotate = ScriptableEnum.GetValue<ControlHint>("Rotate");
            }
            return __rotate;
        }
    }
    protected static ControlHint __rotateSew;
    public static ControlHint RotateSew
    {
        get
        {
            if (__rotateSew == null)
            {
                __rotateSew = ScriptableEnum.GetValue<ControlHint>("RotateSew");
            }
            return __rotateSew;
        }
    }
    protected static ControlHint __select;
    public static ControlHint Select
    {
        get
        {
            if (__select == null)
            {
                __select = ScriptableEnum.GetValue<ControlHint>("Select");
            }
            return __select;
        }
    }
    protected static ControlHint __sendToInventory;
    public static ControlHint SendToInventory
    {
        get
        {
            if (__sendToInventory == null)
            {
                __sendToInventory = ScriptableEnum.GetValue<ControlHint>("SendToInventory");
            }
            return __sendToInventory;
        }
    }
    protected static ControlHint __sew;
    public static ControlHint Sew
    {
        get
        {
            if (__sew == null)
            {
                __sew = ScriptableEnum.GetValue<ControlHint>("Sew");
            }
            return __sew;
        }
    }
    protected static ControlHint __zoom;
    public static ControlHint Zoom
    {
        get
        {
            if (__zoom == null)
            {
                __zoom = ScriptableEnum.GetValue<ControlHint>("Zoom");
            }
            return __zoom;
        }
    }
    protected static ControlHint __zoomOutOrbit;
    public static ControlHint ZoomOutOrbit
    {
        get
        {
            if (__zoomOutOrbit == null)
            {
                __zoomOutOrbit = ScriptableEnum.GetValue<ControlHint>("ZoomOutOrbit");
            }
            return __zoomOutOrbit;
        }
    }

    /// <summary>
    /// Serialized private text, read both directly and as the English default passed to
    /// localization.
    /// </summary>
    [SerializeField]
    private string actionText;
    /// <summary>
    /// This class never writes to the binding array; its contents come from serialized data.
    /// </summary>
    [SerializeField]
    private HintBinding[] bindings;
    /// <summary>
    /// Returns the serialized array itself, not a copy, so callers share the same instance and can
    /// change it.
    /// </summary>
    public HintBinding[] Bindings => bindings;
    /// <summary>
    /// Key such as ControlHint/Sew for an instance named Sew.
    /// </summary>
    public string termName => "ControlHint/" + name;
    /// <summary>
    /// Returns actionText as stored with no fallback, so an empty actionText stays empty here.
    /// </summary>
    public string ActionTextUnlocalizedEnglishDefault => actionText;
    /// <summary>
    /// Unlike the accessory and character names, nothing replaces an empty actionText with name;
    /// the raw field is passed through as the default.
    /// </summary>
    public string ActionText => LocalizedContent.Get("Content", termName, actionText);
}
