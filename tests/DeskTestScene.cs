using System.Collections.Generic;
using UnityEngine;
using Yarn.Unity;
using static MainScene;
using Object = UnityEngine.Object;

// The main scene for the front desk tests, with what its scene file sets for the desk.
static class DeskScene
{
    public static GameManager Load()
    {
        var gm = MainScene.Load();
        // The desk: one dialogue runner and presenter for quests and news, the newspaper's columns, popups hidden until shown.
        var desk = FrontDesk.Instance;
        Get<Transform>(Presenter, "choiceContainer").gameObject.SetActive(false);
        Child<TMPro.TextMeshProUGUI>(Get<UnityEngine.UI.Button>(Presenter, "choiceButtonPrefab"));
        var report = desk.gossipReport;
        var pages = new[] { Child<CanvasGroup>(report), Child<CanvasGroup>(report) };
        var columns = new TMPro.TextMeshProUGUI[6];
        for (int i = 0; i < 6; i++) columns[i] = Child<TMPro.TextMeshProUGUI>(pages[i / 3]);
        Set(report, "columnCanvasGroups", pages);
        Set(report, "columnText", columns);
        Set(Get<GossipReportPresenter>(report, "gossipReportPresenter"), "columnText", columns[0]);
        report.gameObject.SetActive(false);
        Get<UnityEngine.UI.Button>(report, "nextPageButton").gameObject.SetActive(false);
        Get<UnityEngine.UI.Button>(report, "continueButton").gameObject.SetActive(false);
        gm.PrestigeDisplay.gameObject.SetActive(false);
        gm.RelationshipDisplay.gameObject.SetActive(false);
        Get<GameObject>(KnighthoodScene.Instance, "closeButton").SetActive(false);
        Object.DestroyImmediate(Get<DialoguePresenter>(report, "dialoguePresenter").gameObject);
        Object.DestroyImmediate(Get<DialogueRunner>(report, "dialogueRunner").gameObject);
        Set(report, "dialogueRunner", Runner);
        Set(report, "dialoguePresenter", Presenter);
        return gm;
    }

    // Load, start (progress loaded; a player past the tutorial, with a commission of the quest taken if one is named, and
    // what else the test's player has done), then run until the desk is shown and has nothing more to present.
    public static GameManager Open(string commission = "Quest0", System.Action<PlayerProgress> progress = null)
    {
        var gm = Load();
        StandIn.RunFrame();
        TutorialManager.Instance.CancelTutorial();
        if (commission != null) Take(commission);
        progress?.Invoke(PlayerProgress.Current);
        StandIn.RunUntil(() => Time.frameCount > 5 && !FrontDesk.Instance.IsPresenting, 100);
        return gm;
    }

    // A player who has done the campaign's commission (and so has had the knighthood letter) and read the news.
    public static void CampaignDone(PlayerProgress progress)
    {
        progress.completedQuests.Add(new QuestState { questDefinition = Quest("Quest0"), outcome = QuestDefinition.QuestOutcome.Succeeded });
        progress.shownGossipReports.Add(Resources.Load<GossipReportDefinition>("GossipReports/Gossip0"));
    }

    // A commission of the quest in progress with its dress drafted, as the sketchbook leaves it.
    public static QuestState Commission(string quest)
    {
        var qs = Take(quest);
        qs.dress = Draft(0.5f, 0.4f, 0.55f);
        Spawn(qs.dress);
        return qs;
    }

    public static DialogueRunner Runner => Get<DialogueRunner>(FrontDesk.Instance, "dialogueRunner");
    public static DialoguePresenter Presenter => Get<DialoguePresenter>(FrontDesk.Instance, "dialoguePresenter");

    // Every line the desk's presenter shows until the dialogue ends (clicking through), and one frame more for the desk to act.
    public static List<string> Lines()
    {
        var lines = new List<string>();
        var text = Get<TMPro.TextMeshProUGUI>(Presenter, "dialogueText");
        StandIn.RunUntil(() => Runner.IsDialogueRunning, 300);
        ClickUntil(() =>
        {
            if (text.text != "" && !lines.Contains(text.text)) lines.Add(text.text);
            return !Runner.IsDialogueRunning;
        }, 500);
        StandIn.RunFrame();
        return lines;
    }

    // Frames of a player who clicks on whatever the desk shows (lines, first choices, popups, fanfares, the newspaper, the letter) until done.
    public static bool ClickUntil(System.Func<bool> done, int maxFrames = 2000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done()) return true;
            ClickOn();
        }
        return done();
    }

    static void ClickOn()
    {
        var gm = GameManager.Instance;
        StandIn.SetMouseButton(0, !Input.GetMouseButton(0));
        gm.RelationshipDisplay.OnContinueClicked();
        gm.PrestigeDisplay.OnContinueClicked();
        Get<UnlockFanfare>(gm.RelationshipDisplay, "unlockFanfare").Close();
        Get<UnlockFanfare>(gm.PrestigeDisplay, "unlockFanfare").Close();
        var choices = Get<List<UnityEngine.UI.Button>>(Presenter, "activeChoiceButtons");
        if (choices.Count > 0 && choices[0] != null) choices[0].onClick.Invoke();
        var gossip = FrontDesk.Instance.gossipReport;
        if (Get<UnityEngine.UI.Button>(gossip, "nextPageButton").gameObject.activeInHierarchy) gossip.NextPage();
        if (Get<UnityEngine.UI.Button>(gossip, "continueButton").gameObject.activeInHierarchy) gossip.Close();
        var letter = KnighthoodScene.Instance;
        if (letter.IsOpen && Get<UnityEngine.UI.Button>(letter, "envelopeButton").enabled) letter.ShowLetter();
        if (letter.IsOpen && Get<GameObject>(letter, "closeButton").activeSelf) letter.Close();
        else if (letter.IsOpen && Get<UnityEngine.UI.Button>(letter, "_turnOverButton").enabled) letter.TurnOver();
        StandIn.RunFrame(0.1f);
    }
}
