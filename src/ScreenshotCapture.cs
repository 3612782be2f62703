/*
 * Renders a camera into an offscreen texture of a set resolution and saves it as a PNG, or turns
 * it into square thumbnails. Awake redirects captureCamera into previewRenderTexture, and
 * OnDestroy points the camera back and releases the texture. CaptureScreenshot renders a frame
 * into it. SaveImage reads that texture back, blends in the watermark and writes the PNG to a path
 * chosen in a file dialog. The static helpers store and load thumbnails as
 * persistentDataPath/thumbnails/<guid>.png.
 */
using UnityEngine;
using System.IO;
using System;
using Framework;
using SFB;

/// <summary>
/// Handles screenshot capture with custom resolution and watermark support.
/// </summary>
public class ScreenshotCapture : MonoBehaviour
{
    public int           screenshotWidth    = 1080;
    public int           screenshotHeight   = 1920;
    
    public Camera captureCamera;
    
    public Texture2D watermarkLogo;
    public WatermarkPosition watermarkPosition = WatermarkPosition.BottomRight;
    public int watermarkPadding = 40;
    public int watermarkMaxSize = 200;
    public float watermarkOpacity = 0.8f;
    
    private RenderTexture previewRenderTexture;
    /// <summary>
    /// The camera's target texture before redirection, used by cleanup to hand it back.
    /// </summary>
    private RenderTexture originalTargetTexture;

    private const int ThumbnailSize = 256;

    private static readonly ExtensionFilter[] PngExtensions = {
        new("PNG Image", "png")
    };

    public enum WatermarkPosition { TopLeft, TopRight, BottomLeft, BottomRight, Center }

    void Awake()
    {
        InitializeRenderTexture();
    }

    void OnDestroy()
    {
        CleanupRenderTexture();
    }

    private void InitializeRenderTexture()
    {
        // Called again by SetResolution, so any existing texture is released before a new one of
        // the current size replaces it.
        if (previewRenderTexture != null) previewRenderTexture.Release();

        previewRenderTexture = new RenderTexture(screenshotWidth, screenshotHeight, 24);
        previewRenderTexture.name = "Screenshot Preview RT";

        if (captureCamera != null)
        {
            originalTargetTexture = captureCamera.targetTexture;
            captureCamera.targetTexture = previewRenderTexture;
        }
    }

    private void CleanupRenderTexture()
    {
        // The camera's earlier target is restored only when one was recorded; the preview texture
        // is then released and cleared.
        if (captureCamera != null && originalTargetTexture != null)
        {
            captureCamera.targetTexture = originalTargetTexture;
        }

        if (previewRenderTexture != null)
        {
            previewRenderTexture.Release();
            previewRenderTexture = null;
        }
    }

    /// <summary>
    /// Get the render texture used for preview.
    /// </summary>
    public RenderTexture GetPreviewRenderTexture()
    {
        // Recreates the texture on demand after cleanup has released it.
        if (previewRenderTexture == null)
        {
            InitializeRenderTexture();
        }
        return previewRenderTexture;
    }

    /// <summary>
    /// Capture a frame into the render texture for later saving.
    /// </summary>
    public void CaptureScreenshot()
    {
        if (captureCamera == null)
        {
            Debug.LogError("Screenshot capture failed: No camera assigned!");
            return;
        }

        if (previewRenderTexture == null)
        {
            InitializeRenderTexture();
        }

        // Setting the target again makes the render land in the preview texture even if the
        // camera's target was changed elsewhere.
        captureCamera.targetTexture = previewRenderTexture;
        captureCamera.Render();
    }

