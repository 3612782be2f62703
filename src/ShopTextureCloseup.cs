/*
 * Each frame, zooms the shop preview camera while the mouse is inside the rect and pans the zoom
 * to follow the cursor.
 */
using Framework;
using UnityEngine;

public class ShopTextureCloseUp : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 4;

    public RectTransform rectTransform;
    void Start()
    {
    }

    void Update()
    {
        Vector2 relativeMousePos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, Camera.main, out relativeMousePos);
        Vector2 inRectPoint = Rect.PointToNormalized(rectTransform.rect, relativeMousePos);
        // The bounds are strict, so the edges count as outside. For example, a normalized point of
        // (0.75, 0.25) gives an offset of (−0.25, 0.25).
        if (inRectPoint.x > 0 && inRectPoint.x < 1 && inRectPoint.y > 0 && inRectPoint.y < 1)
        {
            SingletonBehaviour<ShopPreviewCamera>.Instance.SetZoomed(true);
            inRectPoint.x -= 0.5f;
            inRectPoint.y -= 0.5f;
            SingletonBehaviour<ShopPreviewCamera>.Instance.SetZoomedOffset(-inRectPoint);
        }
        else
        {
            SingletonBehaviour<ShopPreviewCamera>.Instance.SetZoomed(false);
        }
    }
}
