/*
 * Animates one notification entry. It slides in from the left by its own width plus a margin,
 * waits for the given duration, then fades out. It then shrinks its height to zero while
 * rebuilding the parent layout so entries below close the gap, and destroys itself. Initialize
 * sets the text and starts the routine.
 */
using System.Collections;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour
{
	[SerializeField] private float inDuration = 0.25f;
	[SerializeField] private float fadeDuration = 0.25f;
	[SerializeField] private float shrinkDuration = 0.1f;
	[SerializeField] private TextMeshProUGUI notificationText;
	[SerializeField] private RectTransform contentBox;
	[SerializeField] private CanvasGroup canvasGroup;
	private RectTransform _rectTransform;

	public void Initialize(string text, float duration = 3.0f)
	{
		notificationText.text = text;
		canvasGroup.alpha = 1;
		// Starts off to the left by the box width plus 30, e.g. a 200 wide box starts at x = -230.
		contentBox.anchoredPosition = contentBox.anchoredPosition.WithX(-contentBox.GetLocalWidth() - 30);
		gameObject.SetActive(true);
		_rectTransform = GetComponent<RectTransform>();
		StartCoroutine(ShowRoutine(duration));
	}

	private IEnumerator ShowRoutine(float duration)
	{
		var t = 0.0f;
		while (t < inDuration)
		{
			t += Time.deltaTime;
			// Max avoids dividing by zero when inDuration is 0, and Clamp01 makes the last frame
			// land exactly on 0 after any OutBack overshoot.
			var offset = Easing.Ease(-contentBox.GetLocalWidth() - 30, 0, Mathf.Clamp01(t / Mathf.Max(inDuration, 0.001f)), EasingType.OutBack);
			contentBox.anchoredPosition = contentBox.anchoredPosition.WithX(offset);
			yield return null;
		}

		yield return new WaitForSeconds(duration);

		t = 0.0f;

		while (t < fadeDuration)
		{
			t += Time.deltaTime;
			var p = Mathf.Lerp(1, 0, t / fadeDuration);
			canvasGroup.alpha = p;
			yield return null;
		}

		t = 0.0f;

		while (t < shrinkDuration)
		{
			t += Time.deltaTime;
			// Height eases from a fixed 60 down to 0, whatever the entry's current height is.
			var p = Easing.Ease(60, 0, t / shrinkDuration, EasingType.InOutSine);
			_rectTransform.SetLocalHeight(p);
			// Rebuilding the parent layout each frame lets sibling notifications slide up as this
			// one shrinks.
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)transform.parent);
			yield return null;
		}

		gameObject.SmartDestroy();
	}
}
