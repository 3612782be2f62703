// Stand-in for Yarn Spinner's line, option and presenter types (Yarn Spinner, not available here).
using System;
using System.Threading;
using UnityEngine;
using Yarn.Markup;

namespace Yarn.Markup
{
    public struct MarkupParseResult
    {
        /// <summary>
        /// Text holds the line exactly as given, so markup such as [b]…[/b] stays in it. Yarn
        /// Spinner's parser strips the markup and lists it as attributes.
        /// </summary>
        public string Text;

        public MarkupParseResult(string text)
        {
            Text = text;
        }
    }
}

namespace Yarn.Unity
{
    public class LocalizedLine
    {
        public string TextID;
        public string RawText;
        public string[] Metadata;
        public string CharacterName;
        public MarkupParseResult Text;
        public MarkupParseResult TextWithoutCharacterName;
    }

    public class DialogueOption
    {
        public int DialogueOptionID;
        public LocalizedLine Line;
        public bool IsAvailable;
    }

    public struct LineCancellationToken
    {
        public CancellationToken NextContentToken;
        public CancellationToken HurryUpToken;

        public bool IsNextContentRequested => NextContentToken.IsCancellationRequested;
        public bool IsHurryUpRequested => HurryUpToken.IsCancellationRequested;
    }

    public abstract class DialoguePresenterBase : MonoBehaviour
    {
        public abstract YarnTask RunLineAsync(LocalizedLine line, LineCancellationToken token);
        public abstract YarnTask<DialogueOption> RunOptionsAsync(DialogueOption[] dialogueOptions, LineCancellationToken cancellationToken);
        public abstract YarnTask OnDialogueStartedAsync();
        public abstract YarnTask OnDialogueCompleteAsync();
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class YarnCommandAttribute : Attribute
    {
        public YarnCommandAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class YarnFunctionAttribute : Attribute
    {
        public YarnFunctionAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Yarn.Unity.Addons.TextAnimatorIntegration
{
    // Stand-in for the Text Animator typewriter addon: lines are typed by the game's own presenter here.
    public class TextAnimatorYarnTypewriter : MonoBehaviour
    {
    }
}
