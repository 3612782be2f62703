using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SFB;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The main scene as the start builds it, with what its scene file sets that every area's tests rely on; the shared
// reflection and object helpers of the tests.
public static class MainScene
{
    public static GameManager Load()
    {
        // A session's cheats are off until the title's key chord turns them on.
        GameManager.CheatsEnabled = false;
        Yarn.Unity.Generated.ActionRegistration.AddRegisterFunction();
        Program.RegisterScenes();
        SceneManager.LoadScene(SceneNames.PatternCutting);
        var gm = GameManager.Instance;
        Set(gm, "campaign", Resources.Load<CampaignDefinition>("Data/Campaign"));
        // Set at run time, not in the scene.
        if (gm.activeDress) Object.DestroyImmediate(gm.activeDress.gameObject);
        gm.activeDress = null;
        gm.proposedQuest = null;
        gm.mainCamera.gameObject.tag = "MainCamera";
        // Parts the scene keeps on the object that fetches them in Awake, or on a child.
        Set(SidebarPanel.Instance, "comissionScoreDisplay", Child<ComissionScoreDisplay>(SidebarPanel.Instance));
        Sibling<AccessoryPlacementController>(MannequinScene.Instance, "_accessoryPlacementController");
        Sibling<ScreenshotCapture>(PhotoScene.Instance, "_capture");
        FrontDesk.Instance.bellButton.gameObject.AddComponent<FlashButton>();
        // Each workspace's objects sit under the object its scene switch turns on and off.
        CuttingRoom.Instance.transform.SetParent(Get<GameObject>(gm, "cuttingRoomObjects").transform);
        SewingController.Instance.transform.SetParent(Get<GameObject>(gm, "sewingSceneObjects").transform);
        Shop.Instance.transform.SetParent(Get<GameObject>(gm, "storeObjects").transform);
        // The unlock posters are cloned inside the fanfare's unlock list.
        foreach (var display in new Component[] { gm.PrestigeDisplay, gm.RelationshipDisplay })
        {
            var fanfare = Get<UnlockFanfare>(display, "unlockFanfare");
            Get<UnlockPosterItem>(fanfare, "unlockItemPrototype").transform.SetParent(Get<RectTransform>(fanfare, "unlockList"), false);
        }
        foreach (var attention in Object.FindObjectsOfType<AttentionParticles>(true)) attention.Stop();
        var photo = PhotoScene.Instance;
        photo.environments.Add(new GameObject("Environment"));
        photo.lightColors.Add(Color.white);
        photo.cameraAngles.Add(new GameObject("CameraAngle").transform);
        // Art: materials, a music track, the cat's frames.
        foreach (var r in new[] { "fabricRenderer", "fabricRollRenderer" }) Get<Renderer>(CuttingRoom.Instance, r).sharedMaterial = new Material(Shader.Find("Standard"));
        Set(MusicController.Instance, "standardMusicTracks", new[] { AudioClip.Create("Track", 44100 * 60, 1, 44100, false) });
        Set(Cat.Instance, "perchSprites", new[] { Sprite(), Sprite() });
        Set(Cat.Instance, "jumpFrame", Sprite());
        Set(Cat.Instance, "hissFrame", Sprite());
        // The pigeon opens once the first commission is done.
        MessengerPigeon.Instance.unlockRequirement = new QuestOutcomeRequirement
        {
            quest = Quest("Quest0"), comparison = QuestOutcomeRequirement.ComparisonType.AtLeast, outcome = QuestDefinition.QuestOutcome.Failed
        };
        return gm;
    }

    // The first frames, until the game has started at the front desk.
    public static GameManager Start()
    {
        var gm = GameManager.Instance;
        Assert.True(StandIn.RunUntil(() => gm.CurrentScene == GameManager.Scene.FrontDesk && Time.frameCount > 4, 20));
        return gm;
    }

    // The session state the game keeps in statics cleared.
    public static void NewSession()
    {
        SetStatic(typeof(PlayerProgress), "_current", null);
        PlayerProgress.CurrentSlot = 0;
        GameManager.CheatsEnabled = false;
    }

