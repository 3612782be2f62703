/*
 * Holds the pip passed to Initialize and exposes it read-only through Pip.
 */
using UnityEngine;
using Framework;

public class ShopPipTarget : MonoBehaviour
{
    private NewItemPip _pip;
    public NewItemPip Pip => _pip;

    public void Initialize(NewItemPip pip)
    {
        _pip = pip;
    }
}
