/*
 * Keeps a marker on a target transform at the canvas depth, pulsing its scale and spinning it;
 * once the target is destroyed it asks the parent ShopNewItemPips to detach it.
 */
using Framework;
using UnityEngine;

public class NewItemPip : MonoBehaviour
{
	[SerializeField] private float pulseSpeed;
	[SerializeField] private float rotateSpeed;
	private Transform _target;

	private Vector2 _offset;
	private Canvas _canvas;
	private float _pulseTicker;
	private float _rotateTicker;

	private void Start()
	{
		_canvas = GetComponentInParent<Canvas>();
	}

	public void SetTarget(Transform target)
	{
		_target = target;
		// Random phase between 0 and 5 so several pips do not pulse and spin in step.
		_pulseTicker = _rotateTicker = Random.value * 5;
	}

	public void SetTarget(Transform target, Vector2 offset)
	{
		_target = target;
		_offset = offset;
		_pulseTicker = _rotateTicker = Random.value * 5;
	}

	private void Update()
	{
		// Still target so update position of sprite
		if (_target)
		{
			// Takes the target's world x and y but the canvas z, so the pip stays on the canvas
			// plane.
			var pos = _target.position.WithZ(_canvas.transform.position.z);
			transform.position = pos + (Vector3)_offset;

			_pulseTicker += Time.deltaTime * pulseSpeed;
			_rotateTicker += Time.deltaTime * rotateSpeed;

			// Scale swings between 0.6 and 1.0 around 0.8.
			transform.localScale = (Mathf.Sin(_pulseTicker) * 0.2f + 0.8f) * Vector3.one;
			// The ticker is used directly as degrees, so rotateSpeed is in degrees per second.
			transform.localRotation = Quaternion.Euler(0, 0, _rotateTicker);
		}
		else
		{
			GetComponentInParent<ShopNewItemPips>().DetachPip(this);
		}

	}
}
