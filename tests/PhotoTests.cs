/*
 * Tests for the photo studio. They cover the camera, backdrops, lights, capture and PNG export,
 * submitting a commission, selling or gifting the dress, going back to work, dress export and
 * import, and the sale price. Studio loads the studio, gives a commission a finished dress and
 * switches to the mannequin scene; after one frame the game is in the Photo scene. Each test runs
 * inside GarmentArt's using block, and VectorNear compares positions within a tolerance.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class PhotoTests : GameTest
{
    // A finished commission's dress taken to the studio, as the mannequin's finish does.
    private static (GameManager, PhotoScene, Dress) Studio(string quest = "Quest0", Action<PlayerProgress> saved = null)
    {
        // The optional hook receives the saved progress before the scene starts, which lets the
        // gifting test unlock gifts.
        var gm = StudioScene.Load(saved);
        var dress = StudioScene.CommissionWithFinishedDress(quest, Fabric.CottonDarkGrey);
        gm.SetSceneMannequin();
        StandIn.RunFrame();
        return (gm, PhotoScene.Instance, dress);
    }

    /// <summary>
    /// The studio shows its own copy of the dress, which these tests check and expect to be cleared
    /// on leaving.
    /// </summary>
    private static Dress DisplayDress(PhotoScene photo) => Get<Dress>(photo, "_displayDress");

    [Fact]
    public void PhotoStudio()
    {
        using (StudioScene.GarmentArt())
        {
            var (gm, photo, dress) = Studio();
            var quest = PlayerProgress.Current.currentQuestState;
            Assert.Equal(GameManager.Scene.Photo, gm.CurrentScene);
            Assert.True(photo.submissionPanel.activeSelf);
            // The display copy has the same number of panel pieces as the active dress.
            Assert.Equal(dress.PanelPieces.Count, DisplayDress(photo).PanelPieces.Count);

            // Swing the camera 30 degrees round the mannequin; then the next angle, reset.
            photo.StartCamLeft();
            StudioScene.Frames(1.2f);
            photo.StopCamLeft();
            StudioScene.Frames(2f);
            // A 30 degree swing on a circle of radius 3: x = -3 sin 30 = -1.5 and z = -3 cos 30 =
            // -2.598.
            Assert.Equal(new Vector3(-1.5f, 1.75f, -2.598f), Camera.main.transform.position, new VectorNear());
            photo.NextCameraAngle();
            photo.ResetCamera();
            StudioScene.Frames(2f);
            Assert.Equal(new Vector3(2f, 1.6f, -3f), Camera.main.transform.position, new VectorNear());

            // Backdrops wrap both ways; light intensity, colour and angle; the viewfinder frame off.
            photo.PrevEnvironment();
            Assert.Equal(new[] { false, false, true }, photo.environments.Select(e => e.activeSelf));
            photo.NextEnvironment();
            photo.NextEnvironment();
            Assert.Equal(new[] { false, true, false }, photo.environments.Select(e => e.activeSelf));
            // The update methods read the sliders, so each is called after its slider is set.
            Get<UnityEngine.UI.Slider>(photo, "lightIntensity").value = 0.5f;
            photo.UpdateLightIntensity();
            photo.NextLightColor();
            Get<UnityEngine.UI.Slider>(photo, "lightPitch").value = 40;
            photo.UpdateLightRotation();
            Assert.Equal(0.5f, photo.dirLight.intensity);
            Assert.Equal(photo.lightColors[1], photo.dirLight.color);
            Assert.Equal(40f, photo.dirLight.transform.eulerAngles.x, 3);
            photo.ToggleViewfinder();
            Assert.False(Get<GameObject[]>(photo, "viewfinderObjects")[0].activeSelf);

            // Take the photo: the confirm dialog and a thumbnail for the commission; save it as a PNG with the logo.
            photo.CapturePhoto();
            Assert.True(photo.IsShowingConfirmationDialog);
            Assert.Equal(256, quest.thumbnailTex.width);
            Assert.True(quest.thumbnailDirty);
            var png = Path.Combine(DataPath, "photo.png");
            // The file dialog answers with this path only inside the using block.
            using (new FileDialog(png)) photo.Save();
            var saved = new Texture2D(2, 2);
            Assert.True(saved.LoadImage(File.ReadAllBytes(png)));
            Assert.Equal((96, 64), (saved.width, saved.height));
            // The logo is checked at (96 - 40 - 4, 40 + 2) = (52, 42). Its colour must equal the
            // background pixel at (10, 10) moved 80% of the way to red, within 0.01.
            var logo = Color.Lerp(saved.GetPixel(10, 10), Color.red, 0.8f);
            Assert.Equal(new Vector3(logo.r, logo.g, logo.b), (Vector3)(Vector4)saved.GetPixel(96 - 40 - 4, 40 + 2), new VectorNear(0.01f));

            // Hand it in: it meets the commission, so the front desk judges it.
            photo.SubmitCommission(false);
            Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
            Assert.Equal(QuestDefinition.QuestOutcome.Succeeded, quest.outcome);
            Assert.Null(DisplayDress(photo));
        }
    }

    [Fact]
    public void PhotoGuideGivesBackTheWayToTheFrontDesk()
    {
        using (StudioScene.GarmentArt())
        {
            var (gm, photo, _) = Studio();
            StudioScene.Frames(0.1f);
            // The front desk button stays hidden while the guide is running.
            Assert.False(gm.FrontDeskButton.activeSelf);

            // The guide's steps: its greeting closed, the camera tried, then the photo taken.
            Get<TutorialMessage>(TutorialManager.Instance, "tutorialMessage").Hide();
            photo.StartCamLeft();
            StudioScene.Frames(1f);
            photo.StopCamLeft();
            // The long wait after the camera is tried lets the guide move on to its photo step.
            StudioScene.Frames(21f);
            photo.CapturePhoto();
            StudioScene.Frames(0.1f);
            Assert.True(PlayerProgress.Current.hasShownPhotoTutorial);
            Assert.True(gm.FrontDeskButton.activeSelf);
        }
    }

    [Fact]
    public void SubmittingADressThatFallsShortShowsTheDialog()
    {
        using (StudioScene.GarmentArt())
        {
            // The commission asks for a button; the dress has none.
            var (gm, photo, _) = Studio("SideQuest0");
            // Without forcing, a dress that falls short opens the dialog and leaves both the scene
            // and the outcome unchanged.
            photo.SubmitCommission(false);
            Assert.True(photo.confirmBadSubmissionDialog.activeSelf);
            Assert.Equal(GameManager.Scene.Photo, gm.CurrentScene);
            Assert.Equal(QuestDefinition.QuestOutcome.NotCompleted, PlayerProgress.Current.currentQuestState.outcome);

            // Handing it in anyway goes to judging.
            photo.SubmitCommission(true);
            Assert.False(photo.confirmBadSubmissionDialog.activeSelf);
            Assert.Equal(QuestDefinition.QuestOutcome.Failed, PlayerProgress.Current.currentQuestState.outcome);
        }
    }

    [Fact]
    public void SellingTheDress()
    {
        using (StudioScene.GarmentArt())
        {
            var (gm, photo, dress) = Studio();
            var progress = PlayerProgress.Current;
            var commission = progress.currentQuestState;
            // The price is taken before the sale, while the dress is still active.
            var price = dress.GetSalePrice();
            photo.CapturePhoto();
            photo.SellDress();
            var summary = Get<SellDressSummary>(photo, "sellDressSummary");
            Assert.True(summary.gameObject.activeSelf);
            Assert.False(photo.submissionPanel.activeSelf);
            StudioScene.Frames(4f);
            // After 4 seconds the summary has shown five line items.
            Assert.Equal(5, Get<Transform>(summary, "lineItemParent").GetComponentsInChildren<SellDressLineItem>().Length);

            summary.Confirm();
            StudioScene.Frames(3f);
            // The player starts with 400 gold, and prestige rises by 0.01 per quality point, so
            // quality 92 gives 0.92.
            Assert.Equal(400 + price.SellPrice, progress.gold);
            Assert.Equal(0.01f * 92, progress.prestige, 4);
            // The sale is archived as an own design with the dress and photo; the commission stays, without them.
            var record = progress.completedQuests.Single();
            Assert.Same(QuestDefinition.RepeatingQuest, record.questDefinition);
            Assert.Same(dress.state, record.dress);
            Assert.NotNull(record.thumbnailTex);
            Assert.Null(commission.dress);
            Assert.Null(commission.thumbnailGuid);
            Assert.Null(gm.activeDress);
            Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
            // The saved file refers to the archived thumbnail by its GUID.
            Assert.Contains(record.thumbnailGuid, File.ReadAllText(Path.Combine(DataPath, PlayerProgress.SaveFilePath)));
        }
    }

    [Fact]
    public void GiftingTheDress()
    {
        using (StudioScene.GarmentArt())
        {
            // Gifts open once the first commission is done; only those who like the dressmaker can be given a dress.
            var rose = CharacterDefinition.Rose;
            var (gm, photo, dress) = Studio("SideQuest0", p =>
            {
                // A succeeded Quest0 unlocks gifts, and a relationship of 1 makes Rose the only
                // eligible recipient.
                p.completedQuests.Add(new QuestState { questDefinition = Quest("Quest0"), outcome = QuestDefinition.QuestOutcome.Succeeded });
                p.characterRelationships[rose] = 1;
            });
            var progress = PlayerProgress.Current;
            var commission = progress.currentQuestState;
            Assert.True(photo.giftDressButton.activeSelf);
            photo.GiftDress();
            // Only buttons with a click handler count, which leaves out any person button that is
            // not offered as a recipient.
            var buttons = UnityEngine.Object.FindObjectsOfType<PersonButton>().Where(b => b.OnClicked != null).ToArray();
            Assert.Equal(new[] { rose.PrettyName }, buttons.Select(b => b.text.text));
            buttons[0].Click();

            // Clicking Rose makes a new current quest from her gift quest and moves the dress onto
            // it. The commission keeps its place but loses the dress.
            var gift = progress.currentQuestState;
            Assert.Same(rose.giftQuest, gift.questDefinition);
            Assert.Same(rose, gift.dressRecipient);
            Assert.Same(dress.state, gift.dress);
            Assert.Null(commission.dress);
            Assert.Contains(commission, progress.activeCommissions);
            // Submitted and judged as a gift: both of Rose's wishes are met.
            Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);
            Assert.Equal(QuestDefinition.QuestOutcome.Excelled, gift.outcome);
        }
    }

    [Fact]
    public void KeepWorkingReturnsToTheMannequin()
    {
        using (StudioScene.GarmentArt())
        {
            var (gm, photo, dress) = Studio();
            var quest = PlayerProgress.Current.currentQuestState;
            // Going back to work reopens the same dress state in a new Dress object at the
            // mannequin, no longer finished, and clears the display copy.
            photo.ContinueWorking();
            StandIn.RunFrame();
            Assert.Equal(GameManager.Scene.Mannequin, gm.CurrentScene);
            Assert.Same(dress.state, quest.dress);
            Assert.False(quest.dress.finished);
            Assert.NotSame(dress, gm.activeDress);
            Assert.Same(dress.state, gm.activeDress.state);
            Assert.Null(DisplayDress(photo));
        }
    }

    [Fact]
    public void DisplayDressLoadExportImport()
    {
        using (StudioScene.GarmentArt())
        {
            var gm = StudioScene.Load();
            var old = StudioScene.CommissionWithFinishedDress("Quest0", Fabric.LinenCoolGrey).state;
            // With the active dress cleared, the old state is loaded into the display in
            // non-commission mode, so there is no submission panel.
            gm.ClearDress();
            var photo = PhotoScene.Instance;
            photo.LoadDress(old);
            photo.SetActiveDressMode(false);
            gm.SetScene(GameManager.Scene.Photo);
            Assert.False(photo.submissionPanel.activeSelf);
            Assert.Same(old, DisplayDress(photo).state);

            var file = Path.Combine(DataPath, "old.dress");
            // Export and import both use this path; clearing in between makes sure the imported
            // dress is a new state.
            using (new FileDialog(file))
            {
                photo.ExportDress();
                photo.ClearDisplayDress();
                photo.ImportDress();
            }
            var imported = DisplayDress(photo).state;
            Assert.NotSame(old, imported);
            Assert.Same(SkirtDefinition.PencilSkirt, imported.skirtDefinition);
            Assert.Same(Fabric.LinenCoolGrey, imported.panelStates[0].fabric);
            Assert.Equal(old.measurements.waist, imported.measurements.waist);
        }
    }

    [Fact]
    public void SalePriceCountsMaterialsLabourQualityAndPrestige()
    {
        using (StudioScene.GarmentArt())
        {
            StudioScene.Load();
            var dress = StudioScene.CommissionWithFinishedDress("Quest0", Fabric.CottonDarkGrey);
            // Two placed round black buttons are added to the finished dress.
            dress.state.accessoryStates.AddRange(Enumerable.Range(0, 2).Select(_ => new AccessoryItemState { definition = AccessoryDefinition.ButtonRoundABlack, placed = true }));
            PlayerProgress.Current.prestige = 10.7f;
            var price = dress.GetSalePrice();
            // Materials: two panels of 0.16 at (0.16 * 1.1 + 0.02) * 10, two buttons at 2; labour: one seam and two
            // buttons; quality 92 gives 142%, prestige level 10 gives 110%.
            Assert.Equal((8, 3, 142, 110), (price.Materials, price.Labour, price.QualityBonusPercent, price.PrestigeBonusPercent));
            // (8 + 3) x 1.42 x 1.10 = 17.2, which is asserted as 17.
            Assert.Equal(17, price.SellPrice);
        }
    }

    private sealed class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        private readonly float _tolerance;
        public VectorNear(float tolerance = 0.01f) => _tolerance = tolerance;
        public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < _tolerance;
        /// <summary>
        /// All vectors share a hash, because a tolerance-based Equals cannot match hashes on exact
        /// values.
        /// </summary>
        public int GetHashCode(Vector3 v) => 0;
    }
}
