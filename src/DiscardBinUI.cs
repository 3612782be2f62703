/*
 * Shows a drop bin while a cut pattern panel is dragged in the cutting room. Dropping the panel
 * over the bin undoes its cut, calls ShowRepresentation2D(-1) and plays the recycle sound. The
 * bin's own active state marks whether a qualifying drag is under way.
 */
using Framework;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

public class DiscardBinUI : SingletonBehaviour<DiscardBinUI>
{
    void Start()
    {
        SingletonBehaviour<GameManager>.Instance.OnSceneChange += OnSceneChanged;
        SingletonBehaviour<SharedPanelInteractor>.Instance.OnStartDrag += OnStartDrag;
        SingletonBehaviour<SharedPanelInteractor>.Instance.OnDrop += OnDrop;
        // Hidden only after subscribing: the handlers hang on the singletons' events, so they
        // still run while this object is inactive.
        gameObject.SetActive(false);
    }

    void OnSceneChanged(GameManager.Scene newScene)
    {
        gameObject.SetActive(false);
    }

    void OnStartDrag(PatternPanel panel)
    {
        if (SingletonBehaviour<GameManager>.Instance.CurrentScene != GameManager.Scene.CuttingRoom)
            return;
        if (!panel.HasBeenCut)
            return;
        gameObject.SetActive(true);
    }

    void OnDrop(PatternPanel panel)
    {
        if (gameObject.activeSelf
            && SingletonBehaviour<GameManager>.Instance.CurrentScene == GameManager.Scene.CuttingRoom
            && panel.HasBeenCut
            && SingletonBehaviour<SharedPanelInteractor>.Instance.IsPointerOver(gameObject))
        {
            panel.UndoCut();
            panel.ShowRepresentation2D(-1);
            SingletonBehaviour<SoundController>.Instance.recyclePanel.Play();
        }
        // Every drop hides the bin, whether or not the panel was recycled.
        gameObject.SetActive(false);
    }
}
