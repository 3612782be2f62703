using System;
using System.Linq;
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The main scene as the start builds it, with what its scene file sets for the sidebar, tutorial
/// and sound tests: the objects that code finds on itself or its children, materials, particle state.
/// </summary>
public static class SideScene
{
    public static T Get<T>(object o, string field) => (T)Field(o.GetType(), field).GetValue(o);
    public static void Set(object o, string field, object value) => Field(o.GetType(), field).SetValue(o, value);

    private static FieldInfo Field(Type type, string name)
    {
        for (var t = type; t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        throw new MissingFieldException(type.Name, name);
    }

    // A component the scene has on the owner's own object (or a child), as the owner's Awake would have found it.
    private static void Attach<T>(Component owner, string field, bool child = false) where T : Component
    {
        var go = owner.gameObject;
        if (child)
        {
            go = new GameObject(typeof(T).Name);
            go.transform.SetParent(owner.transform);
        }
        Set(owner, field, StandIn.FillPlaceholders(go.AddComponent<T>()));
    }

    // A prototype the scene keeps, inactive, in the container its copies go to, holding its own parts.
    private static void Prototype(Component proto, Transform container)
    {
        foreach (var f in proto.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            if (f.GetValue(proto) is Component part && part.transform.parent == proto.transform.parent)
                part.transform.SetParent(proto.transform);
        proto.transform.SetParent(container);
        proto.gameObject.SetActive(false);
    }

    public static GameManager Load()
    {
        Program.RegisterScenes();
        SceneManager.LoadScene(SceneNames.PatternCutting);
        var gm = GameManager.Instance;
        gm.activeDress = null;
        Set(gm, "campaign", Resources.Load<CampaignDefinition>("Data/Campaign"));
        CuttingRoom.Instance.transform.SetParent(Get<GameObject>(gm, "cuttingRoomObjects").transform);
        SewingController.Instance.transform.SetParent(Get<GameObject>(gm, "sewingSceneObjects").transform);
        Attach<ComissionScoreDisplay>(SidebarPanel.Instance, "comissionScoreDisplay", true);
        Attach<AccessoryPlacementController>(Get<MannequinScene>(gm, "mannequinScene"), "_accessoryPlacementController");
        Get<FrontDesk>(gm, "frontDesk").bellButton.gameObject.AddComponent<FlashButton>();
        Set(MusicController.Instance, "standardMusicTracks", new[] { AudioClip.Create("Track", 44100 * 60, 1, 44100, false) });
        MessengerPigeon.Instance.unlockRequirement = new QuestOutcomeRequirement
        {
            quest = Resources.Load<QuestDefinition>("Quests/Quest0"), comparison = QuestOutcomeRequirement.ComparisonType.AtLeast,
            outcome = QuestDefinition.QuestOutcome.Failed
        };
        var tagPopup = Get<SidebarTagPopup>(SidebarInventory.Instance, "tagPopup");
        Prototype(Get<ShopTag>(tagPopup, "tagPrototype"), tagPopup.transform);
        Prototype(Get<Notification>(NotificationHandler.Instance, "notificationPrototype"), NotificationHandler.Instance.transform);
        foreach (var r in new[] { "fabricRenderer", "fabricRollRenderer" })
            Get<Renderer>(CuttingRoom.Instance, r).sharedMaterial = new Material((Shader)null);
        var particles = Get<AttentionParticles>(Get<TutorialMessage>(TutorialManager.Instance, "tutorialMessage"), "attentionParticles");
        foreach (var p in new[] { "particles", "subParticles" })
        {
            var emission = Get<ParticleSystem>(particles, p).emission;
            emission.enabled = false;
        }
        Assert.True(StandIn.RunUntil(() => gm.CurrentScene == GameManager.Scene.FrontDesk && Time.frameCount > 4, 20));
        return gm;
    }

    // A commission taken at the front desk: the quest becomes the current one.
    public static QuestState TakeCommission(string quest) => TakeCommission(Resources.Load<QuestDefinition>("Quests/" + quest));

    public static QuestState TakeCommission(QuestDefinition quest)
    {
        var state = new QuestState { questDefinition = quest };
        PlayerProgress.Current.activeCommissions.Add(state);
        PlayerProgress.Current.activeCommissionIndex = PlayerProgress.Current.activeCommissions.Count - 1;
        return state;
    }

    public static void Frames(float seconds, float step = 1f / 60f)
    {
        for (var t = 0f; t < seconds; t += step) StandIn.RunFrame(step);
    }

    public static T[] Rows<T>(Transform parent) where T : Component =>
        parent.GetChildren().Select(c => c.GetComponent<T>()).Where(c => c != null && c.gameObject.activeSelf).ToArray();
}

public class SidebarTests : GameTest
{
    private static readonly PointerEventData Pointer = new PointerEventData(null);

    [Fact]
    public void SidebarInventoryListsFiltersAndFavourites()
    {
        var gm = SideScene.Load();
        var inventory = SidebarInventory.Instance;
        var quest = SideScene.TakeCommission("Quest0");
        quest.sketchbookPlacements.Add(new SketchbookFabricPlacement { fabric = Fabric.LinenCoolGrey });
        quest.sketchbookPlacements.Add(new SketchbookFabricPlacement { accessory = AccessoryDefinition.ButtonRoundABlack });
        var panel = SidebarPanel.Instance;
        Assert.False(panel.IsVisible);

        gm.SetSceneSketchbook();
        SideScene.Frames(0.2f);
        Assert.True(panel.IsVisible);
        Assert.EndsWith("(thumbnail)", panel.sketchbookPreview.image.material.name);
        Assert.Single(SideScene.Get<Transform>(SideScene.Get<ComissionScoreDisplay>(panel, "comissionScoreDisplay"), "scoreHolder").GetChildren());
        Assert.True(inventory.fabricTab.gameObject.activeSelf && inventory.accessoryTab.gameObject.activeSelf);
        Assert.False(inventory.patternTab.gameObject.activeSelf);
        Assert.Equal(SidebarInventory.Tab.Fabric, inventory.CurrentTab);
        Assert.True(inventory.Interactable);

        // Owned fabrics, the one sketched on the current quest first and starred.
        var fabricParent = SideScene.Get<Transform>(inventory, "fabricParent");
        var rows = SideScene.Rows<InventoryItem>(fabricParent);
        Assert.Equal(new[] { Fabric.LinenCoolGrey, Fabric.CottonDarkGrey }, rows.Select(r => r.FabricPiece.fabric));
        Assert.True(SideScene.Get<GameObject>(rows[0], "highlightStar").activeSelf);
        Assert.False(SideScene.Get<GameObject>(rows[1], "highlightStar").activeSelf);

        // Hovering a row shows its tags after the hover delay; leaving it hides them.
        var popup = SideScene.Get<SidebarTagPopup>(inventory, "tagPopup");
        rows[1].OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.False(popup.gameObject.activeSelf);
        SideScene.Frames(0.6f);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(new[] { "Cotton", "Grey", "Professional", "Casual" }, popup.GetComponentsInChildren<ShopTag>().Select(t => t.text.text.Split(' ')[0]));
        rows[1].OnPointerExit(Pointer);
        SideScene.Frames(0.5f);
        Assert.False(popup.gameObject.activeSelf);

        // The filter button opens the popup with the owned fabric types; picking one narrows the list.
        var filterPopup = SideScene.Get<FilterPopup>(inventory, "filterPopup");
        SideScene.Get<UnityEngine.UI.Button>(inventory, "filterButton").onClick.Invoke();
        Assert.True(filterPopup.IsShowing);
        var types = SideScene.Rows<FilterToggleButton>(SideScene.Get<Transform>(filterPopup, "fabricTypeSection"));
        types.Single(t => t.FabricType == FabricType.Cotton).Button.onClick.Invoke();
        filterPopup.Apply();
        StandIn.RunFrame();
        Assert.Equal(new[] { Fabric.CottonDarkGrey }, SideScene.Rows<InventoryItem>(fabricParent).Select(r => r.FabricPiece.fabric));
        Assert.True(SideScene.Get<UnityEngine.UI.Image>(inventory, "filterActiveDot").enabled);

        // Accessories: favourite first.
        inventory.SelectAccessoryTab();
        var accessories = SideScene.Rows<AccessoryInventoryButton>(SideScene.Get<Transform>(inventory, "accessoryParent"));
        Assert.Equal(new[] { AccessoryDefinition.ButtonRoundABlack, AccessoryDefinition.ButtonRoundAWhite }, accessories.Select(a => a.accessory));
        Assert.Equal("x5", accessories[0].quantityText.text);

        // The cutting room lists patterns; with none drafted the list shows its blank notice.
        gm.SetSceneCuttingRoom();
        StandIn.RunFrame();
        Assert.True(inventory.patternTab.gameObject.activeSelf && inventory.fabricTab.gameObject.activeSelf);
        Assert.False(inventory.accessoryTab.gameObject.activeSelf);
        Assert.Equal(SidebarInventory.Tab.Pattern, inventory.CurrentTab);
        Assert.True(SideScene.Get<GameObject>(inventory, "blankIndicator").activeSelf);

        // The sketch preview takes the player back to the sketchbook.
        panel.OnSketchPreviewClicked();
        Assert.Equal(GameManager.Scene.Sketchbook, gm.CurrentScene);
    }

    [Fact]
    public void TagFiltersNeedEveryTagOnFabricsButAnyTagOnAccessories()
    {
        var gm = SideScene.Load();
        SideScene.TakeCommission("Quest0");
        PlayerProgress.Current.ownedFabricPieces.Add(new FabricPiece { fabric = Fabric.CorduroyBlack, length = 2 });
        gm.SetSceneSketchbook();
        StandIn.RunFrame();
        var inventory = SidebarInventory.Instance;
        var filterPopup = SideScene.Get<FilterPopup>(inventory, "filterPopup");
        var filterButton = SideScene.Get<UnityEngine.UI.Button>(inventory, "filterButton");
        void PickTags(params ItemTag[] tags)
        {
            filterButton.onClick.Invoke();
            foreach (var t in SideScene.Rows<FilterToggleButton>(SideScene.Get<Transform>(filterPopup, "tagSection")).Where(t => tags.Contains(t.Tag)))
                t.Button.onClick.Invoke();
            filterPopup.Apply();
            StandIn.RunFrame();
        }

        // Corduroy has Professional but not Casual: a fabric must carry every picked tag.
        PickTags(ItemTag.Professional, ItemTag.Casual);
        var fabrics = SideScene.Rows<InventoryItem>(SideScene.Get<Transform>(inventory, "fabricParent")).Select(r => r.FabricPiece.fabric);
        Assert.Equal(new[] { Fabric.CottonDarkGrey, Fabric.LinenCoolGrey }, fabrics);

        // The white button is only Casual, the black only Professional: an accessory needs any one.
        inventory.SelectAccessoryTab();
        PickTags(ItemTag.Professional, ItemTag.Casual);
        var accessories = SideScene.Rows<AccessoryInventoryButton>(SideScene.Get<Transform>(inventory, "accessoryParent")).Select(a => a.accessory);
        Assert.Equal(new[] { AccessoryDefinition.ButtonRoundAWhite, AccessoryDefinition.ButtonRoundABlack }, accessories);
    }

    [Fact]
    public void TagPopupFollowsTheHoveredRowAndLeavesWithThePointer()
    {
        var gm = SideScene.Load();
        gm.SetSceneSketchbook();
        SideScene.Frames(0.2f);
        var inventory = SidebarInventory.Instance;
        var popup = SideScene.Get<SidebarTagPopup>(inventory, "tagPopup");
        var rows = SideScene.Rows<InventoryItem>(SideScene.Get<Transform>(inventory, "fabricParent"));
        string FirstTag() => popup.GetComponentsInChildren<ShopTag>().First().text.text.Split(' ')[0];

        rows[0].OnPointerEnter(Pointer);
        SideScene.Frames(0.6f);
        Assert.Equal("Cotton", FirstTag());

        // Moving to the next row within the grace period switches at once and keeps the popup up.
        rows[0].OnPointerExit(Pointer);
        rows[1].OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.Equal("Linen", FirstTag());
        SideScene.Frames(0.3f);
        Assert.True(popup.gameObject.activeSelf);

        // A click hides it even while the row is still hovered.
        StandIn.SetMouseButton(0, true);
        SideScene.Frames(0.2f);
        Assert.False(popup.gameObject.activeSelf);
        StandIn.SetMouseButton(0, false);

        // An accessory row entered while the popup fades out brings it back; it still leaves with the pointer.
        inventory.SelectAccessoryTab();
        SideScene.Frames(0.2f);
        var buttons = SideScene.Rows<AccessoryInventoryButton>(SideScene.Get<Transform>(inventory, "accessoryParent"));
        ((IPointerEnterHandler)buttons[0]).OnPointerEnter(Pointer);
        SideScene.Frames(0.6f);
        Assert.Equal("Casual", FirstTag());
        ((IPointerExitHandler)buttons[0]).OnPointerExit(Pointer);
        SideScene.Frames(0.2f);
        ((IPointerEnterHandler)buttons[1]).OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.Equal("Professional", FirstTag());
        ((IPointerExitHandler)buttons[1]).OnPointerExit(Pointer);
        SideScene.Frames(0.5f);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void HoverLabelHidesOnlyForItsCurrentTarget()
    {
        var gm = SideScene.Load();
        var widget = SideScene.Get<AccessoryPlacementController>(SideScene.Get<MannequinScene>(gm, "mannequinScene"), "_accessoryPlacementController").pathSelectionWidget;
        var label = gm.hoverLabel;
        widget.ShowRaiseTrimLabel();
        widget.ShowLowerTrimLabel();
        Assert.Equal(LocalizedContent.Format(UiTemplates.HoverLowerTrim), SideScene.Get<TMPro.TextMeshProUGUI>(label, "label").text);

        // The raise button's pointer leaving no longer owns the label.
        label.HideLabel(SideScene.Get<RectTransform>(widget, "raiseTrimButton").gameObject);
        SideScene.Frames(0.5f);
        Assert.True(label.gameObject.activeSelf);

        StandIn.SetMouseButton(0, true);
        SideScene.Frames(0.5f);
        Assert.False(label.gameObject.activeSelf);
    }
}
