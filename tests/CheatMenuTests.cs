/*
 * Drives the front desk's two cheat menus: each test builds a menu, checks its buttons, clicks
 * one, then waits a bounded number of run steps for the desk to act. The quest menu should leave
 * the chosen quest proposed; the gossip menu should present the chosen report.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class CheatMenuTests : GameTest
{
    [Fact]
    public void CheatSelectQuestMenuRequestsTheChosenQuest()
    {
        var gm = DeskScene.Open();
        var menu = FrontDesk.Instance.cheatQuestSelector;
        menu.Show();
        // Shown twice, so the later count against the holder's children checks that a second Show
        // leaves no extra buttons.
        menu.Show();
        StandIn.RunFrame();
        var names = menu.buttons.Select(b => b.text.text).ToList();
        Assert.Equal(names.OrderBy(n => n), names);
        // These six names must all appear; other names may too.
        Assert.Subset(names.ToHashSet(), new[] { "FinalQuest", "Quest0", "RepeatingQuest", "RoseGiftQuest", "SideQuest0", "VivianGiftQuest" }.ToHashSet());
        Assert.Equal(names.Count, menu.buttonHolder.GetComponentsInChildren<CheatQuestSelectButton>().Length);

        menu.buttons.Single(b => b.qd.name == "SideQuest0").Click();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(StandIn.RunUntil(() => DeskScene.Runner.IsDialogueRunning, 300));
        Assert.Equal(Quest("SideQuest0"), gm.proposedQuest);
    }

    [Fact]
    public void CheatSelectGossipMenuRequestsTheChosenReport()
    {
        DeskScene.Open("FinalQuest", DeskScene.CampaignDone);
        var desk = FrontDesk.Instance;
        // Not presenting before the click, so the later IsPresenting comes from the click.
        Assert.False(desk.IsPresenting);
        var menu = desk.cheatGossipSelector;
        menu.Show();
        var button = menu.buttons.Single(b => b.report.name == "Gossip0");
        Assert.Equal("Gossip0", button.text.text);

        button.Click();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(desk.IsPresenting);
        Assert.True(StandIn.RunUntil(() => desk.gossipReport.gameObject.activeSelf, 100));
        Assert.Equal(button.report, desk.gossipReport.Definition);
    }
}
