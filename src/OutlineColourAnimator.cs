/*
 * Cycles the first wide-outline entry's colour and width along a gradient and a curve, once per
 * real-time second.
 */
using Linework.WideOutline;
using UnityEngine;

public class OutlineColourAnimator : MonoBehaviour
{
	[SerializeField] private WideOutlineSettings outlineSettings;
	[SerializeField] private Gradient colourGradient;
	[SerializeField] private AnimationCurve widthCurve;

	// Update is called once per frame
	void Update()
	{
		// Unscaled time keeps the loop running when the time scale is zero or reduced.
		var t = Mathf.Repeat(Time.unscaledTime, 1.0f);
		outlineSettings.Outlines[0].color = colourGradient.Evaluate(t);
		outlineSettings.Outlines[0].width = widthCurve.Evaluate(t);
	}
}
