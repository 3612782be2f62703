/*
 * Opens the URL of whichever TextMeshPro link in the text was clicked. A click outside any link
 * returns -1 from FindIntersectingLink and is ignored.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class WelcomeLinkHandler : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private TextMeshProUGUI text;

    public void OnPointerClick(PointerEventData eventData)
    {
        var clickPosition = new Vector3(eventData.position.x, eventData.position.y, 0);

        // The null camera is what TextMeshPro expects for a screen-space overlay canvas.
        var intersectingLink = TMP_TextUtilities.FindIntersectingLink(text, clickPosition, null);

        if (intersectingLink != -1)
        {
            TMP_LinkInfo linkInfo = this.text.textInfo.linkInfo[intersectingLink];
            Application.OpenURL(linkInfo.GetLink());
        }
    }
}
