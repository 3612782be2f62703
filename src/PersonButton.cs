/*
 * Forwards a click to two optional callbacks, passing the assigned quest to one and the assigned
 * character to the other; either callback may be unset.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PersonButton : MonoBehaviour
{
    public Image portrait;
    public TextMeshProUGUI text;
    public QuestDefinition quest;
    public CharacterDefinition character;

    public Action<QuestDefinition> OnClicked;
    public Action<CharacterDefinition> OnCharacterClicked;

    public void Click()
    {
        OnClicked?.Invoke(quest);
        OnCharacterClicked?.Invoke(character);
    }
}