    /// <summary>
    /// Save the captured image with a watermark, prompting the user for a file path.
    /// </summary>
    public bool SaveImage()
    {
        string filename = GenerateFilename();
        string path = StandaloneFileBrowser.SaveFilePanel("Save Photo", "", filename, PngExtensions);
        // A null or empty path is treated as cancellation: nothing is read or written, and the
        // method returns false.
        if (string.IsNullOrEmpty(path)) return false;

        // ReadPixels copies from the active render texture, so the saved image is whatever was
        // last rendered into the preview texture.
        RenderTexture.active = previewRenderTexture;
        var screenshot = new Texture2D(screenshotWidth, screenshotHeight, TextureFormat.RGBA32, false);
        screenshot.ReadPixels(new Rect(0, 0, screenshotWidth, screenshotHeight), 0, 0);
        screenshot.Apply();

        ApplyWatermark(screenshot);

        byte[] bytes = screenshot.EncodeToPNG();
        // The PNG bytes are already encoded, so the temporary texture can be destroyed before the
        // file is written.
        Destroy(screenshot);
        File.WriteAllBytes(path, bytes);

        Debug.Log("Photo saved to: " + path);
        return true;
    }

    private void ApplyWatermark(Texture2D screenshot)
    {
        if (watermarkLogo == null) return;

        // Width is capped at both watermarkMaxSize and the logo's own width, and height keeps the
        // logo's aspect. Example: a 400×100 logo with max 200 becomes 200×50. A 150×300 logo stays
        // 150×300.
        float aspectRatio = (float)watermarkLogo.width / watermarkLogo.height;
        int wmWidth = Mathf.Min(watermarkMaxSize, watermarkLogo.width);
        int wmHeight = Mathf.RoundToInt(wmWidth / aspectRatio);

        int posX, posY;
        // Texture rows count up from the bottom, so top placements subtract the logo height. With
        // the defaults (1080×1920, BottomRight, 200×50 logo) the corner is x = 840, y = 40.
        switch (watermarkPosition)
        {
            case WatermarkPosition.TopLeft:
                posX = watermarkPadding;
                posY = screenshotHeight - wmHeight - watermarkPadding;
                break;
            case WatermarkPosition.TopRight:
                posX = screenshotWidth - wmWidth - watermarkPadding;
                posY = screenshotHeight - wmHeight - watermarkPadding;
                break;
            case WatermarkPosition.BottomLeft:
                posX = watermarkPadding;
                posY = watermarkPadding;
                break;
            case WatermarkPosition.BottomRight:
                posX = screenshotWidth - wmWidth - watermarkPadding;
                posY = watermarkPadding;
                break;
            case WatermarkPosition.Center:
                posX = (screenshotWidth - wmWidth) / 2;
                posY = (screenshotHeight - wmHeight) / 2;
                break;
            default:
                posX = watermarkPadding;
                posY = watermarkPadding;
                break;
        }

        for (int y = 0; y < wmHeight; y++)
        {
            for (int x = 0; x < wmWidth; x++)
            {
                // Normalised sample coordinates stretch the logo onto a wmWidth × wmHeight grid
                // through bilinear filtering.
                float u = (float)x / wmWidth;
                float v = (float)y / wmHeight;

                Color wmPixel = watermarkLogo.GetPixelBilinear(u, v);
                wmPixel.a *= watermarkOpacity;

                int screenX = posX + x;
                int screenY = posY + y;

                // Pixels falling outside the screenshot are skipped, which lets an oversized logo
                // or a large padding clip instead of failing.
                if (screenX >= 0 && screenX < screenshotWidth && screenY >= 0 && screenY < screenshotHeight)
                {
                    Color bgPixel = screenshot.GetPixel(screenX, screenY);
                    // Blends by the logo alpha scaled by opacity, then forces the result opaque.
                    // Example: logo alpha 1 at opacity 0.8 gives 80% logo and 20% background.
                    Color blendedPixel = Color.Lerp(bgPixel, wmPixel, wmPixel.a);
                    blendedPixel.a = 1f;
                    screenshot.SetPixel(screenX, screenY, blendedPixel);
                }
            }
        }

        // Commits the SetPixel changes to the texture.
        screenshot.Apply();
    }

    private string GenerateFilename()
    {
        string playerName = "Player";
        if (PlayerProgress.Current != null && !string.IsNullOrEmpty(PlayerProgress.Current.playerName))
        {
            playerName = PlayerProgress.Current.playerName;
            // Splitting on invalid file-name characters and joining with underscores replaces each
            // one, so "A/B" becomes "A_B". A missing or empty name falls back to "Player".
            playerName = string.Join("_", playerName.Split(Path.GetInvalidFileNameChars()));
        }

        string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        return $"{playerName}_Dress_{timestamp}";
    }

