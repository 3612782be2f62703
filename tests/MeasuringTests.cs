/*
 * Tests for measuring the client, sizing the mannequin with dials, scoring how close the two are,
 * and widening the lattice rows. SketchScene loads the main scene, with a hook that runs before
 * Start, and gives the garment panels temporary quad meshes. MeasuringTests builds simple geometry
 * into the scene's measurer, either a sphere torso or a lathed mesh. It then drives the mouse and
 * frames through StandIn and checks each reading against the circle circumference that TapeCm
 * rescales. Each test instance swaps the panel meshes when it is built and restores them in
 * Dispose before the base cleanup runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Deform;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MainScene;

// The main scene for the measuring, sizing and sketchbook tests, started at the front desk.
public static class SketchScene
{
    /// <summary>
    /// The hook runs between MainScene.Load and MainScene.Start, so a caller can change the game
    /// manager or saved progress before Start sees it. The manager returned comes from Start, not
    /// from Load.
    /// </summary>
    public static GameManager Load(System.Action<GameManager> beforeStart = null)
    {
        var gm = MainScene.Load();
        beforeStart?.Invoke(gm);
        return MainScene.Start();
    }

    /// <summary>
    /// A single shared left-button event with no event system, passed to every OnPointerDown here:
    /// the tape icon, the tape start and the dials.
    /// </summary>
    public static readonly PointerEventData Press = new PointerEventData(null) { button = PointerEventData.InputButton.Left };

    // Gives the pattern panels of the garments an outline (art the data assets leave blank); undone by the returned action.
    public static System.Action PanelMeshes(params string[] garments) =>
        SwapMeshes(garments.SelectMany(g => Resources.Load<GarmentComponent>("Garments/" + g).variations).SelectMany(v => v.panels).ToList(), _ => Quad(0.4f, 0.5f));

    // A flat w x h panel facing -z, its UVs laid out as its shape.
    static Mesh Quad(float w, float h)
    {
        // The corners go (0,0), (0,h), (w,h), (w,0). The UVs copy x and y straight across, so for
        // the 0.4 x 0.5 panels they span 0..0.4 by 0..0.5 rather than 0..1.
        var vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, h, 0), new Vector3(w, h, 0), new Vector3(w, 0, 0) };
        var mesh = new Mesh { vertices = vertices, uv = vertices.Select(v => (Vector2)v).ToArray(), triangles = new[] { 0, 1, 2, 0, 2, 3 } };
        // Normals and bounds are derived from the vertices and triangles set just above, so they
        // must follow the mesh construction.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }
}

/// <summary>
/// xUnit builds a new instance for each test, so the mesh swap in the field initializer and the
/// restore in Dispose bracket every single test.
/// </summary>
public class MeasuringTests : GameTest, System.IDisposable
{
    /// <summary>
    /// Runs as the instance is constructed. It gives every panel of every variation of both
    /// garments a 0.4 x 0.5 quad, and keeps the action that puts the old meshes back.
    /// </summary>
    private readonly System.Action _restore = SketchScene.PanelMeshes("Square Bodice", "Pencil Skirt");

    /// <summary>
    /// An explicit interface implementation, so the plain Dispose() call below cannot reach it.
    /// That call resolves to the inherited Dispose, so there is no recursion. The meshes are
    /// restored first, then the base cleanup runs.
    /// </summary>
    void System.IDisposable.Dispose()
    {
        _restore();
        Dispose();
    }

    // The client's body: a round torso on the Mannequin layer, its centre at y 0.2.
    private const float BodyY = 0.2f, BodyRadius = 0.3f;

    /// <summary>
    /// An orthographic camera makes the screen point of a world height independent of depth, so the
    /// helpers can aim the mouse at (0, y, 0). The measurer goes on the Mannequin layer with a
    /// sphere of radius 0.3 centred at y 0.2, which spans y -0.1 to 0.5. The armpit is at 0.45, and
    /// the bust, waist and hips hitboxes sit at 0.4, 0.25 and 0.05.
    /// </summary>
    private static Camera RigMeasurer(PersonMeasurer measurer)
    {
        var cam = Get<Camera>(measurer, "cam");
        cam.orthographic = true;
        var camControl = Get<MeasurerCameraControl>(measurer, "measurerCamControl");
        // The camera control and the tape icon are pointed at the same camera the measurer uses,
        // so every screen conversion agrees.
        Set(camControl, "cam", cam);
        camControl.transform.position = new Vector3(0, -1, 0);
        Set(measurer.TapeIcon, "cam", cam);
        measurer.gameObject.layer = LayerMask.NameToLayer("Mannequin");
        var torso = measurer.gameObject.AddComponent<SphereCollider>();
        torso.center = new Vector3(0, BodyY, 0);
        torso.radius = BodyRadius;
        Set(measurer, "startRaycastOffset", 1f);
        Get<Transform>(measurer, "armpitHeight").position = new Vector3(0, 0.45f, 0);
        Hitbox(measurer, "bustHitbox", 0.4f);
        Hitbox(measurer, "waistHitbox", 0.25f);
        Hitbox(measurer, "hipsHitbox", 0.05f);
        return cam;
    }

    private static void Hitbox(PersonMeasurer measurer, string field, float y)
    {
        // Each hitbox is 1 wide and 0.1 tall, placed on the body's axis at the given height.
        var box = Get<RectTransform>(measurer, field);
        box.position = new Vector3(0, y, 0);
        box.sizeDelta = new Vector2(1, 0.1f);
    }

    // What the tape reads round a circle, as the game rescales it.
    private static float TapeCm(float radius) => PersonMeasurer.RescalePlausibleMeasurements(2 * Mathf.PI * radius * 100);

    // The torso's round cross-section at height y.
    private static float RadiusAt(float y) => Mathf.Sqrt(BodyRadius * BodyRadius - (y - BodyY) * (y - BodyY));

    [Fact]
    public void MeasuringTheClient()
    {
        // No hook, so the scene starts with its own saved progress; the quest is proposed only
        // after Start.
        var gm = SketchScene.Load();
        var quest = Quest("Quest0");
        gm.proposedQuest = quest;
        var measurer = Get<MeasuringScene>(gm, "measuring").personMeasurer;
        var cam = RigMeasurer(measurer);
        var magnifier = new GameObject("Magnifier").AddComponent<MeasuringMagnifier>();
        Set(magnifier, "personMeasurer", measurer);
        Set(magnifier, "targetEndPiece", measurer.MeasuringTapeEnd);
        Set(magnifier, "cameraControl", Get<MeasurerCameraControl>(measurer, "measurerCamControl"));
        StandIn.FillPlaceholders(magnifier);
        gm.SetSceneMeasuring();
        StandIn.RunFrame();
        var paper = measurer.paper;
        // Confirm stays off until all three measurements have been taken.
        Assert.False(paper.ConfirmButton.interactable);

        // Press the tape icon and drag it onto the client: the tape opens on the body.
        StandIn.MousePosition = cam.WorldToScreenPoint(new Vector3(0, 0.25f, 0));
        // The button is held down before OnPointerDown, so the drag that follows sees a pressed
        // mouse for the whole 0.5 s.
        StandIn.SetMouseButton(0, true);
        measurer.TapeIcon.OnPointerDown(SketchScene.Press);
        Frames(0.5f);
        Assert.True(measurer.IsTapeOnBody);
        Assert.Equal(Vector3.one, magnifier.transform.localScale);

        // Hold the tape still at each height in turn.
        foreach (var (y, value) in new[] { (0.4f, paper.BustValue), (0.25f, paper.WaistValue), (0.05f, paper.HipsValue) })
        {
            // Checked at the top of each pass, so confirm must still be off after bust and after
            // waist, and even once hips are read while the button is held.
            Assert.False(paper.ConfirmButton.interactable);
            StandIn.MousePosition = cam.WorldToScreenPoint(new Vector3(0, y, 0));
            // Holding 0.7 s at a height is what records that value.
            Frames(0.7f);
            Assert.True(value.HasBeenSet);
            // Worked numbers: at y 0.4 the radius is sqrt(0.09 - 0.04) = 0.2236, giving a
            // circumference of 140.5 cm. At 0.25 it is sqrt(0.0875) = 0.2958, giving 185.9 cm. At
            // 0.05 it is sqrt(0.0675) = 0.2598, giving 163.2 cm. Each is passed through the
            // rescale, and precision 0 compares whole numbers.
            Assert.Equal(TapeCm(RadiusAt(y)), value.Value, 0);
        }
        // Releasing the tape and running one frame is what enables confirm.
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
        Assert.True(paper.ConfirmButton.interactable);

        // Confirm writes the values against the quest giver, saves to disk, and moves on to the
        // sketchbook.
        paper.ConfirmBodyMeasurement();
        var progress = PlayerProgress.Current;
        Assert.Same(quest, progress.CurrentQuestDefinition);
        var cm = progress.GetCharacterMeasurements(quest.questGiverCharacter);
        Assert.Equal(paper.BustValue.Value, cm.bust);
        Assert.Equal(paper.HipsValue.Value, cm.hips);
        // The save file under DataPath must already contain the quest's name once confirm returns.
        Assert.Contains("Quest0", File.ReadAllText(Path.Combine(DataPath, PlayerProgress.SaveFilePath)));
        Assert.Equal(GameManager.Scene.Sketchbook, gm.CurrentScene);
    }

    // The sizing mannequin: a lathed torso (hips at y 0, waist 0.17, bust 0.34) shaped by the lattice
    // of the measurer, with the three dials beside it.
    private static (Camera cam, Gear[] gears) RigMannequin(MeasuringScene scene)
    {
        // RigMeasurer is reused for the camera, layer, hitboxes and armpit, then its sphere is
        // replaced by a mesh collider.
        var measurer = scene.mannequinMeasurer;
        var cam = RigMeasurer(measurer);
        // Object.Destroy takes effect at the end of the frame, so the sphere still exists while
        // the rest of this method runs.
        Object.Destroy(measurer.GetComponent<SphereCollider>());
        var lattice = Get<LatticeRandomizer>(measurer, "lattice");
        var deformer = lattice.LatticeDeformer;
        // A 2 x 5 x 2 grid: five rows up the body, which the lattice test reads as hips, hips,
        // waist, bust, bust.
        deformer.GenerateControlPoints(2, 5, 2);
        deformer.Target.position = new Vector3(0, 0.17f, 0);
        deformer.Target.localScale = new Vector3(0.6f, 0.68f, 0.6f);
        var filter = measurer.gameObject.AddComponent<MeshFilter>();
        // Rings at y -0.15, 0, 0.17, 0.34 and 0.45. The ones that matter are hips at 0 (radius
        // 0.22), waist at 0.17 (0.17) and bust at 0.34 (0.21), which MannequinSizing reads back.
        filter.sharedMesh = Lathe(new[] { -0.15f, 0f, 0.17f, 0.34f, 0.45f }, new[] { 0.2f, 0.22f, 0.17f, 0.21f, 0.15f });
        var deformable = measurer.gameObject.AddComponent<Deformable>();
        deformable.AddDeformer(deformer);
        // Deforms the mesh now rather than on a later update, before the collider takes the
        // filter's mesh.
        deformable.ForceImmediateUpdate();
        measurer.gameObject.AddComponent<MeshCollider>().sharedMesh = filter.sharedMesh;
        var paper = measurer.paper;
        paper.mannequinLattice = lattice;
        Set(paper, "mannequinTape", measurer.MeasuringTapeEnd);
        Set(measurer.MeasuringTapeEnd, "startPiece", measurer.MeasuringTapeStart.rectTransform);
        // The dials stand at x 1: bust at y 0, waist at 0.5 and hips at 1. Each turns over 0..360
        // degrees and is wired to the same lattice, camera, measurer and paper.
        var gears = new[] { Gear.BodyPart.Bust, Gear.BodyPart.Waist, Gear.BodyPart.Hips }.Select((part, i) =>
        {
            var gear = new GameObject(part + " Gear").AddComponent<Gear>();
            gear.transform.position = new Vector3(1, 0.5f * i, 0);
            gear.bodyPart = part;
            gear.rotationRange = new Framework.FloatRange(0, 360);
            Set(gear, "targetLattice", lattice);
            Set(gear, "cam", cam);
            Set(gear, "personMeasurer", measurer);
            Set(gear, "paper", paper);
            return StandIn.FillPlaceholders(gear);
        }).ToArray();
        scene.gears = gears;
        return (cam, gears);
    }

    /// <summary>
    /// Builds rings of segments vertices, one ring per height; vertex k of ring i has index i *
    /// segments + k. Each ring after the first is joined to the one below by two triangles per
    /// segment, with (k + 1) % segments closing the loop. Example with 16 segments, i = 1 and k =
    /// 15: up is 31 and upNext is 16, giving triangles 15, 31, 0 and 0, 31, 16. There are no end
    /// caps.
    /// </summary>
    private static Mesh Lathe(float[] ys, float[] radii, int segments = 16)
    {
        var vertices = new List<Vector3>();
        var triangles = new List<int>();
        for (var i = 0; i < ys.Length; i++)
        {
            for (var k = 0; k < segments; k++)
            {
                var a = 2 * Mathf.PI * k / segments;
                vertices.Add(new Vector3(radii[i] * Mathf.Cos(a), ys[i], radii[i] * Mathf.Sin(a)));
                if (i == 0) continue;
                int up = i * segments + k, upNext = i * segments + (k + 1) % segments;
                triangles.AddRange(new[] { up - segments, up, upNext - segments, upNext - segments, up, upNext });
            }
        }
        var mesh = new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
        mesh.RecalculateBounds();
        return mesh;
    }

    // Drags the tape from its icon onto the body and lets go of it at height y, once the view has zoomed in.
    private static void PlaceTape(PersonMeasurer measurer, Camera cam, float y)
    {
        // The mouse is aimed at the body height before the icon is pressed, so the drag starts
        // where the tape should land.
        StandIn.MousePosition = cam.WorldToScreenPoint(new Vector3(0, y, 0));
        StandIn.SetMouseButton(0, true);
        measurer.TapeIcon.OnPointerDown(SketchScene.Press);
        Frames(0.5f);
        // The screen point is computed again because the 0.5 s zoom has moved the camera, so the
        // same world point now lies elsewhere on screen.
        StandIn.MousePosition = cam.WorldToScreenPoint(new Vector3(0, y, 0));
        Frames(0.1f);
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    private static void DragTape(PersonMeasurer measurer, Camera cam, float y)
    {
        // The tape is grabbed at its start piece, wherever the last placement left it.
        StandIn.MousePosition = cam.WorldToScreenPoint(measurer.MeasuringTapeStart.transform.position);
        StandIn.SetMouseButton(0, true);
        measurer.MeasuringTapeStart.OnPointerDown(SketchScene.Press);
        // One frame registers the grab before the mouse moves, so the move counts as a drag.
        StandIn.RunFrame();
        StandIn.MousePosition = cam.WorldToScreenPoint(new Vector3(0, y, 0));
        Frames(0.1f);
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    // Grips the dial at its top and turns it clockwise by the given angle.
    private static void TurnGear(Gear gear, Camera cam, float degrees)
    {
        // The grip point lies 0.3 from the dial centre. A negative z rotation turns it clockwise
        // as the camera sees it, so At(0) is the top of the dial and At(90) is its right side.
        Vector3 At(float deg) => cam.WorldToScreenPoint(gear.transform.position + Quaternion.Euler(0, 0, -deg) * Vector3.up * 0.3f);
        StandIn.MousePosition = At(0);
        StandIn.SetMouseButton(0, true);
        gear.OnPointerDown(SketchScene.Press);
        // Ten steps keep each frame's change small: for 90 degrees, 9 degrees per frame.
        for (var i = 1; i <= 10; i++)
        {
            StandIn.MousePosition = At(degrees * i / 10);
            StandIn.RunFrame();
        }
        Frames(0.1f);
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    [Fact]
    public void MannequinSizing()
    {
        var gm = SketchScene.Load();
        var quest = Take("Quest0").questDefinition;
        var progress = PlayerProgress.Current;
        // The client is given bust +1, waist -0.5 and hips +1.5 cm away from what the mannequin
        // will read. These are the same offsets that give 50% in the accuracy test.
        progress.UpdateCharacterMeasurements(quest.questGiverCharacter, TapeCm(0.21f * 1.1f) + 1, TapeCm(0.17f) - 0.5f, TapeCm(0.22f) + 1.5f);
        var scene = Get<MeasuringScene>(gm, "measuring");
        var (cam, gears) = RigMannequin(scene);
        var measurer = scene.mannequinMeasurer;
        var lattice = measurer.paper.mannequinLattice;
        gm.SetSceneMannequinSizing();
        StandIn.RunFrame();

        PlaceTape(measurer, cam, 0.34f);
        Assert.True(measurer.IsTapeOnBody);
        // Before any dial turns, the tape reads the bust ring's own radius of 0.21.
        Assert.Equal(TapeCm(0.21f), measurer.MeasuringTapeEnd.value, 0);

        // The bust dial turned a quarter of its range widens the bust by a tenth; waist and hips are read as they are.
        TurnGear(gears[0], cam, 90);
        DragTape(measurer, cam, 0.17f);
        // A zero turn still grips and releases the waist dial with the tape at the waist, leaving
        // its value at 0.5 while the reading is taken; the same applies to hips below.
        TurnGear(gears[1], cam, 0);
        DragTape(measurer, cam, 0f);
        TurnGear(gears[2], cam, 0);
        Frames(1.1f);
        Assert.Equal(new[] { 0.75f, 0.5f, 0.5f }, new[] { lattice.Bust, lattice.Waist, lattice.Hips });
        var paper = measurer.paper;
        var readings = new[] { "mannequinBustValue", "mannequinWaistValue", "mannequinHipsValue" }.Select(f => Get<MeasuringValue>(paper, f).Value).ToArray();
        Assert.Equal(TapeCm(0.21f * 1.1f), readings[0], 0);
        Assert.Equal(TapeCm(0.17f), readings[1], 0);
        Assert.Equal(TapeCm(0.22f), readings[2], 0);
        Assert.InRange(paper.Accuracy, 0.48f, 0.52f);
        // The label shows the floor of the accuracy as a percentage, so 0.505 shows "50%".
        Assert.Equal($"{Mathf.FloorToInt(paper.Accuracy * 100)}%", Get<TMPro.TextMeshProUGUI>(paper, "accuracyValue").text);

        paper.ConfirmBodyMeasurement();
        Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
        var dress = gm.activeDress;
        // The dress keeps the lattice value 0.75 for the bust, not the centimetre reading.
        Assert.Equal(0.75f, dress.state.measurements.bust);
        Assert.Equal(new[] { "Square Bodice", "Pencil Skirt" }, dress.PanelPieces.Select(p => p.garmentComponent.name));
    }

    [Fact]
    public void AccuracyComparesTheMannequinWithTheClient()
    {
        // The accuracy label and warnings are driven directly through the paper, without any tape
        // or dial input.
        var gm = SketchScene.Load();
        var quest = Take("Quest0").questDefinition;
        var progress = PlayerProgress.Current;
        var paper = Get<MeasuringScene>(gm, "measuring").mannequinMeasurer.paper;
        var text = Get<TMPro.TextMeshProUGUI>(paper, "accuracyValue");
        // Sets all three mannequin values, recomputes the accuracy, and returns the label text.
        string Read(float bust, float waist, float hips)
        {
            Get<MeasuringValue>(paper, "mannequinBustValue").SetValue(bust);
            Get<MeasuringValue>(paper, "mannequinWaistValue").SetValue(waist);
            Get<MeasuringValue>(paper, "mannequinHipsValue").SetValue(hips);
            paper.UpdateAccuracy();
            return text.text;
        }
        bool Warned(string part) => Get<GameObject>(paper, "warning" + part).activeSelf;

        // Without the client's measurements there is nothing to compare.
        Assert.Equal("???", Read(90, 70, 95));
        progress.UpdateCharacterMeasurements(quest.questGiverCharacter, 90, 70, 95);
        // Differences of 1, 0.5 and 1.5 cm give 50%, with no part warned.
        Assert.Equal("50%", Read(91, 69.5f, 96.5f));
        Assert.False(Warned("Bust") || Warned("Waist") || Warned("Hips"));
        // A hips difference of 6 cm drops the score to 0% and warns about hips alone.
        Assert.Equal("0%", Read(90, 70, 101));
        Assert.True(Warned("Hips"));
        Assert.False(Warned("Bust") || Warned("Waist"));
        // Leaving free mode on an imperfect fit shows no star.
        paper.SetFreeMode(true);
        paper.SetFreeMode(false);
        Assert.False(Get<GameObject>(paper, "star").activeSelf);
        // Within 0.3 on every part counts as a perfect fit.
        Assert.Equal("100%", Read(90.25f, 69.75f, 95.25f));
    }

    [Fact]
    public void LatticeWidensEachRowFromItsRestShape()
    {
        var lattice = StandIn.FillPlaceholders(new GameObject("Body").AddComponent<LatticeRandomizer>());
        lattice.LatticeDeformer.GenerateControlPoints(2, 5, 2);
        var set = new Measurements { bust = 1, waist = 0, hips = 0.5f };
        // Applying the same set twice leaves each row scaled once from its rest shape, not
        // compounded.
        lattice.ApplyMeasurements(set);
        lattice.ApplyMeasurements(set);
        Assert.Equal(new[] { 1f, 0f, 0.5f }, new[] { lattice.GetMeasurements().bust, lattice.GetMeasurements().waist, lattice.GetMeasurements().hips });
        // Rows from the feet up: hips, hips, waist, bust, bust; widths 0.8 to 1.2 of rest, applied once however often set.
        float Width(int row) => lattice.LatticeDeformer.GetControlPoint(lattice.LatticeDeformer.GetIndex(1, row, 0)).x * 2;
        // Rounded to 4 places to absorb floating-point error. Hips 0.5 gives 1, waist 0 gives 0.8,
        // and bust 1 gives 1.2.
        Assert.Equal(new[] { 1f, 1f, 0.8f, 1.2f, 1.2f }, Enumerable.Range(0, 5).Select(r => (float)System.Math.Round(Width(r), 4)));
        lattice.SetWaist(0.5f);
        // Setting the waist alone to 0.5 brings row 2 back to its rest width of 1.
        Assert.Equal(1f, Width(2), 4);
    }
}
