/*
 * Shows Yarn dialogue on screen: the speaker's name and portrait, each line revealed letter by
 * letter with typing sounds, and options as clickable buttons. SetCharacter must run before the
 * portrait methods, because they read the stored character; SetCharacter also passes that
 * character on to YarnBridge. ShowCharacterEntrance fades the portrait in with door and bell
 * sounds and then opens the text box. The line and option routines both watch the front desk's
 * skip flag and Yarn's hurry and next-content requests. The completion and Hide paths clear the
 * text, choice buttons and holder.
 */
using Febucci.UI.Core.Core.Parsing;
using Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Yarn;
using Yarn.Unity;
using Yarn.Unity.Addons.TextAnimatorIntegration;
using static QuestDefinition;

public class DialoguePresenter : DialoguePresenterBase
{
    [Header("UI References")]
    [SerializeField] private TextMeshProUGUI dialogueText;
    [SerializeField] private TextMeshProUGUI nameText;
    [SerializeField] private Image characterSprite;
    [SerializeField] private GameObject dialogueHolder;

    [Header("Choices")]
    [SerializeField] private Transform choiceContainer;
    [SerializeField] private Button choiceButtonPrefab;

    [Header("Settings")]
    [SerializeField] private float characterDelay = 0.02f;
    [SerializeField] private float punctuationDelay = 0.1f;

    private CharacterDefinition currentCharacter;
    /// <summary>
    /// Buttons for the current options; ClearChoices destroys them and empties the list.
    /// </summary>
    private List<Button> activeChoiceButtons = new List<Button>();
    /// <summary>
    /// Set by a button's click listener; RunOptionsAsync polls it until it is no longer null.
    /// </summary>
    private DialogueOption selectedOption;

    public TextAnimatorYarnTypewriter typewriter;

    /// <summary>
    /// Stores the character, shows its name and neutral sprite at full opacity, then switches to
    /// the happy sprite for Succeeded or Excelled and the sad sprite for Failed; any other outcome,
    /// or none, keeps the neutral sprite. A null character leaves the name and sprite unchanged but
    /// still clears the stored character.
    /// </summary>
    public void SetCharacter(CharacterDefinition character, QuestOutcome? outcome = null)
    {
        this.currentCharacter = character;

        if (character != null)
        {
            nameText.text = character.PrettyName;
            // Undoes the transparency left by Hide or by the start of the entrance fade.
            characterSprite.color = characterSprite.color.WithAlpha(1);
            characterSprite.sprite = character.sprite;

            if (outcome != null && (outcome == QuestOutcome.Succeeded || outcome == QuestOutcome.Excelled))
            {
                SetPortraitHappy();
            }
            else if (outcome != null && outcome == QuestOutcome.Failed)
            {
                SetPortraitSad();
            }
        }

        if (YarnBridge.Instance != null)
        {
            YarnBridge.Instance.CurrentCharacter = character;
        }
    }

    /// <summary>
    /// Requires a non-null current character; if the happy sprite is missing, the current portrait
    /// stays.
    /// </summary>
    public void SetPortraitHappy()
    {
        if (currentCharacter.happySprite != null)
        {
            this.characterSprite.sprite = currentCharacter.happySprite;
        }
    }

    /// <summary>
    /// The index must be non-negative; an index past the end only logs a message and leaves the
    /// portrait unchanged.
    /// </summary>
    public void SetPortraitSpecial(int index)
    {

        if (index < currentCharacter.specialPortraits.Count())
        {
            print("Set special portrait" + index);
            this.characterSprite.sprite = currentCharacter.specialPortraits[index];
        }
        else
        {
            Debug.Log($"{currentCharacter.name} does not have special portrait {index}");
        }
    }

    public void SetPortraitSad()
    {
        print("set portrait sad, has sprite " + (currentCharacter.sadSprite != null));
        if (currentCharacter.sadSprite != null)
        {
            this.characterSprite.sprite = currentCharacter.sadSprite;
        }
    }

