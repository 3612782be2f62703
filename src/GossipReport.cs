/*
 * Shows a folded newspaper with the day's gossip and types its columns out. GossipReportRoutine
 * first runs the Yarn dialogue for Definition through a separate presenter, then fades in and
 * unfolds the paper, and then hands off to RevealRoutine. RevealRoutine treats the chain of
 * columnText components as one text. It keeps a single character index in _revealed and applies it
 * to every column through maxVisibleCharacters. NextPage and PreviousPage change which page group
 * is active, and RevealRoutine polls that state to pause and to notice that the second page is
 * open. Close sets _canContinue, which ends every wait loop, including the one that keeps
 * GossipReportRoutine from returning.
 */
using System.Collections;
using System.Linq;
using System.Text;
using Framework;
using PrimeTween;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Yarn.Unity;

public class GossipReport : MonoBehaviour
{
    // The day's gossip shown in the report; without one the dialogue step is skipped.
    public GossipReportDefinition Definition { get; set; }

    [Header("Typewriter")]
    [SerializeField] private float characterDelay = 0.008f;
    /// <summary>
    /// Extra seconds taken from the typing budget after '.', ',', '!' or '?', which pushes the
    /// budget negative so the next characters wait.
    /// </summary>
    [SerializeField] private float punctuationDelay = 0.05f;
    /// <summary>
    /// Colour of the paragraphs not yet finished, written into rich-text colour tags by
    /// RecolorParagraphs.
    /// </summary>
    [SerializeField] private Color currentParagraphColor = new Color(0.2588f, 0.2588f, 0.2588f);
    [SerializeField] private Color readParagraphColor = new Color(0.55f, 0.55f, 0.55f);
    [SerializeField] private Image background;
    [SerializeField] private RectTransform newspaper;
    /// <summary>
    /// Chain of columns across both pages; index 0 holds the source text that is split into
    /// paragraphs, and NextPage addresses indices 3 to 5.
    /// </summary>
    [SerializeField] private TextMeshProUGUI[] columnText;
    /// <summary>
    /// Element 0 is the first page and element 1 the second; whether element 1 is active tells
    /// RevealRoutine the second page has been opened.
    /// </summary>
    [SerializeField] private CanvasGroup[] columnCanvasGroups;
    [SerializeField] private Image largeAd;
    [SerializeField] private Image smallAd;
    [SerializeField] private Button nextPageButton;
    [SerializeField] private Button prevPageButton;
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private Button continueButton;
    [Header("Dialogue")]
    [SerializeField] private DialogueRunner dialogueRunner;
    [SerializeField] private DialoguePresenter dialoguePresenter;
    [SerializeField] private GossipReportPresenter gossipReportPresenter;

    #region Book

    /// <summary>
    /// Set only by Close; every wait loop in both routines exits once it is true.
    /// </summary>
    private bool _canContinue;
    private bool _waitingForInput;
    /// <summary>
    /// Number of characters shown, counted over the whole text rather than per column, so it
    /// indexes straight into textInfo.
    /// </summary>
    private int _revealed;

