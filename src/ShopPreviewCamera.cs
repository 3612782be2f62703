/*
 * Drives the camera that renders the item preview. A fabric reuses one built-in renderer with the
 * fabric's material. An accessory replaces any earlier preview object with a new prefab instance
 * and frames it by its bounds. Update sways an instantiated object, and the zoom methods move only
 * the fabric renderer.
 */
using UnityEngine;
using Framework;

public class ShopPreviewCamera : SingletonBehaviour<ShopPreviewCamera>
{
    [SerializeField] private Renderer fabricPreview;
    private GameObject previewObject;
    public float cameraDistance;
    private Bounds _bounds;

    public void Setup(AccessoryDefinition accessory)
    {
        fabricPreview.gameObject.SetActive(false);
        if (previewObject != null)
        {
            previewObject.SmartDestroy();
        }
        // The old instance is destroyed first, so only one accessory preview exists at a time.
        previewObject = Instantiate(accessory.prefab).gameObject;
        var accessoryItem = previewObject.GetComponent<AccessoryItem>();
        accessoryItem.ShopPreview();
        UpdateObjectPosition();
    }

    public void Setup(Fabric fabric)
    {
        fabricPreview.gameObject.SetActive(true);
        fabricPreview.transform.localPosition = Vector3.forward * 1.5f;
        if (previewObject != null)
        {
            previewObject.SmartDestroy();
        }
        fabricPreview.sharedMaterial = fabric.material;
    }

    private void UpdateObjectPosition()
    {
        _bounds = new Bounds(previewObject.transform.position, Vector3.zero);
        var previewRenderers = previewObject.GetComponentsInChildren<Renderer>();
        foreach (var t in previewRenderers)
        {
            _bounds.Encapsulate(t.bounds);
        }
        
        var size = _bounds.max - _bounds.min;
        var largestSide = Mathf.Max(size.x, size.y, size.z);
        // Visible height per unit of distance; for example, a 60-degree field of view gives about
        // 1.155.
        var cameraHeight = 2.0f * Mathf.Tan(0.5f * Mathf.Deg2Rad * GetComponent<Camera>().fieldOfView);
        // At this distance the largest side spans 1/cameraDistance of the view height. For
        // example, a side of 0.5 at 60 degrees with cameraDistance 2 gives 0.866, plus 0.25, so
        // about 1.12.
        float distance = cameraDistance * largestSide / cameraHeight;
        distance += 0.5f * largestSide;
        
        // The offset uses world forward from the camera's position, not the camera's own facing.
        previewObject.transform.position = transform.position + Vector3.forward * distance;
        // Bounds are recomputed after the move, so LookAt aims at the object's visual centre
        // rather than its pivot.
        _bounds = new Bounds(previewObject.transform.position, Vector3.zero);
        var previewRenderersAfterAdjust = previewObject.GetComponentsInChildren<Renderer>();
        foreach (var t in previewRenderersAfterAdjust)
        {
            _bounds.Encapsulate(t.bounds);
        }
        transform.LookAt(_bounds.center);
    }

    private void Update()
    {
        if (previewObject == null)
        {
            return;
        }
        const float rotateSpeed = 0.75f;
        const float maxAngle = 50f;
        const float neutral = 180f;
        // Sways 50 degrees either side of 180, with one full cycle about every 8.4 s.
        previewObject.transform.rotation = Quaternion.Euler(0f, neutral + Mathf.Sin(Time.time * rotateSpeed) * maxAngle, 0f);
    }

    public void SetZoomed(bool isZoomed)
    {
        // 1.5 matches the distance Setup uses for fabric.
        fabricPreview.transform.localPosition = Vector3.forward * (isZoomed? 0.45f : 1.5f);
    }

    public void SetZoomedOffset(Vector2 offset)
    {
        // Only X and Y change, so the current zoom depth is kept.
        fabricPreview.transform.localPosition = fabricPreview.transform.localPosition
            .WithX(offset.x)
            .WithY(offset.y);
    }
}
