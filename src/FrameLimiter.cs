/*
 * Attaches to a GameObject but does nothing, since its only method is empty.
 */
using UnityEngine;

public class FrameLimiter : MonoBehaviour
{
	void Start () {
    }
}
