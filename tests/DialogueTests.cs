/*
 * Drives the front desk's Yarn dialogue through the desk's own runner and presenter. Each test
 * opens the desk, shows a character, starts a node, and then either reads the presenter's fields
 * or clicks through with DeskScene.Lines and ClickUntil. The checks cover typing and clicking
 * through lines, choices and portraits, and what the bridge's commands and functions do to the
 * game. They also cover story flags and variables read by name and saved, and the gossip report's
 * node printed into the newspaper.
 */
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;

public class DialogueTests : GameTest
{
    static CharacterDefinition Character(string name) => Resources.Load<CharacterDefinition>("Characters/" + name);
    /// <summary>
    /// Reads one of the desk presenter's fields by name through Get, so the tests see what the
    /// player would see on screen.
    /// </summary>
    static T Presenter<T>(string field) => Get<T>(DeskScene.Presenter, field);

    // The desk's presenter shows the character, then the runner starts the node, as the desk does for a quest.
    static void Start(string node, CharacterDefinition character)
    {
        DeskScene.Presenter.SetCharacter(character);
        // StartDialogue is called only from the entrance callback, so the node starts after the
        // character is shown; the assert then waits up to 200 frames for the runner.
        DeskScene.Presenter.ShowCharacterEntrance(() => DeskScene.Runner.StartDialogue(node));
        Assert.True(StandIn.RunUntil(() => DeskScene.Runner.IsDialogueRunning, 200));
    }

    [Fact]
    public void DialoguePresenterShowsLinesOptionsAndPortraits()
    {
        DeskScene.Open();
        var vivian = Character("Vivian");
        var text = Presenter<TMPro.TextMeshProUGUI>("dialogueText");
        var portrait = Presenter<Image>("characterSprite");
        Start("SideQuest0_Prompt", vivian);
        Assert.Equal("Vivian", Presenter<TMPro.TextMeshProUGUI>("nameText").text);
        Assert.Same(vivian.sprite, portrait.sprite);
        Assert.Equal(1f, portrait.color.a);
        Assert.True(Presenter<GameObject>("dialogueHolder").activeSelf);

        // A line types out a character at a time, a click shows it whole, the next click moves on.
        Assert.Equal("Good evening. I saw your light was still on.", text.text);
        // One frame into the line, the typewriter has revealed between 1 and 10 characters, not
        // the whole text.
        StandIn.RunFrame();
        Assert.InRange(text.maxVisibleCharacters, 1, 10);
        // Pressing the button reveals the rest of the line, and within 3 frames every character is
        // visible.
        StandIn.SetMouseButton(0, true);
        Assert.True(StandIn.RunUntil(() => text.maxVisibleCharacters == text.textInfo.characterCount, 3));
        // The button is released for a frame so that the next press is a fresh click, which moves
        // on to the next line.
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, true);
        Assert.True(StandIn.RunUntil(() => text.text.StartsWith("I need a dress"), 10));
        StandIn.SetMouseButton(0, false);
        var choices = Presenter<List<Button>>("activeChoiceButtons");
        // ClickUntil tests its condition before each click, so it stops as soon as both buttons
        // exist and never clicks the first choice here.
        Assert.True(DeskScene.ClickUntil(() => choices.Count == 2, 50));
        Assert.Equal(new[] { "Of course.", "What kind of dress?" }, choices.Select(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>().text));
        // Picking the first option, "Of course.", leads to the "Wonderful" line, hides the choices
        // and switches the portrait to the happy sprite.
        choices[0].onClick.Invoke();
        Assert.True(StandIn.RunUntil(() => text.text.StartsWith("Wonderful"), 20));
        Assert.False(Presenter<Transform>("choiceContainer").gameObject.activeSelf);
        Assert.Same(vivian.happySprite, portrait.sprite);

