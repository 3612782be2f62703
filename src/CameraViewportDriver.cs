/*
 * Sets the attached camera's viewport so it leaves room for a sidebar and keeps the scene's aspect
 * ratio between a minimum and a maximum. The resulting pillarbox width, letterbox height and UI
 * scale are published as static properties for other code to read. Awake applies the layout once,
 * and Update applies it again whenever the screen size differs from the last applied size.
 */
using UnityEngine;

// Draw the 3D scene with the rest of the UI, inside a camera column and between letterbox bands, never leaking into the UI.
public class CameraViewportDriver : MonoBehaviour {
    const float ReferenceWidth = 1920f;
    const float ReferenceHeight = 1080f;
    const float SidebarReserveWidth = 384f;

    [SerializeField] private float minScreenAspect = 16f / 10f;
    [SerializeField] private float maxScreenAspect = 24f / 10f;

    public static float PillarboxWidth { get; private set; }
    public static float LetterboxHeight { get; private set; }
    public static float UiScale { get; private set; }

    private Camera _cam;
    private int _lastWidth;
    private int _lastHeight;

    private void Awake() {
        _cam = GetComponent<Camera>();
        Apply();
    }

    private void Update() {
        // Detect resizes by polling the screen size.
        if (Screen.width != _lastWidth || Screen.height != _lastHeight) Apply();
    }

    private void Apply() {
        _lastWidth = Screen.width;
        _lastHeight = Screen.height;

        // The scale fits the 1920x1080 reference inside the screen on its tighter axis.
        float s = Mathf.Min(Screen.width / ReferenceWidth, Screen.height / ReferenceHeight);
        UiScale = s;

        float sidebar = SidebarReserveWidth * s;
        float frame = Screen.width - sidebar;

        float visibleWidth    = Mathf.Min(Screen.width, Screen.height * maxScreenAspect) - sidebar;
        float clampedHeight = Mathf.Min(Screen.height, Screen.width / minScreenAspect);

        // At 3440x1080, s = 1 and the sidebar is 384 px, so the frame is 3056 px and the visible
        // width is 2592 − 384 = 2208 px. Each pillar band is then 424 px, and the viewport starts
        // 424 px in from the left.
        PillarboxWidth  = (frame - visibleWidth) * 0.5f;
        LetterboxHeight = (Screen.height - clampedHeight) * 0.5f;

        _cam.rect = new Rect(
            PillarboxWidth           / Screen.width,
            LetterboxHeight          / Screen.height,
            visibleWidth              / Screen.width,
            clampedHeight             / Screen.height);
    }
}
