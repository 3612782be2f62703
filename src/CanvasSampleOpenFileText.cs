/*
 * Lets a UI button open a native file picker and show the chosen file's text in a Text component.
 * Start hooks the click to OnClick, which turns the first picked path into a file URI and starts a
 * coroutine that loads it through UnityWebRequest, writing to output only when the request
 * succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SFB;
using System.Collections;
using System;
using UnityEngine.Networking;

[RequireComponent(typeof(Button))]
public class CanvasSampleOpenFileText : MonoBehaviour, IPointerDownHandler
{
    public bool Multiselect = false;

    public Text output;

    public string Title = "";
    public string FileName = "";
    public string Directory = "";
    public string Extension = "";

    public void OnPointerDown(PointerEventData eventData) {}

    private void Start()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        string[] paths = StandaloneFileBrowser.OpenFilePanel(Title, Directory, Extension, Multiselect);
        if (paths.Length > 0)
        {
            // Only the first path is loaded, even when Multiselect lets the dialog return several.
            StartCoroutine(OutputRoutine(new Uri(paths[0]).AbsoluteUri));
        }
    }

    private IEnumerator OutputRoutine(string url)
    {
        using (var loader = UnityWebRequest.Get(url))
        {
            yield return loader.SendWebRequest();
            if (loader.result == UnityWebRequest.Result.Success)
                output.text = loader.downloadHandler.text;
        }
    }
}