    // The game launched by the Steam client: SteamManager made as its start-up hook makes it.
    public static void LaunchedBySteam()
    {
        Steamworks.SteamAPI.StandInClientRunning = true;
        typeof(SteamManager).GetMethod("Bootstrap", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
    }

    public static QuestDefinition Quest(string name) => Resources.Load<QuestDefinition>("Quests/" + name);

    // A commission of the quest taken (as measuring leaves it) and made the current one.
    public static QuestState Take(string quest) => Take(Quest(quest));

    public static QuestState Take(QuestDefinition quest)
    {
        var progress = PlayerProgress.Current;
        var qs = progress.activeCommissions.Find(q => q.questDefinition == quest);
        if (qs == null) progress.activeCommissions.Add(qs = new QuestState { questDefinition = quest });
        progress.activeCommissionIndex = progress.activeCommissions.IndexOf(qs);
        return qs;
    }

    // A dress drafted for these measurements: a bodice panel above a skirt panel, joined along their shared edge.
    public static DressState Draft(float bust, float waist, float hips) => new DressState
    {
        bodiceDefinition = Garment<BodiceDefinition>("Garments/Square Bodice", Grid(1.0f, 1.4f), Mannequin.Zones.BodiceFront),
        skirtDefinition = Garment<SkirtDefinition>("Garments/Pencil Skirt", Grid(0.6f, 1.0f), Mannequin.Zones.SkirtFront),
        measurements = new Measurements { bust = bust, waist = waist, hips = hips }
    };

    // The dress of the state made the active one, as the sketchbook spawns it (new) or a saved one loads it.
    public static Dress Spawn(DressState state, bool isNew = true)
    {
        var gm = GameManager.Instance;
        var prefab = Get<PatternPanel>(gm.dressPrefab, "patternPanelPrefab");
        if (prefab.WorldObj.GetComponent<PolygonCollider2D>() == null) prefab.WorldObj.AddComponent<PolygonCollider2D>();
        gm.ClearDress();
        gm.activeDress = Object.Instantiate(gm.dressPrefab);
        gm.activeDress.Initialize(state, isNew);
        return gm.activeDress;
    }

    static T Garment<T>(string asset, Mesh mesh, Mannequin.Zones zones) where T : GarmentComponent
    {
        var garment = Object.Instantiate(Resources.Load<T>(asset));
        var panel = new PatternPanelDefinition { zones = zones, mannequinMesh = mesh, grainDirection = Vector3.up, prettyName = zones.ToString() };
        garment.variations = new List<GarmentComponentVariant> { new GarmentComponentVariant { panels = { panel }, mannequinMaterial = new Material(Shader.Find("Standard")) } };
        return garment;
    }

    // A flat 3x3 grid on the body's front (facing -z), rows from y0 to y1, with UVs laid out like its shape (or mirrored).
    public static Mesh Grid(float y0, float y1, float width = 0.4f, bool mirrored = false)
    {
        var vertices = new List<Vector3>();
        var uvs = new List<Vector2>();
        var triangles = new List<int>();
        for (int r = 0; r < 3; r++)
            for (int c = 0; c < 3; c++)
            {
                var p = new Vector3(width * (c - 1) / 2f, y0 + (y1 - y0) * r / 2f, -0.15f);
                vertices.Add(p);
                uvs.Add(new Vector2(mirrored ? 0.5f - p.x : p.x + 0.5f, p.y - 0.5f));
                if (r < 2 && c < 2) triangles.AddRange(new[] { r * 3 + c, r * 3 + c + 3, r * 3 + c + 1, r * 3 + c + 1, r * 3 + c + 3, r * 3 + c + 4 });
            }
        var mesh = new Mesh { name = "grid", vertices = vertices.ToArray(), uv = uvs.ToArray(), triangles = triangles.ToArray() };
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    // Swaps the mesh of each given pattern panel of the data assets; the returned action puts the blanks back.
    public static Action SwapMeshes(IList<PatternPanelDefinition> panels, Func<int, Mesh> mesh)
    {
        var blanks = panels.Select(p => p.mannequinMesh).ToList();
        for (var i = 0; i < panels.Count; i++) panels[i].mannequinMesh = mesh(i);
        return () => { for (var i = 0; i < panels.Count; i++) panels[i].mannequinMesh = blanks[i]; };
    }

    static Sprite Sprite() => UnityEngine.Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0f));

    public static void Frames(float seconds, float step = 1f / 60f)
    {
        for (var t = 0f; t < seconds; t += step) StandIn.RunFrame(step);
    }

    // A component the scene has on a child of the parent.
    public static T Child<T>(Component parent) where T : Component
    {
        var go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return StandIn.FillPlaceholders(go.AddComponent<T>());
    }

    // A component the scene has on the owner's own object, as the owner's Awake finds it.
    public static T Sibling<T>(Component owner, string field) where T : Component
    {
        var c = StandIn.FillPlaceholders(owner.gameObject.AddComponent<T>());
        Set(owner, field, c);
        return c;
    }

    public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);
    public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);
    public static void SetStatic(Type type, string name, object value)
        => type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);

    static FieldInfo Field(object target, string name)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f;
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }
}

// The player's file dialogs, put behind StandaloneFileBrowser in its platform slot while in use: each call is noted,
// and answered with the one path (none: the player cancels).
public sealed class FileDialog : IStandaloneFileBrowser, IDisposable
{
    private static readonly FieldInfo Slot = typeof(StandaloneFileBrowser).GetField("_platformWrapper", BindingFlags.Static | BindingFlags.NonPublic);
    private readonly object _previous = Slot.GetValue(null);

    public string Answer;
    public readonly List<string> Calls = new List<string>();

    public FileDialog(string answer = null)
    {
        Answer = answer;
        Slot.SetValue(null, this);
    }

    public string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
    {
        Calls.Add($"{title} {string.Join(",", extensions.SelectMany(e => e.Extensions))} {multiselect}");
        return OpenFolderPanel(title, directory, multiselect);
    }

    public string[] OpenFolderPanel(string title, string directory, bool multiselect) => Answer == null ? new string[0] : new[] { Answer };

    public string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions)
    {
        Calls.Add($"{title} {defaultName} {string.Join(",", extensions.SelectMany(e => e.Extensions))}");
        return Answer ?? "";
    }

    public void Dispose() => Slot.SetValue(null, _previous);
}
