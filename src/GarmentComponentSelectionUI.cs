/*
 * Lists the unlocked garment components of one type as buttons and shows a bar for every item tag.
 * The list is narrowed by an optional compatibility predicate and by a tag set chosen in the
 * filter popup. The bars are built once in Awake and kept in `_tagBars`, which `ClearTags` and
 * `ShowTagsForComponent` refresh in place as buttons are hovered. `InitializeFor` opens the panel:
 * it stores the type and predicate, fades in the blocker, rebuilds the buttons and reorders the
 * bars. Applying filters in the popup replaces the tag set and rebuilds the list, and clicking a
 * button hands its component to `Sketchbook`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GarmentComponentSelectionUI : MonoBehaviour
{
    [SerializeField]
    private RectTransform scrollView;

    [SerializeField]
    private Image blocker;
    
    [SerializeField]
    private Transform additiveTagParent;

    [SerializeField]
    private ShopTag tagPrefab;
    
    [SerializeField]
    private FilterPopup filterPopup;

    [SerializeField]
    private Button filterButton;

    [SerializeField]
    private Transform tagBarParent;

    [SerializeField]
    private TagBar tagBarPrefab;

    /// <summary>
    /// Empty means no tag filtering; on apply it is replaced by the set the popup passes, not
    /// merged.
    /// </summary>
    private HashSet<ItemTag> _tagFilter = new HashSet<ItemTag>();

    /// <summary>
    /// Holds one bar per `ItemTag`, and the bar methods index it with every tag as a key.
    /// </summary>
    private Dictionary<ItemTag, TagBar> _tagBars = new Dictionary<ItemTag, TagBar>();

    public GarmentComponentUIButton buttonPrefab;
    public Transform buttonParent;
    public Scrollbar scrollbar;
    private GarmentComponent.Type _currentType;
    /// <summary>
    /// When null, every component passes.
    /// </summary>
    private Func<GarmentComponent, bool> _compatibilityFilter;

    private void Awake()
    {
        filterButton.onClick.AddListener(ShowFilterPopup);
        filterPopup.OnTagFiltersApplied += OnTagFiltersApplied;

        // The bars must exist before `InitializeFor` reorders them, so they are built here once.
        InitializeTagBars();
    }

    public void InitializeFor(GarmentComponent.Type type, Func<GarmentComponent, bool> filter = null)
    {
        gameObject.SetActive(true);
        _currentType = type;
        _compatibilityFilter = filter;
        // Alpha is reset to 0 first so each opening fades from clear to 0.85 over 0.25 seconds.
        blocker.color = blocker.color.WithAlpha(0);
        Tween.Alpha(blocker, 0.85f, 0.25f);
        Populate();
        ReorderTagBars();
        scrollbar.value = 1;
    }

    private void InitializeTagBars()
    {
        tagBarParent.DestroyChildren();
        var itemTags = ItemTag.AllItemTags;
        
        for (int i = 0; i < itemTags.Length; i++)
        {
            var t = itemTags[i];
            
            var tagBar = Instantiate(tagBarPrefab, tagBarParent);
            
            tagBar.gameObject.name = $"TagBar ({t.PrettyName})";
            
            // The index passed is the tag's position in `AllItemTags`, not the display order set
            // later by `ReorderTagBars`.
            tagBar.Init(t, i, 0, 100);
            
            _tagBars[t] = tagBar;
        }
    }

    /// <summary>
    /// Orders the tag bars so the quest tags come first, each group alphabetically
    /// </summary>
    private void ReorderTagBars()
    {
        // This is a deferred query, so it is sorted again on each of the two loops below.
        var alphabetical = ItemTag.AllItemTags.OrderBy(x => x.PrettyName);
        var questTags = PlayerProgress.Current.CurrentQuestDefinition.GetQuestTags();

        // Reorder active quest tags bars
        foreach (var itemTag in alphabetical)
        {
            if (questTags.Contains(itemTag))
            {
                // Moving each tag to the end in alphabetical order leaves the quest tags in that
                // order. The second loop then pushes all other tags after them. Example: quest
                // tags {B, D} and others {A, C} end as B, D, A, C.
                _tagBars[itemTag].transform.SetAsLastSibling();
            }
        }

        // Then, reorder other tags bars
        foreach (var itemTag in alphabetical)
        {
            if (!questTags.Contains(itemTag))
            {
                _tagBars[itemTag].transform.SetAsLastSibling();
            }
        }
    }

    /// <summary>
    /// Returns a new list on each call, and any type not listed falls back to the collar
    /// definitions.
    /// </summary>
    private List<GarmentComponent> ComponentsForCurrentType()
    {
        switch (_currentType)
        {
            case GarmentComponent.Type.Bodice: return new List<GarmentComponent>(BodiceDefinition.AllBodiceDefinitions);
            case GarmentComponent.Type.Skirt: return new List<GarmentComponent>(SkirtDefinition.AllSkirtDefinitions);
            case GarmentComponent.Type.Sleeve: return new List<GarmentComponent>(SleeveDefinition.AllSleeveDefinitions);
            case GarmentComponent.Type.Collar:
            default:
                return new List<GarmentComponent>(CollarDefinition.AllCollarDefinitions);
        }
    }

    private void Populate()
    {
        // Destroy previous
        foreach (var oldButton in buttonParent.GetChildren())
        {
            oldButton.gameObject.SmartDestroy();
        }

        // Resets the bars to their no-hover state, because the hovered button is among those being
        // destroyed.
        ClearTags();

        // Components are sorted by how many filtered tags have a positive weight, then by the
        // summed weight of filtered tags of any sign, then by name. Example: with filter {A, B}, a
        // component with A 2 and B 1 (count 2) comes before one with A 5 (count 1). With an empty
        // filter both keys are 0, so the order is by name alone.
        foreach (var gc in ComponentsForCurrentType()
                     .OrderByDescending(
                         a => a.additiveTags.Count(t => _tagFilter.Contains(t.tag) && t.weight > 0))
                     .ThenByDescending(a => a.additiveTags.Where(t => _tagFilter.Contains(t.tag)).Sum(t => t.weight))
                     .ThenBy(a => a.PrettyName))
        {
            if (!PlayerProgress.Current.unlockedPatterns.Contains(gc))
            {
                continue;
            }

            if (_compatibilityFilter != null && !_compatibilityFilter(gc))
            {
                continue;
            }
            
            if (!MatchesTagFilter(gc))
            {
                continue;
            }
            
            var button = Instantiate(buttonPrefab, buttonParent);
            button.Initialize(gc);
            // Reads `button.garmentComponent` when clicked rather than capturing `gc`.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                Sketchbook.Instance.SelectGarmentComponent(button.garmentComponent);
            });
            button.OnHoverEnter += ShowTagsForComponent;
            button.OnHoverExit += ClearTags;

            // The empty collar and sleeve options are moved to the front, ahead of the sorted
            // order.
            if(gc == CollarDefinition.NoCollar || gc == SleeveDefinition.NoSleeves)
                button.transform.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// A component passes if it has a positive weight for at least one selected tag. Zero or
    /// negative weights never count.
    /// </summary>
    private bool MatchesTagFilter(GarmentComponent gc)
    {
        if (_tagFilter.Count == 0)
        {
            return true;
        }
        
        foreach (var tw in _tagFilter)
        {
            if (gc.additiveTags.Contains(it => it.tag == tw && it.weight > 0))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Toggles the popup. The tags offered come from the same unlocked, compatible components as
    /// `Populate`, but the current tag filter is ignored, so tags hidden by it can still be chosen.
    /// </summary>
    private void ShowFilterPopup()
    {
        if (filterPopup.IsShowing)
        {
            filterPopup.Hide();
            return;
        }

        var availableTags = new HashSet<ItemTag>();

        foreach (var gc in ComponentsForCurrentType())
        {
            if (!PlayerProgress.Current.unlockedPatterns.Contains(gc))
            {
                continue;
            }
            
            if (_compatibilityFilter != null && !_compatibilityFilter(gc))
            {
                continue;
            }

            foreach (var t in gc.additiveTags)
            {
                if (t.weight > 0)
                {
                    availableTags.Add(t.tag);
                }
            }
        }

        // The current filter is passed so the popup can show what is already selected.
        filterPopup.Initialize(availableTags, _tagFilter);
        filterPopup.Show();
    }

    private void OnTagFiltersApplied(HashSet<ItemTag> tags)
    {
        _tagFilter = tags;
        Populate();
    }

    private void Update()
    {
        // Wheel scrolling pauses while the popup is open.
        if (filterPopup.IsShowing)
        {
            return;
        }
        
        // One wheel unit moves the scrollbar by 0.1 of its range, clamped to 0..1. Example: 0.95
        // with a delta of 1 becomes 1.
        scrollbar.value = Mathf.Clamp01(scrollbar.value + (InputReader.MouseWheelDelta.y * 0.1f));
    }
    
    public void Hide()
    {
        if (filterPopup.IsShowing)
        {
            filterPopup.Hide();
        }
        
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Zeroes every bar's values. With no quest tags the requirement is -1 and the flags are true
    /// and false. Otherwise the requirement comes from the quest and both flags say whether the
    /// bar's tag is a quest tag. The positive colour is also reset to true.
    /// </summary>
    private void ClearTags()
    {
        var qts = PlayerProgress.Current.CurrentQuestDefinition.GetQuestTags();
        foreach (var bar in _tagBars)
        {
            var isQuestTag = qts.Contains(qt => qt == bar.Key);
            
            if (qts.Count == 0)
            {
                bar.Value.UpdateValue(0, 0, 0, -1, true, false);
            }
            else
            {
                var min = PlayerProgress.Current.CurrentQuestDefinition
                    .GetQuestTagRequirement(bar.Key);

                bar.Value.UpdateValue(0, 0, 0, min, isQuestTag, isQuestTag);
            }

            bar.Value.isGarmentPositiveColour = true;
        }
    }

    /// <summary>
    /// Starts from the cleared state, then for each bar finds the first `additiveTags` entry with
    /// that bar's tag. If found, its weight replaces the 0 passed to `UpdateValue`, with the same
    /// requirement and flags that `ClearTags` uses.
    /// </summary>
    public void ShowTagsForComponent(GarmentComponent gc)
    {
        ClearTags();

        var qts = PlayerProgress.Current.CurrentQuestDefinition.GetQuestTags();
        var at = PlayerProgress.Current.CurrentQuestDefinition.GetAvoidQuestTags();
        foreach (var bar in _tagBars)
        {
            var isQuestTag = qts.Contains(qt => qt == bar.Key);

            var index = -1;
            // After the loop this holds the last entry inspected even when nothing matched, so it
            // is reassigned below only when a match exists.
            TagWeight weight = null;
            for (int i = 0; i < gc.additiveTags.Count; i++)
            {
                weight = gc.additiveTags[i];
                if (weight.tag == bar.Key)
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                weight = gc.additiveTags[index];
                // The avoid list is checked first, so a tag on both lists is judged as an avoid
                // tag. For avoid tags a weight of zero or less keeps the positive colour; for
                // quest tags zero or more does. Other tags keep the true set by `ClearTags`.
                if (at.Contains(weight.tag))
                {
                    bar.Value.isGarmentPositiveColour = weight.weight <= 0;
                }
                else if (qts.Contains(weight.tag))
                {
                    bar.Value.isGarmentPositiveColour = weight.weight >= 0;
                }
            }
            
            if (qts.Count == 0)
            {
                if (index >= 0)
                {
                    bar.Value.UpdateValue(gc.additiveTags[index].weight, 0, 0, -1, true, false);
                }
                else
                {
                    bar.Value.UpdateValue(0, 0, 0, -1, true, false);
                }
            }
            else
            {
                if (index >= 0)
                {
                    var min = PlayerProgress.Current.CurrentQuestDefinition
                        .GetQuestTagRequirement(bar.Key);

                    bar.Value.UpdateValue(gc.additiveTags[index].weight, 0, 0, min, isQuestTag, isQuestTag);

                    continue;
                }
                
                var min2 = PlayerProgress.Current.CurrentQuestDefinition
                                .GetQuestTagRequirement(bar.Key);
                
                bar.Value.UpdateValue(0, 0, 0, min2, isQuestTag, isQuestTag);
            }
        }
    }

    /// <summary>
    /// Adds a label under `additiveTagParent` showing the tag name and its weight rounded by
    /// `RoundToInt`, where .5 goes to the even number, so 2.5 shows as 2. It then scales the label
    /// from 0 to 1 over 0.15 seconds.
    /// </summary>
    private ShopTag CreateTag(TagWeight tagWeight, int count)
    {
        var tag = Instantiate(tagPrefab, additiveTagParent);
        tag.text.text = LocalizedContent.Format(UiTemplates.TagWeight, tagWeight.tag.PrettyName, Mathf.RoundToInt(tagWeight.weight));
        tag.gameObject.SetActive(true);

        tag.transform.localScale = Vector3.zero;
        Tween.Scale(tag.transform, 0, 1, 0.15f, Ease.OutCubic);
        return tag;
    }
}
