using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MainScene;

public class SketchbookTests : GameTest, IDisposable
{
    private readonly Action _restore = SketchScene.PanelMeshes("Square Bodice", "Pencil Skirt", "Ruffle Skirt",
        "Strapless Bodice", "Peter Pan Collar", "Cap Sleeve", "Empire Princess Skirt");

    void IDisposable.Dispose()
    {
        _restore();
        Dispose();
    }

    private static T Garment<T>(string name) where T : GarmentComponent => Resources.Load<T>("Garments/" + name);

    // The main scene with a commission taken, opened on the sketchbook.
    private static (GameManager gm, Sketchbook book, QuestState quest) OpenSketchbook()
    {
        var gm = SketchScene.Load(g =>
        {
            // The scene holds the drawing tools inside the sketchbook, and the picker's swatches.
            var book = g.Sketchbook;
            book.colorPicker.transform.SetParent(book.transform, false);
            Set(book.colorPicker, "colours", new[] { Color.red, Color.blue });
            Set(book.sketchbookSprite, "_sketchbook", book);
            // The old dress page's score display moves no inventory.
            Set(Get<ComissionScoreDisplay>(book, "comissionScoreDisplay"), "inventoryRect", null);
            // The rolodex's card for the client.
            var card = new GameObject("Rose", typeof(UnityEngine.UI.Button)).AddComponent<ContactListPersonItem>();
            card.forCharacter = Resources.Load<CharacterDefinition>("Characters/Rose");
            Set(book, "personButtons", new System.Collections.Generic.List<ContactListPersonItem> { StandIn.FillPlaceholders(card) });
        });
        PlayerProgress.Current.hasShownSketchTutorial = true;
        var quest = Take("Quest0");
        gm.SetSceneSketchbook();
        StandIn.RunFrame();
        return (gm, gm.Sketchbook, quest);
    }

    private static string Output(Sketchbook book) => Get<TMPro.TextMeshProUGUI>(book, "output").text;

