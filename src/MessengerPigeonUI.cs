/*
 * Lists eligible side-quest givers as buttons and animates the panel in and out. Show rebuilds the
 * buttons with the same eligibility test MessengerPigeon uses, then fades the group in and slides
 * the content up from 1000 units below. Picking a person locks the pigeon, plays a fly-away sound
 * and feathers, and fades the screen to black and back. Finally it hides the panel and asks the
 * front desk to prompt the chosen quest.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.UI;

public class MessengerPigeonUI : MonoBehaviour
{
	public PersonButton personButtonPrefab;
	public Transform personButtonHolder;
	[SerializeField] private Image blackFade;
	[SerializeField] private CanvasGroup messengerGroup;
	[SerializeField] private RectTransform messengerContent;
	[SerializeField] private ParticleSystem featherParticles;

	private List<PersonButton> _buttons = new List<PersonButton>();

	private PersonButton _selectedButton;

	public void Show()
	{
		// Destroys the buttons from any earlier Show so the list is never duplicated.
		Clear();
		blackFade.gameObject.SetActive(false);

		var alreadyFound = new HashSet<CharacterDefinition>();

		foreach (var q in FrontDesk.Instance.ActiveCampaign.sideQuests)
		{
			if (q.AreStoryletRequirementsMet(PlayerProgress.Current) && !PlayerProgress.Current.activeCommissions.Any(c => c.questDefinition.questGiverCharacter == q.questGiverCharacter))
			{
				if (alreadyFound.Add(q.questGiverCharacter))    // Only one button per quest giver even if several of their quests are available
				{
					var button = Instantiate(personButtonPrefab, personButtonHolder);
					button.text.text = q.questGiverCharacter.PrettyName;
					// The button keeps the first eligible quest found for this giver, in campaign
					// order.
					button.quest = q;
					button.OnClicked += OnPersonClicked;
					_buttons.Add(button);
				}
			}
		}

		gameObject.SetActive(true);

		messengerGroup.alpha = 0;
		Tween.Alpha(messengerGroup, 1, 0.25f);
		messengerContent.anchoredPosition = new Vector2(0, -1000);
		Tween.UIAnchoredPositionY(messengerContent, 0, 0.3f, Ease.OutCubic);
	}

	public void Hide(bool immediate = false)
	{
		Clear();
		if (!immediate)
		{
			Tween.Alpha(messengerGroup, 0.0f, 0.2f);
			// Deactivation waits for the slide to finish so the closing animation stays visible.
			Tween.UIAnchoredPositionY(messengerContent, -500, 0.2f, Ease.OutCubic).OnComplete(() =>
			{
				gameObject.SetActive(false);
			});
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void Clear()
	{
		foreach (var b in _buttons)
		{
			Destroy(b.gameObject);
		}

		_buttons.Clear();
	}

	private void OnPersonClicked(QuestDefinition quest)
	{
		blackFade.gameObject.SetActive(true);
		// Activated at zero alpha so the sequence below fades it in from fully transparent.
		blackFade.color = blackFade.color.WithAlpha(0);

		SoundController.Instance.pigeonFlyingAway.Play();
		featherParticles.Play();

		MessengerPigeon.Instance.Lock();

		Tween.Alpha(messengerGroup, 0.0f, 0.2f);
		Tween.UIAnchoredPositionY(messengerContent, -500, 0.2f, Ease.OutCubic);

		// Runs about 2.5 seconds in total: 1 second to black, a 1 second hold, 0.5 seconds back
		// out, then the callback.
		Sequence.Create(cycles: 1)
			.Chain(Tween.Alpha(blackFade, 1, 1))
			.ChainDelay(1)
			.Chain(Tween.Alpha(blackFade, 0, 0.5f, ease: Ease.Linear))
			.ChainCallback(() =>
			{
				// An immediate hide is enough because the panel was already faded and slid out
				// above.
				Hide(immediate: true);
				blackFade.gameObject.SetActive(false);
				FrontDesk.Instance.RequestQuestPrompt(quest);
			});
	}
}
