using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MainScene;

// The main scene as the cutting room, mannequin and sewing tests use it, with what the scene file would set for them
// (cameras, materials, values the prefabs carry) and a dress whose two panels share a seam.
public static class Workshop
{
    public static GameManager Open()
    {
        var gm = MainScene.Load();
        Set(SharedPanelInteractor.Instance, "interactionCamera", gm.mainCamera);
        // The mannequin workspace's camera stands in front of the form, three metres back.
        Get<Transform>(gm, "mannequinCameraPos").position = MannequinScene.Instance.cameraPos.position = new Vector3(0f, 1.1f, -3f);
        var sewing = SewingController.Instance;
        sewing.chevronColours.Add(new SewingController.ChevronColour { colorType = ColorType.Grey, colour = Color.grey });
        foreach (var r in new Renderer[] { sewing.patternLineMeshRenderer, Get<MeshRenderer>(sewing, "accuracyLight") }) r.sharedMaterial = new Material(Shader.Find("Standard"));
        MainScene.Start();
        // A player past the guided first dress: the tutorials have been shown.
        var progress = PlayerProgress.Current;
        progress.hasShownCuttingTutorial = progress.hasShownMannequinTutorial = progress.hasShownSewingTutorial = true;
        progress.hasShownAccessoryPlaceTutorial = true;
        return gm;
    }

    // A new dress as the sketchbook spawns it. With cut, the dress as a saved one loads back with both panels cut from
    // the first owned fabric (and placed on the form).
    public static Dress NewDress(bool cut = false, bool placed = false)
    {
        var prefab = Get<PatternPanel>(GameManager.Instance.dressPrefab, "patternPanelPrefab");
        prefab.MannequinObj.layer = LayerMask.NameToLayer("Mannequin");
        Set(prefab, "idealGrainThreshold", 0.2f);
        var state = Draft(0.5f, 0.5f, 0.5f);
        if (cut)
        {
            var fabric = PlayerProgress.Current.ownedFabricPieces[0].fabric;
            state.panelStates = new List<PanelState>
            {
                new PanelState { hasBeenCut = true, placedOnMannequin = placed, fabric = fabric, cutPos = new Vector3(0.5f, 0.1f, 0f), cutRotation = Quaternion.identity, grainQuality = 100f },
                new PanelState { hasBeenCut = true, placedOnMannequin = placed, fabric = fabric, cutPos = new Vector3(1.4f, 0.1f, 0f), cutRotation = Quaternion.identity, grainQuality = 100f },
            };
            state.joinStates = new List<PanelJoinState> { new PanelJoinState() };
            state.accessoryStates = new List<AccessoryItemState>();
        }
        var dress = Spawn(state, !cut);
        if (cut) dress.LoadDressState();
        StandIn.RunFrame();
        return dress;
    }
}

public class CuttingRoomTests : GameTest
{
    static GameManager gm => GameManager.Instance;
    static global::CuttingRoom Room => global::CuttingRoom.Instance;
    static FabricScissors Scissors => Room.FabricScissors;

    // The cutting room as its scene file sets it up: an orthographic camera over the fabric, the scissors' blade and
    // discard band, the bin under the sidebar.
    static Dress EnterCuttingRoom(bool guide = false)
    {
        Workshop.Open();
        PlayerProgress.Current.hasShownCuttingTutorial = !guide;
        Get<Transform>(Room, "cameraPos").position = new Vector3(1f, 0f, -10f);
        gm.mainCamera.orthographicSize = 1f;
        SharedPanelInteractor.Instance.iconMask = new GameObject("iconMask", typeof(RectTransform)).transform;
        Set(Room, "cutSpeed", 2f);
        Scissors.gameObject.layer = LayerMask.NameToLayer("Tool");
        Set(Scissors, "scissorsCollider", Box(Scissors.gameObject, Vector2.zero, new Vector2(0.04f, 0.04f)));
        Set(Scissors, "bottomEdgeCollider", Box(new GameObject("bottom edge"), new Vector2(1f, -0.7f), new Vector2(2f, 0.1f)));
        var bin = (RectTransform)DiscardBinUI.Instance.gameObject.AddComponent<UnityEngine.UI.Image>().transform;
        bin.position = new Vector3(1700f, 200f, 0f);
        bin.sizeDelta = new Vector2(300f, 300f);
        var dress = Workshop.NewDress();
        gm.SetSceneCuttingRoom();
        StandIn.RunFrame();
        return dress;
    }

    static PolygonCollider2D Box(GameObject go, Vector2 centre, Vector2 size)
    {
        var box = go.AddComponent<PolygonCollider2D>();
        var h = size / 2f;
        box.points = new[] { centre - h, centre + new Vector2(h.x, -h.y), centre + h, centre + new Vector2(-h.x, h.y) };
        return box;
    }

