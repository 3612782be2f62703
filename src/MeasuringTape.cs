/*
 * Draws numbered labels along a stretchable tape and plays tape sounds as its length changes. Each
 * LateUpdate turns the tape image's local width into a length in units and compares it with the
 * length at the last sound to pick the unfurl or click sound. It then creates or relabels one
 * cloned text per whole unit covered. An end piece counts down from its start offset and also
 * resizes a mask over the start piece, while other tapes count up. Presses on the tape are passed
 * on to the person measurer.
 */
using System.Collections.Generic;
using Framework;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MeasuringTape : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    private TextMeshProUGUI numberPrototype;

    [SerializeField] private float textVerticalOffset = 0.1f;

    [SerializeField]
    private bool isEndPiece;

    [SerializeField]
    private PersonMeasurer personMeasurer;

    [SerializeField]
    private Image endMask;

    [SerializeField]
    private RectTransform startPiece;

    public Image tapeImage;
    public float startOffset;
    public bool showStartNumber;

    public float value;
    float lastClickValue;

    private List<TextMeshProUGUI> _numbers = new();

    /// <summary>
    /// Converts local width to tape units. Length is width times multiplier / 100, so a multiplier
    /// of 200 makes a width of 50 read as 100 units.
    /// </summary>
    public float UnitLength => tapeImage.pixelsPerUnitMultiplier / 100f;

    public RectTransform rectTransform => transform as RectTransform;
    public RectTransform StartPiece => startPiece;

    void Start()
    {
        // The template stays hidden. Clones copy its disabled state and are switched on only by
        // the visibility loops below.
        numberPrototype.enabled = false;
    }

    void LateUpdate()
    {
        var length = tapeImage.rectTransform.GetLocalWidth() * UnitLength;
        // The larger unfurl threshold is tested first, so a big jump plays one unfurl instead of a
        // click. Either sound resets the reference length, so a click plays each time the tape
        // grows or shrinks past the click step.
        if (Mathf.Abs(lastClickValue - length) >
            SingletonBehaviour<SoundController>.Instance.tapeMeasureUnfurlThreshhold)
        {
            SingletonBehaviour<SoundController>.Instance.tapeMeasureUnfurl.Play();
            lastClickValue = length;
        }
        else if (Mathf.Abs(lastClickValue - length) >
            SingletonBehaviour<SoundController>.Instance.tapeMeasureclickThreshhold)
        {
            SingletonBehaviour<SoundController>.Instance.tapeMeasureclick.Play();
            lastClickValue = length;
        }

        if (isEndPiece)
        {
            // Counts down. With startOffset 2.3 and length 3, start is 3 and f runs 3, 2, 1, 0,
            // filling slots 0 to 3 at x = slot / UnitLength. The visibility rule then shows only
            // slots 0 to 2.
            var start = Mathf.CeilToInt(startOffset);
            for (var f = start; f > startOffset - length; f--)
            {
                // Labels are created once per slot and never destroyed. A reused slot only gets
                // new text and keeps the position it was created at.
                if (_numbers.Count <= start - f)
                {
                    var ins = Instantiate(numberPrototype, transform);
                    ins.transform.localPosition = new Vector3(1 / UnitLength * (start - f), textVerticalOffset, 0);
                    ins.text = string.Format("{0}", f);
                    _numbers.Add(ins);
                }
                else
                    _numbers[Mathf.Abs(start - f)].text = string.Format("{0}", f);
            }

            for (var i = 0; i < _numbers.Count; i++)
            {
                // Slot 0 is treated as the start mark and hidden unless
                // showStartNumber is set.
                _numbers[i].enabled = i < length && (i != 0 || showStartNumber);
            }

            var pos = rectTransform.position;
            startPiece.GetWorldSpaceRectCorners(out var corner1, out var _);
            endMask.rectTransform.position = pos.WithX(corner1.x);
            // The mask starts at the start piece's corner and spans both widths, so it covers the
            // start piece and the tape together.
            endMask.rectTransform.SetLocalWidth(rectTransform.GetLocalWidth() + startPiece.GetLocalWidth());
            // Reassigns the tape position captured before the mask moved, so the tape's world
            // position is unchanged.
            rectTransform.position = pos;
            return;
            
        }
        
        
        // Counts up. With startOffset 2.3 and length 3, f runs 3, 4, 5 at x = (f - 2.3) /
        // UnitLength, i.e. 0.7, 1.7 and 2.7 units in.
        for (var f = Mathf.CeilToInt(startOffset); f < startOffset + length; f++)
        {
            // Creation and reuse both use the slot index f - ceil(startOffset).
            if (_numbers.Count <= f - Mathf.CeilToInt(startOffset))
            {
                var ins = Instantiate(numberPrototype, transform);
                ins.transform.localPosition = new Vector3(1 / UnitLength * (f - startOffset), textVerticalOffset, 0);
                ins.text = string.Format("{0}", f);
                _numbers.Add(ins);
            }
            else
                _numbers[f - Mathf.CeilToInt(startOffset)].text = string.Format("{0}", f);
        }

        for (var i = 0; i < _numbers.Count; i++)
        {
            // The i - 1 < length rule admits one slot more than the end-piece rule does.
            _numbers[i].enabled = i - 1 < length && (i != 0 || showStartNumber);
        }
    }

    public void SetOffsetFromTotal(float total)
    {
        // The value is only stored; labels pick it up on the next LateUpdate.
        startOffset = total;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Forwarded so that pressing the tape acts like pressing the measurer.
        personMeasurer.OnPointerDown(eventData);
    }
}