    /// <summary>
    /// Coroutine that returns only after Close; it resets the reveal state first so a repeat run
    /// starts from an empty page.
    /// </summary>
    public IEnumerator GossipReportRoutine()
    {
        _waitingForInput = false;
        _revealed = 0;
        // Hides every character before the object is shown so no text flashes during the fade.
        SetVisibleCharacters(0);

        // Fills the folded page with the gossip before anything shows.
        if (Definition != null)
        {
            dialoguePresenter.gameObject.SetActive(false);
            gossipReportPresenter.gameObject.SetActive(true);
            // Clears any completion listeners on the shared runner so that finishing the gossip
            // dialogue triggers none of them.
            dialogueRunner.onDialogueComplete.RemoveAllListeners();
            // The dialogue node is looked up by the name of the definition object.
            dialogueRunner.StartDialogue(Definition.name);
            // Polls each frame because the runner is only checked for still running, not awaited.
            while (dialogueRunner.IsDialogueRunning)
            {
                yield return null;
            }

            gossipReportPresenter.gameObject.SetActive(false);
            dialoguePresenter.gameObject.SetActive(true);
        }

        // Fade in, then unfold the paper.
        canvasGroup.alpha = 0.0f;
        // The 0.3 s fade matches the wait below, so the paper only unfolds once the panel is fully
        // visible.
        Tween.Alpha(canvasGroup, 1.0f, 0.3f);

        gameObject.SetActive(true);
        continueButton.gameObject.SetActive(false);

        // Keeps the paper hidden during the fade; it appears and starts unfolding after the 0.3 s
        // wait.
        background.gameObject.SetActive(false);
        newspaper.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        background.gameObject.SetActive(true);
        newspaper.gameObject.SetActive(true);
        SingletonBehaviour<SoundController>.Instance.newspaperSound.Play().SetDelay(0.1f);
        // Grows the paper from quarter size to full over 1 s while the next line spins it from
        // -180 to -356 degrees about z in 0.75 s, so it settles at a 4 degree tilt.
        Tween.Scale(newspaper, Vector3.one * 0.25f, Vector3.one, 1.0f, Ease.OutQuad);
        Tween.LocalEulerAngles(newspaper, Vector3.forward * -180.0f, Vector3.forward * -356.0f, 0.75f, Ease.OutQuad);

        // Cleared here, after the dialogue, so a Close that arrived earlier does not end the wait
        // at the bottom.
        _canContinue = false;

        // Always starts on the first page with both page buttons hidden; RevealRoutine shows them
        // when they apply.
        columnCanvasGroups[0].gameObject.SetActive(true);
        columnCanvasGroups[1].gameObject.SetActive(false);
        nextPageButton.gameObject.SetActive(false);
        prevPageButton.gameObject.SetActive(false);

        // Lets the 1 s unfold finish before typing starts.
        yield return new WaitForSeconds(1.0f);

        yield return RevealRoutine();

        // Holds the caller here after typing ends until Close is called.
        while (_canContinue == false)
        {
            yield return null;
        }
    }

