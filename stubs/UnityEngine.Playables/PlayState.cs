// Stand-in for UnityEngine.Playables (Unity engine, not available here): the game imports the namespace but uses none of its types.
namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }
}
