using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scene-global record of what UI force-owns the current mouse press,
/// used to stop mouse-down passing through multiple layers of UI.
/// </summary>
public static class PointerOwner
{
    public enum Owner
    {
        None = 0,
        UI,
        Accessory,
        Panel,
        Mannequin
    }

    static Owner _current;
    static int _pressFrame = -1;

    /// <summary>
    /// Runs at most once per frame on the press frame, so whichever of Current or TryClaim is
    /// called first seeds the owner: UI when the pointer is over UI, otherwise None.
    /// </summary>
    private static void ResolvePressFrame()
    {
        if (Input.GetMouseButtonDown(0) && _pressFrame != Time.frameCount)
        {
            _pressFrame = Time.frameCount;
            _current = InputReader.PointerOverUI ? Owner.UI : Owner.None;
        }
    }

    public static Owner Current
    {
        get
        {
            ResolvePressFrame();
            // Ownership lasts from press through the release frame; with the button up it always
            // reads None.
            if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
                return Owner.None;
            return _current;
        }
    }

    public static bool TryClaim(Owner who)
    {
        ResolvePressFrame();
        // Only the first claimant on the press frame wins; later claims that frame or afterwards
        // just report whether they already own it.
        if (Input.GetMouseButtonDown(0) && _current == Owner.None)
            _current = who;
        return Current == who;
    }
}