    public void SetPortraitNeutral()
    {
        if (currentCharacter.sprite != null)
        {
            this.characterSprite.sprite = currentCharacter.sprite;
        }
    }

    public void ShowCharacterEntrance(Action onComplete = null)
    {
        StartCoroutine(CharacterEntranceRoutine(onComplete));
    }

    private IEnumerator CharacterEntranceRoutine(Action onComplete)
    {
        // Starts fully transparent so the fade always runs from zero, even when the portrait was
        // already visible.
        characterSprite.color = characterSprite.color.WithAlpha(0);

        SoundController.Instance.doorSound.Play();

        yield return new WaitForSeconds(0.5f);

        float progress = 0;

        while (progress < 1)
        {
            // Opacity rises by twice the frame time, so the fade lasts about 0.5 s; with the two
            // waits, the entrance takes roughly 1.5 s before onComplete runs.
            progress = Mathf.MoveTowards(progress, 1, Time.deltaTime * 2.0f);
            characterSprite.color = characterSprite.color.WithAlpha(progress);
            yield return null;
        }

        SoundController.Instance.dialogueBellSound.Play();

        yield return new WaitForSeconds(0.5f);

        dialogueHolder.SetActive(true);


        onComplete?.Invoke();
    }

    public override async YarnTask RunLineAsync(LocalizedLine line, LineCancellationToken token)
    {
        if (!gameObject.activeInHierarchy) return;

        // Hiding every character before the new text is assigned stops it showing in full for a
        // frame before the reveal.
        dialogueText.maxVisibleCharacters = 0;

        // Frame at entry, checked later so that input from before this line cannot end it at once.
        int frame = Time.frameCount;

        dialogueText.ForceMeshUpdate();

        dialogueText.text = line.TextWithoutCharacterName.Text;

        
        dialogueText.maxVisibleCharacters = 0;
        // Regenerates the mesh so textInfo describes the new text before its counts are read.
        dialogueText.ForceMeshUpdate();

        // Rebuilds the holder's layout now, so the box is sized for the new text during the
        // reveal.
        LayoutRebuilder.ForceRebuildLayoutImmediate(dialogueHolder.transform as RectTransform);


        // '.' and ',' count as silent here, and only they reach the pause branch below; '!' and
        // '?' play a typing sound and get the normal delay.
        char[] whitespace = new[] { ' ', '.', ',' };
        char[] punctuation = new[] { '.', ',', '!', '?' };
        int totalCharacters = 0;
        foreach (var info in dialogueText.textInfo.lineInfo)
        {
            totalCharacters += info.characterCount;
        }

        for (int currentCharacter = 0; currentCharacter < totalCharacters; currentCharacter++)
        {

            // A hurry-up or the skip flag stops the reveal; the remaining characters are shown at
            // once after the loop.
            if (token.IsHurryUpRequested || FrontDesk.Instance.SkipDialouge) break;

            dialogueText.maxVisibleCharacters++;

            // Guards against the summed line counts exceeding the length of the characterInfo
            // array.
            if (currentCharacter < dialogueText.textInfo.characterInfo.Length)
            {

                char c = dialogueText.textInfo.characterInfo[currentCharacter].character;


                if (!whitespace.Contains(c))
                {
                    SoundController.Instance.typeWriterSound.Play();
                }
                else
                {
                    if (token.IsHurryUpRequested == false && punctuation.Contains(c))
                    {
                        if (!FrontDesk.Instance.SkipDialouge)
                        {
                            // These delays use a default token, so a hurry-up during a pause takes
                            // effect only at the next loop check.
                            await YarnTask.Delay((int)(punctuationDelay * 1000), cancellationToken: default);
                        }

                        // Skips the per-character delay; with the defaults, a comma waits 0.1 s
                        // rather than 0.12 s.
                        continue;
                    }
                }
            }

            if (!FrontDesk.Instance.SkipDialouge)
            {
                await YarnTask.Delay((int)(characterDelay * 1000), cancellationToken: default);
            }
        }

        dialogueText.maxVisibleCharacters = totalCharacters;

        // Waits for the mouse to be released so the click that hurried the reveal does not also
        // count as the advance below; when skipping, the line ends after one yield.
        if (FrontDesk.Instance.SkipDialouge == false)
        {
            while (InputReader.LeftMouse)
            {
                await YarnTask.Yield();
            }
        }
        else
        {
            await YarnTask.Yield();
            return;
        }


        // Makes sure at least two frames have passed since the line began before watching for the
        // advance input.
        while (Time.frameCount <= frame + 1)
        {
            await YarnTask.Yield();
        }


        // Keeps waiting while the mouse is up or no hurry-up has been requested, so the line ends
        // only when both hold at the same check.
        while (InputReader.LeftMouse == false || token.IsHurryUpRequested == false)
        {
            await YarnTask.Yield();
        }
    }

