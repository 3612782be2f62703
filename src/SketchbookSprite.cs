/*
 * Colours a dress drawing on a RawImage by running shader passes over two render textures.
 * UseNewDressTextures composites the garment textures into a reference texture, `_refRt`, which
 * the RawImage displays. Each fill runs the colouring shader over `_refRt` at one pixel and writes
 * the result into `_colourRt`, which the dress material samples as `_ColourTexture`. Fills are
 * also recorded in order as (position, colour), so ClearColourTexture can rebuild the picture and
 * GetColorFills/SetColorFills can move the record to and from quest state. UseNewDressTextures
 * must run before any fill, because fills divide by `_refRt`'s size.
 */
using System.Collections.Generic;
using SoundManager;
using UnityEngine;
using UnityEngine.UI;

public class SketchbookSprite : MonoBehaviour
{
    /// <summary>
    /// These source materials are cloned in Awake, and all later SetTexture/SetColor calls go to
    /// the clones, so these assets stay unchanged.
    /// </summary>
    [SerializeField] private Material sketchbookColouringMaterial;
    [SerializeField] private Material fillColourMaterial;
    [SerializeField] private Material compDressMaterial;

    /// <summary>
    /// Each entry holds a position in `_refRt` pixel units, kept unrounded, plus the colour used.
    /// Replaying the entries in list order over a white texture reproduces `_colourRt`.
    /// </summary>
    private readonly List<(Vector2 position, Color colour)> previousClicks = new();
    private RawImage _image;
    private Canvas _canvas;
    private Sketchbook _sketchbook;
    private RenderTexture _refRt;
    private RenderTexture _colourRt;
    private Material _dressMaterial;
    private Material _dressMaterialSmall;
    private Material _fillColourInstance;
    private Material _sketchbookColouringInstance;
    private Material _compDressInstance;

    private void Awake()
    {
        _image = GetComponent<RawImage>();
        _canvas = GetComponentInParent<Canvas>();
        _sketchbook = GetComponentInParent<Sketchbook>();
        // The clone is assigned back to the image so that binding `_ColourTexture` and
        // `_ReferenceTexture` affects only this sprite.
        _dressMaterial = new(_image.material) { name = _image.material.name + " (instance)" };
        _image.material = _dressMaterial;
        _fillColourInstance = new(fillColourMaterial) { name = fillColourMaterial.name + " (instance)" };
        _sketchbookColouringInstance = new(sketchbookColouringMaterial) { name = sketchbookColouringMaterial.name + " (instance)" };
        _compDressInstance = new(compDressMaterial) { name = compDressMaterial.name + " (instance)" };
    }

    private void Start()
    {
        ClearColourTexture(true);
    }

    public void ClearColourTexture(bool forget)
    {
        // The colour texture is created on the first call only and bound to the dress material
        // once. Later calls reuse it.
        if (!_colourRt)
        {
            _colourRt = new RenderTexture(1024, 1024, 0, RenderTextureFormat.Default, RenderTextureReadWrite.sRGB);
            _colourRt.useMipMap = false;
            _colourRt.enableRandomWrite = true;
            _dressMaterial.SetTexture("_ColourTexture", _colourRt);
        }

        _fillColourInstance.SetColor("_Color", Color.white);
        // A null source makes the fill material cover the whole target, resetting every pixel to
        // white.
        Graphics.Blit(null, _colourRt, _fillColourInstance);
        // With forget set, the history is dropped and the page stays white. Otherwise each
        // recorded fill is replayed in its original order, so later fills land on top of earlier
        // ones as they did the first time.
        if (forget)
        {
            previousClicks.Clear();
        }
        else
        {
            foreach (var pc in previousClicks)
            {
                // Positions are rounded the same way FillPoint rounds them, so a replay hits the
                // same pixel as the original click.
                ExecuteFill(Mathf.RoundToInt(pc.position.x), Mathf.RoundToInt(pc.position.y), pc.colour);
            }
        }
    }

    public void ExecuteFill(int x, int y, Color color)
    {
        ExecuteFillRT(x, y, color);
    }

    private void ExecuteFillRT(int x, int y, Color color)
    {
        // The pass reads `_colourRt` as `_ColourTex`, so it renders into a separate temporary
        // target and then copies back. This way it never reads and writes `_colourRt` in the same
        // pass.
        var tempRT = RenderTexture.GetTemporary(1024, 1024, 0, RenderTextureFormat.Default, RenderTextureReadWrite.sRGB);
        tempRT.useMipMap = false;
        tempRT.enableRandomWrite = true;

        _sketchbookColouringInstance.SetTexture("_ColourTex", _colourRt);
        _sketchbookColouringInstance.SetColor("_FillColour", color);
        // The pixel is turned into 0..1 texture coordinates. For example, x = 512, y = 256 on a
        // 1024×1024 `_refRt` gives (0.5, 0.25).
        _sketchbookColouringInstance.SetVector("_PixelCoord",
            new Vector2(x / (float)_refRt.width, y / (float)_refRt.height));
        Graphics.Blit(_refRt, tempRT, _sketchbookColouringInstance);

        Graphics.Blit(tempRT, _colourRt);
        // The temporary texture goes back to Unity's pool only after its contents are copied into
        // `_colourRt`.
        RenderTexture.ReleaseTemporary(tempRT);
    }

