using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MainScene;
using Object = UnityEngine.Object;

public class MannequinTests : GameTest
{
    static GameManager gm => GameManager.Instance;
    static MannequinScene Scene => MannequinScene.Instance;
    static AccessoryPlacementController Placement => Scene.AccessoryPlacementController;

    static Vector3 OnScreen(Vector3 world) => gm.mainCamera.WorldToScreenPoint(world);

    static void Click(Vector3 world, int button = 0)
    {
        StandIn.MousePosition = OnScreen(world);
        StandIn.RunFrame();
        StandIn.SetMouseButton(button, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(button, false);
        StandIn.RunFrame();
    }

    // Taken from the inventory, dragged over its place on the form and let go there.
    static void PlaceOnMannequin(PatternPanel panel, Vector3 spot)
    {
        panel.ShowRepresentation3D();
        StandIn.MousePosition = OnScreen(panel.WorldObj.transform.position.WithZ(0f));
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, true);
        StandIn.RunFrame();
        StandIn.MousePosition = OnScreen(spot);
        for (int i = 0; i < 20; i++) StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    // An accessory kind, owned in the given stock, with its own prefab (kept in an inactive holder, out of play as an asset is).
    static AccessoryDefinition Accessory<T>(float stock) where T : AccessoryItem
    {
        var holder = new GameObject("prefabs");
        holder.SetActive(false);
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(holder.transform);
        if (typeof(T) == typeof(AccessoryItem)) go.AddComponent<SphereCollider>().radius = 0.02f;
        go.AddComponent<MeshFilter>();
        var def = Object.Instantiate(Resources.Load<AccessoryDefinition>("Accessories/Button Round A Black"));
        def.prefab = StandIn.FillPlaceholders(go.AddComponent<T>());
        PlayerProgress.Current.AddAccessoryItem(def, stock);
        return def;
    }

    static void PressInventoryButton(AccessoryDefinition def)
    {
        var button = Get<List<AccessoryInventoryButton>>(SidebarInventory.Instance, "_accessoryButtons").Single(b => b.accessory == def);
        ((IPointerDownHandler)button).OnPointerDown(null);
    }

    static readonly Vector3 BodiceSpot = new Vector3(0f, 1.2f, -0.15f), SkirtSpot = new Vector3(0f, 0.8f, -0.15f);

    [Fact]
    public void MannequinAndAccessories()
    {
        Workshop.Open();
        var buttons = Accessory<AccessoryItem>(5f);
        var trim = Accessory<AccessoryItemPath>(0.2f);
        var dress = Workshop.NewDress(cut: true);
        gm.SetSceneMannequin();
        StandIn.RunFrame();
        var bodice = dress.PanelPieces[0];
        var skirt = dress.PanelPieces[1];
        var join = dress.panelJoins.Single();
        var progress = PlayerProgress.Current;

        // Both cut panels are placed on the form.
        PlaceOnMannequin(bodice, BodiceSpot);
        PlaceOnMannequin(skirt, SkirtSpot);
        Assert.True(bodice.PlacedOnMannequin && skirt.PlacedOnMannequin);

        // The form takes the black display colour from the picker.
        Scene.ToggleMannequinColorPicker();
        var picker = Get<MannequinColorPicker>(Scene, "mannequinColorPicker");
        Get<List<MannequinColorButton>>(picker, "_buttons").Single(b => b.Color == MannequinDisplayColor.Black).OnPointerClick(null);
        Assert.Same(MannequinDisplayColor.Black, dress.state.mannequinDisplayColor);
        Assert.Same(MannequinDisplayColor.Black.material, Get<MeshRenderer>(Scene.mannequin, "bodyRenderer").sharedMaterial);

        // A button placed on the bodice takes one from stock; a copy takes another; deleting the copy gives it back.
        SidebarInventory.Instance.SelectAccessoryTab();
        PressInventoryButton(buttons);
        Click(BodiceSpot);
        Assert.Equal(4f, progress.AccessoryCount(buttons));
        Assert.Equal(AccessoryPlacementController.PlacementMode.Selected, Placement.Mode);
        var first = Placement.SelectedItem;
        Placement.selectionWidget.CopyItem();
        Click(BodiceSpot + new Vector3(0.1f, 0.1f, 0f));
        Assert.Equal(3f, progress.AccessoryCount(buttons));
        Assert.Equal(2, dress.state.accessoryStates.Count);
        Click(BodiceSpot + new Vector3(0.1f, 0.1f, 0f), 1);
        Assert.Equal(4f, progress.AccessoryCount(buttons));
        Assert.Equal(new[] { first.state }, dress.state.accessoryStates);

        // The first button is selected by a click, picked up by another (back to stock), and dropped with a right click.
        Click(BodiceSpot);
        Assert.Same(first, Placement.SelectedItem);
        Click(BodiceSpot);
        Assert.Equal(5f, progress.AccessoryCount(buttons));
        Click(BodiceSpot, 1);
        Assert.Empty(dress.state.accessoryStates);

        // A trim: two nodes 0.1 m apart are charged 0.1 m; a third node would pass the 0.2 m in stock and is refused.
        PressInventoryButton(trim);
        Click(BodiceSpot + new Vector3(-0.1f, 0f, 0f));
        Click(BodiceSpot);
        Click(BodiceSpot + new Vector3(0.15f, 0f, 0f));
        var trimItem = (AccessoryItemPath)Placement.SelectedItem;
        Assert.Equal(2, trimItem.state.nodes.Count);
        Click(BodiceSpot, 1);
        Assert.Equal(0.1f, progress.AccessoryCount(trim), 3);
        Assert.Equal(0.1f, dress.state.accessoryStates.Single().PathLength(), 3);

        // The seam ripper takes the stitched skirt off the form and unstitches its seam.
        join.GetStitched(90f);
        Scene.ActivateSeamRipper();
        Click(SkirtSpot);
        Assert.False(join.state.hasBeenStitched);
        Assert.False(skirt.PlacedOnMannequin || skirt.HasBeenStitched || bodice.HasBeenStitched);
        Assert.True(StandIn.RunUntil(() => skirt.IsWorld3D, 120));
        Click(SkirtSpot, 1);

        // Placed again, the form is spun, and the seam's sew button starts sewing.
        PlaceOnMannequin(skirt, SkirtSpot);
        StandIn.PressKey(KeyCode.RightArrow);
        for (int i = 0; i < 10; i++) StandIn.RunFrame();
        StandIn.ReleaseKey(KeyCode.RightArrow);
        Assert.NotEqual(0f, Quaternion.Angle(Quaternion.identity, Scene.mannequin.transform.rotation));
        Scene.GetClosestVisibleSewButton().ItsSewingTime();
        Assert.Equal(GameManager.Scene.Sewing, gm.CurrentScene);
    }

    [Fact]
    public void AccessoryStockFollowsEveryPlacement()
    {
        Workshop.Open();
        var buttons = Accessory<AccessoryItem>(2f);
        var trim = Accessory<AccessoryItemPath>(1f);
        Placement.accessoryPinPrefab.gameObject.AddComponent<SphereCollider>().radius = 0.01f;
        var dress = Workshop.NewDress(cut: true, placed: true);
        gm.SetSceneMannequin();
        StandIn.RunFrame();
        var progress = PlayerProgress.Current;
        SidebarInventory.Instance.SelectAccessoryTab();

        // Placing with shift held goes on while there is stock: the second button uses the last, and none is left held.
        PressInventoryButton(buttons);
        StandIn.PressKey(KeyCode.LeftShift);
        Click(BodiceSpot);
        Click(BodiceSpot + new Vector3(0.1f, 0f, 0f));
        StandIn.ReleaseKey(KeyCode.LeftShift);
        Assert.False(progress.ownedAccessories.ContainsKey(buttons));
        Assert.Equal(2, dress.state.accessoryStates.Count);
        Assert.Equal(AccessoryPlacementController.PlacementMode.Selected, Placement.Mode);
        Click(BodiceSpot + new Vector3(0f, 0.15f, 0f), 1);

        // A trim of three nodes is charged 0.2 m; right-clicking its end node refunds that segment.
        PressInventoryButton(trim);
        Click(BodiceSpot + new Vector3(-0.1f, -0.1f, 0f));
        Click(BodiceSpot + new Vector3(0f, -0.1f, 0f));
        Click(BodiceSpot + new Vector3(0.1f, -0.1f, 0f));
        var path = (AccessoryItemPath)Placement.SelectedItem;
        Click(BodiceSpot, 1);
        Assert.Equal(0.8f, progress.AccessoryCount(trim), 3);
        Click(BodiceSpot + new Vector3(0.1f, -0.1f, 0f), 1);
        Assert.Equal(2, path.state.nodes.Count);
        Assert.Equal(0.9f, progress.AccessoryCount(trim), 3);
    }
}
