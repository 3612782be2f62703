/*
 * Each call to Show destroys the previous buttons and builds one button per gossip report
 * definition, so buttons never pile up across openings. Choosing a button hides the menu and asks
 * the FrontDesk singleton to request that report.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public class CheatSelectGossipMenu : MonoBehaviour
{
    public CheatGossipSelectButton buttonPrefab;

    public Transform buttonHolder;

    public List<CheatGossipSelectButton> buttons;

    public void Show()
    {
        foreach (var button in buttons)
        {
            Destroy(button.gameObject);
        }
        buttons.Clear();

        // Reports appear in the order AllGossipReportDefinitions yields them; unlike the quest
        // menu, they aren't sorted.
        foreach (var report in GossipReportDefinition.AllGossipReportDefinitions)
        {
            var button = Instantiate(buttonPrefab, buttonHolder);
            buttons.Add(button);
            button.text.text = report.name;
            button.OnClicked += OnGossipButtonClicked;
            button.report = report;
        }

        gameObject.SetActive(true);
    }

    public void OnGossipButtonClicked(GossipReportDefinition report)
    {
        Hide();
        SingletonBehaviour<FrontDesk>.Instance.RequestGossipReport(report);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
