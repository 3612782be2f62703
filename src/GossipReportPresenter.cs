/*
 * Collects every line's text into one column, separated by newlines, instead of showing lines one
 * at a time. The column is emptied when a dialogue starts, and options get no UI: they resolve to
 * null immediately.
 */
using TMPro;
using UnityEngine;
using Yarn;
using Yarn.Unity;
using Yarn.Unity.Addons.TextAnimatorIntegration;

public class GossipReportPresenter : DialoguePresenterBase
{
    [SerializeField] private TextMeshProUGUI columnText;

    public override YarnTask RunLineAsync(LocalizedLine line, LineCancellationToken token)
    {
        if (!gameObject.activeInHierarchy) return YarnTask.CompletedTask;

        // The first line goes in without a leading newline.
        if (columnText.text.Length > 0)
        {
            columnText.text = columnText.text + '\n' + line.TextWithoutCharacterName.Text;
        }
        else
        {
            columnText.text = line.TextWithoutCharacterName.Text;
        }

        // Yields once instead of waiting for input, so lines pile up without any player action.
        return YarnTask.Yield();

    }

    public override YarnTask<DialogueOption> RunOptionsAsync(DialogueOption[] options, LineCancellationToken token)
    {
        return YarnTask.FromResult(default(DialogueOption));
    }

    public override YarnTask OnDialogueStartedAsync()
    {
        if (!gameObject.activeInHierarchy) return YarnTask.CompletedTask;
        columnText.text = string.Empty;
        return YarnTask.CompletedTask;
    }

    public override YarnTask OnDialogueCompleteAsync()
    {
        return YarnTask.CompletedTask;
    }
}
