/*
 * Floating text that, once `Show` is called, moves by `moveDistance` along world up and fades by
 * the two curves. It then destroys its own GameObject, so each instance is used once. The default
 * -100 moves it down.
 */
using System.Collections;
using Framework;
using TMPro;
using UnityEngine;

public class GoldDecreasePopup : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI hoverText;

    [SerializeField]
    private float moveDistance = -100f;

    [SerializeField]
    private AnimationCurve moveCurve;

    [SerializeField]
    private AnimationCurve opacityCurve;
    
    public void Show(string text, Color colour)
    {
        hoverText.text = text;
        hoverText.color = colour;
        hoverText.gameObject.SetActive(true);

        StartCoroutine(MoveRoutine());
    }

    private IEnumerator MoveRoutine()
    {
        var startPos = transform.position;
        var endPos = transform.position + Vector3.up * moveDistance;

        var t = 0f;
        
        while (t < 1f)
        {
            transform.position = Vector3.Lerp(startPos, endPos, moveCurve.Evaluate(t));
            hoverText.color = hoverText.color.WithAlpha(opacityCurve.Evaluate(t));

            // Doubling deltaTime makes the run last about half a second. The curves are never
            // sampled at exactly 1, so the last frame may stop short of the end values.
            t += Time.deltaTime * 2;
            yield return null;
        }

        Destroy(gameObject);
    }
}
