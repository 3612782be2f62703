/*
 * Lets a UI button save a generated image through a native save dialog. Awake builds a 100x100
 * RGB24 texture filled with red once, keeps its PNG encoding in _textureBytes and destroys the
 * texture. Each click then asks for a path and writes those same bytes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using SFB;

[RequireComponent(typeof(Button))]
public class CanvasSampleSaveFileImage : MonoBehaviour, IPointerDownHandler
{
    public string Title = "";
    public string Directory = "";
    public string FileName = "";
    public string Extension = "";

    private byte[] _textureBytes;

    private void Awake()
    {
        var width = 100;
        var height = 100;

        var texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                texture.SetPixel(x, y, Color.red);
            }
        }
        texture.Apply();
        _textureBytes = texture.EncodeToPNG();
        // The PNG bytes are already kept, so the texture object is no longer needed and is
        // released here.
        Object.Destroy(texture);
    }

    public void OnPointerDown(PointerEventData eventData) {}

    private void Start()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        var path = StandaloneFileBrowser.SaveFilePanel(Title, Directory, FileName, Extension);
        // A null or empty path is treated as no choice, so nothing is written.
        if (!string.IsNullOrEmpty(path)) {
            File.WriteAllBytes(path, _textureBytes);
        }
    }
}
