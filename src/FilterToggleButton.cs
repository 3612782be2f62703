/*
 * Holds one filter option in the pop-up, with its label, at most one payload value (fabric type,
 * accessory type, color or tag) and a selected or deselected look set through the button's color
 * block.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FilterToggleButton : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI labelText;
    [SerializeField] private Button button;
    [SerializeField] private Image background;

    [SerializeField] private Color selectedColor = new Color(0.8f, 0.8f, 0.8f);
    [SerializeField] private Color deselectedColor = new Color(0.3f, 0.3f, 0.3f);

    public Button Button => button;

    public FabricType FabricType { get; private set; }
    public AccessoryType AccessoryType { get; private set; }
    public ColorType? Color { get; private set; }
    public ItemTag Tag { get; private set; }

    /// <summary>
    /// Activates the clone, because the prefab it was copied from is kept inactive; omitted
    /// payloads stay null.
    /// </summary>
    public void Initialize(string displayName, FabricType fabricType = null, ColorType? color = null, ItemTag tag = null, AccessoryType accessoryType = null)
    {
        labelText.text = displayName;
        gameObject.name = displayName;
        gameObject.SetActive(true);
        FabricType = fabricType;
        AccessoryType = accessoryType;
        Color = color;
        Tag = tag;
    }

    public void SetSelected(bool selected)
    {
        // ColorBlock is a struct, so it is edited as a copy and assigned back to take effect.
        var colors = button.colors;
        colors.normalColor = selected ? selectedColor : deselectedColor;
        colors.selectedColor = selected ? selectedColor : deselectedColor;
        button.colors = colors;
    }
}
