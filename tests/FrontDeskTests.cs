/*
 * Runs the front desk's loop end to end: a commission is handed in, the client replies, and pay
 * and its effects follow. Then come the displays, newspaper and letter the desk shows before
 * moving on. Other tests cover the briefing that sends a new client to measuring, a forced
 * failure, a gift judged as a gift, and the intro that holds the desk until the store opens. Gold,
 * prestige and relationship are read back after each hand-in, against the desk's starting 400
 * gold.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class FrontDeskTests : GameTest
{
    static CharacterDefinition Rose => Resources.Load<CharacterDefinition>("Characters/Rose");
    static float Relationship(CharacterDefinition c) => PlayerProgress.Current.GetCharacterRelationship(c);

    [Fact]
    public void FrontDeskPresentationLoop()
    {
        var gm = DeskScene.Open();
        var desk = FrontDesk.Instance;
        // The drafted dress at 0.5, 0.4 and 0.55 is one the judging accepts for Quest0.
        var qs = DeskScene.Commission("Quest0");
        gm.SubmitCommission();
        Assert.Equal(new[] { "This is just right for work. Thank you!" }, DeskScene.Lines());
        Assert.Equal(QuestDefinition.QuestOutcome.Succeeded, qs.outcome);
        // Success pays 150 on top of the starting 400 and raises prestige and Rose's relationship
        // from 0 to 1. Peek reads the saved slot, so the outcome was also written to disk.
        Assert.Equal(550, gm.Gold);
        Assert.Equal(1f, PlayerProgress.Current.prestige);
        Assert.Equal(1f, Relationship(Rose));
        Assert.Equal(QuestDefinition.QuestOutcome.Succeeded, PlayerProgress.Peek(PlayerProgress.CurrentSlot).GetQuestState(qs.questDefinition).outcome);
        Assert.Null(gm.activeDress);

        // What the desk shows next, in the order it first appears, until it hands the final commission over.
        var shown = new List<string>();
        // Records each piece once, on the first frame it is active, so the list keeps the order of
        // appearance.
        void Saw(string piece, bool now) { if (now && !shown.Contains(piece)) shown.Add(piece); }
        Assert.True(DeskScene.ClickUntil(() =>
        {
            Saw("relationship", gm.RelationshipDisplay.gameObject.activeSelf);
            Saw("prestige", gm.PrestigeDisplay.gameObject.activeSelf);
            Saw("gossip", desk.gossipReport.gameObject.activeSelf);
            Saw("knighthood", KnighthoodScene.Instance.IsOpen);
            return gm.CurrentScene == GameManager.Scene.Sketchbook;
        }));
        // The relationship and prestige displays come before the newspaper and the letter. The
        // newspaper adds one more prestige, to 2, and the desk moves on to the final commission.
        Assert.Equal(new[] { "relationship", "prestige", "gossip", "knighthood" }, shown);
        Assert.Contains(Resources.Load<GossipReportDefinition>("GossipReports/Gossip0"), PlayerProgress.Current.shownGossipReports);
        Assert.Equal(2f, PlayerProgress.Current.prestige);
        Assert.Equal(QuestDefinition.FinalQuest, PlayerProgress.Current.CurrentQuestDefinition);
        Assert.False(desk.IsPresenting);
    }

    [Fact]
    public void BriefingRunsTheQuestPromptThenGoesToMeasuring()
    {
        // No commission is taken, so the desk proposes Quest0 by itself and Rose comes in to
        // brief.
        var gm = DeskScene.Open(null);
        var desk = FrontDesk.Instance;
        Assert.True(StandIn.RunUntil(() => DeskScene.Runner.IsDialogueRunning, 300));
        Assert.Equal(Quest("Quest0"), gm.proposedQuest);
        Assert.Equal("Rose", desk.nameText.text);

        Assert.Equal(new[]
        {
            "Hello! Are you the new dressmaker?", "I start a new job soon and I need a dress for it.",
            "It should look neat and professional.", "Please take my measurements, and thank you."
        }, DeskScene.Lines());
        var portrait = Get<UnityEngine.UI.Image>(DeskScene.Presenter, "characterSprite").sprite;
        // The prompt ends on Rose's happy sprite, not her plain one.
        Assert.Same(Rose.happySprite, portrait);
        Assert.NotSame(Rose.sprite, portrait);
        Assert.Equal(GameManager.Scene.Measuring, gm.CurrentScene);
        Assert.False(desk.IsPresenting);
    }

    [Fact]
    public void ForcedOutcomeOverridesTheJudgingAndAFailurePaysAQuarter()
    {
        var gm = DeskScene.Open();
        var qs = DeskScene.Commission("Quest0");
        // The dress would pass on its own, so the Failed outcome here comes from the forced
        // argument, which is cleared once used.
        Assert.True(gm.activeDress.DoesDressSatisfyCommission(qs.questDefinition));
        gm.SubmitCommission(QuestDefinition.QuestOutcome.Failed);
        Assert.Equal(new[] { "Oh. This is not really what I asked for.", "I will take it, but I hope the next one is better." }, DeskScene.Lines());
        Assert.Equal(QuestDefinition.QuestOutcome.Failed, qs.outcome);
        Assert.Null(gm.commissionForceOutcome);
        // A failure pays no gold, leaving 400, and gives a quarter of what a success gives in
        // prestige and relationship: 0.25 against 1.
        Assert.Equal(400, gm.Gold);
        Assert.Equal(0.25f, PlayerProgress.Current.prestige);
        Assert.Equal(0.25f, Relationship(Rose));
        Assert.Contains(qs, PlayerProgress.Current.completedQuests);
    }

    [Fact]
    public void GiftIsJudgedAsAGiftAndPaysOnlyInFriendship()
    {
        var gm = DeskScene.Open();
        var qs = DeskScene.Commission("RoseGiftQuest");
        // One frame lets the dress's panels and joins exist before they are marked.
        StandIn.RunFrame();
        // A well made dress: every panel cut on the grain, every seam sewn true.
        foreach (var panel in gm.activeDress.PanelPieces) { panel.state.hasBeenCut = true; panel.state.grainQuality = 100; }
        foreach (var join in gm.activeDress.panelJoins) join.GetStitched(100);
        gm.SubmitCommission();
        Assert.Equal(new[] { "I love it. I will wear it every week!" }, DeskScene.Lines());
        // Perfect grain and seams make the gift Excelled. It raises Rose's relationship to 1 but
        // leaves gold at 400 and prestige at 0.
        Assert.Equal(QuestDefinition.QuestOutcome.Excelled, qs.outcome);
        Assert.Equal(1f, Relationship(Rose));
        Assert.Equal(400, gm.Gold);
        Assert.Equal(0f, PlayerProgress.Current.prestige);
    }

    [Fact]
    public void IntroHoldsTheDeskUntilTheStoreOpensAndSkipEndsTheDialogue()
    {
        // The scene is only loaded, not opened, so the desk starts in the intro with no tutorial
        // cancelled and no commission taken.
        var gm = DeskScene.Load();
        gm.isInIntro = true;
        var desk = FrontDesk.Instance;
        var openStore = Get<UnityEngine.UI.Button>(desk, "openStoreButton").gameObject;
        openStore.SetActive(false);
        // After six frames the desk has presented nothing, the bell is disabled and the open-store
        // button is back on.
        StandIn.RunUntil(() => Time.frameCount > 6);
        Assert.False(desk.IsPresenting);
        Assert.False(desk.bellButton.enabled);
        Assert.True(openStore.activeSelf);

        desk.OpenStore();
        Assert.False(gm.isInIntro);
        Assert.False(openStore.activeSelf);
        Assert.True(desk.IsPresenting);
        Assert.True(StandIn.RunUntil(() => DeskScene.Runner.IsDialogueRunning, 300));
        // Skipping ends the dialogue, and the desk still goes on to measuring.
        desk.SkipDialoge();
        Assert.True(StandIn.RunUntil(() => gm.CurrentScene == GameManager.Scene.Measuring, 100));

        var flash = desk.bellButton.GetComponent<FlashButton>();
        flash.enabled = true;
        // Ringing the bell turns its flashing off.
        desk.RingBell();
        Assert.False(flash.enabled);
    }
}
