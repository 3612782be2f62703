/*
 * Tests the dress judging rules with worked numbers. Tag scores are built from the garment
 * designs, from fabrics by share and from accessories with decay, and quality is built from grain,
 * fit and seams. Every quest requirement type is checked against a known dress, and every storylet
 * requirement type against a known progress, along with gifts, the sidebar's score row and the
 * sketchbook's tag bar. Tests that build dresses hold StudioScene.GarmentArt open in a using
 * block; the storylet test needs no dress and runs without it. Each table of checks is compared
 * with IsMet in one assert, so a mismatch shows the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using Outcome = QuestDefinition.QuestOutcome;

public class JudgingTests : GameTest
{
    [Fact]
    public void JudgingAndScores()
    {
        using (StudioScene.GarmentArt())
        {
            StudioScene.Load();
            // With one fabric over both panels, the two shares fill the whole 0.75, so the cotton
            // adds its full 30 Professional and 10 Casual: 30 + 25 + 30 = 85.
            var dress = StudioScene.CommissionWithFinishedDress("Quest0", Fabric.CottonDarkGrey);

            // Bodice 30 and skirt 25 Professional, plus the cotton's 30 Professional and 10 Casual over the bodice's and
            // skirt's shares (0.35 and 0.4 of 0.75).
            Assert.Equal(new Dictionary<ItemTag, float> { [ItemTag.Professional] = 85, [ItemTag.Casual] = 10 }, dress.GetTagScores());
            // Grain 80, seams exact: 0.4 * 80 + 0.6 * 100; against the client's own measurements the fit is perfect too.
            Assert.Equal(92, dress.GetQualityScore());
            // Against Rose's measurements, the weights become 0.3 for grain, 0.2 for fit and 0.5
            // for seams, as in the quality test: 0.3 * 80 + 0.2 * 100 + 0.5 * 100 = 94.
            Assert.Equal(94, dress.GetQualityScore(CharacterDefinition.Rose.measurements));
            // The 85 Professional meets Quest0's target of 50, shown in the sidebar row below,
            // while SideQuest0's requirements are not met by this dress.
            Assert.True(dress.DoesDressSatisfyCommission(Quest("Quest0")));
            Assert.False(dress.DoesDressSatisfyCommission(Quest("SideQuest0")));
            // Rose's gift wishes are all met; Vivian's two buttons are not, but the quality is over 80.
            Assert.Equal(Outcome.Excelled, dress.EvaluateGift(Quest("RoseGiftQuest")));
            // Vivian's gift still succeeds rather than fails because this dress's quality of 92 or
            // 94 is over 80.
            Assert.Equal(Outcome.Succeeded, dress.EvaluateGift(Quest("VivianGiftQuest")));

            // The sidebar's commission scores: one row, met.
            SidebarPanel.Instance.UpdateScores(instant: true);
            // Single also proves that the sidebar draws exactly one requirement row for Quest0.
            var row = Object.FindObjectsOfType<RequirementProgressDisplay>().Single();
            Assert.Equal("Professional", row.labelText.text);
            // The score text reads the score over the target, with a tick sprite because 85 meets
            // 50.
            Assert.Equal("85/50 <sprite name=\"tick\">", row.scoreText.text);

            // The sketchbook's tag bar for cotton and linen samples: the design's 55 plus 10 to 30 from the fabrics.
            var fabrics = new List<Fabric> { Fabric.CottonDarkGrey, Fabric.LinenCoolGrey };
            var design = Dress.GetGarmentScoreForSketchbook(BodiceDefinition.SquareBodice, SkirtDefinition.PencilSkirt, CollarDefinition.NoCollar, SleeveDefinition.NoSleeves);
            var range = Dress.GetFabricRangeForSketchbook(fabrics)[ItemTag.Professional];
            // The bar is made outside any scene, so its rect size and the two design colours are
            // set by hand.
            var bar = StandIn.FillPlaceholders(new GameObject("TagBar").AddComponent<TagBar>());
            Get<RectTransform>(bar, "rectTransform").sizeDelta = new Vector2(100, 10);
            Set(bar, "designSuccessColour", Color.green);
            Set(bar, "designFailColour", Color.red);
            // Init comes before UpdateValue, which passes the design's 55, the fabrics' range, a
            // target of 50 and two flags set true.
            bar.Init(ItemTag.Professional, 0);
            bar.UpdateValue(design[ItemTag.Professional], range.Min, range.Max, 50, true, true);
            // Half a second of frames runs before the pointer enters the bar.
            StudioScene.Frames(0.5f);
            bar.OnPointerEnter(null);
            // Hovering shows the range the dress could reach: 55 + 10 = 65 to 55 + 30 = 85.
            Assert.Equal("65-85", Get<TMPro.TextMeshProUGUI>(bar, "valueText").text);
            // The design alone, 55, is over the target of 50, so its part of the bar takes the
            // success colour.
            Assert.Equal(Get<Color>(bar, "designSuccessColour"), Get<UnityEngine.UI.Image>(bar, "designContribution").color);
        }
    }

    // The dress the rule tests judge: a linen bodice over a black corduroy skirt (equal areas), two black buttons, a
    // white one and a 25 cm beaded trim with three button beads.
    private static Dress MixedDress()
    {
        var dress = StudioScene.CommissionWithFinishedDress("Quest0", Fabric.LinenCoolGrey, Fabric.CorduroyBlack);
        // The trim is a copy of the plain trim asset, so setting its bead type to buttons leaves
        // the loaded asset unchanged.
        var necklace = Object.Instantiate(Resources.Load<AccessoryDefinition>("Accessories/Trim Plain"));
        necklace.beadAccessoryType = AccessoryType.Button;
        var trim = new AccessoryItemState { definition = necklace, placed = true, beadCount = 3 };
        // Two nodes 0.25 apart along y give the trim its 25 cm length, which the trim requirement
        // checks against 25 and 26.
        trim.nodes.Add((Vector3.zero, Vector3.back));
        trim.nodes.Add((new Vector3(0, 0.25f, 0), Vector3.back));
        // Two of the buttons share one definition, so the dress has three distinct accessories:
        // the black button, the white one and the trim.
        dress.state.accessoryStates.AddRange(new[] { AccessoryDefinition.ButtonRoundABlack, AccessoryDefinition.ButtonRoundABlack, AccessoryDefinition.ButtonRoundAWhite }
            .Select(a => new AccessoryItemState { definition = a, placed = true }).Append(trim));
        return dress;
    }

    [Fact]
    public void TagScoresAddAccessoriesWithDecay()
    {
        using (StudioScene.GarmentArt())
        {
            StudioScene.Load();
            // Decay makes the second black button add 2 * 0.85 = 1.7 rather than 2.
            var scores = MixedDress().GetTagScores();
            // Professional: design 55, linen 10 and corduroy 20 by share, buttons 2 + 2 * 0.85.
            // Casual: linen 30 by share, the white button's 2. Elaborate: corduroy 10 by share, one per accessory, the
            // trim's 3 per metre over 0.25 m.
            Assert.Equal(new Dictionary<ItemTag, float> { [ItemTag.Professional] = 75, [ItemTag.Casual] = 16, [ItemTag.Elaborate] = 11 }, scores);
            // A fabric without the tag lets the range start at 0; weights of 0 are left out.
            var range = Dress.GetFabricRangeForSketchbook(new List<Fabric> { Fabric.CorduroyBlack, Fabric.LinenCoolGrey })[ItemTag.Elaborate];
            // Corduroy gives Elaborate 10 and linen gives none, so the range across the two runs
            // from 0 to 10.
            Assert.Equal((0f, 10f), (range.Min, range.Max));
        }
    }

    [Fact]
    public void QualityWeighsGrainFitAndSeams()
    {
        var fitted = new Measurements { bust = 0.5f, waist = 0.4f, hips = 0.55f };
        // Under 0.01 off counts as exact; 0.03 off on each gives 1 - 200 * 0.0027.
        Assert.Equal(100, new Measurements { bust = 0.505f, waist = 0.4f, hips = 0.55f }.GetFitScore(fitted));
        // Each of the three measurements is 0.03 off, which squares to 0.0009, 0.0027 in all, so 1
        // - 0.54 = 0.46, or 46, checked to 3 decimal places.
        Assert.Equal(46, new Measurements { bust = 0.53f, waist = 0.43f, hips = 0.58f }.GetFitScore(fitted), 3);
        // The bust is 0.1 off, giving 1 - 200 * 0.01 = -1, and the fit score stops at 0.
        Assert.Equal(0, new Measurements { bust = 0.6f, waist = 0.4f, hips = 0.55f }.GetFitScore(fitted));
        using (StudioScene.GarmentArt())
        {
            StudioScene.Load();
            var dress = StudioScene.CommissionWithFinishedDress("Quest0", Fabric.CottonDarkGrey);
            // Halving the first seam's accuracy and un-cutting the second panel lower the seam and
            // grain terms separately.
            dress.panelJoins[0].state.accuracy = 50;
            dress.PanelPieces[1].state.hasBeenCut = false;
            // Grain 80 over half the panels (the uncut one counts 0), seams 50: 0.4 * 40 + 0.6 * 50; with a client
            // 0.6 off at the bust: 0.3 * 40 + 0.2 * 0 + 0.5 * 50.
            Assert.Equal(46, dress.GetQualityScore());
            // The bust is 0.6 off, which puts the fit at 0, so the fit weight adds nothing: 12 + 0
            // + 25 = 37.
            Assert.Equal(37, dress.GetQualityScore(new Measurements { bust = 1.1f, waist = 0.4f, hips = 0.55f }));
        }
    }

    [Fact]
    public void EachQuestRequirementComparesItsScore()
    {
        using (StudioScene.GarmentArt())
        {
            StudioScene.Load();
            var dress = MixedDress();
            var quest = Quest("Quest0");
            // A fresh tag that no fabric, garment or accessory carries, so the dress scores 0 for
            // it.
            var unused = ScriptableObject.CreateInstance<ItemTag>();
            var checks = new (QuestRequirement requirement, bool met)[]
            {
                // Quality against the client's measurements: 94.
                (new QualityRequirement { comparison = ComparisonType.AtLeast, threshold = 94 }, true),
                (new QualityRequirement { comparison = ComparisonType.Exactly, threshold = 94 }, true),
                (new QualityRequirement { comparison = ComparisonType.AtMost, threshold = 93 }, false),
                (new TagScoreRequirement { tag = ItemTag.Professional, comparisonType = ComparisonType.AtLeast, targetScore = 75 }, true),
                (new TagScoreRequirement { tag = ItemTag.Professional, comparisonType = ComparisonType.AtLeast, targetScore = 76 }, false),
                (new TagScoreRequirement { tag = unused, comparisonType = ComparisonType.AtMost, targetScore = 0 }, true),
                // Buttons: three, and the trim's three beads.
                (new AccessoryCountRequirement { requiredType = AccessoryType.Button, minimumCount = 6 }, true),
                (new AccessoryCountRequirement { requiredType = AccessoryType.Button, minimumCount = 7 }, false),
                (new TrimLengthRequirement { requiredType = AccessoryType.Trim, minimumLengthCm = 25 }, true),
                (new TrimLengthRequirement { requiredType = AccessoryType.Trim, minimumLengthCm = 26 }, false),
                (new FabricTypeRequirement { allowedTypes = { FabricType.Linen } }, false),
                (new FabricTypeRequirement { allowedTypes = { FabricType.Linen, FabricType.Cotton } }, true),
                (new FabricCompositionRequirement { fabricType = FabricType.Linen, minimumPercentage = 50 }, true),
                (new FabricCompositionRequirement { fabricType = FabricType.Linen, minimumPercentage = 60 }, false),
                (new ColorCompositionRequirement { colorType = ColorType.Black, minimumPercentage = 50 }, true),
                (new ColorCompositionRequirement { colorType = ColorType.Black, minimumPercentage = 60 }, false),
                (new ColorTypeRequirement { allowedTypes = { ColorType.Grey } }, false),
                (new ColorTypeRequirement { allowedTypes = { ColorType.Grey, ColorType.Black } }, true),
                (new SpecificGarmentRequirement { requiredGarment = SkirtDefinition.PencilSkirt }, true),
                (new SpecificGarmentRequirement { requiredGarment = SkirtDefinition.RuffleSkirt }, false),
                (new AccessoryVarietyRequirement { minimumDistinctAccessories = 3 }, true),
                (new AccessoryVarietyRequirement { minimumDistinctAccessories = 4 }, false),
                (new ColorVarietyRequirement { minimumDistinctColors = 2 }, true),
                (new ColorVarietyRequirement { minimumDistinctColors = 3 }, false),
                (new FabricVarietyRequirement { minimumDistinctFabrics = 2 }, true),
                (new FabricVarietyRequirement { minimumDistinctFabrics = 3 }, false),
            };
            // Quality AtMost 93 fails against 94, and the unused tag meets AtMost 0 with its 0.
            // Linen alone or grey alone fails because the skirt is black corduroy, and each fabric
            // makes half the dress, so 50 percent passes and 60 fails. Three distinct accessories,
            // two colours and two fabrics pass, and one more of each fails.
            Assert.Equal(checks.Select(c => c.met), checks.Select(c => c.requirement.IsMet(dress, quest)));

            // A gated requirement counts only while its story variable equals the gate value.
            var gated = new TagScoreRequirement { tag = unused, targetScore = 10, gated = true, gateVariable = StoryVariable.BookLady, gateValue = 2 };
            // The quest is copied before the gated requirement is added, so Quest0's loaded asset
            // keeps its own list.
            quest = Object.Instantiate(quest);
            quest.completionRequirements.Add(gated);
            // With BookLady unset the gate is closed, so the requirement, which the unused tag's 0
            // does not meet against 10, is skipped.
            Assert.True(dress.DoesDressSatisfyCommission(quest));
            PlayerProgress.Current.SetNumericVariable(StoryVariable.BookLady, 2);
            // Once BookLady equals the gate value of 2, the requirement counts and the commission
            // fails.
            Assert.False(dress.DoesDressSatisfyCommission(quest));
        }
    }

    [Fact]
    public void EachStoryletRequirementComparesProgress()
    {
        // A new progress built for this test, separate from the current player's, with one active
        // and one completed quest.
        var progress = new PlayerProgress { prestige = 2.5f };
        // Rose at 1.5 meets AtLeast 1.5 and fails AtMost 1.4.
        progress.characterRelationships[CharacterDefinition.Rose] = 1.5f;
        progress.SetStoryFlag(StoryFlag.MetEdith, true);
        progress.SetNumericVariable(StoryVariable.CatFoodPreference, 2);
        progress.activeCommissions.Add(new QuestState { questDefinition = Quest("SideQuest0") });
        progress.completedQuests.Add(new QuestState { questDefinition = Quest("Quest0"), outcome = Outcome.Succeeded });
        var checks = new (StoryletRequirement requirement, bool met)[]
        {
            (new CharacterRelationshipRequirement { character = CharacterDefinition.Rose, comparison = CharacterRelationshipRequirement.ComparisonType.AtLeast, value = 1.5f }, true),
            (new CharacterRelationshipRequirement { character = CharacterDefinition.Rose, comparison = CharacterRelationshipRequirement.ComparisonType.AtMost, value = 1.4f }, false),
            (new CharacterRelationshipRequirement { character = CharacterDefinition.Vivian, comparison = CharacterRelationshipRequirement.ComparisonType.Exactly, value = 0 }, true),
            (new CharacterRelationshipRequirement { character = null, comparison = CharacterRelationshipRequirement.ComparisonType.AtMost, value = 5 }, false),
            (new PrestigeRequirement { comparison = PrestigeRequirement.ComparisonType.Exactly, value = 2.5f }, true),
            (new PrestigeRequirement { comparison = PrestigeRequirement.ComparisonType.AtLeast, value = 3 }, false),
            (new PrestigeRequirement { comparison = PrestigeRequirement.ComparisonType.AtMost, value = 2.5f }, true),
            (new StoryFlagRequirement { flag = StoryFlag.MetEdith }, true),
            (new StoryFlagRequirement { flag = StoryFlag.VivianGarlic, requiredValue = false }, true),
            (new StoryFlagRequirement { flag = StoryFlag.VivianGarlic }, false),
            (new StoryVariableRequirement { variable = StoryVariable.CatFoodPreference, value = 2 }, true),
            (new StoryVariableRequirement { variable = StoryVariable.CatFoodPreference, comparison = ComparisonType.AtLeast, value = 3 }, false),
            (new StoryVariableRequirement { variable = StoryVariable.BookLady, comparison = ComparisonType.AtMost, value = 0 }, true),
            (new ActiveQuestCountRequirement { comparison = ActiveQuestCountRequirement.ComparisonType.Exactly, value = 1 }, true),
            (new ActiveQuestCountRequirement { comparison = ActiveQuestCountRequirement.ComparisonType.AtMost, value = 0 }, false),
            (new ActiveQuestCountRequirement { comparison = ActiveQuestCountRequirement.ComparisonType.AtLeast, value = 2 }, false),
            (new QuestOutcomeRequirement { quest = Quest("Quest0"), comparison = QuestOutcomeRequirement.ComparisonType.AtLeast, outcome = Outcome.Failed }, true),
            (new QuestOutcomeRequirement { quest = Quest("Quest0"), comparison = QuestOutcomeRequirement.ComparisonType.Exactly, outcome = Outcome.Excelled }, false),
            (new QuestOutcomeRequirement { quest = Quest("RoseGiftQuest"), outcome = Outcome.NotStarted }, true),
            (new ActiveQuestRequirement { quest = Quest("SideQuest0") }, true),
            (new ActiveQuestRequirement { quest = Quest("Quest0") }, false),
            (new ItemUnlockedRequirement { itemType = ItemUnlockedRequirement.ItemType.Pattern, pattern = BodiceDefinition.SquareBodice }, true),
            (new ItemUnlockedRequirement { itemType = ItemUnlockedRequirement.ItemType.Fabric, fabric = Fabric.CorduroyBlack }, false),
            (new HasSeenStoryletRequirement { storyType = HasSeenStoryletRequirement.StoryletType.GossipReport, gossipReport = Resources.Load<GossipReportDefinition>("GossipReports/Gossip0"), invert = true }, true),
        };
        // Vivian, never set, reads 0, and a null character fails even AtMost 5. An unset flag
        // matches a required false, and unset variables read 0. Succeeded counts as at least
        // Failed, and a quest never taken reads NotStarted. SquareBodice counts as unlocked on a
        // new progress while the corduroy fabric does not, and the unseen report passes when
        // inverted.
        Assert.Equal(checks.Select(c => c.met), checks.Select(c => c.requirement.IsMet(progress)));

        // A quest is offered while all its requirements hold, and never again once done.
        var quest = Object.Instantiate(Quest("SideQuest0"));
        Assert.True(quest.AreStoryletRequirementsMet(progress));
        quest.requirements.Add(checks[1].requirement);
        // GetFailedReq returns the requirement that fails, here Rose's AtMost 1.4.
        Assert.Same(checks[1].requirement, quest.GetFailedReq(progress));
        // Quest0 is in the completed list, so it is not offered again.
        Assert.False(Quest("Quest0").AreStoryletRequirementsMet(progress));
    }
}
