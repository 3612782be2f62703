/*
 * Shows one quest requirement as a sidebar row with a label, a score text and a bar. Setup binds
 * the requirement and its target, and SetScore records a new score and met state and starts the
 * animation. Update then calls UpdateDisplay each frame until the shown score reaches the real
 * one. A flash bar jumps to the new score while the main bar and the counter catch up, with a
 * pitched sound for each whole point. Requirements without a numeric score just show a tick and a
 * full or empty bar.
 */
using System.Linq;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using static LocalizedContent;

public class RequirementProgressDisplay : MonoBehaviour
{
    public TextMeshProUGUI labelText;
    public TextMeshProUGUI scoreText;
    public Image fill;
    public Image outline;
    public Image flash;

    [SerializeField] private Color scoreColour;
    [SerializeField] private Color barColourIncomplete;
    [SerializeField] private Color barColourComplete;
    [SerializeField] private Color outlineColourIncomplete;
    [SerializeField] private Color outlineColourComplete;

    public QuestRequirement requirement;



    private float currentScore;
    private float targetScore;       // e.g. 100
    private float displayScore;     // animated value
    private float delay;

    private string label;

    private bool hasNumericScore;
    private bool animating;
    private bool isMet;

    public void Setup(QuestRequirement req)
    {
        requirement = req;
        hasNumericScore = req.HasNumericScore;

        targetScore = req.GetTargetScore();
        label = req.GetSidebarLabel();

        labelText.text = label;

        fill.fillAmount = 0f;
        flash.fillAmount = 0f;

        UpdateDisplay();
    }

    /// <summary>
    /// Repeat calls with the same score and met state are ignored unless instant is set. The delay
    /// field becomes delay + 1, so the default −5 starts counting at once, while 0 blinks for a
    /// second first.
    /// </summary>
    public void SetScore(float score, float delay = -5f, bool instant = false, bool isMet = false)
    {
        if (score == currentScore && !instant && this.isMet == isMet)
        {
            return;
        }

        currentScore = score;
        this.isMet = isMet;

        if (instant)
        {
            delay = -1;
            displayScore = currentScore;
            UpdateDisplay();
        }
        else
        {
            this.delay = delay + 1;
            animating = true;
            if (Framework.SingletonBehaviour<SidebarPanel>.Instance.IsVisible)
            {
                SoundController.Instance.scoreDisplayIncrement.Play();
            }
            UpdateFlash();
            UpdateDisplay();
        }
    }

    public void Reset()
    {
        currentScore = displayScore = 0f;
        animating = false;
        isMet = false;
    }

    private void Update()
    {
        if (!animating) return;
        UpdateDisplay();
    }

    /// <summary>
    /// The flash bar shows the new score at once, ahead of the animated fill; with no positive
    /// target it is simply full when met and empty otherwise.
    /// </summary>
    private void UpdateFlash()
    {
        if (targetScore > 0)
            flash.fillAmount = Mathf.Clamp01(currentScore / targetScore);
        else
        {
            flash.fillAmount = isMet ? 1 : 0;
        }
    }
    private void UpdateDisplay()
    {
        // Non-numeric requirements show only a tick when met and a full or empty bar, and never
        // animate.
        if (!hasNumericScore)
        {
            scoreText.text = isMet ? "<sprite name=\"tick\">" : "";

            float val = isMet ? 1f : 0f;

            fill.fillAmount = val;
            flash.fillAmount = val;
            animating = false;
            fill.color = isMet?barColourComplete:barColourIncomplete;
            outline.color = isMet?outlineColourComplete:outlineColourIncomplete;
            return;
        }


        delay -= Time.deltaTime;
        float lastDisplayScore = displayScore;
        // Once the delay runs out, the shown score moves 20 points per second toward the real one,
        // so 30 to 45 takes 0.75 s; until then the text and flash blink.
        if (delay < 0)
        {
            displayScore = Mathf.MoveTowards(displayScore, currentScore, Time.deltaTime * 20f);
            scoreText.color = scoreColour;
            flash.color = flash.color.WithAlpha(Mathf.MoveTowards(flash.color.a, 1f, Time.deltaTime * 5f));
        }
        else
        {
            if (displayScore != currentScore)
            {
                scoreText.color = Color.Lerp(scoreColour, Color.white, Mathf.PingPong(Time.time * 3f, 1));
                flash.color = flash.color.WithAlpha(Mathf.PingPong(Time.time * 5f, 1f));
            }
            else
            {
                scoreText.color = scoreColour;
            }
        }

        string aboveText;
        // While counting, the text shows the pending difference: a shown score of 30.4, a real
        // score of 45 and a target of 100 give 30/100 + 14.
        if (displayScore < currentScore)
        {
            aboveText = $"{Mathf.FloorToInt(displayScore)}/{Mathf.RoundToInt(targetScore)} + {Mathf.FloorToInt(currentScore - displayScore)} ";
        }
        else if (displayScore > currentScore)
        {
            aboveText = $"{Mathf.CeilToInt(displayScore)}/{Mathf.RoundToInt(targetScore)} - {Mathf.FloorToInt(displayScore - currentScore)} ";
        }
        else
        {
            aboveText = $"{Mathf.FloorToInt(currentScore)}/{Mathf.RoundToInt(targetScore)}";
        }



        // A sound plays each time the shown score crosses a whole number while the sidebar is
        // visible. It is pitched by progress toward the target and is silent past the target; with
        // a zero target it plays unpitched.
        if (Mathf.FloorToInt(displayScore) != Mathf.FloorToInt(lastDisplayScore) && Framework.SingletonBehaviour<SidebarPanel>.Instance.IsVisible)
        {

            if (targetScore != 0f)
            {
                if (displayScore <= targetScore)
                {
                    var t = Mathf.Clamp01(displayScore / targetScore);

                    var instance = SoundController.Instance.scoreDisplayIncrement.Play();
                    if (instance)
                    {
                        instance.PitchMultiplier = Mathf.Lerp(SoundController.Instance.scoreIncrementPitchRange.Min, SoundController.Instance.scoreIncrementPitchRange.Max, t);
                    }
                }
            }
            else
            {
                SoundController.Instance.scoreDisplayIncrement.Play();
            }
        }

        if (isMet)
        {
            aboveText += " <sprite name=\"tick\">";
        }

        scoreText.text = aboveText;


        fill.color = isMet ? barColourComplete : barColourIncomplete;
        outline.color = isMet ? outlineColourComplete : outlineColourIncomplete;

        // Without a positive target, the fill amount is left as it was.
        if (targetScore > 0f)
            fill.fillAmount = Mathf.Clamp01(displayScore / targetScore);


        // MoveTowards lands exactly on the target, so this equality check ends the animation.
        if (displayScore == currentScore)
            animating = false;
    }
}
