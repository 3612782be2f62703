/*
 * Drives a pigeon icon with three mutually exclusive images. It stays locked until a storylet
 * requirement is met. After that it shows available or unavailable, depending on whether any side
 * quest of the active campaign is open to a giver with no current commission. Refresh recomputes
 * the state, OnClick opens the paired MessengerPigeonUI, and Lock lets that UI force the locked
 * image once a person is picked.
 */
using System.Linq;
using Framework;

public class MessengerPigeon : SingletonBehaviour<MessengerPigeon>
{
	public UnityEngine.UI.Image lockedImage;
	public UnityEngine.UI.Image availableImage;
	public UnityEngine.UI.Image unavailableImage;
	public UnityEngine.UI.Button button;
	[UnityEngine.SerializeReference, EditableReference]
	public StoryletRequirement unlockRequirement;

	public MessengerPigeonUI pigeonUI;

	private QuestDefinition _validSideQuest;

	/// <summary>
	/// True in the available and unavailable states; the locked state counts as not visible.
	/// </summary>
	public bool Visible => availableImage.gameObject.activeSelf || unavailableImage.gameObject.activeSelf;

	public void Refresh()
	{
		// Clearing the cached quest first means a locked pigeon never keeps a quest found on an
		// earlier refresh.
		_validSideQuest = null;

		if (!unlockRequirement.IsMet(PlayerProgress.Current))
		{
			SetState(lockedImage);
			return;
		}

		_validSideQuest = FindValidSideQuest();
		SetState(_validSideQuest != null ? availableImage : unavailableImage);
	}

	private QuestDefinition FindValidSideQuest()
	{
		foreach (var q in FrontDesk.Instance.ActiveCampaign.sideQuests)
		{
			// Returns the first side quest in list order whose requirements pass and whose giver
			// has no active commission; later matches are not checked.
			if (q.AreStoryletRequirementsMet(PlayerProgress.Current) && !PlayerProgress.Current.activeCommissions.Any(c => c.questDefinition.questGiverCharacter == q.questGiverCharacter))
			{
				return q;
			}
		}
		return null;
	}

	private void SetState(UnityEngine.UI.Image activeImage)
	{
		lockedImage.gameObject.SetActive(activeImage == lockedImage);
		availableImage.gameObject.SetActive(activeImage == availableImage);
		unavailableImage.gameObject.SetActive(activeImage == unavailableImage);
	}

	public void SetEnabled(bool enabled)
	{
		button.enabled = enabled;
	}

	public void OnClick()
	{
		pigeonUI.Show();
	}

	public void Lock()
	{
		SetState(lockedImage);
	}
}
