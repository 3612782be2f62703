/*
 * Exercises GameManager's scene switching and the way progress changes are queued for display at
 * the desk, holding scene changes until they are shown. It also checks the rule for a dress being
 * fully sewn, and rebuilding or clearing the current commission's dress from its saved state. Each
 * test opens the desk first, then calls the manager directly and checks which scene objects are
 * active.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class GameManagerTests : GameTest
{
    [Fact]
    public void GameManagerAndScenes()
    {
        PlayerProgress.Reset();
        PlayerProgress.Current.gold = 777;
        // The gold is saved before the desk opens, so the 777 read below comes from the save on
        // load.
        PlayerProgress.Save();
        var gm = DeskScene.Open();
        var measuring = Get<MeasuringScene>(gm, "measuring").gameObject;

        Assert.Equal(777, gm.Gold);
        Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
        Assert.True(FrontDesk.Instance.gameObject.activeSelf);
        // The button back to the desk is hidden at the desk and at measuring, and shown in the
        // other scenes checked.
        Assert.False(gm.FrontDeskButton.activeSelf);

        gm.SetSceneSketchbook();
        Assert.True(gm.Sketchbook.gameObject.activeSelf);
        Assert.False(FrontDesk.Instance.gameObject.activeSelf);
        Assert.True(gm.FrontDeskButton.activeSelf);
        gm.SetSceneCuttingRoom();
        Assert.True(Get<GameObject>(gm, "cuttingRoomObjects").activeSelf);
        Assert.True(Get<GameObject>(gm, "inventory").activeSelf);
        Assert.False(gm.Sketchbook.gameObject.activeSelf);
        gm.SetSceneMannequin();
        Assert.True(MannequinScene.Instance.gameObject.activeSelf);
        Assert.Equal(Get<Transform>(gm, "mannequinCameraPos").position, gm.mainCamera.transform.position);
        gm.SetSceneSewing();
        Assert.True(Get<GameObject>(gm, "sewingSceneObjects").activeSelf);
        Assert.False(MannequinScene.Instance.gameObject.activeSelf);
        // Going back from sewing returns to the mannequin, the scene before it.
        gm.GoToLastScene();
        Assert.Equal(GameManager.Scene.Mannequin, gm.CurrentScene);
        gm.SetSceneStore();
        Assert.True(Get<GameObject>(gm, "storeObjects").activeSelf);
        Assert.True(gm.mainCamera.orthographic);
        Assert.False(Get<GameObject>(gm, "inventory").activeSelf);
        // A quest is proposed before measuring is set.
        gm.proposedQuest = Quest("Quest0");
        gm.SetSceneMeasuring();
        Assert.True(measuring.activeSelf);
        Assert.False(gm.FrontDeskButton.activeSelf);
        gm.SetScene(GameManager.Scene.Photo);
        Assert.True(PhotoScene.Instance.gameObject.activeSelf);
        Assert.False(measuring.activeSelf);
        // After measuring and then the photo scene, going back lands on the front desk rather than
        // on measuring.
        gm.GoToLastScene();
        Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
        Assert.True(FrontDesk.Instance.gameObject.activeSelf);

        // The pressed key is read on the next frame, which opens the options menu and pauses the
        // game.
        StandIn.PressKey(KeyCode.Escape);
        StandIn.RunFrame();
        Assert.True(gm.optionsMenu.IsShowing);
        Assert.True(gm.IsPaused);
    }

    [Fact]
    public void ProgressChangesAreShownAtTheDeskAndUnlocksHoldSceneChanges()
    {
        var gm = DeskScene.Open();
        var rose = Resources.Load<CharacterDefinition>("Characters/Rose");
        // Taking 50 from the starting 400 gold leaves 350. Raising Rose's relationship by 1 also
        // unlocks the Ruffle Skirt pattern.
        gm.AddGold(-50);
        gm.ModifyPrestige(0.5f);
        gm.ModifyRelationship(rose, 1f);
        Assert.Equal(350, gm.Gold);
        Assert.Equal(0.5f, PlayerProgress.Current.prestige);
        Assert.Contains(Resources.Load<GarmentComponent>("Garments/Ruffle Skirt"), PlayerProgress.Current.unlockedPatterns);

        // The prestige display shows at once; the relationship display and the pending unlocks
        // follow within 100 frames of 0.1 s.
        Assert.True(FrontDesk.Instance.IsPresenting);
        Assert.True(gm.PrestigeDisplay.gameObject.activeSelf);
        Assert.True(StandIn.RunUntil(() => gm.RelationshipDisplay.gameObject.activeSelf && gm.HasPendingUnlocks, 100, 0.1f));
        // While the desk is still presenting, the scene change is ignored and the desk stays
        // current.
        gm.SetSceneSketchbook();
        Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);

        Assert.True(DeskScene.ClickUntil(() => !FrontDesk.Instance.IsPresenting));
        gm.SetSceneSketchbook();
        Assert.Equal(GameManager.Scene.Sketchbook, gm.CurrentScene);
    }

    [Fact]
    public void DressIsCompleteOnlyWhenEveryPanelIsPlacedAndEverySeamSewn()
    {
        var gm = DeskScene.Open();
        var dress = DeskScene.Commission("Quest0").dress;
        foreach (var panel in gm.activeDress.PanelPieces) panel.state.placedOnMannequin = true;
        Assert.NotEmpty(gm.activeDress.panelJoins);
        // Skip(1) sews every seam but the first, so the dress is not complete.
        foreach (var join in gm.activeDress.panelJoins.Skip(1)) join.GetStitched(1f);
        gm.CheckDressCompletion();
        Assert.False(gm.CurrentDressSewingComplete);

        gm.activeDress.panelJoins[0].GetStitched(1f);
        // Now every seam is sewn, but one panel is off the mannequin, which is enough to keep the
        // dress incomplete.
        gm.activeDress.PanelPieces[0].state.placedOnMannequin = false;
        gm.CheckDressCompletion();
        Assert.False(dress.sewingComplete);

        gm.activeDress.PanelPieces[0].state.placedOnMannequin = true;
        gm.CheckDressCompletion();
        Assert.True(dress.sewingComplete);
    }

    [Fact]
    public void CurrentQuestDressIsRebuiltFromItsStateAndCleared()
    {
        var gm = DeskScene.Open();
        var state = DeskScene.Commission("Quest0").dress;
        // The frame after clearing lets the destroyed panels go, so none are found.
        gm.ClearDress();
        StandIn.RunFrame();
        Assert.Null(gm.activeDress);
        Assert.Empty(Object.FindObjectsOfType<PatternPanel>());

        gm.LoadCurrentQuestDress();
        StandIn.RunFrame();
        // Rebuilding reuses the same state object and makes both panels of the draft again.
        Assert.Same(state, gm.activeDress.state);
        Assert.Equal(2, gm.activeDress.PanelPieces.Count);
        Assert.Equal(2, Object.FindObjectsOfType<PatternPanel>().Length);

        // With no dress state on the current commission, loading builds nothing.
        PlayerProgress.Current.currentQuestState.dress = null;
        gm.ClearDress();
        gm.LoadCurrentQuestDress();
        Assert.Null(gm.activeDress);
    }
}