    // Types the columns out line by line, pausing briefly after punctuation and waiting for a click
    // after each paragraph. Offers the next page when the text overflows the first one.
    private IEnumerator RevealRoutine()
    {
        char[] punctuation = { '.', ',', '!', '?' };

        // Paragraphs are newline-separated.
        string[] paragraphs = columnText[0].text.Split('\n');
        // paragraphsCompleted counts the line breaks passed so far; lastRecolored starts at -1 so
        // the first pass always recolours.
        int paragraphsCompleted = 0, lastRecolored = -1;

        // One pass per page: the first page, then once more after the second page has been opened.
        while (true)
        {
            // Gives the columns a frame to regenerate before their text info is read.
            yield return null;
            TextMeshProUGUI last = DeepestGeneratedColumn();
            // The character count of the last filled column marks where this page's text ends.
            int pageEnd = last.textInfo.characterCount;
            // A second page is offered only while it is still closed and the last column
            // overflows.
            bool morePages = columnCanvasGroups[1].gameObject.activeInHierarchy == false && last.isTextOverflowing;

            while (_revealed < pageEnd)
            {
                // Recolours only when the paragraph count has changed, since doing so rewrites the
                // text of every column.
                if (paragraphsCompleted != lastRecolored)
                {
                    RecolorParagraphs(paragraphs, paragraphsCompleted);
                    lastRecolored = paragraphsCompleted;
                }

                // The visible run up to the next line break
                int lineEnd = _revealed;
                // Scans ahead to the next line break; for "Hi.\n\nNext" starting at 'H', lineEnd
                // stops at the first '\n', three characters on.
                while (lineEnd < pageEnd && CharacterAt(lineEnd) != '\n')
                {
                    lineEnd++;
                }

                // True when the reveal point already sits on a line break; such a run of only
                // breaks gets no click wait.
                bool onlyNewlines = lineEnd == _revealed;
                // Include the line breaks that follow the run
                int segmentNewlines = 0;
                // Takes in the whole run of breaks; in the example, segmentNewlines is 2, so the
                // empty line counts as a paragraph, just as Split('\n') gives it an entry.
                while (lineEnd < pageEnd && CharacterAt(lineEnd) == '\n')
                {
                    lineEnd++;
                    segmentNewlines++;
                }

                // Time banked between frames and spent on characters
                float budget = 0.0f;
                while (_revealed < lineEnd)
                {
                    // Close abandons typing at once and leaves the text as it is.
                    if (_canContinue)
                    {
                        yield break;
                    }

                    // Pause while the column is hidden
                    if (last.gameObject.activeInHierarchy == false)
                    {
                        // Pauses while the current column is hidden, for example after a page
                        // turn, and waits one more frame after it returns.
                        while (last.gameObject.activeInHierarchy == false)
                        {
                            if (_canContinue)
                            {
                                yield break;
                            }
                            yield return null;
                        }
                        yield return null;
                    }
                    else if (InputReader.LeftMouseDown || SingletonBehaviour<FrontDesk>.Instance.SkipDialouge)
                    {
                        // A click or the skip flag shows the rest of the line at once.
                        _revealed = lineEnd; break;
                    }
                    else
                    {
                        // Banks frame time and reveals as many characters as it pays for. At 60
                        // fps, revealing 'a.' from a 0.0167 budget leaves 0.0007 - 0.05 = -0.0493,
                        // so typing resumes only on the fourth frame after.
                        budget += Time.deltaTime;
                        bool playTypingSound = false;
                        while (budget >= characterDelay && _revealed < lineEnd)
                        {
                            budget -= characterDelay;
                            char revealedCharacter = CharacterAt(_revealed);
                            if (punctuation.Contains(revealedCharacter))
                            {
                                budget -= punctuationDelay;
                            }
                            // Only characters that draw something trigger the sound; whitespace,
                            // U+200B and U+0003 stay silent.
                            if (char.IsWhiteSpace(revealedCharacter) == false && revealedCharacter != 0x200B && revealedCharacter != 0x03)
                            {
                                playTypingSound = true;
                            }
                            _revealed++;
                        }
                        // The visible count is applied once per frame, and at most one typing
                        // sound plays per frame.
                        SetVisibleCharacters(_revealed);

                        if (playTypingSound)
                        {
                            SingletonBehaviour<SoundController>.Instance.typeWriterSound.Play();
                        }

                        yield return null;
                    }
                }

                // Also covers the skip path, where the break left the visible count behind
                // _revealed.
                SetVisibleCharacters(_revealed);

                // Each line break consumed finishes one paragraph, which the next loop pass
                // recolours.
                paragraphsCompleted += segmentNewlines;

                // Whole page shown - however many trailing line breaks there were
                if (_revealed >= pageEnd)
                {
                    break;
                }

                // Wait for a click before the next paragraph
                if (onlyNewlines == false)
                {
                    // Waits a frame so that the same press that skipped typing is not also read as
                    // the click to continue.
                    yield return null;
                    // With the skip flag set there is no wait, so the report runs through by
                    // itself.
                    while (SingletonBehaviour<FrontDesk>.Instance.SkipDialouge == false)
                    {
                        if (_canContinue)
                        {
                            yield break;
                        }

                        if (last.gameObject.activeInHierarchy == false)
                        {
                            while (last.gameObject.activeInHierarchy == false)
                            {
                                if (_canContinue)
                                {
                                    yield break;
                                }
                                yield return null;
                            }
                            yield return null;
                        }
                        else if (InputReader.LeftMouseDown)
                        {
                            break;
                        }
                        else
                        {
                            yield return null;
                        }
                    }
                    // Waits another frame so the continue click does not also skip the next line.
                    yield return null;
                }
            }

            // Snaps to the page end in case the loop was left with characters still hidden.
            _revealed = pageEnd;
            SetVisibleCharacters(pageEnd);

            // Without overflow, or once the second page is already showing, the report is complete
            // and can be closed.
            if (morePages == false)
            {
                continueButton.gameObject.SetActive(true);
                yield break;
            }

            nextPageButton.gameObject.SetActive(true);

            // Waits for NextPage to activate the second page; the outer loop then types that page
            // from where _revealed stopped.
            while (columnCanvasGroups[1].gameObject.activeInHierarchy == false)
            {
                if (_canContinue)
                {
                    yield break;
                }
                yield return null;
            }

            continueButton.gameObject.SetActive(true);
        }
    }

    // The last column in the chain that this page actually fills
    private TextMeshProUGUI DeepestGeneratedColumn()
    {
        // Walks from the last column back to index 1 and picks the first one that is active and
        // has characters; inactive columns on a hidden page are passed over, and column 0 is the
        // fallback.
        for (int i = columnText.Length - 1; i >= 1; i--)
        {
            if (columnText[i].gameObject.activeInHierarchy && columnText[i].textInfo.characterCount > 0)
            {
                return columnText[i];
            }
        }
        return columnText[0];
    }

    // The character at index, taken from the column that shows it
    private char CharacterAt(int index)
    {
        // Finds the last column whose range from firstVisibleCharacter up to characterCount covers
        // the index and reads the character there.
        for (int i = columnText.Length - 1; i >= 0; i--)
        {
            if (columnText[i].firstVisibleCharacter <= index && index < columnText[i].textInfo.characterCount)
            {
                return columnText[i].textInfo.characterInfo[index].character;
            }
        }
        // Without a covering column it returns a space, which counts as neither a line break nor a
        // sounding character.
        return ' ';
    }