    public override async YarnTask<DialogueOption> RunOptionsAsync(DialogueOption[] options,
        LineCancellationToken token)
    {
        // When inactive, returns null and no option is chosen.
        if (!gameObject.activeInHierarchy) return null;

        // Cleared so that a choice from an earlier option set cannot end this wait.
        selectedOption = null;

        ClearChoices();

        choiceContainer.gameObject.SetActive(true);

        for (int i = 0; i < options.Length; i++)
        {
            var option = options[i];
            var button = Instantiate(choiceButtonPrefab, choiceContainer);
            button.gameObject.SetActive(true);

            var text = button.GetComponentInChildren<TextMeshProUGUI>();
            if (text != null)
            {
                text.text = option.Line.TextWithoutCharacterName.Text;
            }

            var capturedOption = option;
            button.onClick.AddListener(() => { selectedOption = capturedOption; });

            // An unavailable option still gets a visible button, but it cannot be clicked.
            if (!option.IsAvailable)
            {
                button.interactable = false;
            }

            activeChoiceButtons.Add(button);

            // Each 0.2 s pop-in is awaited before the next button is made, so three options take
            // about 0.6 s to appear.
            await PrimeTween.Tween.Scale(button.transform, startValue: 0, endValue: 1, duration: 0.2f,
                ease: PrimeTween.Ease.OutBack, cycles: 1);
        }

        // Ends on a click or when Yarn requests the next content; in the second case null is
        // returned.
        while (selectedOption == null && !token.IsNextContentRequested)
        {
            await YarnTask.Yield();
        }

        dialogueText.maxVisibleCharacters = 0;

        ClearChoices();

        

        return selectedOption;
    }

    public override YarnTask OnDialogueStartedAsync()
    {
        dialogueHolder.SetActive(true);
        return YarnTask.CompletedTask;
    }

    /// <summary>
    /// Clears the text, hides the box and removes the buttons, but unlike Hide it leaves the
    /// portrait as it is.
    /// </summary>
    public override YarnTask OnDialogueCompleteAsync()
    {
        dialogueText.text = "";
        dialogueHolder.SetActive(false);
        ClearChoices();

        return YarnTask.CompletedTask;
    }

    private void ClearChoices()
    {
        // The null check skips buttons that Unity has already destroyed.
        foreach (var button in activeChoiceButtons)
        {
            if (button != null)
            {
                Destroy(button.gameObject);
            }
        }

        activeChoiceButtons.Clear();
        choiceContainer.gameObject.SetActive(false);
    }

    public void Hide()
    {
        dialogueText.text = "";
        dialogueHolder.SetActive(false);
        ClearChoices();
        // Also makes the portrait transparent, so SetCharacter or the entrance fade is needed to
        // show it again.
        characterSprite.color = characterSprite.color.WithAlpha(0);
    }

}
