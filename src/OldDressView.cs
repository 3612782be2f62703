/*
 * Switches a dress view between sketch and render modes. Render mode hides the sketch image and
 * moves this object to the front of its siblings; sketch mode restores the original order. Each
 * frame Update eases the render image's scale toward 1 or 2 and its alpha toward 0 or 1.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class OldDressView : MonoBehaviour
{

	[SerializeField] private RawImage renderImage;
	[SerializeField] private RawImage sketchImage;
	public Material sketchMaterial;
	private int siblingIndex;

	private bool sketchMode;
	// Start is called before the first frame update
	void Start()
	{
		sketchMode = true;
		// Captured once so sketch mode can return the view to its original order.
		siblingIndex = transform.GetSiblingIndex();
	}

	public void ShowSketchMode()
	{
		sketchMode = true;
		sketchImage.enabled = true;
		transform.SetSiblingIndex(siblingIndex);
	}

	public void ShowRenderMode()
	{
		sketchImage.enabled = false;
		sketchMode = false;
		transform.SetAsLastSibling();
		// Jumps alpha to 0.75 so the fade-in starts partway; Update carries it on to 1.
		renderImage.color = Color.white.WithAlpha(0.75f);
	}

	public void ToggleRenderMode()
	{
		if (sketchMode)
		{
			ShowRenderMode();
		}
		else
		{
			ShowSketchMode();
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Lerping by a frame-scaled factor gives an eased approach rather than a fixed-length
		// animation.
		renderImage.transform.localScale = Vector3.Lerp(
			renderImage.transform.localScale,
			Vector3.one * (sketchMode ? 1.0f : 2.0f),
			Time.deltaTime * 5.0f);
		renderImage.color = Color.Lerp(
			renderImage.color,
			Color.white.WithAlpha(sketchMode ? 0.0f : 1.0f),
			Time.deltaTime * 3.0f);
	}
}
