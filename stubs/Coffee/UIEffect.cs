// Stand-in for Coffee.UIEffects (UIEffect package, not available here): plain state, nothing is drawn.
using UnityEngine.EventSystems;

namespace Coffee.UIEffects
{
    public class UIEffect : UIBehaviour
    {
        public float transitionRate { get; set; }

        public void SetRate(float rate) => transitionRate = rate;
    }
}

namespace Coffee.UIEffectInternal
{
    // The game imports this namespace without naming a type from it.
    internal static class Namespace
    {
    }
}
