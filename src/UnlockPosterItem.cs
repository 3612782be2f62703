/*
 * Shows one unlocked fabric or accessory in the poster grid, with a name tooltip that appears once
 * the pointer rests on it. Each pointer move restarts the timer held in _hoverTime, and Update
 * advances it. When the timer passes hoverDelay, the tooltip is placed at the mouse and popped in.
 * Leaving the item stops the timer and shrinks the tooltip. A value of -1 means no timer is
 * running.
 */
using PrimeTween;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnlockPosterItem : MonoBehaviour, IPointerMoveHandler, IPointerExitHandler
{
    [SerializeField] private RectTransform rectTransform;

    [SerializeField] private RectTransform hoverRect;
    [SerializeField] private TextMeshProUGUI hoverText;
    [SerializeField] private float hoverDelay = 0.07f;

    [SerializeField] private RawImage fabricRawImage;
    [SerializeField] private Image accessoryIcon;
    [SerializeField] private Material fabricPreviewMaterial;
    [SerializeField] private Vector2 hoverOffset;
    
    private static readonly int Tiling = Shader.PropertyToID("_Tiling");

    private string _itemName;
    private float _hoverTime;

    private void Start()
    {
        hoverRect.localScale = Vector3.zero;
        _hoverTime = -1f;
    }

    private void Update()
    {
        if (_hoverTime >= 0)
        {
            _hoverTime += Time.deltaTime;
            if (_hoverTime > hoverDelay)
            {
                ShowHoverText();
                _hoverTime = -1f;
            }
        }
    }

    /// <summary>
    /// The two overloads hide opposite images, so an item shows either a fabric or an accessory,
    /// whichever was set last.
    /// </summary>
    public void SetContent(Fabric fabric)
    {
        accessoryIcon.gameObject.SetActive(false);
        _itemName = fabric.PrettyName;
        fabric.CopyToRawImage(fabricRawImage, out var tiling);

        // use the uvrect for tiling
        Rect uvRect = fabricRawImage.uvRect;
        // Halves the inverse of the tiling: a tiling of (2, 4) gives a uvRect of 0.25 by 0.125 of
        // the texture.
        uvRect.width = 1f / tiling.x * 0.5f;
        uvRect.height = 1f / tiling.y * 0.5f;
        fabricRawImage.uvRect = uvRect;
    }

    public void SetContent(AccessoryDefinition accessory)
    {
        fabricRawImage.gameObject.SetActive(false);
        _itemName = accessory.PrettyName;
        accessoryIcon.sprite = accessory.Icon;
    }

    private void ShowHoverText()
    {
        // Stops a running shrink before restarting the pop-in from zero; the null camera is what
        // RectTransformUtility expects for a screen-space overlay canvas.
        Tween.StopAll(hoverRect);
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)hoverRect.parent, Input.mousePosition, null, out var localPoint);
        hoverText.text = _itemName;
        hoverRect.anchoredPosition = localPoint + hoverOffset;
        hoverRect.localScale = Vector3.zero;
        hoverRect.gameObject.SetActive(true);
        Tween.Scale(hoverRect, 1f, 0.08f, Ease.OutCubic);
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        Tween.StopAll(hoverRect);
        _hoverTime = -1f;
        Tween.Scale(hoverRect, 0f, 0.15f, Ease.OutCubic);
    }

    public void OnPointerMove(PointerEventData eventData)
    {
        // Every move restarts the delay, so the tooltip appears only after the pointer has been
        // still for hoverDelay seconds.
        _hoverTime = 0f;
    }
}
