/*
 * Measures how far along the displayed fabric piece its cut-out panels reach, and previews a cut
 * line with a label for discarding fabric up to a chosen point. Lengths are measured from
 * fabricStartOffset.
 */
using TMPro;
using UnityEngine;
using Framework;

public class FabricUsageCounter : MonoBehaviour
{
    public float FabricStartOffset => fabricStartOffset;

    public float UsedLength => Mathf.Max(0, GetCutoutBoundsLength());

    [SerializeField] private Canvas canvas;
    [SerializeField] [UnityEngine.Serialization.FormerlySerializedAs("usageText")] private TextMeshProUGUI discardLabel;
    [SerializeField] private LineRenderer cutOffLine;

    [SerializeField] private float fabricStartOffset;
    [SerializeField] private float rightPadding;

    private void Awake()
    {
        HideCutPreview();
    }

    public float GetCutoutBoundsLength()
    {
        // A default Bounds sits at the origin with zero size, so Encapsulate keeps x = 0 inside
        // it. With no matching pieces the result is rightPadding - fabricStartOffset, which
        // UsedLength raises to at least 0.
        Bounds bounds = new Bounds();
        foreach (var panel in SingletonBehaviour<CuttingRoom>.Instance.CutOutPieces)
        {
            if (panel.cutOutFrom == SingletonBehaviour<CuttingRoom>.Instance.GetCurrentDisplayedFabricPiece())
            {
                bounds.Encapsulate(panel.PieceRenderer.bounds);
            }
        }

        // Example: pieces reaching x = 3.5, with offset 1 and padding 0.2, give 2.7.
        return bounds.max.x - fabricStartOffset + rightPadding;
    }

    public float ClampCutX(float worldX)
    {
        float available = SingletonBehaviour<CuttingRoom>.Instance.GetCurrentDisplayedFabricPieceRolloutLength();
        // Example: offset 1 and 4 units rolled out clamp the cut to between 1 and 5.
        return Mathf.Clamp(worldX, fabricStartOffset, fabricStartOffset + available);
    }

    public void ShowCutPreview(float cutWorldX)
    {
        // The line and label move by the discard length along local x.
        float discardLength = cutWorldX - fabricStartOffset;

        cutOffLine.gameObject.SetActive(true);
        cutOffLine.transform.localPosition =
            cutOffLine.transform.localPosition.WithX(discardLength);

        canvas.gameObject.SetActive(true);
        canvas.transform.localPosition = canvas.transform.localPosition.WithX(discardLength);
        discardLabel.text = LocalizedContent.Format(UiTemplates.DiscardUsed, discardLength);
    }

    public void HideCutPreview()
    {
        cutOffLine.gameObject.SetActive(false);
        canvas.gameObject.SetActive(false);
    }
}