        // Once the node ends, the presenter clears its text and hides the dialogue holder.
        Assert.True(DeskScene.ClickUntil(() => !DeskScene.Runner.IsDialogueRunning, 200));
        Assert.Equal("", text.text);
        Assert.False(Presenter<GameObject>("dialogueHolder").activeSelf);
    }

    [Fact]
    public void YarnBridgeCommandsActOnTheGame()
    {
        LaunchedBySteam();
        var gm = DeskScene.Open();
        var rose = Character("Rose");
        var cat = Cat.Instance;
        Start("Errands", rose);
        Assert.Equal(new[] { "I ran your errands today. Your shop is now worth 0.5 in the town's eyes." }, DeskScene.Lines());

        // The desk opens with 400 gold (GameManagerTests takes 50 and reads 350), so the errands
        // paid 25. Prestige and Rose's relationship each rose from 0 to 0.5.
        Assert.Equal(425, gm.Gold);
        Assert.Equal(0.5f, PlayerProgress.Current.prestige);
        Assert.Equal(0.5f, PlayerProgress.Current.GetCharacterRelationship(rose));
        Assert.Contains(Resources.Load<Fabric>("Fabrics/CorduroyBlack"), PlayerProgress.Current.unlockedFabrics);
        Assert.True(SteamUserStats.GetAchievement("ERRANDS_DONE", out var achieved) && achieved);
        Assert.Same(rose.sadSprite, Presenter<Image>("characterSprite").sprite);
        // The cat does not change state at once; it reaches Away within 60 frames.
        Assert.True(StandIn.RunUntil(() => cat.State == CatState.Away, 60));

        // The poem's functions take the fragment of each stanza's choice from the dialogue's lines.
        PlayerProgress.Current.SetNumericVariable(StoryVariable.PoeticStanza2, 1f);
        // With the second stanza's variable at 1, the tag function returns "Airy", and the poem's
        // fourth line (index 3 of the split) is that choice's line.
        Assert.Equal("Airy", YarnBridge.PoeticTag2());
        Assert.Equal("As light as the wing of a wandering bee.", YarnBridge.PoeticPoem().Split('\n')[3]);
    }

    [Fact]
    public void StoryFlagsAndVariablesGoThroughYarnByName()
    {
        DeskScene.Open();
        Start("Notebook", Character("Rose"));
        // Flags are matched as written (a misspelt one changes nothing), variables whatever their case; unknown names read as unset.
        Assert.Equal(new[] { "Met her: True. Books: 1.5. Unknown: False." }, DeskScene.Lines());
        // Saving and then peeking at the slot's file shows that the flag and the variable
        // persisted; Single proves the unknown name added no variable.
        PlayerProgress.Save();
        var saved = PlayerProgress.Peek(PlayerProgress.CurrentSlot);
        Assert.True(saved.GetStoryFlag(StoryFlag.MetEdith));
        Assert.Equal(1.5f, saved.GetNumericVariable(StoryVariable.BookLady));
        Assert.Single(saved.numericVariables);
    }

    [Fact]
    public void GossipReportPrintsItsNodeIntoTheNewspaper()
    {
        // Quest0 goes into the completed list as failed, straight into progress, so no judging
        // runs and prestige is still 0 when the news opens.
        var gm = DeskScene.Open("FinalQuest", p => p.completedQuests.Add(new QuestState { questDefinition = Quest("Quest0"), outcome = QuestDefinition.QuestOutcome.Failed }));
        var report = FrontDesk.Instance.gossipReport;
        var column = Get<TMPro.TextMeshProUGUI[]>(report, "columnText")[0];
        Assert.True(report.gameObject.activeSelf);
        Assert.Equal("Gossip0", report.Definition.name);
        Assert.Equal(
            "Town News\nA new dressmaker has opened on the high street.\nTheir first client was seen at work in a smart new dress.\nMany people have asked where it was made.",
            System.Text.RegularExpressions.Regex.Replace(column.text, "</?color[^>]*>", ""));
        Assert.True(StandIn.RunUntil(() => column.maxVisibleCharacters > 0, 100));
        // "Town News".Length + 1 is 10, so typing has only just started on the headline.
        Assert.InRange(column.maxVisibleCharacters, 1, "Town News".Length + 1);

        // Clicking through the pages and Close marks the report as shown and hides the newspaper,
        // and the report raises prestige from 0 to 1.
        Assert.True(DeskScene.ClickUntil(() => PlayerProgress.Current.shownGossipReports.Contains(report.Definition), 300));
        Assert.False(report.gameObject.activeSelf);
        Assert.Equal(1f, PlayerProgress.Current.prestige);
        Assert.True(DeskScene.ClickUntil(() => !FrontDesk.Instance.IsPresenting, 300));
    }
}
