/*
 * Switches a friendship star from its empty images to its filled ones, either at once or after a
 * particle burst, a 1.5-second delay and a punch-scale of the filled star.
 */
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class FriendshipStar : MonoBehaviour
{
    [SerializeField] private ParticleSystem starAppearParticle;
    [SerializeField] private Image star;
    [SerializeField] private Image starOutline;
    [SerializeField] private Image emptyStar;
    [SerializeField] private Image emptyStarOutline;

    public void ShowStar(bool withAnimation = true)
    {
        if (withAnimation)
        {
            starAppearParticle.Play();
            // The filled images are enabled only inside the delayed callback, so the star stays
            // empty while the particles play and the punch runs once it is visible.
            var seq = Sequence.Create(1, CycleMode.Restart, Ease.Linear)
                .ChainDelay(1.5f)
                .ChainCallback(() =>
                {
                    star.enabled = starOutline.enabled = true;
                    emptyStar.enabled = emptyStarOutline.enabled = false;
                });
            seq.Chain(Tween.PunchScale(star.transform, Vector3.one * 0.5f, 0.5f, 10));
        }
        else
        {
            star.enabled = starOutline.enabled = true;
            emptyStar.enabled = emptyStarOutline.enabled = false;
        }
    }
}
