/*
 * Button whose Click passes its assigned quest definition to any OnClicked subscribers.
 */
using System;
using TMPro;
using UnityEngine;

public class CheatQuestSelectButton : MonoBehaviour
{
    public TextMeshProUGUI text;

    public QuestDefinition qd;

    public Action<QuestDefinition> OnClicked;

    public void Click()
    {
        OnClicked?.Invoke(qd);
    }
}
