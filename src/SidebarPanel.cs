/*
 * Shows or hides the whole sidebar panel for each scene through its CanvasGroup's alpha and
 * raycast blocking. Visible scenes also refresh the sketchbook thumbnail. The panel tracks pointer
 * hover and passes score updates to the commission score display found among its children in
 * Awake.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;

public class SidebarPanel : SingletonBehaviour<SidebarPanel>, IPointerEnterHandler, IPointerExitHandler
{
    public SketchbookThumbnail sketchbookPreview;
    private ComissionScoreDisplay comissionScoreDisplay;

    public bool IsMouseOver { get; private set; }
    /// <summary>
    /// The panel counts as visible whenever alpha is above zero, which OnSceneChange sets to either
    /// 0 or 1.
    /// </summary>
    public bool IsVisible => GetComponent<CanvasGroup>().alpha > 0;

    protected override void Awake()
    {
        base.Awake();

        comissionScoreDisplay = GetComponentInChildren<ComissionScoreDisplay>();
    }

    private void Start()
    {
        GameManager.Instance.OnSceneChange += OnSceneChange;
        OnSceneChange(GameManager.Instance.CurrentScene);
    }

    /// <summary>
    /// The listed scenes hide the panel. Every other scene shows it and redraws the thumbnail.
    /// </summary>
    private void OnSceneChange(GameManager.Scene scene)
    {
        switch (scene)
        {
            case GameManager.Scene.FrontDesk:
            case GameManager.Scene.Measuring:
            case GameManager.Scene.MannequinSizing:
            case GameManager.Scene.Sewing:
            case GameManager.Scene.Photo:
                GetComponent<CanvasGroup>().alpha = 0;
                GetComponent<CanvasGroup>().blocksRaycasts = false;
                break;
            default:
                GetComponent<CanvasGroup>().alpha = 1;
                GetComponent<CanvasGroup>().blocksRaycasts = true;
                sketchbookPreview.UpdateImage();
                break;
        }
    }

    public void UpdateScores(bool instant = false, bool updateSketch = false)
    {
        if (updateSketch)
            sketchbookPreview.UpdateImage();
        
        comissionScoreDisplay.UpdateScores(instant);
    }

    public void OnSketchPreviewClicked()
    {
        // The scene is switched first, then the sketchbook navigates to the active dress.
        GameManager.Instance.SetSceneSketchbook();
        Sketchbook.Instance.GoToActiveDress();
    }

    /// <summary>
    /// IsMouseOver holds the last pointer event received by the panel.
    /// </summary>
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) => IsMouseOver = true;
    void IPointerExitHandler.OnPointerExit(PointerEventData eventData) => IsMouseOver = false;
}
