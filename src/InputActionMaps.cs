/*
 * Finds the Player and UI action maps in the project-wide actions on first access and caches each
 * non-null result.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine.InputSystem;

public static class InputActionMaps
{
    private static InputActionMap _player;
    public static InputActionMap Player => _player ??= InputSystem.actions.FindActionMap("Player");
    private static InputActionMap _uI;
    public static InputActionMap UI => _uI ??= InputSystem.actions.FindActionMap("UI");
}
