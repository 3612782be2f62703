using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExportTests : GameTest, IDisposable
{
    private readonly FileDialog _dialog = new FileDialog();

    /// <summary>
    /// Every test in this class runs on save slot 0.
    /// </summary>
    public ExportTests() => PlayerProgress.CurrentSlot = 0;

    /// <summary>
    /// GameTest.Dispose is not virtual, so this explicit re-implementation is what the interface
    /// call reaches; it disposes the dialog before the base cleanup deletes the data folder.
    /// </summary>
    void IDisposable.Dispose()
    {
        _dialog.Dispose();
        Dispose();
    }

    // A sample button as a scene holds it, started.
    private static T Sample<T>(string extension) where T : MonoBehaviour
    {
        var sample = new GameObject(typeof(T).Name).AddComponent<T>();
        // Extension is a public field set by reflection; the frame after it lets the component's
        // start run.
        typeof(T).GetField("Extension").SetValue(sample, extension);
        StandIn.RunFrame();
        return sample;
    }

    private static void Click(Component sample) => sample.GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void ExportAndImport()
    {
        PlayerProgress.Reset();
        PlayerProgress.Current.gold = 321;

        _dialog.Answer = Path.Combine(DataPath, "mine.dress");
        // One dialog answer serves both the export and the import of the dress, so the import
        // reads back the file just written.
        var exported = ExportUtility.ExportDress(new DressState { bodiceDefinition = BodiceDefinition.SquareBodice, bodiceVariant = 1, finished = true });
        var dress = ExportUtility.ImportDress();
        _dialog.Answer = Path.Combine(DataPath, "mine.json");
        var exportedSave = ExportUtility.ExportSave();
        // Gold is zeroed and saved, so 321 can only come from the imported file, which also
        // becomes the current progress.
        PlayerProgress.Current.gold = 0;
        PlayerProgress.Save();
        var progress = ExportUtility.ImportSave();

        Assert.True(exported && exportedSave);
        Assert.Same(BodiceDefinition.SquareBodice, dress.bodiceDefinition);
        Assert.Equal((1, true), (dress.bodiceVariant, dress.finished));
        Assert.Equal(321, progress.gold);
        Assert.Same(progress, PlayerProgress.Current);
        // Each call string holds the title, default file name and extension for saves, or the
        // title, extension and multiselect flag for opens. Export names carry an eight-digit date
        // and a six-digit time.
        Assert.Matches(@"^Export Dress Dress_\d{8}_\d{6}\.dress dress$", _dialog.Calls[0]);
        Assert.Equal("Import Dress dress False", _dialog.Calls[1]);
        Assert.Matches(@"^Export Save Save_\d{8}_\d{6}\.json json$", _dialog.Calls[2]);
        Assert.Equal("Import Save json False", _dialog.Calls[3]);
    }

    [Fact]
    public void FileDialogSamples()
    {
        var saveText = Sample<CanvasSampleSaveFileText>("txt");
        var saveImage = Sample<CanvasSampleSaveFileImage>("png");
        var openText = Sample<CanvasSampleOpenFileText>("txt");
        openText.output = new GameObject("Output").AddComponent<Text>();

        _dialog.Answer = Path.Combine(DataPath, "sample.txt");
        Click(saveText);
        Click(openText);
        StandIn.RunUntil(() => openText.output.text != "", 10);
        _dialog.Answer = Path.Combine(DataPath, "sample.png");
        Click(saveImage);
        var image = new Texture2D(2, 2);
        image.LoadImage(File.ReadAllBytes(_dialog.Answer));

        Assert.Equal("Example text created by StandaloneFileBrowser", File.ReadAllText(Path.Combine(DataPath, "sample.txt")));
        Assert.Equal("Example text created by StandaloneFileBrowser", openText.output.text);
        Assert.Equal((100, 100), (image.width, image.height));
        Assert.Equal(Color.red, image.GetPixel(50, 50));
        // The samples pass empty titles and names, so their strings begin with spaces.
        Assert.Equal(new[] { "  txt", " txt False", "  png" }, _dialog.Calls);
    }

    [Fact]
    public void ACancelledDialogExportsImportsAndWritesNothing()
    {
        PlayerProgress.Reset();
        var current = PlayerProgress.Current;
        var openText = Sample<CanvasSampleOpenFileText>("txt");
        openText.output = new GameObject("Output").AddComponent<Text>();
        openText.output.text = "before";

        // A null dress returns false without opening any dialog.
        Assert.False(ExportUtility.ExportDress(null));
        Assert.Empty(_dialog.Calls);
        Assert.False(ExportUtility.ExportDress(new DressState()));
        Assert.Null(ExportUtility.ImportDress());
        Assert.False(ExportUtility.ExportSave());
        Assert.Null(ExportUtility.ImportSave());
        Click(Sample<CanvasSampleSaveFileText>("txt"));
        Click(Sample<CanvasSampleSaveFileImage>("png"));
        Click(openText);
        StandIn.RunFrame();

        // Seven calls: four from the dress and save exports and imports, and three from the
        // samples; the null dress made none.
        Assert.Equal(7, _dialog.Calls.Count);
        Assert.Same(current, PlayerProgress.Current);
        Assert.Equal("before", openText.output.text);
        // Only the progress file and its cache remain, so no cancelled dialog wrote a file.
        Assert.Equal(new[] { "player.json", "player.json.cache" }, Directory.GetFiles(DataPath).Select(Path.GetFileName).OrderBy(n => n));
    }
}
