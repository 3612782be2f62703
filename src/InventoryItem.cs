/*
 * Drives one list row that shows either an accessory (sprite and optional count) or a fabric piece
 * (fabric texture and its length), with alternating background colours by row parity. Pointer
 * events are forwarded through the public Action fields. Hovering tweens the title from a
 * collapsed width out to its full preferred width, and leaving tweens it back, each first stopping
 * the opposite tween so the two don't fight. Favouriting shows a star, widens the label's left
 * padding and shrinks the collapsed width. Highlight plays a brief expanding, fading flash.
 */
using System;
using Febucci.UI;
using Febucci.UI.Core;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour,
	IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField] private TextMeshProUGUI titleText;
	[SerializeField] private TextMeshProUGUI countText;
	[SerializeField] private RawImage icon;
	[SerializeField] private Image image;
	[SerializeField] private Image background;
	[SerializeField] private Color evenColour;
	[SerializeField] private Color oddColour;
	[SerializeField] private SketchbookFabric sketchbookFabricPrefab;

	[SerializeField] private HorizontalLayoutGroup labelLayoutGroup;
	[SerializeField] private GameObject highlightStar;
	[SerializeField] private float collapsedLength = 150f;
	[SerializeField] private Image highlightFlash;

	private static readonly int Tiling = Shader.PropertyToID("_Tiling");
	private FabricPiece _fabricPiece;
	private AccessoryDefinition _accessory;

	public FabricPiece FabricPiece => _fabricPiece;
	public AccessoryDefinition Accessory => _accessory;

	public Action<InventoryItem> OnItemPointerClick;
	public Action<InventoryItem> OnItemPointerDown;
	public Action<InventoryItem> OnItemPointerEnter;
	public Action<InventoryItem> OnItemPointerExit;

	/// <summary>
	/// Favourite state is read back from the star's active flag rather than stored separately.
	/// </summary>
	private bool IsFavourited => highlightStar.activeSelf;
	private float CollapsedLength
	{
		get
		{
			if(!IsFavourited)
			{
				return collapsedLength;
			}

			// With the default 150, a favourited row collapses to 126, leaving room for the star.
			return collapsedLength - 24f;
		}
	}

	private Tween _enterTween;
	private Tween _exitTween;
	private int _defaultLabelPadding;

	void Awake()
	{
		// Captured once so SetFavourited(false) can restore the prefab's padding after it was
		// raised to 50.
		_defaultLabelPadding = labelLayoutGroup.padding.left;
	}

	public void Initialize(AccessoryDefinition accessory, float count, bool hideCount = false)
	{
		_fabricPiece = null;
		_accessory = accessory;
		titleText.text = accessory.PrettyName;
		// Shown with no decimals, so a count of 2.6 reads "3".
		countText.text = $"{count:0}";

		image.sprite = accessory.icon;
		if (icon)
		{
			icon.gameObject.SetActive(false);
		}

		// Parity comes from sibling position: index 3 gets oddColour, index 0 or 2 gets
		// evenColour. UpdateColors applies the same rule to an explicit index.
		background.color = transform.GetSiblingIndex() % 2 > 0 ? oddColour : evenColour;

		if (hideCount)
		{
			countText.gameObject.SetActive(false);
		}

		gameObject.SetActive(true);
	}

	/// <summary>
	/// Count text is switched back on because an earlier accessory setup with hideCount may have
	/// hidden it on a reused row.
	/// </summary>
	public void Initialize(FabricPiece fabricPiece)
	{
		_fabricPiece = fabricPiece;
		_accessory = null;
		titleText.text = fabricPiece.fabric.PrettyName;

		RefreshLength();

		fabricPiece.fabric.CopyToRawImage(icon, out _);
		icon.gameObject.SetActive(true);

		countText.gameObject.SetActive(true);
		image.gameObject.SetActive(false);
		gameObject.SetActive(true);

		// The title starts clipped to the collapsed width unless its text is already shorter;
		// hovering expands it.
		titleText.rectTransform.SetLocalWidth(Mathf.Min(titleText.preferredWidth, CollapsedLength));
	}

	/// <summary>
	/// Needs a fabric piece to be set; the length shows two decimals, so 1.5 reads "1.50". Call
	/// again after the piece's length changes.
	/// </summary>
	public void RefreshLength()
	{
		countText.text = $"{_fabricPiece.length:0.00}";
	}

	const int LAYOUT_PADDING_INCREASED = 50;

	public void SetFavourited(bool favourited)
	{
		highlightStar.SetActive(favourited);
		labelLayoutGroup.padding.left = favourited ? LAYOUT_PADDING_INCREASED : _defaultLabelPadding;

		// Width is recomputed here because CollapsedLength depends on the star state just set.
		titleText.rectTransform.SetLocalWidth(Mathf.Min(titleText.preferredWidth, CollapsedLength));
	}

	public void UpdateColors(int index)
	{
		background.color = index % 2 > 0 ? oddColour : evenColour;
	}

	public void Highlight()
	{
		// Stopping the running sequence lets repeated calls restart the flash from zero size.
		highlightSequence.Stop();
		highlightFlash.enabled = true;
		highlightFlash.color = Color.white;
		highlightFlash.rectTransform.sizeDelta = Vector2.zero;
		highlightSequence = Sequence.Create(
			Tween.UISizeDelta(highlightFlash.rectTransform, Vector2.one * 20, 0.27f, Ease.OutCubic))
			.Group(Tween.Alpha(highlightFlash, 0, 0.27f, Ease.Default))
			.ChainCallback(() =>
			{
				// If the flash Image has been destroyed before the callback runs, the callback
				// does nothing.
				if (highlightFlash)
				{
					highlightFlash.enabled = false;
				}
			}, false);
	}

	Sequence highlightSequence;
	public void Initialize(AccessoryDefinition accessory, bool hideCount = false)
	{
		titleText.text = accessory.PrettyName;
		image.sprite = accessory.icon;
		icon.gameObject.SetActive(false);

		_fabricPiece = null;
		_accessory = accessory;
		// This overload clears the count rather than writing a number.
		countText.text = string.Empty;

		background.color = transform.GetSiblingIndex() % 2 > 0 ? oddColour : evenColour;
		gameObject.SetActive(true);
		if (hideCount)
		{
			countText.gameObject.SetActive(false);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnItemPointerClick?.Invoke(this);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		OnItemPointerDown?.Invoke(this);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Expands only titles long enough to have been clipped.
		if(titleText.preferredWidth >= CollapsedLength)
		{
			if (_exitTween.isAlive)
			{
				_exitTween.Stop();
			}

			_enterTween = Tween.Custom(titleText.rectTransform.GetLocalWidth(), titleText.preferredWidth, 0.1f,
				f => { titleText.rectTransform.SetLocalWidth(f); }, ease: Ease.OutCubic);
		}
		OnItemPointerEnter?.Invoke(this);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// Collapses only when the title currently spans at least the collapsed width, meaning it
		// was expanded.
		if (titleText.rectTransform.GetLocalWidth() >= CollapsedLength)
		{
			if (_enterTween.isAlive)
			{
				_enterTween.Stop();
			}

			_exitTween = Tween.Custom(titleText.rectTransform.GetLocalWidth(), CollapsedLength, 0.1f,
				f => { titleText.rectTransform.SetLocalWidth(f); }, ease: Ease.OutCubic);
		}
		OnItemPointerExit?.Invoke(this);
	}
}
