using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A fabric or accessory sample on the sketch page. It is dragged in from the sidebar or picked up
/// from the page; dropped on the page it is recorded in the current quest's sketchbookPlacements,
/// dropped anywhere else it is removed. The tags are re-estimated after every drop.
/// </summary>
public class SketchbookFabric : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private RawImage fabricSwatch;
    [SerializeField] private Image accessoryIcon;

    public Fabric fabric { get; private set; }
    public AccessoryDefinition accessory { get; private set; }

    private SketchbookFabricPlacement _placement;
    private bool _interactive = true;
    private bool _dragging;
    private Vector3 _grabOffset;

    public void Initialize(Fabric fabric)
    {
        this.fabric = fabric;
        accessory = null;
        fabric.CopyToRawImage(fabricSwatch, out _);
        fabricSwatch.gameObject.SetActive(true);
        accessoryIcon.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void Initialize(AccessoryDefinition accessory)
    {
        fabric = null;
        this.accessory = accessory;
        accessoryIcon.sprite = accessory.icon;
        accessoryIcon.gameObject.SetActive(true);
        fabricSwatch.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds a sample saved with a quest, at its saved place. A non-interactive one (an old
    /// dress's page) cannot be moved.
    /// </summary>
    public void Initialize(SketchbookFabricPlacement placement, bool interactive)
    {
        if (placement.fabric) Initialize(placement.fabric);
        else if (placement.accessory) Initialize(placement.accessory);
        _placement = placement;
        _interactive = interactive;
        ((RectTransform)transform).anchoredPosition = placement.position;
    }

    /// <summary>
    /// The sample follows the pointer until the button is released; centred on the pointer when it
    /// comes from the sidebar, otherwise held where it was grabbed.
    /// </summary>
    public void StartDrag(bool centreOnPointer)
    {
        _dragging = true;
        transform.SetParent(Sketchbook.Instance.transform, true);
        transform.SetAsLastSibling();
        _grabOffset = centreOnPointer ? Vector3.zero : transform.position - Input.mousePosition;
        SoundController.Instance.fabricGrab.Play();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_interactive && !_dragging && eventData.button == PointerEventData.InputButton.Left)
        {
            StartDrag(false);
        }
    }

    private void Update()
    {
        if (!_dragging) return;
        transform.position = Input.mousePosition + _grabOffset;
        if (!Input.GetMouseButton(0))
        {
            Drop();
        }
    }

    private void Drop()
    {
        _dragging = false;
        var sketchbook = Sketchbook.Instance;
        var quest = PlayerProgress.Current.currentQuestState;
        if (RectTransformUtility.RectangleContainsScreenPoint(sketchbook.fabricSampleParent, Input.mousePosition, null))
        {
            transform.SetParent(sketchbook.fabricSampleParent, true);
            if (_placement == null)
            {
                _placement = new SketchbookFabricPlacement { fabric = fabric, accessory = accessory };
                quest?.sketchbookPlacements?.Add(_placement);
            }
            _placement.position = ((RectTransform)transform).anchoredPosition;
            SoundController.Instance.fabricDrop.Play();
        }
        else
        {
            sketchbook.fabricSamplesDraft.Remove(this);
            if (_placement != null) quest?.sketchbookPlacements?.Remove(_placement);
            SoundController.Instance.dropFabricInventory.Play();
            Destroy(gameObject);
        }
        if (quest != null) sketchbook.UpdateTags();
        SidebarInventory.Instance.RefreshFavourites();
    }
}

/// <summary>
/// A sample's place on a quest's sketch page (its anchored position in the sample area); either
/// fabric or accessory is set.
/// </summary>
[System.Serializable]
public class SketchbookFabricPlacement
{
    public Fabric fabric;
    public AccessoryDefinition accessory;
    public Vector2 position;
}
