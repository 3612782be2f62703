using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using Object = UnityEngine.Object;

// The main scene for the shop, photo studio and progress display tests, with what its scene file would set for them,
// started at the front desk of a new session (from the given save, if any).
public static class StudioScene
{
    public static GameManager Load(Action<PlayerProgress> saved = null)
    {
        NewSession();
        if (saved != null)
        {
            saved(PlayerProgress.Current);
            PlayerProgress.Save();
            SetStatic(typeof(PlayerProgress), "_current", null);
        }
        var gm = MainScene.Load();
        SetUpShop(gm);
        SetUpPhoto(gm);
        return MainScene.Start();
    }

    // The shop: the shelf camera, bolt spacing, holders with slots, the item info panel inside the shop, bolts the
    // pointer can hit.
    private static void SetUpShop(GameManager gm)
    {
        var shop = Shop.Instance;
        Get<Transform>(gm, "shopCameraPos").position = new Vector3(0, 0, -5);
        Set(shop, "boltWidth", 0.3f);
        Set(shop, "holderWidthLarge", 0.5f);
        Set(shop, "holderWidthSmall", 0.5f);
        foreach (var holder in new[] { "accessoryHolderLargePrefab", "accessoryHolderSmallPrefab" })
        {
            var prefab = Get<AccessoryShopHolder>(shop, holder);
            prefab.slots = Enumerable.Range(0, 4).Select(i => new GameObject("Slot" + i).transform).ToArray();
            for (var i = 0; i < 4; i++) prefab.slots[i].SetParent(prefab.transform, false);
            for (var i = 0; i < 4; i++) prefab.slots[i].localPosition = new Vector3(i * 0.1f, 0, 0);
        }
        shop.itemInfo.transform.SetParent(shop.transform);
        ShopPreviewCamera.Instance.transform.position = new Vector3(0, -100, 0);
        Get<ShopBolt>(shop, "boltPrefab").gameObject.AddComponent<BoxCollider>().size = new Vector3(0.25f, 1, 0.25f);
        Get<ShopSpool>(shop, "spoolPrefab").gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
    }

    // The photo studio: backdrops, light colours, camera angles, viewfinder frames, a small capture with a watermark logo.
    private static void SetUpPhoto(GameManager gm)
    {
        var photo = Get<PhotoScene>(gm, "photoScene");
        photo.environments = Enumerable.Range(0, 3).Select(i => new GameObject("Backdrop" + i)).ToList();
        photo.lightColors = new List<Color> { Color.white, new Color(1f, 0.8f, 0.6f) };
        photo.cameraAngles = new[] { new Vector3(0, 1.5f, -3), new Vector3(2, 1.5f, -3) }.Select(p =>
        {
            var angle = new GameObject("Angle").transform;
            angle.position = p;
            return angle;
        }).ToList();
        Set(photo, "viewfinderObjects", new[] { new GameObject("Frame") });
        Get<UnityEngine.UI.Slider>(photo, "lightPitch").maxValue = 90;
        Get<UnityEngine.UI.Slider>(photo, "lightYaw").maxValue = 360;
        var capture = Get<ScreenshotCapture>(photo, "_capture");
        capture.SetResolution(96, 64);
        capture.watermarkLogo = new Texture2D(8, 4);
        for (var i = 0; i < 32; i++) capture.watermarkLogo.SetPixel(i % 8, i / 8, Color.red);
        capture.watermarkLogo.Apply();
    }

    // The garments' art: the bodice and skirt front panels as flat grids that share the waist seam. Swapped into the
    // data assets for the test and put back after it.
    public static IDisposable GarmentArt()
    {
        var meshes = new[] { Grid(1.0f, 1.4f), Grid(0.6f, 1.0f) };
        return new Undo(SwapMeshes(new[] { "Square Bodice", "Pencil Skirt" }.Select(g => Resources.Load<GarmentComponent>("Garments/" + g).variations[0].panels[0]).ToList(), i => meshes[i]));
    }

    private sealed class Undo : IDisposable
    {
        private readonly Action _undo;
        public Undo(Action undo) => _undo = undo;
        public void Dispose() => _undo();
    }

    // A commission of the quest, its dress made up as the workshop leaves it: every panel cut from the fabric with
    // grain quality 80 (bodice from the first fabric, skirt from the last), on the mannequin, every seam sewn exactly;
    // then finished.
    public static Dress CommissionWithFinishedDress(string quest, params Fabric[] fabrics)
    {
        var qs = Take(quest);
        var character = qs.questDefinition.questGiverCharacter.measurements;
        qs.dress = new DressState
        {
            bodiceDefinition = BodiceDefinition.SquareBodice, skirtDefinition = SkirtDefinition.PencilSkirt,
            measurements = new Measurements { bust = character.bust, waist = character.waist, hips = character.hips },
        };
        var dress = Spawn(qs.dress);
        foreach (var panel in dress.PanelPieces)
        {
            panel.state.hasBeenCut = panel.state.placedOnMannequin = panel.state.hasBeenStitched = true;
            panel.state.fabric = panel == dress.PanelPieces[0] ? fabrics[0] : fabrics[fabrics.Length - 1];
            panel.state.grainQuality = 80;
        }
        foreach (var join in dress.panelJoins)
        {
            join.state.hasBeenStitched = true;
            join.state.accuracy = 100;
        }
        GameManager.Instance.CheckDressCompletion();
        dress.Finish();
        StandIn.RunFrame();
        return dress;
    }

    // Frames of 1/20 s: a frame of the main scene here costs tens of milliseconds.
    public static void Frames(float seconds) => MainScene.Frames(seconds, 0.05f);
}

