/*
 * Contract for items that expose a display name and a Sprite icon.
 */
using UnityEngine;

public interface IUnlockableItem
{
	string PrettyName { get; }
	Sprite Icon { get; }
}
