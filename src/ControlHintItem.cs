/*
 * Fills one hint row: an action label plus one binding slot per binding, each slot with an
 * optional icon background and a text label. The template counts as the first slot. More slots are
 * cloned beside it as needed and never removed, and slots beyond the current binding count are
 * deactivated. Icons come from the ControlHintDisplay singleton, so it must exist before Populate
 * runs.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ControlHintItem : MonoBehaviour
{
    public TextMeshProUGUI actionLabel;
    [SerializeField] RectTransform bindingTemplate;

    List<RectTransform> bindingInstances = new();

    void Awake()
    {
        // The template is reused as slot zero, so a hint with one binding needs no clone.
        bindingInstances.Add(bindingTemplate);
    }

    public void Populate(ControlHint hint)
    {
        actionLabel.text = hint.ActionText;
        
        while (bindingInstances.Count < hint.Bindings.Length)
        {
            bindingInstances.Add(Instantiate(bindingTemplate, bindingTemplate.parent));
        }
        
        for (var index = 0; index < bindingInstances.Count; index++)
        {
            RectTransform binding = bindingInstances[index];
            if (index < hint.Bindings.Length)
            {
                binding.gameObject.SetActive(true);
                
                Image backgroundImage = binding.GetComponent<Image>();
                TextMeshProUGUI label = binding.GetComponentInChildren<TextMeshProUGUI>(true);
                
                Sprite icon = ControlHintDisplay.Instance.GetIconSprite(hint.Bindings[index].icon);
                // Without an icon, the background is hidden and its preferred width is left
                // unchanged.
                backgroundImage.enabled = icon != null;
                if (icon != null)
                {
                    backgroundImage.sprite = icon;
                    
                    LayoutElement lElement = backgroundImage.GetComponent<LayoutElement>();
                    switch (hint.Bindings[index].icon)
                    {
                        case HintIcon.KeyboardKey:
                            // Matching ignores case, so "Space" gets 200, "Shift" gets 150 and any
                            // other key text gets 58.
                            lElement.preferredWidth = hint.Bindings[index].text.ToLowerInvariant() switch
                            {
                                "space" => 200,
                                "shift" => 150,
                                _ => 58
                            };
                            break;
                        case HintIcon.LeftMouse:
                            lElement.preferredWidth = 38;
                            break;
                        case HintIcon.RightMouse:
                            lElement.preferredWidth = 38;
                            break;
                        case HintIcon.MiddleMouse:
                            lElement.preferredWidth = 34;
                            break;
                    }
                }

                // Bindings with empty or null text show only their icon.
                label.gameObject.SetActive(!string.IsNullOrEmpty(hint.Bindings[index].text));
                if (!string.IsNullOrEmpty(hint.Bindings[index].text))
                {
                    label.text = hint.Bindings[index].text;
                }
            }
            else
            {
                binding.gameObject.SetActive(false);
            }
        }
        
        // Moves the action label to the end of its parent's children, after any slots that share
        // that parent.
        actionLabel.transform.SetAsLastSibling();
    }
}