public class ShopTests : GameTest
{
    private static string Title(Shop shop) => Get<TMPro.TextMeshProUGUI>(shop.itemInfo, "titleText").text;

    private static ShopBolt[] Bolts() => Object.FindObjectsOfType<ShopBolt>();

    // The pointer over a shop item, held there for two frames.
    private static void Point(Component item)
    {
        StandIn.MousePosition = GameManager.Instance.mainCamera.WorldToScreenPoint(item.transform.position);
        StandIn.RunFrame();
        StandIn.RunFrame();
    }

    [Fact]
    public void Shop()
    {
        var gm = StudioScene.Load();
        var progress = PlayerProgress.Current;
        progress.ModifyPrestige(1f);
        foreach (var a in progress.unlockedAccessories) a.prefab.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
        gm.SetSceneStore();
        StandIn.RunFrame();
        var shop = global::Shop.Instance;

        // Straight from the front desk, the sidebar lists what is owned.
        Assert.Equal(progress.ownedFabricPieces.Count, Get<List<InventoryItem>>(SidebarInventory.Instance, "_fabricItems").Count);
        Assert.Equal(progress.ownedAccessories.Count, Get<List<AccessoryInventoryButton>>(SidebarInventory.Instance, "_accessoryButtons").Count);

        // The fabrics on their bolts, the one new at prestige 1 with a pip; hovering shows it and takes the pip off.
        Assert.Equal(3, Bolts().Length);
        var corduroy = Bolts().Single(b => b.Fabric == Fabric.CorduroyBlack);
        var pip = corduroy.GetComponent<ShopPipTarget>().Pip;
        Assert.True(pip.gameObject.activeSelf);
        Point(corduroy);
        Assert.Equal("Black Corduroy", Title(shop));
        Assert.False(pip.gameObject.activeSelf);
        Assert.DoesNotContain(Fabric.CorduroyBlack, progress.newFabrics);

        // Five metres: 5 * 20 gold, a new piece first in the inventory.
        shop.itemInfo.AddLength(4);
        shop.itemInfo.Buy();
        Assert.Equal(400 - 100, progress.gold);
        Assert.Equal((Fabric.CorduroyBlack, 5f), (progress.ownedFabricPieces[0].fabric, progress.ownedFabricPieces[0].length));

        // The filter tab opens the filters; linen only leaves one bolt, and more linen joins the piece owned.
        var tab = shop.filterButton.gameObject.AddComponent<ShopFilterTab>();
        tab.tabButton = shop.filterButton;
        StandIn.FillPlaceholders(tab);
        tab.tabButton.onClick.AddListener(shop.ShowFilterPopup);
        tab.tabButton.onClick.AddListener(tab.Select);
        tab.Initialize("Filter");
        tab.tabButton.onClick.Invoke();
        Assert.True(shop.filterPopup.IsShowing);
        Assert.Equal(tab.selectedColour, tab.tabImage.color);
        Get<Transform>(shop.filterPopup, "fabricTypeSection").GetComponentsInChildren<FilterToggleButton>()
            .Single(t => t.FabricType == FabricType.Linen).Button.onClick.Invoke();
        shop.filterPopup.Apply();
        StudioScene.Frames(1f);
        var linen = Bolts().Single();
        Assert.Same(Fabric.LinenCoolGrey, linen.Fabric);
        Assert.True(Get<UnityEngine.UI.Image>(shop, "filterActivePip").enabled);
        Point(linen);
        shop.itemInfo.Buy();
        Assert.Equal(300 - 5 * 12, progress.gold);
        Assert.Equal(3, progress.ownedFabricPieces.Count);
        Assert.Equal((Fabric.LinenCoolGrey, 8f), (progress.ownedFabricPieces[0].fabric, progress.ownedFabricPieces[0].length));

        // The accessory shelves: buttons on a holder, the new trim on a spool with its pip; a click unrolls it.
        new GameObject("Accessories").AddComponent<ShopModeTab>().mode = global::Shop.Mode.Accessories;
        Object.FindObjectOfType<ShopModeTab>().SwitchTo();
        StudioScene.Frames(1f);
        Assert.Empty(Bolts());
        var spool = Object.FindObjectsOfType<ShopSpool>().Single();
        Assert.NotNull(spool.GetComponent<ShopPipTarget>().Pip);
        Point(spool);
        StandIn.SetMouseButton(0, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        Assert.True(spool.Selected);
        Assert.Equal("Plain Trim", Title(shop));
        shop.DeselectCurrent();

        // Ten buttons at 2; with exactly enough gold for ten more they are bought, then nothing is left for more.
        Point(Object.FindObjectsOfType<ShopInteractable>().Single(i => i.Accessory == AccessoryDefinition.ButtonRoundABlack));
        shop.itemInfo.AddLength(5);
        shop.itemInfo.Buy();
        Assert.Equal(240 - 20, progress.gold);
        progress.gold = 20;
        shop.itemInfo.Buy();
        Assert.Equal(0, progress.gold);
        Assert.Equal(5 + 20, progress.ownedAccessories[AccessoryDefinition.ButtonRoundABlack]);
        shop.itemInfo.Buy();
        Assert.Equal(0, progress.gold);
        Assert.Equal(25, progress.ownedAccessories[AccessoryDefinition.ButtonRoundABlack]);
        StandIn.RunFrame();
        var notice = NotificationHandler.Instance.GetComponentInChildren<Notification>();
        Assert.Equal("Not Enough <sprite=0>!", Get<TMPro.TextMeshProUGUI>(notice, "notificationText").text);
    }
}
