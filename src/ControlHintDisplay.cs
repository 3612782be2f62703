/*
 * Shows on-screen control hints whose visibility is decided each frame by predicates passed to
 * Register. LateUpdate polls every registration. It takes a pooled item and scales it in when the
 * predicate turns true, and returns the item to the pool once the predicate has been false long
 * enough. HideAll hides every shown item and drops all registrations, so hints must be registered
 * again afterwards.
 */
using System;
using System.Collections.Generic;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class ControlHintDisplay : SingletonBehaviour<ControlHintDisplay>
{
    class HintRegistration
    {
        public ControlHint hint;
        public Func<bool> shouldDisplay;
        public ControlHintItem activeItem;
        /// <summary>
        /// Seconds left before a shown hint is hidden while its predicate is false.
        /// </summary>
        public float timeOut;
    }

    [SerializeField] ControlHintItem hintItemPrefab;
    [SerializeField] Transform hintContainer;
    
    [Header("Hint Icons")]
    [SerializeField] Sprite keyboardKeyIcon;
    [SerializeField] Sprite leftMouseIcon;
    [SerializeField] Sprite rightMouseIcon;
    [SerializeField] Sprite middleMouseIcon;

    List<HintRegistration> registrations = new();
    List<ControlHintItem> pool = new();
    
    /// <summary>
    /// Any other icon value yields null, which makes the item hide its background image.
    /// </summary>
    public Sprite GetIconSprite(HintIcon icon)
    {
        return icon switch
        {
            HintIcon.KeyboardKey => keyboardKeyIcon,
            HintIcon.LeftMouse => leftMouseIcon,
            HintIcon.RightMouse => rightMouseIcon,
            HintIcon.MiddleMouse => middleMouseIcon,
            _ => null
        };
    }

    public void Register(ControlHint hint, Func<bool> shouldDisplay)
    {
        // Registrations are not deduplicated, so the same hint registered twice shows two items.
        registrations.Add(new HintRegistration
        {
            hint = hint,
            shouldDisplay = shouldDisplay,
            timeOut = 0.1f,
        });
    }

    public void HideAll()
    {
        foreach (HintRegistration registration in registrations)
        {
            if (registration.activeItem != null)
            {
                registration.activeItem.gameObject.SetActive(false);
                pool.Add(registration.activeItem);
                registration.activeItem = null;
            }
        }
        
        registrations.Clear();
    }

    void LateUpdate()
    {
        foreach (HintRegistration registration in registrations)
        {
            bool display = registration.shouldDisplay();
            
            if (display && registration.activeItem == null)
            {
                ControlHintItem item = GetFromPool();
                item.Populate(registration.hint);
                item.gameObject.SetActive(true);
                
                item.transform.localScale = Vector3.zero;
                // Newly shown hints go to the end of the container.
                item.transform.SetAsLastSibling();
                
                Tween.Scale(item.transform, 0, 1, 0.1f, Ease.OutSine);
                
                registration.activeItem = item;
                // The countdown is only reset here, so false frames add up even if the predicate
                // briefly turns true between them.
                registration.timeOut = 0.2f;
            }
            else if (!display && registration.activeItem != null)
            {
                registration.timeOut -= Time.deltaTime;
                if (registration.timeOut <= 0)
                {
                    registration.activeItem.gameObject.SetActive(false);
                    pool.Add(registration.activeItem);
                    registration.activeItem = null;
                }
            }
        }
    }

    ControlHintItem GetFromPool()
    {
        if (pool.Count > 0)
        {
            // Takes the most recently returned item; the prefab is instantiated only when the pool
            // is empty.
            ControlHintItem item = pool[^1];
            pool.RemoveAt(pool.Count - 1);
            return item;
        }

        return Instantiate(hintItemPrefab, hintContainer);
    }
}
