/*
 * Animates one fabric bolt on the shop shelf. Initialize stores the fabric and its
 * ShopInteractable, gives both renderers the fabric's material and hides the preview, so it must
 * run before Select or Deselect. Select and Deselect stop whatever sequence is held in the
 * interactable's shared Sequence field and put their own there, so only one movement drives the
 * bolt at a time. Select brings the bolt forward and enlarges it, then unfurls the preview and
 * relaxes its blend shape. Deselect closes the preview and slides the bolt back to the home
 * position the interactable captured.
 */
using Febucci.UI;
using SoundManager;
using PrimeTween;
using UnityEngine;
using Framework;
using UnityEngine.Localization.Settings;

public class ShopBolt : MonoBehaviour
{
    [SerializeField] private Renderer fabricRenderer;
    [SerializeField] private SkinnedMeshRenderer previewRenderer;
    [SerializeField] private Transform highlightPosition;
    public Transform pivot;
    [SerializeField] private Transform previewPivot;

    private const float ForwardZ = -0.3f;
    private const float SlideDuration = 0.35f;
    private const float ScaleDuration = 0.25f;

    public Fabric Fabric { get; private set; }
    public Material boltMaterial => fabricRenderer.sharedMaterial;
    public Material previewMaterial => previewRenderer.sharedMaterial;
    public bool Selected { get; private set; }
    public Transform HighlightPosition => highlightPosition;
    private ShopInteractable _interactable;

    public void Initialize(Fabric fabric, ShopInteractable interactable)
    {        
        Fabric = fabric;
        _interactable = interactable;
        // The bolt and its preview share one material asset, which boltMaterial and
        // previewMaterial then both return.
        previewRenderer.sharedMaterial = fabricRenderer.sharedMaterial = fabric.material;
        // Random yaw between -180 and 180 degrees; Select later spins the bolt a further 180
        // degrees from whatever angle this leaves.
        fabricRenderer.transform.localEulerAngles = new Vector3(0f, Random.Range(-180f, 180f), 0f);
        // default it off first
        previewPivot.gameObject.SetActive(false);
    }

    public void Select(float centerX)
    {
        Selected = true;
        // Puts blend shape 0 at full weight before the preview opens, matching the start value of
        // the final Custom tween.
        previewRenderer.SetBlendShapeWeight(0, 100f);
        SoundController.Instance.boltSelect.Play();

        // Stopping first keeps a half-finished Deselect or other tween from fighting this one over
        // the same transform.
        _interactable.Sequence.Stop();
        // Group runs alongside the previous step and Chain waits for all earlier steps. X and
        // scale to 1.5 take 0.4375 s, and Y and Z take 0.35 s. The preview then opens over 0.25 s
        // while the bolt spins 180 degrees in 0.2125 s, and the blend shape eases from 100 to 0
        // over 1 s, about 1.69 s in total.
        _interactable.Sequence = Sequence.Create()
            .Group(Tween.LocalPositionX(transform, centerX, 0.4375f, Ease.InOutCubic))
            .Group(Tween.LocalPositionZ(transform, ForwardZ, SlideDuration, Ease.OutCubic))
            .Group(Tween.LocalPositionY(transform, -0.0345f, SlideDuration, Ease.OutCubic))
            .Group(Tween.Scale(transform, Vector3.one * 1.5f, 0.4375f, Ease.OutSine))
            .ChainCallback(() =>
            {
                previewPivot.gameObject.SetActive(true);
                // Zero X scale lets the following ScaleX tween open the preview from nothing.
                previewPivot.localScale = previewPivot.localScale.WithX(0f);
            })
            .ChainCallback(() => SoundController.Instance.boltUnfurl.Play())
            .Chain(Tween.ScaleX(previewPivot, 1f, ScaleDuration, Ease.OutBack))
            .Group(Tween.LocalEulerAngles(
                fabricRenderer.transform,
                fabricRenderer.transform.localEulerAngles,
                fabricRenderer.transform.localEulerAngles - Vector3.up * 180f,
                0.2125f))
            .Chain(Tween.Custom(100f, 0f, 1.0f, newValue => previewRenderer.SetBlendShapeWeight(0, newValue), Ease.InOutQuart));
    }

    public void Deselect()
    {
        // Early return keeps a repeated Deselect from replaying the sound or restarting the return
        // tween.
        if (!Selected)
        {
            return;
        }
        Selected = false;
        SoundController.Instance.boltDeselect.Play();
        _interactable.Sequence.Stop();
        // Shrinks to scale 1 in 0.175 s while the preview closes in 0.15 s. It then hides the
        // preview and slides home, with X and Y taking 0.35 s and Z taking 0.4375 s.
        _interactable.Sequence = Sequence.Create()
            .Chain(Tween.Scale(transform, Vector3.one * 1f, 0.175f, Ease.OutSine))
            .Group(Tween.ScaleX(previewPivot, 0f, 0.15f, Ease.InCubic))
            .ChainCallback(() => previewPivot.gameObject.SetActive(false))
            .Group(Tween.LocalPositionX(transform, _interactable.HomePosition.x, SlideDuration, Ease.OutCubic))
            .Group(Tween.LocalPositionZ(transform, _interactable.HomePosition.z, 0.4375f, Ease.InOutCubic))
            .Group(Tween.LocalPositionY(transform, _interactable.HomePosition.y, SlideDuration, Ease.OutCubic));
    }
}
