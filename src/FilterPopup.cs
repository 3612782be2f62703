/*
 * Shows a pop-up panel of filter toggle buttons in one of three modes, picked by which Initialize
 * overload runs: fabric types, colors and tags; accessory types and tags; or tags only. Initialize
 * builds one toggle per available value under an "All" toggle, then colors each toggle from the
 * pending filter data. Each click edits that pending data in place and repaints every toggle, and
 * an empty selection means "All". Apply passes the pending data to the callback for the current
 * mode and hides the panel. Reset swaps in default data and then applies it.
 */
using System;
using System.Collections.Generic;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class FilterPopup : MonoBehaviour
{
    [SerializeField] private RectTransform panel;
    [SerializeField] private Image blocker;
    [SerializeField] private CanvasGroup canvasGroup;

    [SerializeField] private Transform fabricTypeSection;
    [SerializeField] private Transform colorSection;
    [SerializeField] private Transform colorHolder;
    [SerializeField] private Transform tagSection;
    [SerializeField] private FilterToggleButton togglePrefab;

    [SerializeField] private Button applyButton;
    [SerializeField] private Button resetButton;

    /// <summary>
    /// Set at the start of Show and Hide, so it turns false while the fade-out is still running.
    /// </summary>
    public bool IsShowing { get; private set; }

    /// <summary>
    /// Set only by the Initialize overloads; it picks which pending data, visible sections, toggle
    /// builders and callback are used.
    /// </summary>
    private Mode _mode;
    /// <summary>
    /// Fabric and Accessory mode keep the value passed to Initialize, and toggle clicks edit its
    /// sets directly; Tags mode uses its own copy of the caller's set.
    /// </summary>
    private FabricFilterData _pendingFilters;
    private AccessoryFilterData _pendingAccessoryFilters;
    private HashSet<ItemTag> _pendingTags;

    /// <summary>
    /// In Accessory mode this list holds the accessory-type toggles, shown in the same section.
    /// Each list keeps its "All" toggle at index 0, which the sync methods rely on.
    /// </summary>
    private List<FilterToggleButton> _fabricTypeToggles = new();
    private List<FilterToggleButton> _colorToggles = new();
    private List<FilterToggleButton> _tagToggles = new();

    /// <summary>
    /// Sends tag edits to the tag set of the current mode, so SelectAllTags and ToggleTag serve all
    /// three modes.
    /// </summary>
    private HashSet<ItemTag> PendingTags
    {
        get
        {
            return _mode switch
            {
                Mode.Fabric => _pendingFilters.tags,
                Mode.Accessory => _pendingAccessoryFilters.tags,
                _ => _pendingTags,
            };
        }
    }

    public Action<FabricFilterData> OnFiltersApplied;
    public Action<AccessoryFilterData> OnAccessoryFiltersApplied;
    public Action<HashSet<ItemTag>> OnTagFiltersApplied;

    private HashSet<FabricType> _availableFabricTypes;
    private HashSet<AccessoryType> _availableAccessoryTypes;
    private HashSet<ColorType> _availableColors;
    private HashSet<ItemTag> _availableTags;

    /// <summary>
    /// The prefab is only a template, so it is hidden here; each copy is shown again by
    /// FilterToggleButton.Initialize. A click on the blocker behind the panel closes it.
    /// </summary>
    private void Awake()
    {
        if (togglePrefab != null)
        {
            togglePrefab.gameObject.SetActive(false);
        }

        if (blocker != null)
        {
            blocker.GetComponent<Button>()?.onClick.AddListener(Hide);
        }
    }

    public void Initialize(HashSet<FabricType> availableFabricTypes, HashSet<ColorType> availableColors, HashSet<ItemTag> availableTags, FabricFilterData currentFilters)
    {
        _mode = Mode.Fabric;
        _availableFabricTypes = availableFabricTypes;
        _availableColors = availableColors;
        _availableTags = availableTags;
        // Pending data must be set before the toggles are built and synced, because the sync reads
        // it.
        _pendingFilters = currentFilters;

        fabricTypeSection.gameObject.SetActive(true);
        colorSection.gameObject.SetActive(true);
        colorHolder.gameObject.SetActive(true);

        // Toggles are built before SyncUIToFilters, since the sync walks the toggle lists.
        PopulateFilterSections();
        SyncUIToFilters();
    }

    public void Initialize(HashSet<AccessoryType> availableAccessoryTypes, HashSet<ItemTag> availableTags, AccessoryFilterData currentFilters)
    {
        _mode = Mode.Accessory;
        _availableAccessoryTypes = availableAccessoryTypes;
        _availableTags = availableTags;
        _pendingAccessoryFilters = currentFilters;

        fabricTypeSection.gameObject.SetActive(true);
        colorSection.gameObject.SetActive(false);
        colorHolder.gameObject.SetActive(false);

        PopulateFilterSections();
        SyncUIToFilters();
    }

    public void Initialize(HashSet<ItemTag> availableTags, HashSet<ItemTag> currentTags)
    {
        _mode = Mode.Tags;
        _availableTags = availableTags;
        // The copy keeps toggle clicks off the caller's set until Apply hands the copy over.
        _pendingTags = new HashSet<ItemTag>(currentTags);

        fabricTypeSection.gameObject.SetActive(false);
        colorSection.gameObject.SetActive(false);
        colorHolder.gameObject.SetActive(false);

        PopulateFilterSections();
        SyncUIToFilters();
    }

    /// <summary>
    /// Rebuilds the sections for the current mode and destroys toggles left from an earlier mode in
    /// sections that are now hidden.
    /// </summary>
    private void PopulateFilterSections()
    {
        if (_mode == Mode.Fabric)
        {
            CreateFabricTypeToggles();
            CreateColorToggles();
        }
        else if (_mode == Mode.Accessory)
        {
            CreateAccessoryTypeToggles();
            ClearToggles(_colorToggles);
        }
        else
        {
            ClearToggles(_fabricTypeToggles);
            ClearToggles(_colorToggles);
        }

        CreateTagToggles();
    }

    private void CreateFabricTypeToggles()
    {
        ClearToggles(_fabricTypeToggles);

        // Add "All" toggle (index 0) - represents "all selected" (filter list is empty)
        var allToggle = CreateToggle(fabricTypeSection, LocalizedContent.Format(UiTemplates.FilterAll), _fabricTypeToggles);
        allToggle.Button.onClick.AddListener(SelectAllFabricTypes);

        // Add fabric type toggles
        foreach (var fabricType in FabricType.AllFabricTypes)
        {
            // Types missing from the available set get no toggle; toggle order follows
            // AllFabricTypes, not the set.
            if (!_availableFabricTypes.Contains(fabricType))
            {
                continue;
            }
            var toggle = CreateToggle(fabricTypeSection, fabricType.PrettyName, _fabricTypeToggles, fabricType: fabricType);
            toggle.Button.onClick.AddListener(() => ToggleFabricType(fabricType));
        }
    }

    private void CreateAccessoryTypeToggles()
    {
        ClearToggles(_fabricTypeToggles);

        var allToggle = CreateToggle(fabricTypeSection, LocalizedContent.Format(UiTemplates.FilterAll), _fabricTypeToggles);
        allToggle.Button.onClick.AddListener(SelectAllAccessoryTypes);

        foreach (var at in AccessoryType.AllAccessoryTypes)
        {
            if (!_availableAccessoryTypes.Contains(at))
            {
                continue;
            }
            var toggle = CreateToggle(fabricTypeSection, at.PrettyName, _fabricTypeToggles, accessoryType: at);
            toggle.Button.onClick.AddListener(() => ToggleAccessoryType(at));
        }
    }

    private void CreateColorToggles()
    {
        ClearToggles(_colorToggles);

        var allToggle = CreateToggle(colorSection, LocalizedContent.Format(UiTemplates.FilterAll), _colorToggles);
        allToggle.Button.onClick.AddListener(SelectAllColors);

        foreach (ColorType color in Enum.GetValues(typeof(ColorType)))
        {
            if (!_availableColors.Contains(color))
            {
                continue;
            }
            // The color toggle stores the enum value, which SyncFabricUI reads back through
            // toggle.Color.
            var toggle = CreateToggle(colorSection, LocalizedContent.ToLocalized(color), _colorToggles, color: color);
            var capturedColor = color;
            toggle.Button.onClick.AddListener(() => ToggleColor(capturedColor));
        }
    }

    private void CreateTagToggles()
    {
        ClearToggles(_tagToggles);

        var allToggle = CreateToggle(tagSection, LocalizedContent.Format(UiTemplates.FilterAll), _tagToggles);
        allToggle.Button.onClick.AddListener(SelectAllTags);

        foreach (var tag in ItemTag.AllItemTags)
        {
            if (!_availableTags.Contains(tag))
            {
                continue;
            }
            var toggle = CreateToggle(tagSection, tag.PrettyName, _tagToggles, tag: tag);
            toggle.Button.onClick.AddListener(() => ToggleTag(tag));
        }
    }

    /// <summary>
    /// Clones the prefab under the given section, sets its label and its one payload value, and
    /// adds it to the list; the "All" toggle passes no payload.
    /// </summary>
    private FilterToggleButton CreateToggle(Transform parent, string displayName, List<FilterToggleButton> list, FabricType fabricType = null, ColorType? color = null, ItemTag tag = null, AccessoryType accessoryType = null)
    {
        var toggle = Instantiate(togglePrefab, parent);
        toggle.Initialize(displayName, fabricType, color, tag, accessoryType);
        list.Add(toggle);
        return toggle;
    }

    /// <summary>
    /// Destroys every toggle's GameObject and then empties the list, so a rebuild starts with "All"
    /// at index 0 again.
    /// </summary>
    private void ClearToggles(List<FilterToggleButton> toggles)
    {
        foreach (var toggle in toggles)
        {
            toggle.gameObject.SmartDestroy();
        }
        toggles.Clear();
    }

    /// <summary>
    /// A full repaint runs after every change, so the toggles always show the pending data.
    /// </summary>
    private void SyncUIToFilters()
    {
        if (_mode == Mode.Fabric)
        {
            SyncFabricUI();
        }
        else if (_mode == Mode.Accessory)
        {
            SyncAccessoryUI();
        }
        else
        {
            SyncTagsUI();
        }
    }

    private void SyncFabricUI()
    {
        // Check if filters are "all selected" (empty filter lists)
        bool hasFabricRestriction = _pendingFilters.fabricTypes != null && _pendingFilters.fabricTypes.Count > 0;
        bool hasColorRestriction = _pendingFilters.colors != null && _pendingFilters.colors.Count > 0;
        bool hasTagRestriction = _pendingFilters.tags != null && _pendingFilters.tags.Count > 0;

        // Fabric toggles: "All" is selected when no restriction, otherwise check specific selections
        for (int i = 0; i < _fabricTypeToggles.Count; i++)
        {
            var toggle = _fabricTypeToggles[i];
            // Example: pending fabricTypes {Silk} with Silk and Wool available gives "All" off,
            // Silk on, Wool off; an empty or null list gives only "All" on.
            if (i == 0)
            {
                toggle.SetSelected(!hasFabricRestriction);
            }
            else
            {
                toggle.SetSelected(hasFabricRestriction && _pendingFilters.fabricTypes.Contains(toggle.FabricType));
            }
        }

        // Color toggles
        for (int i = 0; i < _colorToggles.Count; i++)
        {
            var toggle = _colorToggles[i];
            if (i == 0)
            {
                toggle.SetSelected(!hasColorRestriction);
            }
            else
            {
                // Only the "All" toggle has no color value, so the HasValue check matters only for
                // a null color.
                toggle.SetSelected(hasColorRestriction && toggle.Color.HasValue && _pendingFilters.colors.Contains(toggle.Color.Value));
            }
        }

        // Tag toggles
        for (int i = 0; i < _tagToggles.Count; i++)
        {
            var toggle = _tagToggles[i];
            if (i == 0)
            {
                toggle.SetSelected(!hasTagRestriction);
            }
            else
            {
                toggle.SetSelected(hasTagRestriction && _pendingFilters.tags.Contains(toggle.Tag));
            }
        }
    }

    private void SyncAccessoryUI()
    {
        bool hasAccessoryRestriction = _pendingAccessoryFilters.accessoryTypes != null && _pendingAccessoryFilters.accessoryTypes.Count > 0;
        bool hasTagRestriction = _pendingAccessoryFilters.tags != null && _pendingAccessoryFilters.tags.Count > 0;

        for (int i = 0; i < _fabricTypeToggles.Count; i++)
        {
            var toggle = _fabricTypeToggles[i];
            if (i == 0)
            {
                toggle.SetSelected(!hasAccessoryRestriction);
            }
            else
            {
                toggle.SetSelected(hasAccessoryRestriction && _pendingAccessoryFilters.accessoryTypes.Contains(toggle.AccessoryType));
            }
        }

        for (int i = 0; i < _tagToggles.Count; i++)
        {
            var toggle = _tagToggles[i];
            if (i == 0)
            {
                toggle.SetSelected(!hasTagRestriction);
            }
            else
            {
                toggle.SetSelected(hasTagRestriction && _pendingAccessoryFilters.tags.Contains(toggle.Tag));
            }
        }
    }

    private void SyncTagsUI()
    {
        // Check if tags is empty (all selected)
        bool hasTagRestriction = _pendingTags.Count > 0;

        for (int i = 0; i < _tagToggles.Count; i++)
        {
            var toggle = _tagToggles[i];
            if (i == 0)
            {
                toggle.SetSelected(!hasTagRestriction);
            }
            else
            {
                toggle.SetSelected(hasTagRestriction && _pendingTags.Contains(toggle.Tag));
            }
        }
    }

    /// <summary>
    /// An empty list means no restriction, so clearing it selects "All" and deselects every
    /// specific type.
    /// </summary>
    private void SelectAllFabricTypes()
    {
        _pendingFilters.fabricTypes.Clear();
        SyncUIToFilters();
    }

    private void SelectAllAccessoryTypes()
    {
        _pendingAccessoryFilters.accessoryTypes.Clear();
        SyncUIToFilters();
    }

    private void SelectAllColors()
    {
        _pendingFilters.colors.Clear();
        SyncUIToFilters();
    }

    private void SelectAllTags()
    {
        PendingTags.Clear();
        SyncUIToFilters();
    }

    private void ToggleFabricType(FabricType ft)
    {
        // Example: with {Silk}, clicking Silk leaves an empty list, so "All" lights up again;
        // clicking Wool gives {Silk, Wool}.
        if (_pendingFilters.fabricTypes.Contains(ft))
            _pendingFilters.fabricTypes.Remove(ft);
        else
            _pendingFilters.fabricTypes.Add(ft);
        SyncUIToFilters();
    }

    private void ToggleAccessoryType(AccessoryType at)
    {
        if (_pendingAccessoryFilters.accessoryTypes.Contains(at))
            _pendingAccessoryFilters.accessoryTypes.Remove(at);
        else
            _pendingAccessoryFilters.accessoryTypes.Add(at);
        SyncUIToFilters();
    }

    private void ToggleColor(ColorType color)
    {
        if (_pendingFilters.colors.Contains(color))
            _pendingFilters.colors.Remove(color);
        else
            _pendingFilters.colors.Add(color);
        SyncUIToFilters();
    }

    private void ToggleTag(ItemTag tag)
    {
        // Add returns false when the tag is already present, and the tag is then removed, so one
        // click flips its membership.
        if (!PendingTags.Add(tag))
        {
            PendingTags.Remove(tag);
        }
        SyncUIToFilters();
    }

    public void Show()
    {
        // Stops any running scale or fade tween on the panel and group, such as a Hide in
        // progress, before starting again from 0.8 scale and zero alpha.
        Tween.StopAll(panel);
        Tween.StopAll(canvasGroup);

        gameObject.SetActive(true);
        panel.localScale = Vector3.one * 0.8f;
        Tween.Scale(panel, Vector3.one, 0.2f, Ease.OutCubic);

        canvasGroup.alpha = 0f;
        Tween.Alpha(canvasGroup, 1f, 0.2f);
        IsShowing = true;
    }

    public void Hide()
    {
        Tween.StopAll(panel);
        Tween.StopAll(canvasGroup);

        // The object is deactivated only when the 0.15 s fade ends, so the panel can shrink and
        // fade out first.
        Tween.Scale(panel, Vector3.one * 0.8f, 0.15f, Ease.InCubic);
        Tween.Alpha(canvasGroup, 0f, 0.15f)
            .OnComplete(() => gameObject.SetActive(false));
        IsShowing = false;
    }

    public void Apply()
    {
        switch (_mode)
        {
            // Callbacks get the pending data itself, and a null callback is skipped.
            case Mode.Fabric: OnFiltersApplied?.Invoke(_pendingFilters); break;
            case Mode.Accessory: OnAccessoryFiltersApplied?.Invoke(_pendingAccessoryFilters); break;
            case Mode.Tags: OnTagFiltersApplied?.Invoke(_pendingTags); break;
        }
        Hide();
    }

    /// <summary>
    /// Resetting applies at once: the defaults are synced to the toggles, passed to the callback,
    /// and the panel hides.
    /// </summary>
    public void Reset()
    {
        switch (_mode)
        {
            case Mode.Fabric: _pendingFilters = FabricFilterData.Default; break;
            case Mode.Accessory: _pendingAccessoryFilters = AccessoryFilterData.Default; break;
            case Mode.Tags: _pendingTags = new HashSet<ItemTag>(); break;
        }
        SyncUIToFilters();
        Apply();
    }

    private enum Mode { Fabric, Accessory, Tags }
}
