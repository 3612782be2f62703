/*
 * Runs the store scene: unlocked fabrics become a row of bolts, and unlocked accessories are
 * placed on alternating large and small holders, both in a horizontal carousel that a scrollbar
 * drives. Items come from PlayerProgress.Current, pass the current filter data, are instantiated
 * at index-times-width positions and get a ShopInteractable plus, if they are still new, a pip.
 * Each frame, Update raycasts the pointer to set hover state and the info panel, then eases the
 * active row toward the scrollbar position and selects on click. The mode, the selected and
 * highlighted items and the bolt and holder lists are shared by every path, and any scroll, filter
 * or mode change first deselects. Switching mode plays a flip animation and defers the clear and
 * rebuild by half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Ease = PrimeTween.Ease;
using Random = UnityEngine.Random;

/// <summary>
/// Scene-wide singleton that owns both carousels, their filters and the single current selection.
/// </summary>
public class Shop : SingletonBehaviour<Shop>
{
	/// <summary>
	/// Chooses which list, filter data, parent transform and scroll width the rest of the class
	/// uses.
	/// </summary>
	public enum Mode
	{
		Fabric,
		Accessories,
	}

	[Header("Filter UI")]
	public FilterPopup filterPopup;
	public Button filterButton;

	[SerializeField] private Camera shopItemPreviewCamera;

	[SerializeField] private ShopBolt boltPrefab;
	[SerializeField] private ShopSpool spoolPrefab;
	[SerializeField] private Transform fabricParent;
	[SerializeField] private Scrollbar shopScrollbar;
	/// <summary>
	/// Spacing between neighbouring bolts; a fabric row's total width is bolt count times this.
	/// </summary>
	[SerializeField] private float boltWidth;
	/// <summary>
	/// Width of the visible window, used in both modes: the scrollbar thumb size is this over the
	/// total width, and the scroll range is total width minus this.
	/// </summary>
	[SerializeField] private float boltDisplayWidth = 1.25f;

	[Header("Accessories")]
	[SerializeField] private AccessoryShopHolder accessoryHolderLargePrefab;
	[SerializeField] private AccessoryShopHolder accessoryHolderSmallPrefab;
	[SerializeField] private Transform accessoryParent;
	[SerializeField] private float holderWidthLarge;
	[SerializeField] private float holderWidthSmall;
	/// <summary>
	/// Non-path accessories whose largest bounds axis is at least this go on large holders.
	/// </summary>
	[SerializeField] private float largeSizeThreshold = 0.1f;
	/// <summary>
	/// Any shown accessory larger than this on its largest axis is scaled down uniformly to this
	/// size.
	/// </summary>
	[SerializeField] private float maxAccessorySize = 0.15f;
	[SerializeField] private float maxSmallAccessorySize = 0.15f;
	[SerializeField] private Transform accessoryPreviewPosition;

	[Header("Shop Animations")]
	[SerializeField] private Animation flipAnimation;
	[SerializeField] private AnimationClip toAccessories;
	[SerializeField] private AnimationClip toFabrics;
	[SerializeField] private Rigidbody2D chandelier;
	[SerializeField] private float chandelierForce = 5f;
	[SerializeField] private ParticleSystem dust;
	[SerializeField] private SpriteRenderer selectBlocker;
	[SerializeField] private Animator shopkeeper;
	[SerializeField] private RectTransform arrows;
	public RectTransform accessoriesTabButton;
	public RectTransform fabricsTabButton;

	/// <summary>
	/// Rebuilt by PopulateFabrics in sorted, filtered order, so a list position matches the bolt's
	/// x slot.
	/// </summary>
	private List<ShopBolt> _allBolts = new List<ShopBolt>();
	private List<AccessoryShopHolder> _allHolders = new List<AccessoryShopHolder>();

	/// <summary>
	/// Holds the PlayerProgress list itself, while accessories are copied into a new list.
	/// </summary>
	private List<Fabric> _availableFabrics;
	private List<AccessoryDefinition> _availableAccessories;
	private FabricFilterData _currentFilters = FabricFilterData.Default;
	private AccessoryFilterData _currentAccessoryFilters = AccessoryFilterData.Default;

	public Mode mode;
	public ShopItemInfo itemInfo;

	private ShopInteractable _highlighted;
	private ShopInteractable _selected;
	/// <summary>
	/// Sum of holder widths from the last PopulateAccessories; Update uses it for the accessory
	/// scroll range.
	/// </summary>
	private float _accessoryTotalWidth;
	private float _lastKnockupTime;
	/// <summary>
	/// SmoothDamp velocity shared by both carousels, since only one moves at a time.
	/// </summary>
	private float carouselVelocity;

	[SerializeField] private ShopNewItemPips newItemPips;
	/// <summary>
	/// Pip targets added during the current population; cleared on every rebuild and when an item
	/// is marked seen.
	/// </summary>
	private List<ShopPipTarget> highlightedNewItems = new List<ShopPipTarget>();
	[SerializeField] private Vector2 boltOffset;
	[SerializeField] private Vector2 accessoryOffsetSmall;
	[SerializeField] private Vector2 accessoryOffsetLarge;

	[SerializeField] private Image filterActivePip;

	protected override void Awake()
	{
		base.Awake();

		// Subscribed in Awake so the handler is in place before any scene change is announced.
		GameManager.Instance.OnSceneChange += OnSceneChange;
	}

	private void Start()
	{
		filterPopup.OnFiltersApplied += OnFiltersApplied;
		filterPopup.OnAccessoryFiltersApplied += OnAccessoryFiltersApplied;
		shopScrollbar.onValueChanged.AddListener(OnScrollbarChanged);

		// Builds the fabric row once at startup; accessories are only copied here and laid out
		// later.
		PopulateData();
	}

	private void OnSceneChange(GameManager.Scene newScene)
	{
		// Entering the store listens for sidebar fabric clicks, re-copies unlocked accessories and
		// rebuilds; leaving stops listening.
		if (newScene == GameManager.Scene.Store)
		{
			SidebarInventory.Instance.OnFabricClick += OnInventoryItemDisplayPointerClick;

			_availableAccessories = new List<AccessoryDefinition>(PlayerProgress.Current.unlockedAccessories);

			ResetStoreDisplay();
		}
		else
		{
			SidebarInventory.Instance.OnFabricClick -= OnInventoryItemDisplayPointerClick;
		}

		// The preview camera renders only while the store scene is active.
		shopItemPreviewCamera.enabled = newScene == GameManager.Scene.Store;
	}

	private void ResetStoreDisplay()
	{
		// References are dropped without calling Deselect, because the rebuild below destroys the
		// old objects.
		_selected = null;
		_highlighted = null;

		itemInfo.gameObject.SetActive(false);
		HighlightAllNewItems(true);

		if (mode == Mode.Fabric)
		{
			PopulateFabrics();
			// Arrows snap to the tab here, with no tween, unlike in SetMode.
			arrows.anchoredPosition = arrows.anchoredPosition.WithY(fabricsTabButton.anchoredPosition.y);
			// Update filter active pip
			filterActivePip.enabled = _currentFilters.ActiveFilterCount > 0;
		}
		else
		{
			PopulateAccessories();
			arrows.anchoredPosition = arrows.anchoredPosition.WithY(accessoriesTabButton.anchoredPosition.y);
			// Update filter active pip
			filterActivePip.enabled = _currentAccessoryFilters.ActiveFilterCount > 0;
		}
	}

	public void RefreshInventory()
	{
		SidebarInventory.Instance.RefreshFabrics();
		SidebarInventory.Instance.RefreshAccessories();
		SidebarInventory.Instance.RefreshPatternEmptyStatus();
	}

	private void OnInventoryItemDisplayPointerClick(InventoryItem item)
	{
		// Only fabric clicks in fabric mode act; the first bolt holding the same Fabric is
		// scrolled to and then selected.
		if (mode != Mode.Fabric || item.FabricPiece == null)
		{
			return;
		}

		foreach (var bolt in _allBolts)
		{
			if (bolt.Fabric == item.FabricPiece.fabric)
			{
				var interactable = bolt.GetComponent<ShopInteractable>();
				// Scroll position is sibling index over bolt count, e.g. the 5th of 10 bolts gives
				// 0.4; setting it raises OnScrollbarChanged, which deselects.
				shopScrollbar.value = (float)bolt.transform.GetSiblingIndex() / _allBolts.Count;

				// Same target formula as Update, so the tween ends where the SmoothDamp settles:
				// 10 bolts of width 0.5 with a 1.25 window give a range of 3.75 and, at 0.4, a
				// target x of -1.5.
				var totalWidth = _allBolts.Count * boltWidth;
				var scrollRange = Mathf.Max(0f, totalWidth - boltDisplayWidth);
				var targetX = -(shopScrollbar.value * scrollRange);
				var distance = Mathf.Abs(fabricParent.localPosition.x - targetX);

				// Duration is 0.05 s per unit of distance, clamped to 0.05–0.4 s; selection waits
				// for the tween to finish so the bolt is in place.
				Tween.LocalPositionX(fabricParent,
						targetX,
						duration: Mathf.Clamp(0.05f * distance, 0.05f, 0.4f),
						ease: Ease.InOutExpo)
					.OnComplete(() => Select(interactable));
				return;
			}
		}
	}

	private void ClearBolts()
	{
		foreach (var bolt in _allBolts)
		{
			// Destroys each bolt's GameObject before the list is emptied, so no destroyed entries
			// stay in _allBolts.
			bolt.gameObject.SmartDestroy();
		}

		_allBolts.Clear();
	}

	private void ClearHolders()
	{
		foreach (var holder in _allHolders)
		{
			holder.gameObject.SmartDestroy();
		}

		_allHolders.Clear();
	}

	private void PopulateAccessories()
	{
		ClearHolders();

		// Pips from the previous layout are dropped before new items attach theirs.
		highlightedNewItems.Clear();
		newItemPips.DetachAllPips();

		var largeAccessories = new List<AccessoryDefinition>();
		var smallAccessories = new List<AccessoryDefinition>();

		// Sorted by name, so each holder fills in alphabetical order.
		foreach (var accessory in _availableAccessories.OrderBy(a => a.name))
		{
			if (!MatchesFilters(accessory))
			{
				continue;
			}

			// Path accessories are split by bead type, not by bounds: tassels go large, others
			// small.
			if (accessory.prefab is AccessoryItemPath)
			{
				// Tassels go on large holders
				if (accessory.beadAccessoryType == AccessoryType.Tassel)
				{
					largeAccessories.Add(accessory);
				}
				else
				{
					smallAccessories.Add(accessory);
				}
			}
			else
			{
				// Measures the prefab's bounds; its largest axis decides the holder size.
				var bounds = accessory.prefab.gameObject.GetBounds();
				var size = Mathf.Max(bounds.size.x, bounds.size.y, bounds.size.z);
				if (size >= largeSizeThreshold)
				{
					largeAccessories.Add(accessory);
				}
				else
				{
					smallAccessories.Add(accessory);
				}
			}
		}

		var x = 0f;
		var largeIndex = 0;
		var smallIndex = 0;

		// Process both lists in parallel, creating a holder for each type when needed
		while (largeIndex < largeAccessories.Count || smallIndex < smallAccessories.Count)
		{
			// Large holder for large accessories
			if (largeIndex < largeAccessories.Count)
			{
				x = FillOneHolder(largeAccessories, ref largeIndex, accessoryHolderLargePrefab, holderWidthLarge, x, clampSize: true);
			}

			// Small holder for small accessories
			if (smallIndex < smallAccessories.Count)
			{
				x = FillOneHolder(smallAccessories, ref smallIndex, accessoryHolderSmallPrefab, holderWidthSmall, x, clampSize: true);
			}
		}

		_accessoryTotalWidth = x;
		// With no accessories x is 0, the division gives positive infinity and Clamp01 makes the
		// thumb full size.
		shopScrollbar.size = Mathf.Clamp01(boltDisplayWidth / _accessoryTotalWidth);
		shopScrollbar.value = 0f;
	}

	public void HighlightNewFabric(ShopBolt bolt)
	{
		// The ShopPipTarget component links the item to its pip so MarkItemSeen can find and
		// detach it later.
		var pipTarget = bolt.gameObject.AddComponent<ShopPipTarget>();
		pipTarget.Initialize(newItemPips.AttachPip(bolt.HighlightPosition, boltOffset));

		highlightedNewItems.Add(pipTarget);
	}

	public void HighlightNewAccessory(GameObject item, Transform slot, bool isSmall)
	{
		var pipTarget = item.AddComponent<ShopPipTarget>();
		// isSmall picks which offset places the pip relative to the slot.
		var offset = isSmall ? accessoryOffsetSmall : accessoryOffsetLarge;
		pipTarget.Initialize(newItemPips.AttachPip(slot, offset));

		highlightedNewItems.Add(pipTarget);
	}

	public void UnhighlightNewItem(ShopPipTarget pipTarget)
	{
		// Detaches the pip only; the ShopPipTarget component stays on the item.
		newItemPips.DetachPip(pipTarget.Pip);
	}

	/// <summary>
	/// Creates one holder at x and fills its slots in order, advancing the caller's index through
	/// ref so the next holder starts at the next accessory; returns x plus the holder width as the
	/// next holder's x.
	/// </summary>
	private float FillOneHolder(List<AccessoryDefinition> accessories, ref int index, AccessoryShopHolder holderPrefab, float width, float x, bool clampSize)
	{
		var holder = Instantiate(holderPrefab, accessoryParent);
		holder.transform.localPosition = new Vector3(x, 0e0f);
		_allHolders.Add(holder);

		for (var i = 0; i < holder.slots.Length && index < accessories.Count; i++)
		{
			var slot = holder.slots[i];
			var accessory = accessories[index];

			// Slots are activated one by one, so slots beyond the last accessory keep their prefab
			// state.
			slot.gameObject.SetActive(true);

			// Path accessories are built inside a spool that manages its own rotation and receives
			// its new-item pip with the small offset.
			if (accessory.prefab is AccessoryItemPath pathPrefab)
			{
				var spoolSlot = Instantiate(spoolPrefab, slot);
				var accessoryItemPath = Instantiate(pathPrefab, spoolSlot.transform);
				accessoryItemPath.Init(accessory);

				var interactable = spoolSlot.gameObject.AddComponent<ShopInteractable>();
				interactable.Initialize(accessory);
				interactable.ManagesOwnRotation = true;

				spoolSlot.Initialize(accessoryItemPath, interactable);

				if (PlayerProgress.Current.newAccessories.Contains(accessory))
				{
					HighlightNewAccessory(spoolSlot.gameObject, slot, true);
				}
			}
			else
			{
				// Regular accessories are shown in preview form, then measured in the scene to be
				// sized and centred.
				var newAcc = Instantiate(accessory.prefab, slot);
				newAcc.Init(accessory);
				newAcc.ShopPreview();
				var newBounds = newAcc.gameObject.GetBounds();
				var maxSize = Mathf.Max(newBounds.size.x, newBounds.size.y, newBounds.size.z);
				// E.g. a largest axis of 0.3 with a 0.15 limit gives scale 0.5; bounds are
				// measured again so the centring below uses the scaled size.
				if (clampSize && maxSize > maxAccessorySize)
				{
					var scale = maxAccessorySize / maxSize;
					newAcc.transform.localScale *= scale;
					newBounds = newAcc.gameObject.GetBounds();
				}

				var targetPosition = slot.position;
				// Moves the object by the gap between its bounds centre and the slot, so its
				// visual centre sits on the slot even with an off-centre pivot.
				newAcc.transform.position += targetPosition - newBounds.center;

				if (PlayerProgress.Current.newAccessories.Contains(accessory))
				{
					// Holders with more than 10 slots use the small pip offset.
					HighlightNewAccessory(newAcc.gameObject, slot, holder.slots.Length > 10);
				}

				newAcc.gameObject.AddComponent<ShopInteractable>().Initialize(accessory);
			}

			index++;
		}

		return x + width;
	}

	public void PopulateData()
	{
		PopulateFabrics();
		_availableAccessories = new List<AccessoryDefinition>(PlayerProgress.Current.unlockedAccessories);
	}

	private void PopulateFabrics()
	{
		// The filter value affects the order below and the check inside the loop.
		_availableFabrics = PlayerProgress.Current.unlockedFabrics;

		highlightedNewItems.Clear();
		newItemPips.DetachAllPips();

		ClearBolts();

		var index = 0;
		// Order: most filter tags matched, then highest total weight of those tags, then lowest
		// cost, then name; with no tag filter the first two keys tie, leaving cost then name.
		foreach (var piece in _availableFabrics
					 .OrderByDescending(a => a.tagWeights.Count(t => _currentFilters.tags.Contains(t.tag)))
					 .ThenByDescending(a => a.tagWeights.Where(t => _currentFilters.tags.Contains(t.tag)).Sum(t => t.weight))
					 .ThenBy(a => a.cost)
					 .ThenBy(a => a.PrettyName))
		{
			if (!MatchesFilters(piece))
			{
				continue;
			}

			var bolt = Instantiate(boltPrefab, fabricParent);
			// index counts only the kept bolts, so filtered-out fabrics leave no gaps.
			bolt.transform.localPosition = new Vector3(index * boltWidth, 0e0f);

			var interactable = bolt.gameObject.AddComponent<ShopInteractable>();
			interactable.Initialize(piece, bolt.pivot);
			bolt.Initialize(piece, interactable);
			_allBolts.Add(bolt);
			index++;

			if (PlayerProgress.Current.newFabrics.Contains(piece))
			{
				HighlightNewFabric(bolt);
			}
		}

		var totalWidth = _allBolts.Count * boltWidth;
		// With no bolts the division gives infinity and Clamp01 makes the thumb full size;
		// resetting the value to 0 also deselects through the listener.
		shopScrollbar.size = Mathf.Clamp01(boltDisplayWidth / totalWidth);
		shopScrollbar.value = 0f;
		// Snaps the row back to the start rather than letting Update ease it there.
		fabricParent.localPosition = fabricParent.localPosition.WithX(0f);

		itemInfo.gameObject.SetActive(false);
		SidebarInventory.Instance.RefreshFabrics();
	}

	private void OnScrollbarChanged(float value)
	{
		// Any scroll cancels the current selection.
		DeselectCurrent();
	}

	#region Filtering

	/// <summary>
	/// Toggles the popup; options are built from every available item, not just the filtered ones,
	/// and only tags with positive weight are offered.
	/// </summary>
	public void ShowFilterPopup()
	{
		if (filterPopup.IsShowing)
		{
			filterPopup.Hide();
			return;
		}

		if (mode == Mode.Fabric)
		{
			var fabricTypes = new HashSet<FabricType>();
			var colors = new HashSet<ColorType>();
			var tags = new HashSet<ItemTag>();

			foreach (var fabric in _availableFabrics)
			{
				fabricTypes.Add(fabric.fabricType);

				foreach (var color in fabric.colors)
				{
					colors.Add(color);
				}

				if (fabric.tagWeights != null)
				{
					foreach (var tw in fabric.tagWeights)
					{
						if (tw.weight > 0)
						{
							tags.Add(tw.tag);
						}
					}
				}
			}

			filterPopup.Initialize(fabricTypes, colors, tags, _currentFilters);
		}
		else
		{
			// Accessory mode
			var accessoryTypes = new HashSet<AccessoryType>();
			var tags = new HashSet<ItemTag>();

			foreach (var accessory in _availableAccessories)
			{
				accessoryTypes.Add(accessory.accessoryType);

				if (accessory.tagWeights != null)
				{
					foreach (var tw in accessory.tagWeights)
					{
						if (tw.weight > 0)
						{
							tags.Add(tw.tag);
						}
					}
				}
			}

			filterPopup.Initialize(accessoryTypes, tags, _currentAccessoryFilters);
		}

		filterPopup.Show();
	}

	private void OnFiltersApplied(FabricFilterData filters)
	{
		// Runs before PopulateFabrics destroys the bolts, so Deselect is called on a live object.
		DeselectCurrent();
		itemInfo.gameObject.SetActive(false);

		_currentFilters = filters;
		PopulateFabrics();

		for (int i = 0; i < _allBolts.Count; i++)
		{
			var bolt = _allBolts[i];
			// Delay grows 0.066 s per bolt and is clamped to 1; only the first 20 bolts animate,
			// and bolts 16–19 reach the clamp (16 × 0.066 = 1.056), so they get no sound.
			var delay = Mathf.Clamp01(i * 0.066f);

			if (i < 20)
			{
				// The end value is read before the next statement moves the bolt, so it is the
				// laid-out x; the bolt waits at the window's right edge until its delay ends.
				Tween.LocalPositionX(bolt.transform,
						boltDisplayWidth + i * boltWidth + 0.1f,
						bolt.transform.localPosition.x,
						duration: 0.4f,
						ease: Ease.OutCubic,
						startDelay: delay
					);

				bolt.transform.localPosition = bolt.transform
					.localPosition.WithX(boltDisplayWidth + 0.1f);

				if (delay < 1f)
				{
					var sfx = SoundController.Instance.boltStop.Play(bolt.transform);
					if (sfx)
					{
						// The sound starts 0.02 s ahead of the bolt's own delay.
						sfx.SetDelay(delay - 0.02f);
					}
				}
			}
		}

		// Cancels any pending chandelier push.
		StopAllCoroutines();

		// Update filter active pip
		filterActivePip.enabled = filters.ActiveFilterCount > 0;
	}

	/// <summary>
	/// Handler for filter changes in accessory mode
	/// </summary>
	private void OnAccessoryFiltersApplied(AccessoryFilterData filters)
	{
		DeselectCurrent();
		itemInfo.gameObject.SetActive(false);

		_currentAccessoryFilters = filters;
		PopulateAccessories();

		for (var i = 0; i < _allHolders.Count; i++)
		{
			var holder = _allHolders[i];
			var delay = i * 0.066f;

			Tween.LocalPositionX(holder.transform,
					boltDisplayWidth + holder.transform.localPosition.x + 0.1f,
					holder.transform.localPosition.x,
					duration: 0.4f,
					ease: Ease.OutCubic,
					startDelay: delay
				);

			holder.transform.localPosition = holder.transform
				.localPosition.WithX(boltDisplayWidth + 0.1f);
		}

		// Update filter active pip
		filterActivePip.enabled = filters.ActiveFilterCount > 0;
	}

	private void ResetFilters()
	{
		if (mode == Mode.Fabric)
		{
			_currentFilters = FabricFilterData.Default;
			PopulateFabrics();
			filterActivePip.enabled = _currentFilters.ActiveFilterCount > 0;
		}
		else
		{
			_currentAccessoryFilters = AccessoryFilterData.Default;
			PopulateAccessories();
			filterActivePip.enabled = _currentAccessoryFilters.ActiveFilterCount > 0;
		}
	}

	/// <summary>
	/// Categories are combined with AND, values inside a category with OR; a null or empty category
	/// filters nothing.
	/// </summary>
	private bool MatchesFilters(Fabric fabric)
	{
		// Filter by fabric type
		if (_currentFilters.fabricTypes != null && _currentFilters.fabricTypes.Count > 0)
		{
			if (!_currentFilters.fabricTypes.Contains(fabric.fabricType))
			{
				return false;
			}
		}

		// Filter by color
		if (_currentFilters.colors != null && _currentFilters.colors.Count > 0)
		{
			var hasMatchingColor = false;
			foreach (var color in fabric.colors)
			{
				if (_currentFilters.colors.Contains(color))
				{
					hasMatchingColor = true;
					break;
				}
			}

			if (!hasMatchingColor)
			{
				return false;
			}
		}

		// Filter by tags
		if (_currentFilters.tags != null && _currentFilters.tags.Count > 0)
		{
			// Fabric tags are checked through HasAnyTag, while accessories below count only tags
			// with positive weight.
			if (!fabric.HasAnyTag(_currentFilters.tags))
			{
				return false;
			}
		}

		return true;
	}

	private bool MatchesFilters(AccessoryDefinition accessory)
	{
		// Filter by accessory type
		if (_currentAccessoryFilters.accessoryTypes != null && _currentAccessoryFilters.accessoryTypes.Count > 0)
		{
			if (!_currentAccessoryFilters.accessoryTypes.Contains(accessory.accessoryType))
			{
				return false;
			}
		}

		// Filter by tags
		if (_currentAccessoryFilters.tags != null && _currentAccessoryFilters.tags.Count > 0)
		{
			// With a tag filter active, an accessory without tag weights never matches.
			if (accessory.tagWeights == null)
			{
				return false;
			}

			var hasMatchingTag = false;
			foreach (var tw in accessory.tagWeights)
			{
				if (tw.weight > 0 && _currentAccessoryFilters.tags.Contains(tw.tag))
				{
					hasMatchingTag = true;
					break;
				}
			}

			if (!hasMatchingTag)
			{
				return false;
			}
		}

		return true;
	}

	#endregion

	public void SetModeAccessories() => SetMode(Mode.Accessories);

	public void SetModeFabric() => SetMode(Mode.Fabric);

	public void SetMode(Mode mode)
	{
		// Choosing the current mode does nothing, so the flip and rebuild don't replay.
		if (mode == this.mode)
		{
			return;
		}

		DeselectCurrent();
		itemInfo.gameObject.SetActive(false);

		this.mode = mode;

		if (mode == Mode.Fabric)
		{
			// The old row is cleared and the new one built 0.5 s later, during the flip animation;
			// PopulateFabrics clears the bolts itself.
			Invoke(nameof(ClearHolders), 0.5f);
			Invoke(nameof(PopulateFabrics), 0.5f);

			SidebarInventory.Instance.SetTab(SidebarInventory.Tab.Fabric);
			flipAnimation.Play(toFabrics.name);

			// Stops the previous arrow tween so quick switches don't stack elastic moves.
			Tween.StopAll(arrows);
			Tween.UIAnchoredPositionY(arrows, fabricsTabButton.anchoredPosition.y, 1.3f, Ease.OutElastic);

			// Restarting the routine means only the latest switch pushes the chandelier.
			StopAllCoroutines();
			DelayedChandelierForce();

			// Update filter active pip
			filterActivePip.enabled = _currentFilters.ActiveFilterCount > 0;
		}
		else
		{
			Invoke(nameof(ClearBolts), 0.5f);
			Invoke(nameof(PopulateAccessories), 0.5f);

			SidebarInventory.Instance.SetTab(SidebarInventory.Tab.Accessory);
			flipAnimation.Play(toAccessories.name);

			Tween.StopAll(arrows);
			Tween.UIAnchoredPositionY(arrows, accessoriesTabButton.anchoredPosition.y, 1.3f, Ease.OutElastic);

			StopAllCoroutines();
			DelayedChandelierForce();

			// Update filter active pip
			filterActivePip.enabled = _currentAccessoryFilters.ActiveFilterCount > 0;
		}

		// Pips go at once; the deferred populate attaches those of the new mode.
		newItemPips.DetachAllPips();
		SoundController.Instance.shopFlipSound.Play();
	}

	private void Update()
	{
		if (GameManager.Instance.CurrentScene != GameManager.Scene.Store)
		{
			return;
		}

		// Over UI, hover is cleared and the rest of the frame is skipped, including carousel
		// easing and clicks.
		if (InputReader.PointerOverUI)
		{
			ClearHighlight();
			return;
		}

		var mouseRay = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);

		ShopInteractable interactable = null;
		if (Physics.Raycast(mouseRay, out var hit))
		{
			// The first hit collider's parent chain supplies the interactable, so child colliders
			// of an item count.
			interactable = hit.collider.GetComponentInParent<ShopInteractable>();
		}

		if (interactable != _highlighted)
		{
			ClearHighlight();

			// The selected item is never highlighted, and hovering changes the info panel only
			// while nothing is selected.
			if (interactable != null && interactable != _selected)
			{
				_highlighted = interactable;
				_highlighted.Highlighted = true;
				if (mode == Mode.Fabric)
				{
					SoundController.Instance.boltHighlight.Play();
				}

				if (_selected == null)
				{
					PopulateItemInfo(interactable);
				}
			}
		}

		if (_selected == null)
		{
			if (InputReader.MouseWheelDelta.y != 0)
			{
				// One wheel notch moves 10% of the thumb size, e.g. 0.025 with a 0.25 thumb;
				// scrolling is blocked while something is selected.
				shopScrollbar.value = Mathf.Clamp01(shopScrollbar.value - InputReader.MouseWheelDelta.y * 0.1f * shopScrollbar.size);
			}

			// The blocker fades out quickly (rate 15) with no selection and darkens more slowly to
			// 0.9 (rate 5) while something is selected.
			var col = selectBlocker.color.a;
			col = Mathf.Lerp(col, 0f, Time.deltaTime * 15f);
			selectBlocker.color = selectBlocker.color.WithAlpha(col);
		}
		else
		{
			var col = selectBlocker.color.a;
			col = Mathf.Lerp(col, 0.9f, Time.deltaTime * 5f);
			selectBlocker.color = selectBlocker.color.WithAlpha(col);
		}

		if (mode == Mode.Fabric)
		{
			var totalWidth = _allBolts.Count * boltWidth;
			var scrollRange = Mathf.Max(0f, totalWidth - boltDisplayWidth);
			var pos = fabricParent.localPosition;
			// The row eases over about 0.1 s toward -(value × scroll range).
			pos.x = Mathf.SmoothDamp(pos.x, -(shopScrollbar.value * scrollRange), ref carouselVelocity, 0.1f);
			fabricParent.localPosition = pos;
		}
		else
		{
			var scrollRange = Mathf.Max(0f, _accessoryTotalWidth - boltDisplayWidth);
			var pos = accessoryParent.localPosition;
			pos.x = Mathf.SmoothDamp(pos.x, -(shopScrollbar.value * scrollRange), ref carouselVelocity, 0.1f);
			accessoryParent.localPosition = pos;
		}

		// Clicking the selected item routes to Select, which toggles it off.
		if (Input.GetMouseButtonDown(0) && interactable != null)
		{
			Select(interactable);
		}
	}

	private void PopulateItemInfo(ShopInteractable interactable)
	{
		if (interactable.Fabric != null)
		{
			itemInfo.Populate(interactable.Fabric);
		}
		else if (interactable.Accessory != null)
		{
			itemInfo.Populate(interactable.Accessory);
		}
		else
		{
			// Items with neither a fabric nor an accessory leave the panel unchanged and are not
			// marked seen.
			return;
		}

		MarkItemSeen(interactable);
	}

	private void MarkItemSeen(ShopInteractable interactable)
	{
		// Only an item that was still new loses its pip; the ShopPipTarget lookup relies on it
		// having been added when the item was marked new.
		var removed = interactable.Fabric != null
			? PlayerProgress.Current.newFabrics.Remove(interactable.Fabric)
			: PlayerProgress.Current.newAccessories.Remove(interactable.Accessory);

		if (!removed)
		{
			return;
		}

		var pipTarget = interactable.GetComponent<ShopPipTarget>();
		UnhighlightNewItem(pipTarget);
		highlightedNewItems.Remove(pipTarget);
	}

	private void ClearHighlight()
	{
		if (_highlighted == null)
		{
			return;
		}

		_highlighted.Highlighted = false;
		// Also hides any hover label shown for that object.
		GameManager.Instance.hoverLabel.HideLabel(_highlighted.gameObject);
		_highlighted = null;
	}

	public void HighlightAllNewItems(bool highlight)
	{
		newItemPips.SetPipsVisible(highlight);
	}

	private void Select(ShopInteractable interactable)
	{
		// Selecting the current item again deselects it.
		if (_selected == interactable)
		{
			DeselectCurrent();
			return;
		}

		DeselectCurrent();
		HighlightAllNewItems(false);

		_selected = interactable;

		if (interactable.GetComponent<ShopBolt>() is {} fabric)
		{
			// Passes the row's local x at the middle of the visible window, plus 0.425; e.g. row x
			// -1.5 with a 1.25 window gives 1.5 + 0.625 + 0.425 = 2.55.
			var realEstateSize = -fabricParent.localPosition.x + boltDisplayWidth / 2f;
			fabric.Select(realEstateSize + 0.425f);
			PopulateItemInfo(interactable);
		}
		else
		{
			// Accessories and spools move to the shared preview point.
			var position = accessoryPreviewPosition.position;

			if (interactable.GetComponent<ShopSpool>() is { } spool)
			{
				spool.Select(position);
				PopulateItemInfo(interactable);
			}
			else
			{
				interactable.Select(position);
				PopulateItemInfo(interactable);
			}
		}
	}

	public void DeselectCurrent()
	{
		if (_selected == null)
		{
			return;
		}

		// The same component checks as in Select decide which Deselect to call.
		if (_selected.GetComponent<ShopBolt>() is { } fabric)
		{
			fabric.Deselect();
		}
		else if (_selected.GetComponent<ShopSpool>() is { } spool)
		{
			spool.Deselect();
		}
		else
		{
			_selected.Deselect();
		}

		_selected = null;

		// After deselecting, the panel falls back to the hovered item, or hides if none.
		if (_highlighted != null)
		{
			PopulateItemInfo(_highlighted);
		}
		else
		{
			itemInfo.gameObject.SetActive(false);
		}

		HighlightAllNewItems(true);
	}

	private void DelayedChandelierForce()
	{
		StartCoroutine(ChandelierForceRoutine());
	}

	public void PlayShopkeeperWriting()
	{
	}

	/// <summary>
	/// Waits about 0.83 s in total, pushes the chandelier left at its centre, then plays the dust.
	/// </summary>
	private IEnumerator ChandelierForceRoutine()
	{
		yield return new WaitForSeconds(0.75f);
		yield return new WaitForSeconds(0.08333f);
		chandelier.AddForceAtPosition(chandelierForce * Vector2.left, chandelier.position);
		dust.Play();
	}
}
