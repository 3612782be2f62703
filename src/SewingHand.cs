/*
 * Each frame eases this object's local height toward 0 while engaged and toward liftHeight
 * otherwise, at moveSpeed units per second.
 */
using UnityEngine;

public class SewingHand : MonoBehaviour
{
    public float      moveExtents;
    public float      liftHeight;
    public float      moveSpeed;
    public Transform  gripPoint;
    public bool       engaged;
    public Transform  sewingSpeedControlButton;

    private void Update()
    {
        var position = transform.localPosition;

        if (engaged)
        {
            // MoveTowards stops exactly at the target without overshooting. For example, moveSpeed
            // 2 at a 0.02 s frame moves the hand 0.04 units.
            position.y = Mathf.MoveTowards(position.y, 0, moveSpeed * Time.deltaTime);
        }
        else
        {
            position.y = Mathf.MoveTowards(position.y, liftHeight, moveSpeed * Time.deltaTime);
        }

        transform.localPosition = position;
    }
}
