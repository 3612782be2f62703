/*
 * A shop filter tab that takes its label and object name from Initialize, and shows selection only
 * by switching its image between two inspector-set colours.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopFilterTab : MonoBehaviour
{
    public TextMeshProUGUI tabText;
    public Button tabButton;
    public Image tabImage;

    public Color selectedColour;
    public Color deselectedColour;

    public void Initialize(string displayName)
    {
        tabText.text = displayName;
        // Naming the object after the label makes tabs easy to tell apart in the hierarchy.
        gameObject.name = displayName;
        gameObject.SetActive(true);
    }

    public void Select()
    {
        tabImage.color = selectedColour;
    }

    public void Deselect()
    {
        tabImage.color = deselectedColour;
    }
}