    public void SetResolution(int width, int height)
    {
        // Skips reallocating the render texture when the size is unchanged.
        if (screenshotWidth == width && screenshotHeight == height) return;

        screenshotWidth = width;
        screenshotHeight = height;
        InitializeRenderTexture();
    }

    public Texture2D CaptureThumbnailTexture()
    {
        if (captureCamera == null)
        {
            Debug.LogError("Thumbnail capture failed: No camera assigned!");
            return null;
        }

        if (previewRenderTexture == null) InitializeRenderTexture();

        captureCamera.targetTexture = previewRenderTexture;
        captureCamera.Render();

        // Picks a centred square crop in UV space. For the default 1080×1920, aspect is 0.5625,
        // giving scale (1, 0.5625) and offset (0, 0.21875): the middle 1080 rows of the full
        // width. A landscape image crops its width the same way.
        float aspect = (float)screenshotWidth / screenshotHeight;
        Vector2 cropScale, cropOffset;
        if (aspect >= 1f)
        {
            float width = 1f / aspect;
            cropScale  = new Vector2(width, 1f);
            cropOffset = new Vector2((1f - width) * 0.5f, 0f);
        }
        else
        {
            float height = aspect;
            cropScale  = new Vector2(1f, height);
            cropOffset = new Vector2(0f, (1f - height) * 0.5f);
        }

        var square = RenderTexture.GetTemporary(ThumbnailSize, ThumbnailSize);
        Graphics.Blit(previewRenderTexture, square, cropScale, cropOffset);

        // The active render texture is saved and restored around the readback, and the temporary
        // square texture is returned to the pool.
        var previous = RenderTexture.active;
        RenderTexture.active = square;
        var thumb = new Texture2D(ThumbnailSize, ThumbnailSize, TextureFormat.RGBA32, false);
        thumb.ReadPixels(new Rect(0, 0, ThumbnailSize, ThumbnailSize), 0, 0);
        thumb.Apply();
        RenderTexture.active = previous;
        RenderTexture.ReleaseTemporary(square);

        return thumb;
    }

    public static void WriteThumbnailPng(string guid, Texture2D tex)
    {
        // A missing guid or texture writes nothing. IO failures below are logged rather than
        // thrown.
        if (string.IsNullOrEmpty(guid) || tex == null) return;

        string path = GetThumbnailPath(guid);
        try
        {
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            byte[] bytes = tex.EncodeToPNG();
            File.WriteAllBytes(path, bytes);
            Debug.Log("Thumbnail saved to: " + path);
        }
        catch (Exception ex)
        {
            Debug.LogError($"Failed to write thumbnail to {path}: {ex}");
        }
    }

    public static bool ThumbnailExists(string guid)
    {
        return !string.IsNullOrEmpty(guid) && File.Exists(GetThumbnailPath(guid));
    }

    public static Texture2D LoadThumbnail(string guid)
    {
        if (string.IsNullOrEmpty(guid)) return null;

        string path = GetThumbnailPath(guid);
        try
        {
            if (!File.Exists(path)) return null;
            byte[] bytes = File.ReadAllBytes(path);
            // LoadImage replaces the 256×256 size given here with the decoded image's own
            // dimensions.
            var tex = new Texture2D(ThumbnailSize, ThumbnailSize, TextureFormat.RGBA32, false);
            tex.LoadImage(bytes);
            return tex;
        }
        catch (Exception ex)
        {
            Debug.LogError($"Failed to load thumbnail from {path}: {ex}");
            return null;
        }
    }

    public static void DeleteThumbnail(string guid)
    {
        if (string.IsNullOrEmpty(guid)) return;

        string path = GetThumbnailPath(guid);
        try
        {
            if (File.Exists(path)) File.Delete(path);
        }
        catch (Exception ex)
        {
            Debug.LogError($"Failed to delete thumbnail at {path}: {ex}");
        }
    }

    /// <summary>
    /// Every thumbnail helper derives its file location from the guid through this path.
    /// </summary>
    public static string GetThumbnailPath(string guid)
    {
        return Path.Combine(Application.persistentDataPath, "thumbnails", guid + ".png");
    }
}
