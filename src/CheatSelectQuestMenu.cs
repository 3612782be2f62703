/*
 * Each call to Show destroys the previous buttons and builds one button per quest definition, so
 * repeated openings don't stack duplicates. Choosing a button hides the menu and asks the
 * FrontDesk singleton to show that quest's prompt.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;

public class CheatSelectQuestMenu : MonoBehaviour
{
    public CheatQuestSelectButton buttonPrefab;

    public Transform buttonHolder;

    public List<CheatQuestSelectButton> buttons;

    public void Show()
    {
        foreach (var button in buttons)
        {
            Destroy(button.gameObject);
        }
        buttons.Clear();

        // Buttons are listed by name using the default string comparison, whatever order the
        // source list has.
        foreach (var questDefinition in QuestDefinition.AllQuestDefinitions.OrderBy((QuestDefinition q) => q.name))
        {
            var button = Instantiate(buttonPrefab, buttonHolder);
            buttons.Add(button);
            button.text.text = questDefinition.name;
            button.OnClicked += OnQuestButtonClicked;
            button.qd = questDefinition;
        }

        gameObject.SetActive(true);
    }

    public void OnQuestButtonClicked(QuestDefinition qd)
    {
        Hide();
        SingletonBehaviour<FrontDesk>.Instance.RequestQuestPrompt(qd);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
