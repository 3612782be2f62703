/*
 * Component that only holds an inspector-assigned array of slot transforms.
 */
using UnityEngine;

public class AccessoryShopHolder : MonoBehaviour {
    public Transform[] slots;
}
