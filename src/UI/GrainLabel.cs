/*
 * Sets a TextMeshPro label's text. When the object is inactive in the hierarchy, the text and
 * cache are set at once. Otherwise a new value starts an unscaled-time PrimeTween sequence that
 * swaps the text, then tweens the label's alpha to 1 over 0.1 seconds.
 */
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;

namespace UI
{
    public class GrainLabel : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI label;

        private string _text;

        public void SetText(string newText)
        {
            if (!gameObject.activeInHierarchy)
            {
                label.text = newText;
                _text = newText;
                return;
            }

            if (newText != _text)
            {
                var seq = Sequence.Create(useUnscaledTime: true);
                
                seq.ChainCallback(() =>
                {
                    label.text = newText;
                    _text = newText;
                });
                seq.Chain(Tween.Alpha(label, 1f, 0.1f));
            }
        }
    }
}
