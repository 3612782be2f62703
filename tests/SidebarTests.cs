using System.Linq;
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MainScene;

// The main scene for the sidebar, tutorial and sound tests, with the prototypes its scene file keeps, started at the
// front desk.
public static class SideScene
{
    public static GameManager Load()
    {
        MainScene.Load();
        var tagPopup = Get<SidebarTagPopup>(SidebarInventory.Instance, "tagPopup");
        Prototype(Get<ShopTag>(tagPopup, "tagPrototype"), tagPopup.transform);
        Prototype(Get<Notification>(NotificationHandler.Instance, "notificationPrototype"), NotificationHandler.Instance.transform);
        return MainScene.Start();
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
        var quest = Take("Quest0");
        quest.sketchbookPlacements.Add(new SketchbookFabricPlacement { fabric = Fabric.LinenCoolGrey });
        quest.sketchbookPlacements.Add(new SketchbookFabricPlacement { accessory = AccessoryDefinition.ButtonRoundABlack });
        var panel = SidebarPanel.Instance;
        Assert.False(panel.IsVisible);

        gm.SetSceneSketchbook();
        Frames(0.2f);
        Assert.True(panel.IsVisible);
        Assert.EndsWith("(thumbnail)", panel.sketchbookPreview.image.material.name);
        Assert.Single(Get<Transform>(Get<ComissionScoreDisplay>(panel, "comissionScoreDisplay"), "scoreHolder").GetChildren());
        Assert.True(inventory.fabricTab.gameObject.activeSelf && inventory.accessoryTab.gameObject.activeSelf);
        Assert.False(inventory.patternTab.gameObject.activeSelf);
        Assert.Equal(SidebarInventory.Tab.Fabric, inventory.CurrentTab);
        Assert.True(inventory.Interactable);

        // Owned fabrics, the one sketched on the current quest first and starred.
        var fabricParent = Get<Transform>(inventory, "fabricParent");
        var rows = SideScene.Rows<InventoryItem>(fabricParent);
        Assert.Equal(new[] { Fabric.LinenCoolGrey, Fabric.CottonDarkGrey }, rows.Select(r => r.FabricPiece.fabric));
        Assert.True(Get<GameObject>(rows[0], "highlightStar").activeSelf);
        Assert.False(Get<GameObject>(rows[1], "highlightStar").activeSelf);

        // Hovering a row shows its tags after the hover delay; leaving it hides them.
        var popup = Get<SidebarTagPopup>(inventory, "tagPopup");
        rows[1].OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.False(popup.gameObject.activeSelf);
        Frames(0.6f);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(new[] { "Cotton", "Grey", "Professional", "Casual" }, popup.GetComponentsInChildren<ShopTag>().Select(t => t.text.text.Split(' ')[0]));
        rows[1].OnPointerExit(Pointer);
        Frames(0.5f);
        Assert.False(popup.gameObject.activeSelf);

        // The filter button opens the popup with the owned fabric types; picking one narrows the list.
        var filterPopup = Get<FilterPopup>(inventory, "filterPopup");
        Get<UnityEngine.UI.Button>(inventory, "filterButton").onClick.Invoke();
        Assert.True(filterPopup.IsShowing);
        var types = SideScene.Rows<FilterToggleButton>(Get<Transform>(filterPopup, "fabricTypeSection"));
        types.Single(t => t.FabricType == FabricType.Cotton).Button.onClick.Invoke();
        filterPopup.Apply();
        StandIn.RunFrame();
        Assert.Equal(new[] { Fabric.CottonDarkGrey }, SideScene.Rows<InventoryItem>(fabricParent).Select(r => r.FabricPiece.fabric));
        Assert.True(Get<UnityEngine.UI.Image>(inventory, "filterActiveDot").enabled);

        // Accessories: favourite first.
        inventory.SelectAccessoryTab();
        var accessories = SideScene.Rows<AccessoryInventoryButton>(Get<Transform>(inventory, "accessoryParent"));
        Assert.Equal(new[] { AccessoryDefinition.ButtonRoundABlack, AccessoryDefinition.ButtonRoundAWhite }, accessories.Select(a => a.accessory));
        Assert.Equal("x5", accessories[0].quantityText.text);

        // The cutting room lists patterns; with none drafted the list shows its blank notice.
        gm.SetSceneCuttingRoom();
        StandIn.RunFrame();
        Assert.True(inventory.patternTab.gameObject.activeSelf && inventory.fabricTab.gameObject.activeSelf);
        Assert.False(inventory.accessoryTab.gameObject.activeSelf);
        Assert.Equal(SidebarInventory.Tab.Pattern, inventory.CurrentTab);
        Assert.True(Get<GameObject>(inventory, "blankIndicator").activeSelf);

        // The sketch preview takes the player back to the sketchbook.
        panel.OnSketchPreviewClicked();
        Assert.Equal(GameManager.Scene.Sketchbook, gm.CurrentScene);
    }

