/*
 * Shakes a coin purse each time a particle collision reaches this object. The shake strength is
 * multiplied by a factor that ResetForces tweens from 1 down to endForceScale over scaleDuration,
 * so later hits shake less.
 */
using UnityEngine;
using UnityEngine.Serialization;


public class SellDressPurseParticle : MonoBehaviour
{
    [SerializeField] private Transform coinPurse;
    [SerializeField] private float rotationPunchStrength;
    [SerializeField] private float positionPunchStrength;
    [SerializeField] private float punchDuration;
    
    [SerializeField] private float endForceScale = 0.2f;
    [SerializeField] private float scaleDuration = 1f;

    public ParticleSystem particles;
    private float _forceStrength = 1f;
    
    public void ResetForces()
    {
        _forceStrength = 1f;
        // With endForceScale 0.2, the first hits punch at full strength and hits after
        // scaleDuration punch at 20%.
        PrimeTween.Tween.Custom(1f, endForceScale, scaleDuration, f => {_forceStrength = f;});
    }
    
    private void OnParticleCollision(GameObject other)
    {
        // Rotation uses a random strength and sign about z, and position uses a random downward
        // strength from 0 to full.
        PrimeTween.Tween.PunchLocalRotation(coinPurse, Vector3.forward * rotationPunchStrength * _forceStrength * Random.Range(-1f, 1f), punchDuration);
        PrimeTween.Tween.PunchLocalPosition(
            coinPurse, Vector3.down * positionPunchStrength * _forceStrength * Random.value,
            punchDuration, frequency: 10f
        );
    }
}