    static Vector3 OnScreen(Vector3 world) => gm.mainCamera.WorldToScreenPoint(world);

    // Presses on the panel, moves the mouse to the screen point over some frames, releases.
    static void Drag(PatternPanel panel, Vector3 toScreen)
    {
        StandIn.MousePosition = OnScreen(panel.WorldObj.transform.position);
        StandIn.SetMouseButton(0, true);
        StandIn.RunFrame();
        StandIn.MousePosition = toScreen;
        for (int i = 0; i < 60; i++) StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    // Takes the scissors, holds them over the panel, clicks.
    static void Cut(PatternPanel panel)
    {
        StandIn.MousePosition = OnScreen(panel.WorldObj.transform.position);
        Scissors.OnPointerDown(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
        for (int i = 0; i < 40; i++) StandIn.RunFrame();
        Scissors.OnPointerUp(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
        Assert.True(StandIn.RunUntil(() => panel.HasBeenCut && !panel.beingCut, 3000));
        Scissors.ActivateScissors(false);
    }

    // The discard button takes the scissors to the bottom edge; a click there cuts the fabric at x.
    static void Discard(float x)
    {
        Scissors.ActivateForDiscard();
        StandIn.MousePosition = OnScreen(new Vector3(x, -0.7f, 0f));
        for (int i = 0; i < 40; i++) StandIn.RunFrame();
        StandIn.SetMouseButton(0, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
        Assert.True(StandIn.RunUntil(() => gm.allowSceneChange, 3000));
        Scissors.ActivateScissors(false);
    }

    [Fact]
    public void CuttingRoom()
    {
        var dress = EnterCuttingRoom();
        var bodice = dress.PanelPieces[0];
        var skirt = dress.PanelPieces[1];
        var cotton = PlayerProgress.Current.ownedFabricPieces[0];

        // Taken from the inventory, dragged onto the fabric, turned nine wheel notches, cut out.
        bodice.ShowRepresentation3D();
        Drag(bodice, OnScreen(new Vector3(0.5f, 0.1f, 0f)));
        Assert.Same(bodice, PatternRotationKnob.Instance.SelectedPiece);
        StandIn.MouseScroll = new Vector2(0f, 9f);
        StandIn.RunFrame();
        Cut(bodice);
        Assert.Same(cotton.fabric, bodice.state.fabric);
        Assert.Equal(0.5f, bodice.state.cutPos.x, 2);
        Assert.Equal(0.1f, bodice.state.cutPos.y, 2);
        Assert.Equal(81f, bodice.state.cutRotation.eulerAngles.z, 1);
        Assert.Equal(Mathf.Pow(Mathf.Cos(9f * Mathf.Deg2Rad), 10f) * 100f, bodice.state.grainQuality, 1);
        Assert.Contains(Room.CutOutPieces, c => c.cutOutFrom == cotton && c.sourceState == bodice.state);

        // F6 hides the seam allowance, F5 shows it again.
        var full = bodice.PatternMesh.triangles.Length;
        StandIn.PressKey(KeyCode.F6);
        StandIn.RunFrame();
        StandIn.ReleaseKey(KeyCode.F6);
        Assert.True(bodice.PatternMesh.triangles.Length < full);
        Assert.True(Get<UnityEngine.UI.Image>(Room, "hideSeamAllowanceImage").enabled);
        StandIn.PressKey(KeyCode.F5);
        StandIn.RunFrame();
        StandIn.ReleaseKey(KeyCode.F5);
        Assert.Equal(full, bodice.PatternMesh.triangles.Length);

        // A second piece, dropped over the first: a press on the overlap takes the one in front. Then it is cut and
        // dropped in the bin: the cut is undone.
        skirt.ShowRepresentation3D();
        Drag(skirt, OnScreen(new Vector3(0.6f, 0.1f, 0f)));
        Drag(skirt, OnScreen(new Vector3(1.4f, 0.1f, 0f)));
        Assert.Equal(1.4f, skirt.WorldObj.transform.position.x, 2);
        Assert.Equal(0.5f, bodice.WorldObj.transform.position.x, 2);
        Cut(skirt);
        var skirtCutout = Room.CutOutPieces.Single(c => c.sourceState == skirt.state);
        Drag(skirt, new Vector3(1700f, 200f, 0f));
        Assert.False(skirt.HasBeenCut);
        Assert.False(skirt.IsWorld3D);
        Assert.DoesNotContain(skirtCutout, Room.CutOutPieces);

        // The used slice, up to 0.8 m, is cut off along the bottom edge: the piece is 0.8 m shorter.
        Discard(0.8f);
        Assert.Equal(2.2f, cotton.length, 3);
        Assert.False(bodice.state.cutoutActive);

        // The linen is picked in the sidebar: the cutting room shows it.
        var linen = PlayerProgress.Current.ownedFabricPieces[1];
        Get<List<InventoryItem>>(SidebarInventory.Instance, "_fabricItems").First(i => i.FabricPiece == linen).OnPointerClick(null);
        Assert.Same(linen, Room.GetCurrentDisplayedFabricPiece());
    }

    // The first visit's guide, run to its last loop: with every piece of fabric discarded, the out-of-fabric hint gives
    // fabric back, so the dress can still be cut.
    [Fact]
    public void CuttingGuideLeavesFabricToFinishTheDress()
    {
        var dress = EnterCuttingRoom(guide: true);
        var bodice = dress.PanelPieces[0];
        var owned = PlayerProgress.Current.ownedFabricPieces;
        var message = Get<TutorialMessage>(TutorialManager.Instance, "tutorialMessage");
        // Another fabric picked, the patterns tab, the bodice dragged on, the grain-line hint closed, the piece turned
        // to the grain, cut out, the recut hint closed, the piece sent back.
        Frames(3f);
        Get<List<InventoryItem>>(SidebarInventory.Instance, "_fabricItems").First(i => i.FabricPiece == owned[1]).OnPointerClick(null);
        Frames(2f);
        SidebarInventory.Instance.SelectPatternTab();
        StandIn.RunFrame();
        bodice.ShowRepresentation3D();
        Drag(bodice, OnScreen(new Vector3(1.4f, 0.1f, 0f)));
        Frames(1.5f);
        message.Hide();
        Frames(0.5f);
        StandIn.MouseScroll = new Vector2(0f, 10f);
        StandIn.RunFrame();
        Frames(1.5f);
        Cut(bodice);
        Frames(1.5f);
        message.Hide();
        Frames(0.5f);
        StandIn.MousePosition = OnScreen(bodice.WorldObj.transform.position);
        StandIn.SetMouseButton(1, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(1, false);
        Frames(2f);

        // Over a metre used: the discard hint, closed.
        Assert.True(StandIn.RunUntil(() => message.isActiveAndEnabled, 200));
        message.Hide();
        Frames(0.5f);

        // Each piece is cut down to a metre and a half, then cut away whole.
        foreach (var step in new[] { 0.5f, 0.5f, 0.5f, 1.47f, 0.5f, 0.5f, 0.5f, 1.47f })
        {
            Assert.True(StandIn.RunUntil(() => Room.GetCurrentDisplayedFabricPieceRolloutLength() > step, 3000));
            Discard(step);
        }
        Assert.Empty(owned);

        // The out-of-fabric hint, closed: a piece of a metre and a half is there, and the hint does not come back.
        Assert.True(StandIn.RunUntil(() => message.isActiveAndEnabled, 200));
        message.Hide();
        Frames(1.5f);
        Assert.Equal(1.5f, Assert.Single(owned).length);
        Assert.False(message.isActiveAndEnabled);
    }

    [Fact]
    public void FabricLengthIsTakenOnlyByDiscardsAndAPieceUnder5CmIsGone()
    {
        var dress = EnterCuttingRoom();
        var bodice = dress.PanelPieces[0];
        var skirt = dress.PanelPieces[1];
        var owned = PlayerProgress.Current.ownedFabricPieces;
        var cotton = owned[0];
        cotton.length = 1f;
        Room.UpdateDisplayedFabric();
        Assert.True(StandIn.RunUntil(() => Room.GetCurrentDisplayedFabricPieceRolloutLength() > 0.97f, 1200));
        skirt.ShowRepresentation3D();
        Drag(skirt, OnScreen(new Vector3(1.19f, 0.1f, 0f)));
        bodice.ShowRepresentation3D();
        Drag(bodice, OnScreen(new Vector3(0.3f, 0.1f, 0f)));

        // An uncut panel left of the line blocks the slice.
        Discard(0.97f);
        Assert.Equal(1f, cotton.length);

        // Sent back to the inventory, it no longer does: 3 cm are left, so the piece is gone, the uncut panel lying on
        // it goes back to the inventory, and the next piece is shown.
        StandIn.MousePosition = OnScreen(bodice.WorldObj.transform.position);
        StandIn.SetMouseButton(1, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(1, false);
        Assert.True(StandIn.RunUntil(() => !bodice.IsWorld3D, 120));
        Discard(0.97f);
        Assert.DoesNotContain(cotton, owned);
        Assert.False(skirt.IsWorld3D);
        Assert.Same(owned[0], Room.GetCurrentDisplayedFabricPiece());
    }

    [Fact]
    public void PatternMeshLiesFlatCentredKeepsItsAreaAndFitsTheCloth()
    {
        Workshop.Open();
        var lattice = gm.measureMannequinLattice;
        var neutral = new Measurements { bust = lattice.GetNeutralBust(), waist = lattice.GetNeutralWaist(), hips = lattice.GetNeutralHips() };
        var fuller = new Measurements { bust = neutral.bust + 1f, waist = neutral.waist + 1f, hips = neutral.hips };
        var body = Grid(1.0f, 1.4f);
        var pattern = MeshHelpers.GeneratePatternMesh(body, neutral, GarmentComponent.Type.Bodice);
        Assert.All(pattern.vertices, v => Assert.Equal(0f, v.z));
        Assert.True(pattern.bounds.center.magnitude < 1e-4f);
        Assert.Equal(0.16f * 0.96f * 0.96f, MeshHelpers.CalculateMeshArea(pattern), 4);

        // A mirrored layout comes out the same way round, a bust and waist one over neutral widen a bodice by a fifth
        // (a collar not at all), and a piece wider than the cloth is squeezed to its 1.2 m.
        var mirrored = MeshHelpers.GeneratePatternMesh(Grid(1.0f, 1.4f, mirrored: true), neutral, GarmentComponent.Type.Bodice);
        Assert.All(pattern.vertices.Zip(mirrored.vertices, (a, b) => (a - b).magnitude), d => Assert.True(d < 1e-5f));
        Assert.Equal(pattern.bounds.size.x * 1.2f, MeshHelpers.GeneratePatternMesh(body, fuller, GarmentComponent.Type.Bodice).bounds.size.x, 4);
        Assert.Equal(pattern.bounds.size.x, MeshHelpers.GeneratePatternMesh(body, fuller, GarmentComponent.Type.Collar).bounds.size.x, 4);
        Assert.Equal(1.2f, MeshHelpers.GeneratePatternMesh(Grid(1.0f, 1.4f, width: 2f), neutral, GarmentComponent.Type.Collar).bounds.size.x, 3);
    }

    [Fact]
    public void SeamAllowanceRingsThePatternOutward()
    {
        Workshop.Open();
        foreach (var mirrored in new[] { false, true })
        {
            var pattern = MeshHelpers.GeneratePatternMesh(Grid(1.0f, 1.4f, mirrored: mirrored), new Measurements(), GarmentComponent.Type.Collar);
            var size = pattern.bounds.size;
            int vertices = pattern.vertexCount, indices = pattern.triangles.Length;
            MeshHelpers.ExtendMeshWithSeamAllowance(pattern);
            Assert.Equal(vertices + 8, pattern.vertexCount);
            Assert.Equal(indices + 8 * 6, pattern.triangles.Length);
            Assert.Equal(size.x + 0.04f, pattern.bounds.size.x, 4);
            Assert.Equal(size.y + 0.04f, pattern.bounds.size.y, 4);
            Assert.Equal(Enumerable.Repeat((Color32)Color.white, vertices).Concat(Enumerable.Repeat(new Color32(0, 0, 0, 255), 8)), pattern.colors32);
        }
    }

    [Fact]
    public void GrainQualityFollowsTheAngleToTheWeave()
    {
        Workshop.Open();
        var panel = Workshop.NewDress().PanelPieces[0];
        float At(float degrees)
        {
            panel.WorldObj.transform.rotation = Quaternion.Euler(0f, 0f, degrees);
            return panel.CalculateGrainQuality();
        }

        // The grain (up on the pattern) along the weave scores 100 either way round, across it 75, off both 0.
        Assert.Equal(100f, At(90f), 3);
        Assert.Equal(100f, At(270f), 3);
        Assert.Equal(PatternPanel.Grain.Straight, panel.GetAlignment());
        Assert.Equal(75f, At(0f), 0);
        Assert.Equal(PatternPanel.Grain.Cross, panel.GetAlignment());
        Assert.Equal(0f, At(45f));
        Assert.Equal(PatternPanel.Grain.Bias, panel.GetAlignment());

        // A bias-cut piece takes no cut for lying across; a piece with no grain direction is always 100.
        panel.definition.isBiasCut = true;
        Assert.Equal(100f, At(0f), 3);
        panel.idealGrainDirection = Vector3.zero;
        At(45f);
        panel.SetGrainQuality();
        Assert.Equal(100f, panel.GrainQuality);
    }
}
