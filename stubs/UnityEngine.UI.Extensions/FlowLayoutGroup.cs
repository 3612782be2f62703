// Stand-in for UnityEngine.UI.Extensions.FlowLayoutGroup (Unity UI Extensions package, not available here): plain state.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class FlowLayoutGroup : UIBehaviour
    {
        [SerializeField] private float spacingX;

        public float SpacingX { get => spacingX; set => spacingX = value; }
    }
}
