/*
 * A gold counter. `SetGold` stores the target, then either writes it at once or eases the shown
 * number toward it over about one second. The text is tinted while the number rises or falls.
 * `_displayedGold` tracks what is shown, so a new call mid-animation starts from the current shown
 * number. `ShowNumberPopup` spawns a clone of a floating text template.
 */
using System.Collections;
using Framework;
using TMPro;
using UnityEngine;

public class GoldDisplay : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI goldText;

    [SerializeField]
    private TextMeshProUGUI changeText;

    [SerializeField]
    private Color defaultColour;

    [SerializeField]
    private Color increaseColour;

    [SerializeField]
    private Color decreaseColour;

    [SerializeField]
    private GoldDecreasePopup hoverText;
    
    private int _gold;
    private int _displayedGold;

    public void SetGold(int gold, bool immediate = false)
    {
        _gold = gold;

        // Stops any running count, so only one animation drives the text.
        StopAllCoroutines();

        if (immediate)
        {
            _displayedGold = _gold;
            goldText.text = $"<sprite=0>{_displayedGold}";
        }
        else
        {
            StartCoroutine(GoldChangeRoutine());
        }
    }

    private IEnumerator GoldChangeRoutine()
    {
        var startGold = _displayedGold;

        var t = 0f;

        if (_gold > _displayedGold)
        {
            goldText.color = increaseColour;
        }
        else if (_gold < _displayedGold)
        {
            goldText.color = decreaseColour;
        }

        // Runs until `t` passes 1, about one second. Shown values are rounded up, so counting down
        // from 100 to 50 never shows below the true eased value.
        while (t <= 1)
        {
            t += Time.deltaTime;
            _displayedGold = Mathf.CeilToInt(Easing.Ease(startGold, _gold, t, EasingType.InQuint));
            goldText.text = $"<sprite=0>{_displayedGold}";
            yield return null;
        }

        goldText.color = defaultColour;
    }

    public void ShowNumberPopup(string text)
    {
        // Clones the template under the same parent, keeping its world position. The template
        // itself is never shown or destroyed.
        var t = Instantiate(hoverText, hoverText.transform.parent, true);
        // Every popup uses the decrease colour, whatever the text.
        t.Show(text, decreaseColour);
    }
}
