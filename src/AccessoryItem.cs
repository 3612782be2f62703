/*
 * Base MonoBehaviour for accessory objects. Either Init stores a state record and turns off shadow
 * casting on every child MeshRenderer. SetSurfacePosition records a spot on a mannequin and
 * parents the object to it, and RotateInSurfaceFrame then turns it relative to the stored surface
 * normal.
 */
using UnityEngine;

public class AccessoryItem : MonoBehaviour {
    public AccessoryItemState state;
    public Dress dress;
    protected Mannequin mannequin;

    protected virtual void Start() { }
    public virtual void ShopPreview() { }

    public virtual void Init(AccessoryItemState state, Dress dress) {
        this.state = state;
        this.dress = dress;
        DisableShadows(gameObject);
    }
    /// <summary>
    /// Builds a fresh state holding only the definition; dress is left unassigned.
    /// </summary>
    public void Init(AccessoryDefinition def) {
        state = new AccessoryItemState();
        state.definition = def;
        DisableShadows(gameObject);
    }
    public virtual void SetSelected(bool selected) { }
    protected static void DisableShadows(GameObject go) {
        foreach (MeshRenderer r in go.GetComponentsInChildren<MeshRenderer>())
            r.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
    }
    public virtual void Finish() { }

    public virtual void SetSurfacePosition(Vector3 pos, Quaternion rotation, Vector3 normal, Mannequin mannequin) {
        state.placedPos = pos;
        state.placedRot = rotation;
        state.surfaceNormal = normal;
        // Each new placement resets the offset along the normal to zero.
        state.normalOffset = 0f;
        this.mannequin = mannequin;
        // After parenting, localRotation is relative to the mannequin.
        transform.parent = mannequin.transform;
    }

    public virtual void ClearSurfacePosition() { }

    public void RotateInSurfaceFrame(Quaternion delta) {
        // Rotate the placed orientation by delta, expressed in the surface frame.
        Quaternion f = Quaternion.LookRotation(state.surfaceNormal);
        // Conjugating delta by f applies it about the surface-aligned axes, premultiplied onto the
        // current rotation.
        transform.localRotation = f * delta * Quaternion.Inverse(f) * transform.localRotation;
        state.placedRot = transform.localRotation;
    }
}
