/*
 * Defines character assets. Static properties resolve named characters through
 * ScriptableEnum.GetValue on first read and cache them in protected static fields, and the full
 * list is cached from ScriptableEnum.GetValues. Each instance holds inspector-set data for the
 * character: measurements, a silhouette mesh, portraits and sprites, a music clip, a gift quest
 * and per-level pattern unlocks. GetPatternsUnlockedAtLevel maps a one-based level onto the
 * levelUnlocks list. PrettyName builds its localized text from termName, using the asset name as
 * the English default when prettyName is empty.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Character Definition", menuName = "Scriptable Enum/Character Definition")]
public class CharacterDefinition : ScriptableEnum
{
    protected static CharacterDefinition[] __allCharacterDefinitions;
    public static new CharacterDefinition[] AllCharacterDefinitions
    {
        get
        {
            // Only a non-null result is stored, so if GetValues returns null the lookup runs again
            // on the next read.
            if (__allCharacterDefinitions == null)
            {
                __allCharacterDefinitions = ScriptableEnum.GetValues<CharacterDefinition>();
            }
            return __allCharacterDefinitions;
        }
    }
    /// <summary>
    /// Every named character below repeats this shape. The string literal alone selects the value,
    /// so changing it changes which character the property returns.
    /// </summary>
    protected static CharacterDefinition __adora;
    public static CharacterDefinition Adora
    {
        get
        {
            if (__adora == null)
            {
                __adora = ScriptableEnum.GetValue<CharacterDefinition>("Adora");
            }
            return __adora;
        }
    }
    protected static CharacterDefinition __alice;
    public static CharacterDefinition Alice
    {
        get
        {
            if (__alice == null)
            {
                __alice = ScriptableEnum.GetValue<CharacterDefinition>("Alice");
            }
            return __alice;
        }
    }
    protected static CharacterDefinition __blank;
    public static CharacterDefinition Blank
    {
        get
        {
            if (__blank == null)
            {
                __blank = ScriptableEnum.GetValue<CharacterDefinition>("Blank");
            }
            return __blank;
        }
    }
    protected static CharacterDefinition __dorothy;
    public static CharacterDefinition Dorothy
    {
        get
        {
            if (__dorothy == null)
            {
                __dorothy = ScriptableEnum.GetValue<CharacterDefinition>("Dorothy");
            }
            return __dorothy;
        }
    }
    protected static CharacterDefinition __edith;
    public static CharacterDefinition Edith
    {
        get
        {
            if (__edith == null)
            {
                __edith = ScriptableEnum.GetValue<CharacterDefinition>("Edith");
            }
            return __edith;
        }
    }
    protected static CharacterDefinition __fiona;
    public static CharacterDefinition Fiona
    {
        get
        {
            if (__fiona == null)
            {
                __fiona = ScriptableEnum.GetValue<CharacterDefinition>("Fiona");
            }
            return __fiona;
        }
    }
    protected static CharacterDefinition __marie;
    public static CharacterDefinition Marie
    {
        get
        {
            if (__marie == null)
            {
                __marie = ScriptableEnum.GetValue<CharacterDefinition>("Marie");
            }
            return __marie;
        }
    }
    protected static CharacterDefinition __priya;
    public static CharacterDefinition Priya
    {
        get
        {
            if (__priya == null)
            {
                __priya = ScriptableEnum.GetValue<CharacterDefinition>("Priya");
            }
            return __priya;
        }
    }
    protected static CharacterDefinition __prudence;
    public static CharacterDefinition Prudence
    {
        get
        {
            if (__prudence == null)
            {
                __prudence = ScriptableEnum.GetValue<CharacterDefinition>("Prudence");
            }
            return __prudence;
        }
    }
    protected static CharacterDefinition __rose;
    public static CharacterDefinition Rose
    {
        get
        {
            if (__rose == null)
            {
                __rose = ScriptableEnum.GetValue<CharacterDefinition>("Rose");
            }
            return __rose;
        }
    }
    protected static CharacterDefinition __vivian;
    public static CharacterDefinition Vivian
    {
        get
        {
            if (__vivian == null)
            {
                __vivian = ScriptableEnum.GetValue<CharacterDefinition>("Vivian");
            }
            return __vivian;
        }
    }

    [SerializeField]
    private string prettyName;
    public string termName => "Character/" + name;
    /// <summary>
    /// Returns prettyName as stored, even when null or empty. The PrettyName getter, by contrast,
    /// substitutes name in that case.
    /// </summary>
    public string PrettyNameUnlocalizedEnglishDefault => prettyName;

    public Measurements measurements;

    public Mesh silhouette;

    public Sprite sprite;

    public Sprite happySprite;

    public Sprite sadSprite;

    public Sprite[] specialPortraits;

    public AudioClip musicTheme;

    public QuestDefinition giftQuest;

    public Vector2 rolodexPortraitPosition;
    /// <summary>
    /// New instances start with a scale of 1. popupPortraitScale has no initializer and so starts
    /// at 0.
    /// </summary>
    public float rolodexPortraitScale = 1.0f;
    public Vector2 popupPortraitPosition;
    public float popupPortraitScale;
    public Sprite postcardSprite;

    /// <summary>
    /// Indexed by level minus one. The list starts empty, and while it is empty every level yields
    /// no patterns.
    /// </summary>
    public List<CharacterLevelUnlocks> levelUnlocks = new List<CharacterLevelUnlocks>();

    public IReadOnlyList<GarmentComponent> GetPatternsUnlockedAtLevel(int level)
    {
        int index = level - 1; // level 1 = index 0
        // Levels below 1 and levels past the end leave here. With three entries, level 3 reads
        // index 2, while level 4 gives index 3, which is not less than 3, so an empty array is
        // returned.
        if (index < 0 || index >= levelUnlocks.Count) return Array.Empty<GarmentComponent>();
        // A slot left null in the list is treated the same as a missing level.
        if (levelUnlocks[index] == null) return Array.Empty<GarmentComponent>();
        return levelUnlocks[index].patterns;
    }

    public string PrettyName
    {
        // Passes prettyName as the English default when it has text, and otherwise the asset name;
        // an asset named Rose with no prettyName passes Rose.
        get => LocalizedContent.Get("Content", termName, string.IsNullOrEmpty(prettyName) ? name : prettyName);
        // Writes the backing field directly. Assigning null or an empty string makes the getter
        // fall back to name again, and termName does not change.
        set => prettyName = value;
    }
}
