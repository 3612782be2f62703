/*
 * Shows one save slot as filled or empty, using the cached progress for its slot number, loads
 * that save's thumbnail texture, and forwards clicks to its SaveSlotPopup. The loaded texture
 * belongs to this button and is destroyed on each refresh or release.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SaveSlotButton : MonoBehaviour
{
    public int slot;
    public SaveSlotPopup popup;
    public RawImage thumbnail;
    public GameObject deleteButton;
    public GameObject filledState;
    public GameObject emptyState;
    public GameObject noThumbnail;
    public TextMeshProUGUI rankText;

    public bool Occupied { get; private set; }

    Texture2D loadedThumbnail;

    public void Refresh()
    {
        var cached = PlayerProgress.PeekCache(slot);
        Occupied = cached != null;

        filledState.SetActive(Occupied);
        emptyState.SetActive(!Occupied);
        deleteButton.SetActive(Occupied);
        noThumbnail.SetActive(false);

        // Destroys the previous texture before loading a new one, so repeated refreshes do not
        // pile up textures.
        ReleaseThumbnail();
        if (Occupied)
        {
            loadedThumbnail = ScreenshotCapture.LoadThumbnail(cached.lastDressThumbnailGuid);
            if (loadedThumbnail != null)
                thumbnail.texture = loadedThumbnail;
            else
                noThumbnail.SetActive(true);

            // Prestige is floored, so a prestige of 3.9 gets the title for rank 3.
            rankText.text = PlayerProgress.GetRankTitle(Mathf.FloorToInt(cached.prestige));
        }
        thumbnail.gameObject.SetActive(loadedThumbnail != null);
    }

    public void ReleaseThumbnail()
    {
        if (loadedThumbnail != null)
        {
            Destroy(loadedThumbnail);
            loadedThumbnail = null;
            thumbnail.texture = null;
        }
    }

    public void OnClicked()
    {
        popup.SlotClicked(this);
    }

    public void OnDeleteClicked()
    {
        popup.DeleteClicked(this);
    }
}
