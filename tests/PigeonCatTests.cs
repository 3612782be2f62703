/*
 * Tests drive the desk scene's messenger pigeon and cat. The first opens a finished campaign and
 * follows a side-quest request from the pigeon's list of people, through dialogue, to the
 * measuring scene. The second watches the pigeon's locked, available and unavailable images as
 * progress changes and Refresh is called. The third clicks the cat off its perch, waits out its
 * leaving, brings it back to the same anchored position and makes it hiss. Frames advance through
 * StandIn.RunUntil, which stops once its condition holds or its frame limit runs out.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class PigeonCatTests : GameTest
{
    /// <summary>
    /// Reads activeSelf, so an image counts as shown even when a parent is inactive.
    /// </summary>
    static bool Shows(UnityEngine.UI.Image image) => image.gameObject.activeSelf;

    [Fact]
    public void MessengerPigeonRequestsASideQuest()
    {
        var gm = DeskScene.Open("FinalQuest", DeskScene.CampaignDone);
        var pigeon = MessengerPigeon.Instance;
        Assert.True(Shows(pigeon.availableImage));
        Assert.True(pigeon.button.enabled);
        pigeon.OnClick();
        var people = pigeon.pigeonUI.personButtonHolder.GetComponentsInChildren<PersonButton>();
        Assert.Equal(new[] { "Vivian" }, people.Select(b => b.text.text));

        people[0].Click();
        Assert.True(Shows(pigeon.lockedImage));
        // Runs up to 100 frames of 0.1 s each, so dialogue must start within 10 simulated seconds.
        Assert.True(StandIn.RunUntil(() => DeskScene.Runner.IsDialogueRunning, 100, 0.1f));
        Assert.False(pigeon.pigeonUI.gameObject.activeSelf);
        Assert.Equal(Quest("SideQuest0"), gm.proposedQuest);
        Assert.Equal(1f, Get<UnityEngine.UI.Image>(FrontDesk.Instance, "nightBackground").color.a);
        Assert.True(DeskScene.ClickUntil(() => gm.CurrentScene == GameManager.Scene.Measuring, 300));
    }

    [Fact]
    public void PigeonOffersASideQuestOnlyWhenItAndItsGiverAreFree()
    {
        DeskScene.Open();
        var pigeon = MessengerPigeon.Instance;
        var progress = PlayerProgress.Current;
        Assert.True(Shows(pigeon.lockedImage));
        Assert.False(pigeon.Visible);

        DeskScene.CampaignDone(progress);
        pigeon.Refresh();
        Assert.True(Shows(pigeon.availableImage) && !Shows(pigeon.lockedImage));

        // Taking Vivian's gift quest as a commission makes her busy, so the pigeon turns
        // unavailable rather than available.
        var gift = Take("VivianGiftQuest");
        pigeon.Refresh();
        Assert.True(Shows(pigeon.unavailableImage) && !Shows(pigeon.availableImage));

        progress.activeCommissions.Remove(gift);
        // With the giver free again but the side quest already succeeded, the pigeon stays
        // unavailable yet remains visible.
        progress.completedQuests.Add(new QuestState { questDefinition = Quest("SideQuest0"), outcome = QuestDefinition.QuestOutcome.Succeeded });
        pigeon.Refresh();
        Assert.True(Shows(pigeon.unavailableImage));
        Assert.True(pigeon.Visible);
    }

    [Fact]
    public void CatPerchesHissesLeavesAndReturns()
    {
        DeskScene.Open();
        var cat = Cat.Instance;
        var image = cat.GetComponent<UnityEngine.UI.Image>();
        Assert.True(cat.IsOnPerch);

        var perch = ((RectTransform)cat.transform).anchoredPosition;
        var sprite = image.sprite;
        cat.OnPointerClick(null);
        // One click either sends the cat away at once or only swaps its sprite, so both outcomes
        // are accepted.
        Assert.True(cat.State == CatState.Leaving || image.sprite != sprite);
        while (cat.IsOnPerch) cat.OnPointerClick(null);
        Assert.Equal(CatState.Leaving, cat.State);
        Assert.True(StandIn.RunUntil(() => cat.State == CatState.Away, 60));
        Assert.False(image.enabled);

        cat.Return();
        Assert.True(image.enabled);
        Assert.True(StandIn.RunUntil(() => cat.IsOnPerch, 60));
        Assert.Equal(perch, ((RectTransform)cat.transform).anchoredPosition);

        cat.Hiss();
        Assert.Equal(CatState.Hissing, cat.State);
        Assert.True(StandIn.RunUntil(() => cat.State == CatState.Away, 120));
    }
}
