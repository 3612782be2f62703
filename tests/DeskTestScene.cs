using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Yarn.Unity;
using Object = UnityEngine.Object;

// The main scene for the front desk tests: built through the player's scene table, then given what its scene file sets.
static class DeskScene
{
    public static GameManager Load()
    {
        Yarn.Unity.Generated.ActionRegistration.AddRegisterFunction();
        Program.RegisterScenes();
        SceneManager.LoadScene(SceneNames.PatternCutting);
        var gm = GameManager.Instance;
        // The workshop: campaign, cameras, the parts the workspaces' own objects hold, art.
        Set(gm, "campaign", Resources.Load<CampaignDefinition>("Data/Campaign"));
        gm.activeDress = null;
        gm.mainCamera.gameObject.tag = "MainCamera";
        Set(SidebarPanel.Instance, "comissionScoreDisplay", Child<ComissionScoreDisplay>(SidebarPanel.Instance));
        Set(MannequinScene.Instance, "_accessoryPlacementController", StandIn.FillPlaceholders(MannequinScene.Instance.gameObject.AddComponent<AccessoryPlacementController>()));
        CuttingRoom.Instance.transform.SetParent(Get<GameObject>(gm, "cuttingRoomObjects").transform);
        SewingController.Instance.transform.SetParent(Get<GameObject>(gm, "sewingSceneObjects").transform);
        foreach (var attention in Object.FindObjectsOfType<AttentionParticles>(true)) attention.Stop();
        var photo = PhotoScene.Instance;
        photo.environments.Add(new GameObject("Environment"));
        photo.lightColors.Add(Color.white);
        photo.cameraAngles.Add(new GameObject("CameraAngle").transform);
        Set(photo, "_capture", StandIn.FillPlaceholders(photo.gameObject.AddComponent<ScreenshotCapture>()));
        foreach (var r in new[] { "fabricRenderer", "fabricRollRenderer" }) Get<Renderer>(CuttingRoom.Instance, r).sharedMaterial = new Material(Shader.Find("Standard"));
        Set(MusicController.Instance, "standardMusicTracks", new[] { AudioClip.Create("Track", 44100 * 60, 1, 44100, false) });
        Set(Cat.Instance, "perchSprites", new[] { Sprite(), Sprite() });
        Set(Cat.Instance, "jumpFrame", Sprite());
        Set(Cat.Instance, "hissFrame", Sprite());
        // The desk: one dialogue runner and presenter for quests and news, the newspaper's columns, popups hidden until shown.
        var desk = FrontDesk.Instance;
        desk.bellButton.gameObject.AddComponent<FlashButton>();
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
        foreach (var fanfare in new[] { Get<UnlockFanfare>(gm.PrestigeDisplay, "unlockFanfare"), Get<UnlockFanfare>(gm.RelationshipDisplay, "unlockFanfare") })
            Get<Component>(fanfare, "unlockItemPrototype").transform.SetParent(new GameObject("UnlockList").transform, false);
        Get<GameObject>(KnighthoodScene.Instance, "closeButton").SetActive(false);
        Object.DestroyImmediate(Get<DialoguePresenter>(report, "dialoguePresenter").gameObject);
        Object.DestroyImmediate(Get<DialogueRunner>(report, "dialogueRunner").gameObject);
        Set(report, "dialogueRunner", Runner);
        Set(report, "dialoguePresenter", Presenter);
        MessengerPigeon.Instance.unlockRequirement = new QuestOutcomeRequirement
        {
            quest = Resources.Load<QuestDefinition>("Quests/Quest0"), comparison = QuestOutcomeRequirement.ComparisonType.AtLeast,
            outcome = QuestDefinition.QuestOutcome.Failed
        };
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

    // A commission of the quest taken (as measuring leaves it) and made the current one.
    public static QuestState Take(string quest)
    {
        var progress = PlayerProgress.Current;
        var qs = progress.activeCommissions.Find(q => q.questDefinition == Quest(quest));
        if (qs == null) progress.activeCommissions.Add(qs = new QuestState { questDefinition = Quest(quest) });
        progress.activeCommissionIndex = progress.activeCommissions.IndexOf(qs);
        return qs;
    }

    public static QuestDefinition Quest(string name) => Resources.Load<QuestDefinition>("Quests/" + name);

    // A player who has done the campaign's commission (and so has had the knighthood letter) and read the news.
    public static void CampaignDone(PlayerProgress progress)
    {
        progress.completedQuests.Add(new QuestState { questDefinition = Quest("Quest0"), outcome = QuestDefinition.QuestOutcome.Succeeded });
        progress.shownGossipReports.Add(Resources.Load<GossipReportDefinition>("GossipReports/Gossip0"));
    }

    // A commission of the quest in progress with its dress drafted, as the sketchbook leaves it.
    public static QuestState Commission(string quest)
    {
        var gm = GameManager.Instance;
        var prefab = Get<PatternPanel>(gm.dressPrefab, "patternPanelPrefab");
        if (prefab.WorldObj.GetComponent<PolygonCollider2D>() == null) prefab.WorldObj.AddComponent<PolygonCollider2D>();
        var qs = Take(quest);
        qs.dress = new DressState
        {
            bodiceDefinition = Garment<BodiceDefinition>("Garments/Square Bodice", Grid(1.0f, 1.4f), Mannequin.Zones.BodiceFront),
            skirtDefinition = Garment<SkirtDefinition>("Garments/Pencil Skirt", Grid(0.6f, 1.0f), Mannequin.Zones.SkirtFront),
            measurements = new Measurements { bust = 0.5f, waist = 0.4f, hips = 0.55f }
        };
        gm.ClearDress();
        gm.activeDress = Object.Instantiate(gm.dressPrefab);
        gm.activeDress.Initialize(qs.dress, true);
        return qs;
    }

    static T Garment<T>(string asset, Mesh mesh, Mannequin.Zones zones) where T : GarmentComponent
    {
        var garment = Object.Instantiate(Resources.Load<T>(asset));
        var panel = new PatternPanelDefinition { zones = zones, mannequinMesh = mesh, grainDirection = Vector3.up, prettyName = zones.ToString() };
        garment.variations = new List<GarmentComponentVariant> { new GarmentComponentVariant { panels = { panel }, mannequinMaterial = new Material(Shader.Find("Standard")) } };
        return garment;
    }

    // A flat 3x3 grid on the body's front, rows from y0 to y1, with UVs laid out like its shape.
    static Mesh Grid(float y0, float y1)
    {
        var vertices = new List<Vector3>();
        var uvs = new List<Vector2>();
        var triangles = new List<int>();
        for (int r = 0; r < 3; r++)
            for (int c = 0; c < 3; c++)
            {
                var p = new Vector3(-0.2f + 0.2f * c, y0 + (y1 - y0) * r / 2f, -0.15f);
                vertices.Add(p);
                uvs.Add(new Vector2(p.x + 0.5f, p.y - 0.5f));
                if (r < 2 && c < 2) triangles.AddRange(new[] { r * 3 + c, r * 3 + c + 3, r * 3 + c + 1, r * 3 + c + 1, r * 3 + c + 3, r * 3 + c + 4 });
            }
        var mesh = new Mesh { name = "grid", vertices = vertices.ToArray(), uv = uvs.ToArray(), triangles = triangles.ToArray() };
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    static Sprite Sprite() => UnityEngine.Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0f));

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

    public static T Child<T>(Component parent) where T : Component
    {
        var go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return StandIn.FillPlaceholders(go.AddComponent<T>());
    }

    public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);
    public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);

    static FieldInfo Field(object target, string name)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f;
        }
        throw new System.MissingFieldException(target.GetType().Name, name);
    }
}
