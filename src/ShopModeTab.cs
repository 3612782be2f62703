/*
 * Switches the Shop singleton to the mode set on this tab when SwitchTo is called.
 */
using UnityEngine;

public class ShopModeTab : MonoBehaviour
{
    public Shop.Mode mode;

    public void SwitchTo()
    {
        Shop.Instance.SetMode(mode);
    }
}
