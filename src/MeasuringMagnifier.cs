/*
 * Shows an enlarged strip of tape numbers around the end piece's current reading. The strip pops
 * in while the tape is on the body and the camera is zoomed, and shrinks away otherwise. Every
 * LateUpdate rewrites the number labels, slides the tape image by the fractional part of the
 * reading, and eases the magnifier toward the end piece's height.
 */
using System.Collections.Generic;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MeasuringMagnifier : MonoBehaviour
{
    [SerializeField] float textVerticalOffset = 0.1f;
    [SerializeField] TextMeshProUGUI numberPrototype;
    [SerializeField] Image tapeImage;
    [SerializeField] MeasuringTape targetEndPiece;
    [SerializeField] MeasurerCameraControl cameraControl;
    [SerializeField] PersonMeasurer personMeasurer;
    private List<TextMeshProUGUI> _numbers = new List<TextMeshProUGUI>();

    /// <summary>
    /// Labels are placed 1 / UnitLength apart along the tape image.
    /// </summary>
    public float UnitLength => tapeImage.pixelsPerUnitMultiplier / 100;
    
    private bool _isVisible;
    
    private void Start()
    {
        numberPrototype.enabled = false;
        transform.localScale = Vector3.zero;
    }

    private void LateUpdate()
    {
        SetValue(targetEndPiece.value);
        
        if (!_isVisible && personMeasurer.IsTapeOnBody && cameraControl.IsEnabled)
        {
            Show();
        }
        else if (_isVisible)
        {
            if (!personMeasurer.IsTapeOnBody || !cameraControl.IsEnabled)
            {
                Hide();
            }
        }

        if (_isVisible)
        {
            // Closes 10 * deltaTime of the vertical gap each frame.
            transform.position = transform.position.WithY(transform.position.y + (targetEndPiece.transform.position.y - transform.position.y) * Time.deltaTime * 10);
        }
    }

    public void Show()
    {
        // Scale is reset to zero first, so the pop always starts from nothing.
        transform.localScale = Vector3.zero;
        Tween.StopAll(transform);
        Tween.Scale(transform, 1.0f, 0.3f, Ease.OutBack);
        _isVisible = true;
    }

    public void Hide(bool immediate = false)
    {
        if (immediate)
        {
            transform.localScale = Vector3.zero;
        }
        else
        {
            Tween.StopAll(transform);
            Tween.Scale(transform, 0.0f, 0.3f, Ease.OutExpo);
        }
        
        _isVisible = false;
    }

    /// <summary>
    /// Labels count down from the rounded-up reading while above reading minus 4. Example: 12.3
    /// gives labels 13, 12, 11, 10 and 9. Labels are created the first time they are needed and
    /// reused afterwards, with only their text changing.
    /// </summary>
    private void SetValue(float measurement)
    {
        int roundedMeasurement = Mathf.CeilToInt(measurement);
        for (int i = roundedMeasurement; i > measurement - 4; i--)
        {
            if (_numbers.Count <= roundedMeasurement - i)
            {
                var number = Instantiate(numberPrototype, tapeImage.transform);
                number.enabled = true;
                number.transform.localPosition = new Vector3((1f / UnitLength) * (roundedMeasurement - i), textVerticalOffset, 0);
                number.text = $"{i}";
                _numbers.Add(number);
            }
            else
            {
                _numbers[Mathf.Abs(roundedMeasurement - i)].text = $"{i}";
            }
        }

        // The offset moves from 68 at a whole reading toward 113 as the fraction grows. Example:
        // 12.3 gives a fraction of 0.7 and an offset of 99.5.
        tapeImage.rectTransform.anchoredPosition = tapeImage.rectTransform.anchoredPosition.WithX(Mathf.Lerp(68f, 113f, roundedMeasurement - measurement));
    }
    
    private void OnDisable()
    {
        // Hides at once so the magnifier starts at zero scale when enabled again.
        Hide(true);
    }
}
