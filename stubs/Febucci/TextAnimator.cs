// Stand-in for Febucci Text Animator (asset store package, not available here): plain state; a typewriter shows its whole text at once.
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Febucci.UI.Core
{
    public abstract class TAnimCore : MonoBehaviour
    {
        public abstract void SetText(string text);
    }

    public struct CharacterMeshData
    {
        public Color32[] colors;
    }

    public struct CharacterData
    {
        public float passedTime;
        public CharacterMeshData current;
    }
}

namespace Febucci.UI.Core.Core.Parsing
{
    // The game imports this namespace without naming a type from it.
    internal static class Namespace
    {
    }
}

namespace Febucci.UI.Effects
{
    public abstract class AnimationScriptableBase : ScriptableObject
    {
        public abstract void ResetContext(Core.TAnimCore animator);
        public abstract float GetMaxDuration();
        public abstract bool CanApplyEffectTo(Core.CharacterData character, Core.TAnimCore animator);
        public abstract void ApplyEffectTo(ref Core.CharacterData character, Core.TAnimCore animator);
    }
}

namespace Febucci.UI
{
    // Sets the text of the TMP_Text on its own object.
    public class TextAnimator_TMP : Core.TAnimCore
    {
        public override void SetText(string text)
        {
            var tmp = GetComponent<TMP_Text>();
            if (tmp != null)
            {
                tmp.text = text;
            }
        }
    }

    public class TypewriterByCharacter : MonoBehaviour
    {
        public UnityEvent onTextShowed = new UnityEvent();

        private Core.TAnimCore textAnimator;

        public bool isShowingText { get; private set; }

        public Core.TAnimCore TextAnimator
        {
            get
            {
                if (textAnimator == null)
                {
                    textAnimator = GetComponent<Core.TAnimCore>();
                }
                if (textAnimator == null)
                {
                    textAnimator = gameObject.AddComponent<TextAnimator_TMP>();
                }
                return textAnimator;
            }
        }

        public void ShowText(string text)
        {
            TextAnimator.SetText(text);
            StartShowingText(true);
        }

        // Every letter appears at once, so the text is shown as soon as showing starts.
        public void StartShowingText(bool restart = false)
        {
            isShowingText = true;
            SkipTypewriter();
        }

        public void SkipTypewriter()
        {
            if (!isShowingText)
            {
                return;
            }
            isShowingText = false;
            onTextShowed.Invoke();
        }
    }
}
