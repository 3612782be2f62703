/*
 * Shows a page-turn button only while the mouse is over its half of the screen, scaling it in or
 * out with a tween. During the intro it is hidden at once. While the pencil is dragging or the
 * garment component selection UI is open, it scales away.
 */
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class PageTurnButton : MonoBehaviour
{
	[SerializeField] private Image hitbox;
	[SerializeField] private Image sprite;
	[SerializeField] private bool isRightPage;

	private bool _isVisible = true;

	private void Update()
	{
		if (GameManager.Instance.isInIntro)
		{
			hitbox.enabled = false;
			sprite.gameObject.SetActive(false);
			_isVisible = false;
			return;
		}

		// A right-page button shows when the cursor is right of centre, a left-page one when it is
		// left of centre.
		if (Input.mousePosition.x > Screen.width * 0.5f)
		{
			Show(isRightPage);
		}
		else
		{
			Show(!isRightPage);
		}
	}

	private void Show(bool show)
	{
		if (GameManager.Instance.Sketchbook.pencil.IsDragging || GameManager.Instance.isInIntro || Sketchbook.Instance.garmentComponentSelectionUI.gameObject.activeInHierarchy)
		{
			show = false;
		}

		// Only a change of state starts tweens, so calling Show every frame does not restart them.
		if (_isVisible == show) return;

		if (show)
		{

			hitbox.enabled = true;
			sprite.gameObject.SetActive(true);

			Tween.StopAll(transform);
			Tween.Scale(transform, Vector3.one, 0.5f, Ease.OutExpo);
		}
		else
		{
			Tween.StopAll(transform);
			// Hitbox and sprite turn off only after the shrink finishes, so the button stays
			// visible while scaling down.
			Tween.Scale(transform, Vector3.zero, 0.5f, Ease.OutExpo).OnComplete(() =>
			{
				hitbox.enabled = false;
				sprite.gameObject.SetActive(false);
			});
		}

		_isVisible = show;
	}
}
