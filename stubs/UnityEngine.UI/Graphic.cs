// Stand-in for UnityEngine.UI Graphic, MaskableGraphic, Image, RawImage, Text, Mask and GraphicRaycaster (Unity UI package, not available here): state only, nothing drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        [SerializeField] protected Material m_Material;
        private static Material s_DefaultMaterial;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        // Without its own material a Graphic draws with the shared default UI material, as in Unity.
        public virtual Material material { get => m_Material != null ? m_Material : defaultGraphicMaterial; set => m_Material = value; }
        public static Material defaultGraphicMaterial => s_DefaultMaterial != null ? s_DefaultMaterial : s_DefaultMaterial = new Material((Shader)null) { name = "Default UI Material" };
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;
        public bool maskable { get => m_Maskable; set => m_Maskable = value; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private float m_PixelsPerUnitMultiplier = 1f;
        private Sprite _overrideSprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => _overrideSprite != null ? _overrideSprite : m_Sprite; set => _overrideSprite = value; }
        public Type type { get => m_Type; set => m_Type = value; }
        public FillMethod fillMethod { get => m_FillMethod; set => m_FillMethod = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public bool preserveAspect { get => m_PreserveAspect; set => m_PreserveAspect = value; }
        public float pixelsPerUnitMultiplier { get => m_PixelsPerUnitMultiplier; set => m_PixelsPerUnitMultiplier = Mathf.Max(0.01f, value); }

        // Unity sizes the rect to the sprite's pixel size.
        public override void SetNativeSize()
        {
            var s = overrideSprite;
            if (s != null && rectTransform != null)
            {
                // Unity divides by the sprite's pixels per unit relative to the canvas's reference
                // pixels per unit and also moves anchorMax onto anchorMin; this stub fixes that
                // reference at 100 and leaves the anchors. Example: a 200×100 px sprite at 50
                // pixels per unit gets a sizeDelta of 400×200.
                rectTransform.sizeDelta = new Vector2(s.rect.width / s.pixelsPerUnit * 100f, s.rect.height / s.pixelsPerUnit * 100f);
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get => m_Texture; set => m_Texture = value; }
        public Rect uvRect { get => m_UVRect; set => m_UVRect = value; }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    // Clipping is not drawn here; the component keeps its switch.
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        [SerializeField] private bool m_ShowMaskGraphic = true;
        public bool showMaskGraphic { get => m_ShowMaskGraphic; set => m_ShowMaskGraphic = value; }
    }

    // Raycasts go to the canvas's Graphics while this is enabled (see EventSystem.RaycastAll).
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
    }
}
