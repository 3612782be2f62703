using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class SewingTests : GameTest
{
    static SewingController Machine => SewingController.Instance;

    // The sewing table as its scene file sets it up: the fabric's pieces and pattern line lie flat under the needle,
    // the speed slider runs between its clamps, and the machine's tolerances.
    static Dress AtTheMachine()
    {
        Workshop.Open();
        var fabric = Machine.fabric;
        foreach (var part in new Component[] { Get<MeshFilter>(fabric, "piece1"), Machine.patternLineMeshFilter })
        {
            part.transform.SetParent(fabric.transform, false);
            part.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
        }
        var speed = Get<SewingSpeedControl>(Machine, "speedControl");
        speed.rightClamp.localPosition = Vector3.right;
        speed.mover.localPosition = Vector3.right;
        Machine.tolerance = 0.005f;
        Machine.maxError = 0.02f;
        Machine.stitchDistance = 0.05f;
        Machine.fabricSpeedMax = 0.2f;
        Machine.kbSensRotation = 600f;
        PlayerOptions.Current.sewingAssist = false;
        var dress = Workshop.NewDress(cut: true, placed: true);
        GameManager.Instance.SetSceneMannequin();
        StandIn.RunFrame();
        return dress;
    }

    static void Hold(KeyCode key, int frames)
    {
        StandIn.PressKey(key);
        for (int i = 0; i < frames; i++) StandIn.RunFrame();
        StandIn.ReleaseKey(key);
    }

    static int Mistakes => Get<int>(Machine, "mistakes");

    // Turned well off the straight seam and fed on: the needle strays past the error allowed, the seam fails, and the
    // fabric is set back on it.
    static void StrayOffTheSeam()
    {
        Hold(KeyCode.RightArrow, 6);
        StandIn.PressKey(KeyCode.Space);
        Assert.True(StandIn.RunUntil(() => Mistakes == 1, 600));
        StandIn.ReleaseKey(KeyCode.Space);
        Assert.True(StandIn.RunUntil(() => !Get<bool>(Machine, "finished"), 600));
    }

    [Fact]
    public void Sewing()
    {
        var dress = AtTheMachine();
        var join = dress.panelJoins.Single();
        var speed = Get<SewingSpeedControl>(Machine, "speedControl");
        Machine.InitializeWith(join);
        Assert.Equal(GameManager.Scene.Sewing, GameManager.Instance.CurrentScene);

        // The speed is turned up, and a few stitches go along the seam.
        Hold(KeyCode.UpArrow, 30);
        Assert.Equal(0.5f, speed.SpeedSetting, 2);
        Hold(KeyCode.Space, 60);
        Assert.Equal(100f, Machine.AverageAccuracy);

        // Turned off the seam it fails and is set back on it; the camera's shake ends where it began.
        var straight = Machine.fabric.transform.rotation;
        var camera = Machine.sewCamera.transform.position;
        StrayOffTheSeam();
        Assert.True(Quaternion.Angle(straight, Machine.fabric.transform.rotation) > 45f);
        Assert.Equal(camera, Machine.sewCamera.transform.position);

        // Turned back and sewn to the end: the join takes the seam's accuracy, less the mistake, and the dress is complete.
        Hold(KeyCode.LeftArrow, 6);
        StandIn.PressKey(KeyCode.Space);
        Assert.True(StandIn.RunUntil(() => GameManager.Instance.CurrentScene == GameManager.Scene.Mannequin, 3000));
        StandIn.ReleaseKey(KeyCode.Space);
        Assert.Equal(1, Mistakes);
        Assert.True(join.state.hasBeenStitched);
        Assert.Equal(Machine.AverageAccuracy, join.state.accuracy);
        Assert.InRange(join.state.accuracy, 1f, 90f);
        Assert.True(dress.PanelPieces.All(p => p.HasBeenStitched));
        Assert.True(dress.state.sewingComplete);
    }

    [Fact]
    public void RestartingASeamStartsItOver()
    {
        var dress = AtTheMachine();
        Machine.InitializeWith(dress.panelJoins.Single());
        var start = Machine.fabric.transform.position;
        Hold(KeyCode.UpArrow, 30);
        Hold(KeyCode.Space, 60);
        StrayOffTheSeam();

        // R: the stitches, their accuracy and the mistake are gone, and the fabric is back at the seam's start.
        Hold(KeyCode.R, 1);
        Assert.Equal(100f, Machine.AverageAccuracy);
        Assert.Equal(0, Mistakes);
        Assert.Empty(Get<List<Vector2>>(Machine, "stitchLine"));
        Assert.True((Machine.fabric.transform.position - start).magnitude < 1e-4f);
    }

    [Fact]
    public void SewingAssistTurnsTheFabricBackOntoTheSeam()
    {
        var dress = AtTheMachine();
        PlayerOptions.Current.sewingAssist = true;
        try
        {
            Machine.InitializeWith(dress.panelJoins.Single());
            var straight = Machine.fabric.transform.rotation;
            Hold(KeyCode.RightArrow, 2);
            var turned = Quaternion.Angle(straight, Machine.fabric.transform.rotation);
            Assert.True(turned > 5f);
            for (int i = 0; i < 60; i++) StandIn.RunFrame();
            Assert.True(Quaternion.Angle(straight, Machine.fabric.transform.rotation) < turned / 4f);
        }
        finally
        {
            PlayerOptions.Current.sewingAssist = false;
        }
    }
}