    public void FillPoint(Vector2 worldPos)
    {
        // With a null camera, the world position is used directly as a screen point, which is how
        // Screen Space Overlay canvases place UI.
        var screenPos = RectTransformUtility.WorldToScreenPoint(null, worldPos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, screenPos, null, out var local);

        var size = new Vector2(_image.rectTransform.rect.width, _image.rectTransform.rect.height);
        // This shifts by half the rect size and divides by the size. In a 500-wide rect, local x =
        // -250 gives 0 and local x = 0 gives 0.5. The next line scales that by 1024, so 0.5
        // becomes pixel 512.
        local = (local + size * 0.5f) / size;
        local *= new Vector2(_refRt.width, _refRt.height);
        // The fill is recorded before it is drawn, so the history includes it even if the quest
        // state below is absent.
        previousClicks.Add((local, _sketchbook.FillColour));
        ExecuteFill(Mathf.RoundToInt(local.x), Mathf.RoundToInt(local.y), _sketchbook.FillColour);
        Framework.SingletonBehaviour<SoundController>.Instance.scribbleSound.Play();
        // A fresh copy of the whole history is written only when a current quest state exists.
        // Without one, the fill shows on screen but is not saved.
        if (PlayerProgress.Current.currentQuestState is { } s)
        {
            s.sketchbookColorFills = GetColorFills();
        }
    }

    public void EraseAllFills()
    {
        // Erasing also writes an empty list to the quest state, so a saved sketch does not bring
        // back the erased fills.
        ClearColourTexture(true);
        if (PlayerProgress.Current.currentQuestState is { } s)
        {
            s.sketchbookColorFills = GetColorFills();
        }
    }

    public void UseNewDressTextures(Texture2D bodice, Texture2D skirt, Texture2D sleeve, Texture2D collar)
    {
        if (!_refRt)
        {
            // Unlike the sRGB colour texture, this one uses Linear read/write. It is created once
            // and reused on every dress change.
            _refRt = new RenderTexture(1024, 1024, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Linear)
            {
                enableRandomWrite = true,
                useMipMap = false
            };
            _refRt.Create();
        }

        _dressMaterial.SetTexture("_ReferenceTexture", _refRt);
        // The reference texture is cleared to transparent black before the new garment composite
        // is drawn into it.
        _fillColourInstance.SetColor("_Color", new(0, 0, 0, 0));
        Graphics.Blit(null, _refRt, _fillColourInstance);

        _compDressInstance.SetTexture("_BodiceTexture", bodice);
        _compDressInstance.SetTexture("_SkirtTexture", skirt);
        // Missing sleeve or collar textures set their flag to 0, and the bodice is bound in their
        // place so that no texture slot is left empty. A Texture2D tests false when it is null or
        // destroyed.
        _compDressInstance.SetInt("_UseSleeve", sleeve ? 1 : 0);
        _compDressInstance.SetTexture("_SleeveTexture", sleeve ? sleeve : bodice);
        _compDressInstance.SetInt("_UseCollar", collar ? 1 : 0);
        _compDressInstance.SetTexture("_CollarTexture", collar ? collar : bodice);
        Graphics.Blit(null, _refRt, _compDressInstance);

        // The RawImage shows the reference texture itself. The colour fills reach the screen only
        // through `_ColourTexture` on the dress material.
        _image.texture = _refRt;
    }

    public Material GetThumbnailMaterial()
    {
        // Returns null until both textures exist, that is, before Start has run or before the
        // first UseNewDressTextures call.
        if (!_colourRt || !_refRt)
        {
            return null;
        }

        // Each call builds a new material and two new 256×256 textures holding downscaled copies.
        // The thumbnail is therefore a snapshot: fills made afterwards appear only after another
        // call.
        _dressMaterialSmall = new Material(_image.material)
            { name = _image.material.name + " (thumbnail)" };
        var colourRt = new RenderTexture(256, 256, 0, RenderTextureFormat.Default, RenderTextureReadWrite.sRGB)
            { useMipMap = false, enableRandomWrite = true };
        var refRt = new RenderTexture(256, 256, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Linear)
            { useMipMap = false, enableRandomWrite = true };
        Graphics.Blit(_colourRt, colourRt);
        Graphics.Blit(_refRt, refRt);
        _dressMaterialSmall.SetTexture("_ColourTexture", colourRt);
        _dressMaterialSmall.SetTexture("_ReferenceTexture", refRt);
        return _dressMaterialSmall;
    }

    public List<SketchbookColorFill> GetColorFills()
    {
        // Returns a new list each call, so callers can keep or change it without touching the
        // history.
        var outList = new List<SketchbookColorFill>();
        foreach (var item in previousClicks)
        {
            outList.Add(new SketchbookColorFill
            {
                position = item.position,
                color = item.colour
            });
        }
        return outList;
    }

    public void SetColorFills(List<SketchbookColorFill> fills)
    {
        // Only the record is replaced, and null leaves it empty. Nothing is redrawn until
        // ClearColourTexture(false) replays it. Start's ClearColourTexture(true) would wipe fills
        // set before it runs.
        previousClicks.Clear();

        if (fills != null)
        {
            foreach (var fill in fills)
            {
                previousClicks.Add((fill.position, fill.color));
            }
        }
    }

    private void OnDestroy()
    {
        // Releases the GPU memory behind both textures when the sprite is destroyed.
        if (_colourRt)
        {
            _colourRt.Release();
        }
        if (_refRt)
        {
            _refRt.Release();
        }
    }
}
