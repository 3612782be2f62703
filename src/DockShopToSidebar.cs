using Framework;
using UnityEngine;

// Moves world-space content horizontally so the alignment marker lines up with the inner edge of the right-hand
// sidebar, taking the pillarbox band and the UI scale into account.
public class DockShopToSidebar : MonoBehaviour
{
    /// <summary>
    /// The sidebar width is in reference UI units and is multiplied by UiScale to get pixels.
    /// </summary>
    private const float SidebarWidth = 394f;

    [SerializeField] private Transform alignmentMarker;
    [SerializeField] private Transform[] alignedContent;

    private float _markerBaseX;
    private float[] _baseX;
    private float _lastOffset = float.NaN;

    private void Awake()
    {
        // Base positions are captured once, so later movements are offsets from the layout as it
        // was at load time.
        _markerBaseX = alignmentMarker.position.x;
        _baseX = new float[alignedContent.Length];
        for (int i = 0; i < alignedContent.Length; i++)
        {
            _baseX[i] = alignedContent[i].position.x;
        }
    }

    private void LateUpdate()
    {
        // Screen x of the sidebar's inner edge.
        float edge = Screen.width - CameraViewportDriver.PillarboxWidth - SidebarWidth * CameraViewportDriver.UiScale;
        // With screen y at 0 and z at 0, only the x value of the converted point is used; the
        // offset is measured against the marker's starting x.
        float offset = SingletonBehaviour<GameManager>.Instance.mainCamera.ScreenToWorldPoint(new Vector3(edge, 0f, 0f)).x - _markerBaseX;
        // NaN never equals itself, so the first frame always applies the offset.
        if (offset == _lastOffset) return;
        _lastOffset = offset;

        for (int i = 0; i < alignedContent.Length; i++)
        {
            // Only x changes; y and z keep their current values.
            alignedContent[i].position = alignedContent[i].position.WithX(_baseX[i] + offset);
        }
    }
}
