using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using Object = UnityEngine.Object;

public class RewardTests : GameTest
{
    // A game with the first commission under way, so the front desk has nothing of its own to present.
    private static GameManager FrontDeskWithCommission() => StudioScene.Load(p => Take("Quest0"));

    [Fact]
    public void ProgressRewards()
    {
        var gm = FrontDeskWithCommission();
        var display = gm.PrestigeDisplay;
        var fanfare = Get<UnlockFanfare>(display, "unlockFanfare");

        // Rising to prestige 1.5 crosses level 1: the rank panel fills, then holds until clicked.
        gm.ModifyPrestige(1.5f);
        Assert.Contains(Fabric.CorduroyBlack, PlayerProgress.Current.newFabrics);
        StudioScene.Frames(3f);
        Assert.True(gm.HasPendingUnlocks);
        Assert.Equal("Novice II", Get<TMPro.TextMeshProUGUI>(display, "levelText").text);
        Assert.Equal(0.5f, Get<UnityEngine.UI.Image>(display, "fillBar").fillAmount, 3);
        gm.SetSceneStore();
        Assert.Equal(GameManager.Scene.FrontDesk, gm.CurrentScene);

        // The click brings the fanfare: the fabric and accessory of level 1 on the poster.
        display.OnContinueClicked();
        StudioScene.Frames(4f);
        var posters = Get<RectTransform>(fanfare, "unlockList").GetComponentsInChildren<UnlockPosterItem>();
        Assert.Equal(new[] { "Black Corduroy", "Plain Trim" }, posters.Select(p => Get<string>(p, "_itemName")));
        fanfare.Close();
        StudioScene.Frames(1f);
        Assert.False(gm.HasPendingUnlocks);
        Assert.False(fanfare.gameObject.activeSelf);
        Assert.Equal("Rank 1 - Novice II", PrestigeDisplaySidebar.Instance.rankText.text);

        // Gold counts down to the new total, with the loss shown beside it.
        gm.AddGold(-50);
        Assert.Contains("-50", Object.FindObjectsOfType<GoldDecreasePopup>().Select(p => Get<TMPro.TextMeshProUGUI>(p, "hoverText").text));
        StudioScene.Frames(1.2f);
        Assert.Equal("<sprite=0>350", Get<TMPro.TextMeshProUGUI>(Get<GoldDisplay>(gm, "goldDisplay"), "goldText").text);
    }

    [Fact]
    public void ProgressRewardsForAFriend()
    {
        var gm = FrontDeskWithCommission();
        var display = gm.RelationshipDisplay;
        var fanfare = Get<UnlockFanfare>(display, "unlockFanfare");
        var rose = CharacterDefinition.Rose;
        var ruffle = SkirtDefinition.RuffleSkirt;
        // The star prefab starts empty.
        Get<UnityEngine.UI.Image>(Get<FriendshipStar>(display, "starPrefab"), "star").enabled = false;

        // A friendship of 1.25 with Rose: her first star, and the pattern it brings.
        gm.ModifyRelationship(rose, 1.25f);
        Assert.Contains(ruffle, PlayerProgress.Current.unlockedPatterns);
        StudioScene.Frames(5f);
        Assert.True(gm.HasPendingUnlocks);
        var stars = Get<Transform>(display, "starParent").GetComponentsInChildren<FriendshipStar>();
        Assert.Equal(5, stars.Length);
        Assert.True(Get<UnityEngine.UI.Image>(stars[0], "star").enabled);
        Assert.False(Get<UnityEngine.UI.Image>(stars[1], "star").enabled);
        Assert.Equal(0.25f, Get<UnityEngine.UI.Image>(display, "fillBar").fillAmount, 3);

        // The click shows the pattern; hovering names it, clicking sends it off; the sketchbook button ends it all.
        display.OnContinueClicked();
        StudioScene.Frames(4f);
        var pattern = Get<Transform>(fanfare, "unlockedPatternHolder").GetComponentsInChildren<UI.UnlockedPattern>().Single();
        Assert.Same(ruffle.icon, Get<UnityEngine.UI.Image>(pattern, "patternIcon").sprite);
        Assert.Equal(Vector3.one, pattern.transform.localScale);
        pattern.OnPointerEnter(null);
        Assert.Equal(ruffle.PrettyName, Get<TMPro.TextMeshProUGUI>(gm.hoverLabel, "label").text);
        pattern.OnPointerClick(null);
        StudioScene.Frames(0.5f);
        Assert.False(pattern);
        fanfare.AddToSketchbook();
        StudioScene.Frames(2f);
        Assert.False(gm.HasPendingUnlocks);
        Assert.False(display.gameObject.activeSelf);
    }

    [Fact]
    public void PrestigeGainsShrinkAndLevelsUnlockEverythingUpToThem()
    {
        var progress = new PlayerProgress();
        var corduroy = Fabric.CorduroyBlack;
        var trim = Resources.Load<AccessoryDefinition>("Accessories/Trim Plain");
        Assert.DoesNotContain(corduroy, progress.unlockedFabrics);
        Assert.Empty(progress.newFabrics);

        // Six dresses made (the gift is not counted): a gain of 3 counts 3 * 6 / 12.
        var quest0 = Quest("Quest0");
        progress.completedQuests.AddRange(Enumerable.Range(0, 6).Select(_ => new QuestState { questDefinition = quest0 }));
        progress.completedQuests.Add(new QuestState { questDefinition = Quest("RoseGiftQuest") });
        Assert.Equal(1.5f, progress.ModifyPrestige(3f, scale: true));
        // Unscaled, straight from 1.5 to 3.7: level 3 unlocks the level 1 items too, marked new.
        Assert.Equal(3.7f, progress.ModifyPrestige(2.2f), 4);
        Assert.Equal(3, progress.PrestigeLevel);
        Assert.Equal(new[] { corduroy }, progress.newFabrics);
        Assert.Equal(new[] { trim }, progress.newAccessories);
        Assert.Equal(new[] { corduroy }, progress.FabricsUnlockedBetween(0, 3));
        Assert.Empty(progress.AccessoriesUnlockedBetween(1, 3));

        // Falling back takes nothing away; below zero is level 0.
        progress.ModifyPrestige(-5f);
        Assert.Equal(0, progress.PrestigeLevel);
        Assert.Contains(corduroy, progress.unlockedFabrics);
    }

    [Fact]
    public void FriendshipUnlocksThePatternsOfEveryLevelCrossed()
    {
        var progress = new PlayerProgress();
        var rose = CharacterDefinition.Rose;
        var ruffle = SkirtDefinition.RuffleSkirt;
        progress.ModifyCharacterRelationship(rose, 0.9f);
        Assert.DoesNotContain(ruffle, progress.unlockedPatterns);
        // From 0.9 to 3.1 passes levels 1 to 3; Rose's first level gives the ruffle skirt.
        Assert.Equal(3.1f, progress.ModifyCharacterRelationship(rose, 2.2f), 4);
        Assert.Contains(ruffle, progress.unlockedPatterns);
        Assert.Equal(new[] { ruffle }, progress.PatternsUnlockedBetween(rose, 0, 3));
        Assert.Empty(progress.PatternsUnlockedBetween(rose, 1, 5));
        progress.ModifyCharacterRelationship(rose, -3f);
        Assert.Contains(ruffle, progress.unlockedPatterns);
    }
}
