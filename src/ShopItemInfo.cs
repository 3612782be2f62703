/*
 * Fills the item info panel for either a fabric or an accessory and carries out purchases. Each
 * Populate sets one of _fabric or _accessory and clears the other, then updates the title, owned
 * amount, tags and preview camera, and revalidates the quantity. The quantity _length stays
 * between 1 and 999 whether it comes from the add buttons, the text box or the slider, and
 * UpdateTotalCost shows price times quantity on the buy button. Buy charges gold, adds the
 * quantity to player progress, refreshes the shop inventory and plays the buy effect. _shop is
 * found in Start, so Buy relies on Start having run.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using TMPro;
using PrimeTween;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;

public class ShopItemInfo : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private RawImage accessoryPreviewImage;
    [SerializeField] private TextMeshProUGUI buyButtonText;
    [SerializeField] private GameObject metresText;
    [SerializeField] private TMP_InputField buyCount;
    [SerializeField] private ShopTag tagPrototype;
    [SerializeField] private Transform tagParent;
    [SerializeField] private Slider buyCountSlider;
    [SerializeField] private TextMeshProUGUI spendText;
    [SerializeField] private Image buyButtonBorderFx;
    [SerializeField] private RectTransform buyButtonHolder;
    [SerializeField] private TextMeshProUGUI ownedInfo;
    [SerializeField] private TextMeshProUGUI descriptionText;

    private int _length;
    private Fabric _fabric;
    private AccessoryDefinition _accessory;
    private Shop _shop;
    /// <summary>
    /// Set when the text box changed the slider, so the slider's change handler skips its own
    /// update once.
    /// </summary>
    private bool _countUpdatedFromTextbox;
    private Sequence _buyEffectSequence;
    
    private void Start()
    {
        _shop = GetComponentInParent<Shop>();
    }
    
    public void Populate(Fabric fabric)
    {
        tagPrototype.gameObject.SetActive(false);
        metresText.SetActive(true);
        _accessory = null;
        _fabric = fabric;
        titleText.text = fabric.PrettyName;
        accessoryPreviewImage.gameObject.SetActive(true);
        ShopPreviewCamera.Instance.Setup(fabric);
        ownedInfo.text = GetFabricCountString(GetPlayerFabricInInventory());
        descriptionText.text = "";

        RefreshTags();
        // Re-reads the text box, so the entered quantity carries over to the next item, clamped to
        // 1..999.
        SanitizeLength();
        UpdateTotalCost();
        gameObject.SetActive(true);
    }

    public void Populate(AccessoryDefinition accessoryDefinition)
    {
        _accessory = accessoryDefinition;
        _fabric = null;
        metresText.SetActive(false);
        ClearTags();
        accessoryPreviewImage.gameObject.SetActive(true);
        ShopPreviewCamera.Instance.Setup(accessoryDefinition);
        // Falls back to the asset name when no display name is set.
        titleText.text = string.IsNullOrEmpty(accessoryDefinition.PrettyName) ? accessoryDefinition.name : accessoryDefinition.PrettyName;
        ownedInfo.text = GetAccessoryCountString(accessoryDefinition);
        RefreshTags();
        SanitizeLength();
        UpdateTotalCost();
        gameObject.SetActive(true);
    }

    public void Buy()
    {
        // Relies on the implicit bool test, so a null reference takes neither branch and nothing
        // is bought.
        if (_fabric)
        {
            // Price per metre times metres; for example, a cost of 12 with a quantity of 5 charges
            // 60 gold.
            var cost = _fabric.cost * _length;
            if (GameManager.Instance.Gold >= cost)
            {
                GameManager.Instance.AddGold(-cost);
                var ownedFabricPieces = PlayerProgress.Current.ownedFabricPieces;
                var ownedFabric = GetPlayerFabricInInventory();
                if (ownedFabric != null)
                {
                    // An existing piece is taken out and grown in place, so the list never holds
                    // two pieces of the same fabric.
                    ownedFabricPieces.Remove(ownedFabric);
                    ownedFabric.length += _length;
                }
                else
                {
                    ownedFabric = new FabricPiece { fabric = _fabric, length = _length };
                }
                // New or merged, the bought piece ends up first in the owned list.
                ownedFabricPieces.Insert(0, ownedFabric);
                SoundController.Instance.buySound.Play();
                _shop.RefreshInventory();
                PlayBuyEffect(_fabric);
                // Read back from the inventory, so the shown total includes what was already
                // owned.
                ownedInfo.text = GetFabricCountString(GetPlayerFabricInInventory());
            }
            else
            {
                NotificationHandler.Instance.ShowNotification(LocalizedContent.Format(UiTemplates.NotEnoughGold), 3f);
                SoundController.Instance.failBuySound.Play();
            }
        }
        else if(_accessory)
        {
            // Accessories are priced per unit times the same quantity field.
            var cost = _accessory.cost * _length;
            if (GameManager.Instance.Gold >= cost)
            {
                GameManager.Instance.AddGold(-cost);
                PlayerProgress.Current.AddAccessoryItem(_accessory, _length);
                SoundController.Instance.buySound.Play();
                _shop.RefreshInventory();
                PlayBuyEffect();
                ownedInfo.text = GetAccessoryCountString(_accessory);
            }
            else
            {
                NotificationHandler.Instance.ShowNotification(LocalizedContent.Format(UiTemplates.NotEnoughGold), 3f);
                SoundController.Instance.failBuySound.Play();
            }
        }
    }

    private FabricPiece GetPlayerFabricInInventory()
    {
        // Returns the first owned piece whose fabric matches, or null when nothing matches or no
        // progress is loaded; Buy treats null as a new piece.
        if (PlayerProgress.Current != null && PlayerProgress.Current.ownedFabricPieces != null)
        {
            foreach (var item in PlayerProgress.Current.ownedFabricPieces)
            {
                if (item.fabric == _fabric)
                {
                    return item;
                }
            }
        }

        return null;
    }

    private void UpdateTotalCost()
    {
        if (_fabric)
        {
            buyButtonText.text = LocalizedContent.Format(UiTemplates.BuyButton, _fabric.cost * _length);
        }
        else if (_accessory)
        {
            buyButtonText.text = LocalizedContent.Format(UiTemplates.BuyButton, _accessory.cost * _length);
        }
    }

    public void AddLength(int change)
    {
        _length += change;
        // For example, 998 plus 5 stops at 999, and 1 minus 1 stays at 1.
        _length = Mathf.Clamp(_length, 1, 999);
        buyCount.text = _length.ToString();
        UpdateTotalCost();
    }

    public void EditLengthFromTextBox()
    {
        // The flag is set before SanitizeLength assigns the slider value, so a slider change
        // callback raised by that assignment is skipped.
        _countUpdatedFromTextbox = true;
        SanitizeLength();
    }

    public void SanitizeLength()
    {
        // Empty or non-numeric text becomes 1; "-4" becomes 1 and "5000" becomes 999.
        if (int.TryParse(buyCount.text, out var newValue))
        {
            _length = Mathf.Clamp(newValue, 1, 999);
        }
        else
        {
            _length = 1;
        }
        buyCount.text = _length.ToString();
        buyCountSlider.value = _length;
        UpdateTotalCost();
    }

    public void UpdateLengthFromSlider()
    {
        if (!_countUpdatedFromTextbox)
        {
            buyCount.text = buyCountSlider.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The cast truncates any fractional slider value.
            _length = (int)buyCountSlider.value;
            UpdateTotalCost();
            SoundController.Instance.infoSlider.Play();
        }
        // Cleared on every call, so the flag suppresses only one slider update.
        _countUpdatedFromTextbox = false;
    }
    
    private void ClearTags()
    {
        ItemTagBuilder.ClearTags(tagParent, tagPrototype);
    }

    private void RefreshTags()
    {
        if (_fabric)
        {
            ItemTagBuilder.BuildFabricTags(_fabric, tagPrototype, tagParent, false, false);
        }
        else
        {
            ItemTagBuilder.BuildAccessoryTags(_accessory, tagPrototype, tagParent, false);
        }
    }
    
    private void PlayBuyEffect(Fabric fabric)
    {
        SidebarInventory.Instance.HighlightFabricItem(fabric);
        PlayBuyEffect();
    }

    private void PlayBuyEffect()
    {
        // Stops earlier tweens on these targets and resets the scale, so rapid purchases restart
        // the effect cleanly instead of stacking.
        Tween.StopAll(buyButtonBorderFx);
        Tween.StopAll(buyButtonHolder);
        _buyEffectSequence.Stop();

        buyButtonHolder.localScale = Vector3.one;
        
        // The whole button text is made transparent, and then the tags are split around the
        // bracketed part so only the amount inside stays visible. For example, "Buy (60)" becomes
        // "<color=#ffffff00>Buy (</color>60<color=#ffffff00>)</color>". The hidden characters keep
        // their width, so the amount keeps its place in the line.
        var spendMarkup = "<color=#ffffff00>" + buyButtonText.text + "</color>";
        var language = LocalizationSettings.SelectedLocale.Identifier.Code;
        // Simplified Chinese and Japanese texts use full-width brackets, so those are searched
        // instead.
        if (language == "zh-Hans" || language == "ja")
        {
            spendMarkup = spendMarkup.Insert(spendMarkup.IndexOf('（') + 1, "</color>");
            spendMarkup = spendMarkup.Insert(spendMarkup.IndexOf('）'), "<color=#ffffff00>");
        }
        else
        {
            spendMarkup = spendMarkup.Insert(spendMarkup.IndexOf('(') + 1, "</color>");
            spendMarkup = spendMarkup.Insert(spendMarkup.IndexOf(')'), "<color=#ffffff00>");
        }
        spendText.text = spendMarkup;
        _shop.PlayShopkeeperWriting();
        
        // Resets position and alpha so each purchase starts from the top. The text drops 40 units
        // over 0.6 s, and its fade starts at 0.3 s and lasts 0.3 s, so both end together.
        spendText.rectTransform.anchoredPosition = spendText.rectTransform.anchoredPosition.WithY(0f);
        spendText.color = spendText.color.WithAlpha(1f);
        _buyEffectSequence = Sequence.Create(
                Tween.UIAnchoredPositionY(spendText.rectTransform, -40f, 0.6f, Ease.OutCubic))
            .Insert(0.3f, Tween.Alpha(spendText, 0f, 0.3f, Ease.InQuart));

        // The border starts half transparent at zero size, grows to 24 units while fading out over
        // 0.12 s, and is then hidden.
        buyButtonBorderFx.color = buyButtonBorderFx.color.WithAlpha(0.5f);
        buyButtonBorderFx.rectTransform.sizeDelta = Vector2.zero;
        buyButtonBorderFx.gameObject.SetActive(true);

        Tween.PunchScale(buyButtonHolder, Vector2.one * 0.1f, 0.3f, 10f);
        Tween.UISizeDelta(buyButtonBorderFx.rectTransform, Vector2.one * 24f, 0.12f);
        Tween.Alpha(buyButtonBorderFx, 0f, 0.12f, Ease.OutQuad)
            .OnComplete(() => buyButtonBorderFx.gameObject.SetActive(false));
    }

    private string GetFabricCountString(FabricPiece fabricPiece)
    {
        // No owned piece shows as 0.00.
        float count = 0f;
        if (fabricPiece != null)
        {
            count = fabricPiece.length;
        }
        return $"<sprite name=\"shelf\">{count:0.00} {LocalizedContent.Format("UI", "metres", "metres")}";
    }

    private string GetAccessoryCountString(AccessoryDefinition accessory)
    {
        float count = 0f;
        // Reads the _accessory field rather than the parameter; both callers pass the current
        // _accessory, so the two agree.
        if (PlayerProgress.Current != null
            && PlayerProgress.Current.ownedAccessories != null
            && PlayerProgress.Current.ownedAccessories.ContainsKey(_accessory))
        {
            count = PlayerProgress.Current.ownedAccessories[_accessory];
        }

        // Trim and lace are measured in metres with two decimals; other accessories show a plain
        // count.
        if (accessory.accessoryType == AccessoryType.Trim ||
            accessory.accessoryType == AccessoryType.Lace)
        {
            return $"<sprite name=\"shelf\">{count:0.00} {LocalizedContent.Format("UI", "metres", "metres")}";
        }

        return $"<sprite name=\"shelf\">{count}";
    }
}
