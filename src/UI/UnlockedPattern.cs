/*
 * An unlocked-pattern icon that starts at zero scale and shows its garment component's icon and
 * name. Init must run first, because hover and click use the component and the target transform it
 * stores. Hover wiggles the icon and shows the shared hover label only after
 * SetInteractable(true), while exit always hides the label. A click flies the icon to the
 * sketchbook button while it shrinks away.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PrimeTween;

namespace UI
{
    public class UnlockedPattern : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        [SerializeField] private Image patternIcon;

        private GarmentComponent _garmentComponent;
        private bool _canInteract;
        private Transform _sketchbookButton;

        public void Init(GarmentComponent garmentComponent, Transform sketchbookButton)
        {
            _garmentComponent = garmentComponent;
            _sketchbookButton = sketchbookButton;
            patternIcon.sprite = garmentComponent.icon;

            transform.localScale = Vector3.zero;
        }

        public void SetInteractable(bool canInteract)
        {
            _canInteract = canInteract;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!_canInteract)
            {
                return;
            }
            
            // Stopping running tweens on this transform keeps punches from stacking; the punch
            // goes 8 degrees one way or the other at random.
            Tween.StopAll(transform);
            Tween.PunchLocalRotation(transform, new Vector3(0f, 0f, Random.value > 0.5f ? 8f : -8f), 0.35f, 10);
            
            GameManager.Instance.hoverLabel.ShowLabel(gameObject, _garmentComponent.PrettyName);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            GameManager.Instance.hoverLabel.HideLabel();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Tween.Position((RectTransform)transform, _sketchbookButton.position, 0.3f, Ease.OutCubic);
            // The shrink lasts 0.3 seconds like the move, and the object is destroyed only once
            // the shrink completes.
            Tween.Scale(transform, Vector3.zero, 0.3f).OnComplete(gameObject, target => target.SmartDestroy());
        }
    }
}