    // Takes the pencil, picks the picker's swatch, clicks the drawing and puts the pencil back (right click).
    private static void Fill(Sketchbook book, int swatch)
    {
        book.pencil.OnPointerDown(SketchScene.Press);
        Assert.True(book.colorPicker.gameObject.activeSelf);
        StandIn.RunFrame();
        var colour = Get<Transform>(book.colorPicker, "gridParent").GetComponentsInChildren<ColorButton>()[swatch];
        colour.OnPointerEnter(SketchScene.Press);
        colour.OnPointerClick(SketchScene.Press);
        StandIn.RunFrame();
        StandIn.MousePosition = new Vector3(10, 10, 0);
        StandIn.SetMouseButton(0, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        StandIn.SetMouseButton(1, true);
        StandIn.RunFrame();
        StandIn.SetMouseButton(1, false);
        StandIn.RunFrame();
        Assert.False(book.pencil.IsDragging);
    }

    private static void DragOntoPage(Action press)
    {
        StandIn.MousePosition = new Vector3(-300, 10, 0);
        StandIn.SetMouseButton(0, true);
        press();
        StandIn.RunFrame();
        StandIn.MousePosition = new Vector3(10, 10, 0);
        StandIn.RunFrame();
        StandIn.SetMouseButton(0, false);
        StandIn.RunFrame();
    }

    [Fact]
    public void SketchbookDesign()
    {
        var (gm, book, quest) = OpenSketchbook();
        Assert.Same(Garment<BodiceDefinition>("Square Bodice"), quest.previewBodice);
        Assert.Contains("Professional: 55", Output(book));

        // Back from the front desk with the ruffle skirt unlocked, the design is kept; pick the ruffle skirt from the
        // skirt choices, then the bodice's second variant.
        PlayerProgress.Current.unlockedPatterns.Add(Garment<SkirtDefinition>("Ruffle Skirt"));
        gm.SetSceneFrontDesk();
        gm.SetSceneSketchbook();
        Assert.Same(Garment<SkirtDefinition>("Pencil Skirt"), book.SelectedSkirt);
        book.ShowSkirtSelection();
        ChoiceButtons(book).Single(b => b.garmentComponent.name == "Ruffle Skirt").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.False(book.garmentComponentSelectionUI.gameObject.activeSelf);
        Assert.Same(Garment<SkirtDefinition>("Ruffle Skirt"), quest.previewSkirt);
        Get<VariantSelector>(book, "bodiceVariantSelector").Cycle(true);
        Assert.Equal(1, quest.previewBodiceVariant);
        Assert.Contains("Professional: 30", Output(book));
        Assert.Contains("Elaborate: 20", Output(book));

        // Colour the drawing in blue, wipe it, colour it in red.
        Fill(book, 1);
        Assert.Equal(Color.blue, quest.sketchbookColorFills.Single().color);
        book.eraser.OnPointerClick(SketchScene.Press);
        Assert.Empty(quest.sketchbookColorFills);
        Fill(book, 0);

        // Drag a fabric and a button from the sidebar onto the page.
        var sidebar = SidebarInventory.Instance;
        var fabric = Get<Transform>(sidebar, "fabricParent").GetComponentsInChildren<InventoryItem>(true).First(i => i.FabricPiece.fabric.name == "CottonDarkGrey");
        DragOntoPage(() => fabric.OnPointerDown(SketchScene.Press));
        var button = Get<Transform>(sidebar, "accessoryParent").GetComponentsInChildren<AccessoryInventoryButton>(true).First();
        DragOntoPage(() => ((IPointerDownHandler)button).OnPointerDown(SketchScene.Press));
        Assert.Equal(new object[] { fabric.FabricPiece.fabric, button.accessory }, quest.sketchbookPlacements.Select(p => (object)p.fabric ?? p.accessory));
        Assert.Contains("Professional: 60", Output(book));

        // Saved and loaded back, the quest keeps its design, colouring and samples.
        PlayerProgress.Save();
        var loaded = PlayerProgress.Load().currentQuestState;
        Assert.Equal(Color.red, loaded.sketchbookColorFills.Single().color);
        Assert.Equal(new[] { "CottonDarkGrey", button.accessory.name }, loaded.sketchbookPlacements.Select(p => p.fabric ? p.fabric.name : p.accessory.name));
        gm.SetSceneSketchbook();
        Assert.Equal(2, book.fabricSamplesDraft.Count);
    }

    // The choice buttons (the blank button prefab holds its label directly, so hiding the label hides the button too).
    private static GarmentComponentUIButton[] ChoiceButtons(Sketchbook book)
    {
        StandIn.RunFrame();
        return book.garmentComponentSelectionUI.buttonParent.GetComponentsInChildren<GarmentComponentUIButton>(true);
    }

    private static string[] Choices(Sketchbook book) => ChoiceButtons(book).Select(b => b.garmentComponent.name).ToArray();

    private static string Usage(Sketchbook book) => Get<TMPro.TextMeshProUGUI>(book, "fabricUsageText").text;

    [Fact]
    public void GarmentRulesFollowTheBodiceAndTheEstimateCountsWhatIsWorn()
    {
        var (gm, book, _) = OpenSketchbook();
        var strapless = Garment<BodiceDefinition>("Strapless Bodice");
        var peterPan = Garment<CollarDefinition>("Peter Pan Collar");
        var capSleeve = Garment<SleeveDefinition>("Cap Sleeve");
        PlayerProgress.Current.unlockedPatterns.AddRange(new GarmentComponent[] { strapless, peterPan, capSleeve, Garment<SkirtDefinition>("Empire Princess Skirt") });
        gm.SetSceneFrontDesk();
        gm.SetSceneSketchbook();
        book.SelectGarmentComponent(peterPan);
        book.SelectGarmentComponent(capSleeve);
        // Four panels of 0.2 m2: 4 x 0.2 x 1.1 + 4 x 0.05.
        Assert.Equal("Approx. <b>1.08m</b> fabric required", Usage(book));

        // A collarless, sleeveless, empire-waist bodice takes off the collar and the attached sleeves and changes the skirt.
        book.SelectGarmentComponent(strapless);
        var collars = Get<CanvasGroup>(book, "collarGroup");
        Assert.False(collars.interactable);
        Assert.Same(SleeveDefinition.NoSleeves, book.SelectedSleeve);
        Assert.Equal("Empire Princess Skirt", book.SelectedSkirt.name);
        Assert.Equal("Approx. <b>0.54m</b> fabric required", Usage(book));
        book.ShowSleeveSelection();
        Assert.Equal(new[] { "No Sleeves" }, Choices(book));
        book.ShowSkirtSelection();
        Assert.Equal(new[] { "Empire Princess Skirt" }, Choices(book));
        book.ShowCollarSelection();
        Assert.Equal(new[] { "No Collar" }, Choices(book));

        // Back on the round-necked bodice the collar is offered again, and kept.
        book.SelectGarmentComponent(Garment<BodiceDefinition>("Square Bodice"));
        Assert.True(collars.interactable);
        Assert.Same(peterPan, book.SelectedCollar);
        Assert.Equal("Pencil Skirt", book.SelectedSkirt.name);
        book.ShowCollarSelection();
        Assert.Equal(new[] { "No Collar", "Peter Pan Collar" }, Choices(book));
    }

    [Fact]
    public void SketchbookDraftAndUndraft()
    {
        var (gm, book, quest) = OpenSketchbook();
        // Without a dress, drafting goes on to size the mannequin, whose confirm spawns the patterns.
        book.OnDraftButtonClicked();
        Assert.Equal(GameManager.Scene.MannequinSizing, gm.CurrentScene);
        book.SpawnPatterns(new Measurements { bust = 0.5f, waist = 0.5f, hips = 0.5f });
        gm.SetSceneSketchbook();
        Assert.Equal("Restart Dress", Get<TMPro.TextMeshProUGUI>(book, "draftButtonText").text);

        // With two buttons sewn on, undrafting asks first, then returns them to stock and drops the dress.
        var button = AccessoryDefinition.ButtonRoundAWhite;
        var stock = PlayerProgress.Current.AccessoryCount(button);
        gm.activeDress.state.accessoryStates.AddRange(new[] { new AccessoryItemState { definition = button, placed = true }, new AccessoryItemState { definition = button, placed = true } });
        book.OnDraftButtonClicked();
        Assert.True(Get<GameObject>(book, "confirmDialog").activeSelf);
        Assert.NotNull(gm.activeDress);
        book.OnDraftButtonClicked(true);
        Assert.Null(gm.activeDress);
        Assert.Null(quest.dress);
        Assert.Equal(stock + 2, PlayerProgress.Current.AccessoryCount(button));
        Assert.Equal("Draft Pattern", Get<TMPro.TextMeshProUGUI>(book, "draftButtonText").text);
    }

    private static bool Shows(Sketchbook book, string page) => Get<GameObject>(book, page).activeInHierarchy;

    [Fact]
    public void SketchbookPages()
    {
        var (gm, book, quest) = OpenSketchbook();
        var progress = PlayerProgress.Current;
        var rose = quest.questDefinition.questGiverCharacter;

        // The page-turn button on the side the pointer rests on is back when the intro ends.
        var pageTurn = Get<UnityEngine.UI.Image>(Get<PageTurnButton>(book, "prevDressButton"), "hitbox");
        StandIn.MousePosition = new Vector3(10, 10, 0);
        gm.isInIntro = true;
        StandIn.RunFrame();
        Assert.False(pageTurn.enabled);
        gm.isInIntro = false;
        StandIn.RunFrame();
        Assert.True(pageTurn.enabled);
        progress.UpdateCharacterMeasurements(rose, 90, 70, 95);
        progress.characterRelationships[rose] = 1;
        // The commission's dress is finished and archived.
        book.SpawnPatterns(new Measurements { bust = 0.5f, waist = 0.5f, hips = 0.5f });
        quest.dress = gm.activeDress.state;
        quest.outcome = QuestDefinition.QuestOutcome.Succeeded;
        gm.ClearDress();
        progress.ArchiveQuest(quest);

        // The rolodex opens on the client's card: her name, her measurements and her past dress.
        book.RolodexButtonClicked();
        Frames(0.5f);
        Assert.True(Shows(book, "rolodexPage"));
        Assert.Equal("Rose", Get<TMPro.TextMeshProUGUI>(book, "personNameText").text);
        Assert.Contains("Measurements: 90.0 - 70.0 - 95.0", Get<TMPro.TextMeshProUGUI>(book, "personBioText").text);
        var history = Get<Transform>(book, "dressHistoryHolder").GetComponentsInChildren<DressHistoryItemUI>();
        Assert.Equal("A Dress for Work", history.Single().title.text);
        Assert.Equal("Rose starts a new job soon and needs a neat, professional dress for it.", history.Single().description.text);

        // Its page shows the old dress, which opens in the photo studio.
        history.Single().button.onClick.Invoke();
        Frames(0.5f);
        Assert.True(Shows(book, "oldDressViewHolder"));
        Assert.Equal("A Dress for Work", Get<TMPro.TextMeshProUGUI>(book, "oldQuestTitle").text);
        book.EnterPhotoMode();
        Assert.Equal(GameManager.Scene.Photo, gm.CurrentScene);
        Assert.Same(quest.dress, Get<Dress>(PhotoScene.Instance, "_displayDress").state);

        // Back in the sketchbook, the page after the last old dress is a new dress of one's own, open once the first
        // commission is done.
        gm.SetSceneSketchbook();
        Assert.True(Shows(book, "oldDressViewHolder"));
        Assert.True(Get<GameObject>(book, "newDressTabButton").activeSelf);
        book.ViewNextDress();
        Frames(0.5f);
        Assert.True(Shows(book, "newNonCommissionedDressPage"));
        book.CreateNewNonCommissionedQuest();
        Frames(0.5f);
        Assert.Same(QuestDefinition.RepeatingQuest, progress.CurrentQuestDefinition);
        Assert.True(Shows(book, "draftViewHolder"));
        Assert.Contains("RepeatingQuest", File.ReadAllText(Path.Combine(DataPath, PlayerProgress.SaveFilePath)));
    }

    [Fact]
    public void SketchbookExportAndImportDress()
    {
        var (gm, book, _) = OpenSketchbook();
        book.SpawnPatterns(new Measurements { bust = 0.6f, waist = 0.4f, hips = 0.55f });
        var exported = gm.activeDress.state;
        var file = Path.Combine(DataPath, "Mine.dress");
        using (new FileDialog(file))
        {
            book.ExportDress();
            Assert.True(File.Exists(file));
            book.OnDraftButtonClicked(true);
            Assert.Null(gm.activeDress);
            book.ImportDress();
        }
        var imported = gm.activeDress.state;
        Assert.NotSame(exported, imported);
        Assert.Equal(new[] { "Square Bodice", "Pencil Skirt" }, gm.activeDress.PanelPieces.Select(p => p.garmentComponent.name));
        Assert.Equal(0.4f, imported.measurements.waist);
        Assert.Equal(exported.panelStates.Count, imported.panelStates.Count);
    }

    // A flat grid of cells (x, y) = vertex columns and rows; cells listed are filled with two triangles each.
    private static Mesh Cells(int columns, params (int x, int y)[] cells)
    {
        var vertices = Enumerable.Range(0, columns * columns).Select(i => new Vector3(i % columns, i / columns, 0)).ToArray();
        var triangles = cells.SelectMany(c =>
        {
            int a = c.y * columns + c.x, b = a + 1, d = a + columns, e = d + 1;
            return new[] { a, d, b, b, d, e };
        }).ToArray();
        return new Mesh { vertices = vertices, triangles = triangles };
    }

    [Fact]
    public void PieceOutlineIsOneOrderedLoopOfItsBoundary()
    {
        // A 2 x 2 square: eight outer edges, none touching the middle vertex, each starting where the last ended.
        var square = Cells(3, (0, 0), (1, 0), (0, 1), (1, 1));
        var edges = EdgeHelpers.GetEdges(square.triangles);
        Assert.Equal(8, edges.Count(e => e.isBoundary));
        var loop = EdgeHelpers.SortEdges(EdgeHelpers.FindBoundary(edges), square.vertices);
        Assert.Equal(8, loop.Count);
        Assert.All(loop.Select((e, i) => (e, next: loop[(i + 1) % loop.Count])), p => Assert.Equal(p.e.v2, p.next.v1));
        Assert.DoesNotContain(loop, e => e.v1 == 4 || e.v2 == 4);

        // A frame round a hole: the outline is the outer loop of twelve edges, not the hole's four.
        var frame = Cells(4, (0, 0), (1, 0), (2, 0), (0, 1), (2, 1), (0, 2), (1, 2), (2, 2));
        var outline = EdgeHelpers.SortEdges(EdgeHelpers.FindBoundary(EdgeHelpers.GetEdges(frame.triangles)), frame.vertices);
        Assert.Equal(12, outline.Count);
        Assert.DoesNotContain(outline, e => new[] { 5, 6, 9, 10 }.Contains(e.v1));
    }

    [Fact]
    public void ColliderRebuiltFromAnLShapedPieceFollowsItsOutline()
    {
        var piece = new GameObject("Piece");
        piece.transform.position = new Vector3(5, 0, 0);
        var filter = piece.AddComponent<MeshFilter>();
        filter.sharedMesh = Cells(3, (0, 0), (1, 0), (0, 1));
        var collider = piece.AddComponent<PolygonCollider2D>();
        SetPolygonCollider3D.UpdatePolygonCollider2D(filter);
        Assert.Equal(8, collider.points.Length);
        Assert.True(collider.OverlapPoint(new Vector2(5.5f, 0.5f)));
        Assert.True(collider.OverlapPoint(new Vector2(5.5f, 1.5f)));
        Assert.False(collider.OverlapPoint(new Vector2(6.5f, 1.5f)));
        Assert.False(collider.OverlapPoint(new Vector2(0.5f, 0.5f)));
    }
}
