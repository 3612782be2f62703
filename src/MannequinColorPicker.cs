/*
 * Popup grid for a dress's mannequin display colour: Show binds the dress, builds the buttons on
 * first use, highlights the current colour and scales the panel in, and each button click returns
 * through Pick, which writes the colour to the dress and refreshes the highlights.
 */
using System.Collections.Generic;

using Framework;

using PrimeTween;

using SoundManager;

using UnityEngine;

public class MannequinColorPicker : MonoBehaviour
{
    [SerializeField]
    Transform gridParent;
    [SerializeField]
    MannequinColorButton buttonPrefab;

    readonly List<MannequinColorButton> _buttons = new();
    Dress _dress;

    public bool IsOpen => gameObject.activeSelf;

    public void Show(Dress dress)
    {
        _dress = dress;
        // Buttons are created on the first Show only and reused afterwards, even when a different
        // dress is passed in.
        if (_buttons.Count == 0)
        {
            foreach (var color in ScriptableEnum.GetValues<MannequinDisplayColor>())
            {
                var button = Instantiate(buttonPrefab, gridParent);
                button.Initialize(this, color);
                _buttons.Add(button);
            }
        }

        UpdateSelection();
        SingletonBehaviour<SoundController>.Instance.colorPickerOpen.Play();

        // Starting at 1% scale and stopping any running tween on this transform makes a repeated
        // Show restart the 0.25-second pop-in from small instead of continuing an earlier tween.
        transform.localScale = 0.01f * Vector3.one;
        Tween.StopAll(transform);
        gameObject.SetActive(true);
        Tween.Scale(transform, 1, 0.25f, Ease.OutExpo);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Pick(MannequinDisplayColor color)
    {
        _dress.SetMannequinDisplayColor(color);
        SingletonBehaviour<SoundController>.Instance.colorPickerClick.Play();
        UpdateSelection();
    }

    /// <summary>
    /// Compares each button's colour with the dress's stored colour, so the highlight always
    /// follows the dress's state rather than the last button clicked.
    /// </summary>
    void UpdateSelection()
    {
        foreach (var button in _buttons)
        {
            button.SetSelected(button.Color == _dress.state.mannequinDisplayColor);
        }
    }
}
