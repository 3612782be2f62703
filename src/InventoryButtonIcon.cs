/*
 * Makes an icon track a separate parent transform's world position each frame instead of being its
 * real child. While SharedPanelInteractor reports a drag, or after AnimateHome, the icon eases
 * toward the parent and also carries the parent's own per-frame movement; otherwise it snaps
 * straight onto it. When homing comes within one unit, FakeParenting(false) reparents it under the
 * shared icon mask and stops the tracking. The graphic is shown only while the parent is active in
 * the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryButtonIcon : MonoBehaviour
{
    public Transform parent;
    /// <summary>
    /// Parent position from the previous tracking frame, so the icon moves along with the parent as
    /// well as easing toward it.
    /// </summary>
    Vector3 lastParentPos;
    bool animatingHome;

    /// <summary>
    /// While true, Update positions the icon from the parent; FakeParenting(false) clears it when
    /// homing ends.
    /// </summary>
    bool fakeParent = true;

    public Image backgroundImage;
    public Color backgroundColorCut;
    public Color backgroundColorUncut;

    public Texture texture
    {
        get
        {
            return GetComponent<RawImage>().texture;
        }
        set
        {
            GetComponent<RawImage>().texture = value;
        }
    }

    public void SetIsCut(bool hasBeenCut)
    {
        backgroundImage.color = hasBeenCut ? backgroundColorCut : backgroundColorUncut;
    }

    public void AnimateHome()
    {
        FakeParenting(true);
        animatingHome = true;
    }

    void Update()
    {
        if (fakeParent)
        {
            if (SharedPanelInteractor.Instance.IsDragging || animatingHome)
            {
                var deltaParent = parent.transform.position - lastParentPos;
                // A parent jump of more than 50 units in one frame is not carried over, so the
                // icon eases there instead of teleporting with it.
                if(deltaParent.magnitude > 50)
                {
                    deltaParent = Vector3.zero;
                }

                // At 60 fps deltaTime is about 0.0167, so homing closes 0.125 of the remaining gap
                // per frame and dragging closes 0.25.
                transform.position = Vector3.Lerp(transform.position, parent.transform.position, animatingHome ? Time.deltaTime * 7.5f : Time.deltaTime * (60f / 4)) + deltaParent;
                lastParentPos = parent.transform.position;

                if (animatingHome && Vector3.Distance(transform.position, parent.transform.position) < 1f)
                {
                    animatingHome = false;
                    FakeParenting(false);
                    transform.position = parent.transform.position;
                }
            }
            else
            {
                transform.position = parent.transform.position;
            }
        }

        if (GetComponent<RawImage>())
        {
            GetComponent<RawImage>().enabled = parent.gameObject.activeInHierarchy;
        }
        else if (GetComponent<Image>())
        {
            GetComponent<Image>().enabled = parent.gameObject.activeInHierarchy;
        }
    }

    public void FakeParenting(bool fake)
    {
        // Requires a MaskableGraphic on this object; when not faking, the icon is moved under the
        // mask with masking turned off.
        var maskable = GetComponent<MaskableGraphic>();
        fakeParent = fake;
        if (fake)
        {
            maskable.maskable = true;
        }
        else
        {
            transform.SetParent(SharedPanelInteractor.Instance.iconMask);
            maskable.maskable = false;
        }
    }
}
