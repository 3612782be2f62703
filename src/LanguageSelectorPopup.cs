/*
 * Builds one button per available locale each time it opens, copying a prototype under a shared
 * parent and disabling the button for the locale already in use. A click switches the selected
 * locale, records its identifier code in the player options, saves them and closes the list.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;

/// <summary>
/// The options menu's language list: a button per available locale. Choosing one switches the
/// game's language and keeps it as the player's preferred language.
/// </summary>
public class LanguageSelectorPopup : MonoBehaviour
{
    [SerializeField] private Button languageButtonPrototype;
    [SerializeField] private Transform buttonParent;

    private readonly List<Button> _buttons = new List<Button>();

    public void Show()
    {
        // Buttons from an earlier Show are destroyed first, so reopening does not stack
        // duplicates; the null test skips any already destroyed.
        foreach (var button in _buttons)
        {
            if (button) Destroy(button.gameObject);
        }
        _buttons.Clear();

        foreach (var locale in LocalizationSettings.AvailableLocales.Locales)
        {
            var button = Instantiate(languageButtonPrototype, buttonParent);
            var label = button.GetComponentInChildren<TextMeshProUGUI>(true);
            if (label) label.text = locale.LocaleName;
            button.interactable = locale != LocalizationSettings.SelectedLocale;
            // Each iteration's locale is its own variable, so every listener gets the locale of
            // its own button.
            button.onClick.AddListener(() => Choose(locale));
            button.gameObject.SetActive(true);
            _buttons.Add(button);
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void Choose(Locale locale)
    {
        LocalizationSettings.SelectedLocale = locale;
        PlayerOptions.Current.preferredLanguage = locale.Identifier.Code;
        PlayerOptions.Save();
        Hide();
    }
}