    [Fact]
    public void TagFiltersNeedEveryTagOnFabricsButAnyTagOnAccessories()
    {
        var gm = SideScene.Load();
        Take("Quest0");
        PlayerProgress.Current.ownedFabricPieces.Add(new FabricPiece { fabric = Fabric.CorduroyBlack, length = 2 });
        gm.SetSceneSketchbook();
        StandIn.RunFrame();
        var inventory = SidebarInventory.Instance;
        var filterPopup = Get<FilterPopup>(inventory, "filterPopup");
        var filterButton = Get<UnityEngine.UI.Button>(inventory, "filterButton");
        void PickTags(params ItemTag[] tags)
        {
            filterButton.onClick.Invoke();
            foreach (var t in SideScene.Rows<FilterToggleButton>(Get<Transform>(filterPopup, "tagSection")).Where(t => tags.Contains(t.Tag)))
                t.Button.onClick.Invoke();
            filterPopup.Apply();
            StandIn.RunFrame();
        }

        // Corduroy has Professional but not Casual: a fabric must carry every picked tag.
        PickTags(ItemTag.Professional, ItemTag.Casual);
        var fabrics = SideScene.Rows<InventoryItem>(Get<Transform>(inventory, "fabricParent")).Select(r => r.FabricPiece.fabric);
        Assert.Equal(new[] { Fabric.CottonDarkGrey, Fabric.LinenCoolGrey }, fabrics);

        // The white button is only Casual, the black only Professional: an accessory needs any one.
        inventory.SelectAccessoryTab();
        PickTags(ItemTag.Professional, ItemTag.Casual);
        var accessories = SideScene.Rows<AccessoryInventoryButton>(Get<Transform>(inventory, "accessoryParent")).Select(a => a.accessory);
        Assert.Equal(new[] { AccessoryDefinition.ButtonRoundAWhite, AccessoryDefinition.ButtonRoundABlack }, accessories);
    }

    [Fact]
    public void TagPopupFollowsTheHoveredRowAndLeavesWithThePointer()
    {
        var gm = SideScene.Load();
        gm.SetSceneSketchbook();
        Frames(0.2f);
        var inventory = SidebarInventory.Instance;
        var popup = Get<SidebarTagPopup>(inventory, "tagPopup");
        var rows = SideScene.Rows<InventoryItem>(Get<Transform>(inventory, "fabricParent"));
        string FirstTag() => popup.GetComponentsInChildren<ShopTag>().First().text.text.Split(' ')[0];

        rows[0].OnPointerEnter(Pointer);
        Frames(0.6f);
        Assert.Equal("Cotton", FirstTag());

        // Moving to the next row within the grace period switches at once and keeps the popup up.
        rows[0].OnPointerExit(Pointer);
        rows[1].OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.Equal("Linen", FirstTag());
        Frames(0.3f);
        Assert.True(popup.gameObject.activeSelf);

        // A click hides it even while the row is still hovered.
        StandIn.SetMouseButton(0, true);
        Frames(0.2f);
        Assert.False(popup.gameObject.activeSelf);
        StandIn.SetMouseButton(0, false);

        // An accessory row entered while the popup fades out brings it back; it still leaves with the pointer.
        inventory.SelectAccessoryTab();
        Frames(0.2f);
        var buttons = SideScene.Rows<AccessoryInventoryButton>(Get<Transform>(inventory, "accessoryParent"));
        ((IPointerEnterHandler)buttons[0]).OnPointerEnter(Pointer);
        Frames(0.6f);
        Assert.Equal("Casual", FirstTag());
        ((IPointerExitHandler)buttons[0]).OnPointerExit(Pointer);
        Frames(0.2f);
        ((IPointerEnterHandler)buttons[1]).OnPointerEnter(Pointer);
        StandIn.RunFrame();
        Assert.Equal("Professional", FirstTag());
        ((IPointerExitHandler)buttons[1]).OnPointerExit(Pointer);
        Frames(0.5f);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void HoverLabelHidesOnlyForItsCurrentTarget()
    {
        var gm = SideScene.Load();
        var widget = Get<AccessoryPlacementController>(Get<MannequinScene>(gm, "mannequinScene"), "_accessoryPlacementController").pathSelectionWidget;
        var label = gm.hoverLabel;
        widget.ShowRaiseTrimLabel();
        widget.ShowLowerTrimLabel();
        Assert.Equal(LocalizedContent.Format(UiTemplates.HoverLowerTrim), Get<TMPro.TextMeshProUGUI>(label, "label").text);

        // The raise button's pointer leaving no longer owns the label.
        label.HideLabel(Get<RectTransform>(widget, "raiseTrimButton").gameObject);
        Frames(0.5f);
        Assert.True(label.gameObject.activeSelf);

        StandIn.SetMouseButton(0, true);
        Frames(0.5f);
        Assert.False(label.gameObject.activeSelf);
    }
}
