using System.Linq;
using Framework;
using UnityEngine;
using Xunit;
using static MainScene;

public class TutorialTests : GameTest
{
    private static string Text(TutorialMessage message) => Get<TMPro.TextMeshProUGUI>(message, "text").text;
    private static string English(UiTemplate t) => LocalizedContent.Get("Tutorial", t.key, t.english);

    private static void Press(KeyCode key)
    {
        StandIn.PressKey(key);
        StandIn.RunFrame();
        StandIn.ReleaseKey(key);
    }

    [Fact]
    public void TutorialGuidesTheFirstSketch()
    {
        var gm = SideScene.Load();
        Take("Quest0");
        var message = Get<TutorialMessage>(TutorialManager.Instance, "tutorialMessage");
        var accept = Get<GameObject>(message, "acceptButton");
        var particles = Get<ParticleSystem>(Get<AttentionParticles>(message, "attentionParticles"), "particles");

        // Entering the sketchbook for the first time starts the guide; the draft button and the way out wait.
        gm.SetSceneSketchbook();
        StandIn.RunFrame();
        Assert.True(message.isActiveAndEnabled);
        Assert.Equal(English(TutorialStrings.SketchIntro), Text(message));
        Assert.True(accept.activeSelf);
        Assert.False(Get<GameObject>(gm.Sketchbook, "draftButton").activeSelf);
        Assert.False(gm.FrontDeskButton.activeSelf);

        // Each accepted message gives way to the next.
        message.Hide();
        Frames(0.5f);
        Assert.Equal(English(TutorialStrings.SketchScoring), Text(message));
        message.Hide();
        Frames(0.5f);

        // The arrows hint points at the garment choice and waits for four changes.
        Assert.Equal(English(TutorialStrings.SketchCycleArrows), Text(message));
        Assert.False(accept.activeSelf);
        Assert.True(particles.emission.enabled);
        gm.Sketchbook.CycleBodice(true);
        gm.Sketchbook.CycleSkirt(true);
        gm.Sketchbook.CycleSkirt(true);
        Frames(3f, 0.1f);
        Assert.Equal(English(TutorialStrings.SketchCycleArrows), Text(message));
        gm.Sketchbook.CycleBodice(false);
        Frames(2.5f, 0.1f);
        Assert.Equal(English(TutorialStrings.SketchSamples), Text(message));
        Assert.False(particles.emission.enabled);
        Assert.False(PlayerProgress.Current.hasShownSketchTutorial);
    }

    [Fact]
    public void ControlHintsFollowWhatThePlayerDoes()
    {
        var gm = SideScene.Load();
        var container = Get<Transform>(ControlHintDisplay.Instance, "hintContainer");
        string[] Shown() => SideScene.Rows<ControlHintItem>(container).Select(i => i.actionLabel.text).ToArray();

        gm.SetSceneMannequin();
        StandIn.RunFrame();
        Assert.Equal(new[] { ControlHint.Zoom.ActionText }, Shown());

        // Zooming in swaps the zoom hint for the zoomed-in ones; the old one lingers for its grace time.
        StandIn.PressKey(KeyCode.Z);
        StandIn.RunFrame();
        StandIn.ReleaseKey(KeyCode.Z);
        StandIn.RunFrame();
        Assert.Equal(3, Shown().Length);
        Frames(0.3f);
        Assert.Equal(new[] { ControlHint.ZoomOutOrbit.ActionText, ControlHint.PanCamera.ActionText }, Shown());

        // Leaving the workspace drops every hint.
        gm.SetSceneSketchbook();
        StandIn.RunFrame();
        Assert.Empty(Shown());
    }

    [Fact]
    public void NotificationsComeOneAtATime()
    {
        SideScene.Load();
        Frames(0.5f);
        var handler = NotificationHandler.Instance;
        string[] Shown() => handler.GetComponentsInChildren<Notification>().Select(n => Get<TMPro.TextMeshProUGUI>(n, "notificationText").text).ToArray();

        handler.ShowNotification("first", 1f);
        handler.ShowNotification("second", 1f);
        StandIn.RunFrame();
        Assert.Equal(new[] { "first" }, Shown());
        Frames(0.6f);
        Assert.Equal(new[] { "first", "second" }, Shown());

        // Each one leaves after sliding in, its time, fading and shrinking.
        Frames(1.2f);
        Assert.Equal(new[] { "second" }, Shown());
    }

    [Fact]
    public void IntroTextBoxFadesInAndClosesOnClick()
    {
        var gm = SideScene.Load();
        gm.isInIntro = true;
        gm.SetSceneCuttingRoom();
        var box = Get<TextBox>(CuttingRoom.Instance, "introTextBox");
        var hides = 0;
        box.OnHide += () => hides++;
        StandIn.RunFrame();
        Assert.True(box.gameObject.activeInHierarchy);
        Assert.Equal(0f, Get<TMPro.TextMeshProUGUI>(box, "typewriterText").color.a);

        // A press during the flash does not close it before its text is shown.
        Press(KeyCode.Space);
        Assert.Equal(0, hides);

        // After the flash the text shows and the continue prompt opens.
        Frames(0.7f);
        Assert.Equal(1f, Get<TMPro.TextMeshProUGUI>(box, "typewriterText").color.a);
        Assert.Equal(40f, Get<UnityEngine.UI.LayoutElement>(box, "continueHolder").preferredHeight, 3);

        // A press closes it, once: a second during the fade-out does nothing more.
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Assert.Equal(1, hides);
        Frames(0.3f);
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void ModalHintKeepsPulsingItsControlWhereOthersTurnToFlashing()
    {
        var gm = SideScene.Load();
        var message = Get<TutorialMessage>(TutorialManager.Instance, "tutorialMessage");
        var flash = Get<RectTransform>(message, "highlight").GetComponent<UnityEngine.UI.Image>();
        var control = gm.Sketchbook.configTransform;

        message.Show("modal", 0f, 0f, control, modal: true);
        Frames(3f);
        Assert.Equal(Color.clear, flash.color);

        message.Show("passing", 0f, 0f, control, modal: false);
        Frames(3f);
        Assert.NotEqual(Color.clear, flash.color);
    }
}
