/*
 * Runs the save-slot menu. Showing it refreshes every slot button, and hiding it frees their
 * thumbnails. Clicking a slot selects it and wipes to the next scene, while deletion goes through
 * a confirm dialog that remembers the pending slot until it is confirmed or cancelled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Framework;

public class SaveSlotPopup : MonoBehaviour
{
    public SaveSlotButton[] slots;
    public GameObject popupRoot;
    public GameObject deleteConfirmDialog;

    SaveSlotButton pendingDelete;
    bool launching;

    public void Show()
    {
        popupRoot.SetActive(true);
        deleteConfirmDialog.SetActive(false);
        foreach (var s in slots) s.Refresh();
    }

    public void Hide()
    {
        deleteConfirmDialog.SetActive(false);
        popupRoot.SetActive(false);
        foreach (var s in slots) s.ReleaseThumbnail();
    }

    public void SlotClicked(SaveSlotButton slot)
    {
        // launching is never cleared in this class, so only the first click starts a load and
        // later clicks are ignored.
        if (launching) return;
        launching = true;

        PlayerProgress.CurrentSlot = slot.slot;
        if (!slot.Occupied)
        {
            // An empty slot has its progress reset and leads to the new-game scene, while an
            // occupied one goes to pattern cutting.
            PlayerProgress.Reset();
        }

        SingletonBehaviour<ScreenWipe>.Instance.WipeOut(() =>
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(slot.Occupied ? SceneNames.PatternCutting : SceneNames.NewGame);
        });
    }

    public void DeleteClicked(SaveSlotButton slot)
    {
        pendingDelete = slot;
        deleteConfirmDialog.SetActive(true);
    }

    public void OnConfirmDelete()
    {
        PlayerProgress.DeleteSlot(pendingDelete.slot);
        pendingDelete.Refresh();
        pendingDelete = null;
        deleteConfirmDialog.SetActive(false);
    }

    public void OnCancelDelete()
    {
        pendingDelete = null;
        deleteConfirmDialog.SetActive(false);
    }
}
