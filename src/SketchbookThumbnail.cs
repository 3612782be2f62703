/*
 * Gives the thumbnail image the sketchbook sprite's snapshot material, and hides the image's
 * parent object while no snapshot can be made yet.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class SketchbookThumbnail : MonoBehaviour
{
    public RawImage image;

    public void UpdateImage()
    {
        var material = SingletonBehaviour<GameManager>.Instance.Sketchbook.sketchbookSprite.GetThumbnailMaterial();
        if (material)
        {
            image.transform.parent.gameObject.SetActive(true);
            image.material = material;
        }
        else
        {
            image.transform.parent.gameObject.SetActive(false);
        }
    }
}