    // Same as text.maxVisibleCharacters, down the chain
    private void SetVisibleCharacters(int count)
    {
        foreach (var col in columnText)
        {
            // Every column gets the same number because indices count over the whole text.
            col.maxVisibleCharacters = count;
        }
    }

    // Rebuilds the text with read paragraphs dimmed and the rest in the current colour
    private void RecolorParagraphs(string[] paragraphs, int completedParagraphs)
    {
        // Hex RGBA strings with a leading '#' for TextMesh Pro colour tags.
        string read = "#" + ColorUtility.ToHtmlStringRGBA(readParagraphColor);
        string current = "#" + ColorUtility.ToHtmlStringRGBA(currentParagraphColor);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < paragraphs.Length; i++)
        {
            if (i > 0)
            {
                // Puts back the breaks Split removed; the colour tags add no characters, so
                // _revealed and the break positions stay valid across recolours.
                sb.Append('\n');
            }
            // With completedParagraphs at 2 of 4 paragraphs, paragraphs 0 and 1 are dimmed and 2
            // and 3 keep the current colour.
            sb.Append("<color=").Append(i < completedParagraphs ? read : current)
              .Append('>').Append(paragraphs[i]).Append("</color>");
        }

        string recolored = sb.ToString();

        // Every column gets the full text
        foreach (var col in columnText)
        {
            col.text = recolored;
        }

        // Rebuild the mesh of the first active column
        foreach (var col in columnText)
        {
            if (col.gameObject.activeInHierarchy)
            {
                // Regenerates the first active column now so its text info is current when
                // RevealRoutine reads it in the same frame.
                col.ForceMeshUpdate();
                return;
            }
        }
    }

    public void NextPage()
    {
        prevPageButton.gameObject.SetActive(true);
        nextPageButton.gameObject.SetActive(false);
        SingletonBehaviour<SoundController>.Instance.newspaperPageTurnSound.Play();
        // Swaps the page groups and fades the second page in; activating it also releases the wait
        // in RevealRoutine.
        columnCanvasGroups[0].gameObject.SetActive(false);
        columnCanvasGroups[1].gameObject.SetActive(true);
        columnCanvasGroups[1].alpha = 0.0f;
        Tween.Alpha(columnCanvasGroups[1], 1.0f, 0.3f);

        // Enables columns 4 and 5 and regenerates 3 and 4 so their overflow flags reflect the text
        // before the layout is chosen.
        columnText[4].gameObject.SetActive(true);
        columnText[5].gameObject.SetActive(true);
        columnText[3].ForceMeshUpdate();
        columnText[4].ForceMeshUpdate();

        // If column 4 overflows, the text runs into column 5 and both ads hide; if only column 3
        // overflows, the small ad replaces column 5; otherwise the large ad replaces columns 4 and
        // 5.
        if (columnText[4].isTextOverflowing)
        {
            largeAd.gameObject.SetActive(false);
            smallAd.gameObject.SetActive(false);
        }
        else if (columnText[3].isTextOverflowing)
        {
            largeAd.gameObject.SetActive(false);
            smallAd.gameObject.SetActive(true);
            columnText[5].gameObject.SetActive(false);
        }
        else
        {
            largeAd.gameObject.SetActive(true);
            smallAd.gameObject.SetActive(false);
            columnText[4].gameObject.SetActive(false);
            columnText[5].gameObject.SetActive(false);
        }
    }

    public void PreviousPage()
    {
        prevPageButton.gameObject.SetActive(false);
        nextPageButton.gameObject.SetActive(true);
        SingletonBehaviour<SoundController>.Instance.newspaperPageTurnSound.Play();
        // Hiding the second page pauses RevealRoutine if it is typing there, until that page is
        // shown again.
        columnCanvasGroups[0].gameObject.SetActive(true);
        columnCanvasGroups[1].gameObject.SetActive(false);
        columnCanvasGroups[0].alpha = 0.0f;
        Tween.Alpha(columnCanvasGroups[0], 1.0f, 0.3f);
    }

    public void Close()
    {
        // Releases every wait loop at once, while the panel is deactivated only after the 0.5 s
        // fade.
        _canContinue = true;
        Tween.Alpha(canvasGroup, 0.0f, 0.5f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
    }
}
#endregion
