using System.Collections;
using System.Linq;
using System.Text;
using Framework;
using PrimeTween;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The award letter: an envelope drops in, opens, and a two-page letter types out with sound,
/// click-to-skip and a page turn.
/// </summary>
public class KnighthoodScene : SingletonBehaviour<KnighthoodScene>
{
	[SerializeField] private Image background;
	[SerializeField] private Image envelope;
	[SerializeField] private Image letter;

	[SerializeField] private GameObject page1;
	[SerializeField] private GameObject page2;
	[SerializeField] private GameObject closeButton;
	[SerializeField] private Animation envelopeAnimation;
	[SerializeField] private AnimationClip openAnim;

	[SerializeField] private Button envelopeButton;
	[SerializeField] private RectTransform canvas;

	[Header("Typewriter")]
	[SerializeField] private float characterDelay = 0.01f;
	[SerializeField] private float punctuationDelay = 0.05f;
	[SerializeField] private float paragraphDelay = 0.5f;

	public bool IsOpen { get; private set; }

	TextMeshProUGUI[] _pages;
	Button _turnOverButton;

	int _revealed;
	bool _viewingFrontPage = true;

	void Update()
	{
		// The K shortcut only works in the editor.
		if (!Application.isEditor) { return; }
		if (Input.GetKeyDown(KeyCode.K))
		{
			ShowKnighthoodEnvelope();
		}
	}

	public void ShowKnighthoodEnvelope()
	{
		IsOpen = true;
		// Both pages hold the same full text; the back page shows the overflow from the front
		// page.
		_pages = new[] { page1.GetComponent<TextMeshProUGUI>(), page2.GetComponent<TextMeshProUGUI>() };
		_turnOverButton = letter.GetComponent<Button>();

		// Stops any reveal still running from an earlier showing before the state is reset.
		StopAllCoroutines();

		var text = BuildLetterText();
		foreach (var page in _pages)
		{
			page.text = text;
		}
		_revealed = 0;
		SetVisibleCharacters(0);
		_viewingFrontPage = true;
		_turnOverButton.enabled = false;

		background.gameObject.SetActive(true);
		envelope.gameObject.SetActive(true);
		letter.gameObject.SetActive(false);
		closeButton.SetActive(false);
		page1.SetActive(true);
		page2.SetActive(false);

		envelopeButton.enabled = true;

		background.color = background.color.WithAlpha(0);
		// The envelope starts one canvas height above, then swings into place 0.5 seconds in.
		envelope.rectTransform.anchoredPosition = new Vector2(0, canvas.GetLocalHeight());
		var growth = Sequence.Create(Tween.Alpha(background, 0.9f, 0.5f, Ease.Default))
			.ChainCallback(() =>
			{
				envelopeAnimation.Play(PlayMode.StopAll);
				SoundController.Instance.letterWhoosh.Play();
			}, true);
		growth.Insert(0.5f, Tween.LocalEulerAngles(envelope.rectTransform, new Vector3(0, 0, -150), new Vector3(0, 0, 13), 0.9f, Ease.OutSine));
	}

	public void ShowLetter()
	{
		envelopeButton.enabled = false;
		envelopeAnimation.Play(openAnim.name);
		SoundController.Instance.letterOpen.Play();

		var sequence = Sequence.Create()
			.ChainDelay(openAnim.length + 0.25f)
			.ChainCallback(() =>
			{
				envelopeAnimation.Stop();
				letter.gameObject.SetActive(true);
				// The letter starts a screen height above and slides down to 0 before typing
				// begins.
				letter.rectTransform.anchoredPosition = letter.rectTransform.anchoredPosition.WithY(Screen.height);
			})
			.Chain(Tween.UIAnchoredPositionY(letter.rectTransform, 0f, 0.5f, Ease.OutCubic))
			.ChainCallback(() => { StartCoroutine(RevealRoutine()); });
	}

	IEnumerator RevealRoutine()
	{
		char[] punctuation = { '.', ',', '!', '?' };

		// Wait one frame so maxVisibleCharacters=0 actually hides the text before reveal begins.
		yield return null;

		// Done before typing so the inserted line breaks never move text the player has already
		// seen.
		PushStraddledParagraphToNextPage();

		while (true)
		{
			yield return null;  // let the mesh rebuild from our maxVisibleCharacters assignment

			var page = _viewingFrontPage ? _pages[0] : _pages[1];
			// The page end is its rendered character count, so typing stops at what fits on this
			// page.
			int pageEnd = page.textInfo.characterCount;
			// Only the front page can hand on to another page.
			bool morePages = _viewingFrontPage && page.isTextOverflowing;

			while (_revealed < pageEnd)
			{
				// Locate the current paragraph: a run of non-newline characters plus
				// the blank lines that follow it.
				int paragraphEnd = _revealed;
				// The paragraph runs up to the next newline, then includes every consecutive
				// newline after it.
				while (paragraphEnd < pageEnd && CharacterAt(paragraphEnd) != '\n')
				{
					paragraphEnd++;
				}
				while (paragraphEnd < pageEnd && CharacterAt(paragraphEnd) == '\n')
				{
					paragraphEnd++;
				}

				// Reveal this paragraph character by character.
				float budget = 0f;
				while (_revealed < paragraphEnd)
				{
					// Clicking mid-paragraph snaps to its end so the next click starts
					// a fresh paragraph immediately.
					if (InputReader.LeftMouseDown)
					{
						_revealed = paragraphEnd;
						SetVisibleCharacters(_revealed);
						// The frame wait keeps the same click from also ending the paragraph
						// pause.
						yield return null;
						break;
					}

					budget += Time.deltaTime;

					// Drain the whole budget for this frame, but play at most one sound,
					// and only if the reveal landed on a visible glyph.
					bool typedThisFrame = false;
					while (budget >= characterDelay && _revealed < paragraphEnd)
					{
						budget -= characterDelay;
						// Punctuation overdraws the budget, so the next character waits an extra
						// punctuationDelay.
						if (punctuation.Contains(CharacterAt(_revealed)))
						{
							budget -= punctuationDelay;
						}
						// Characters that don't render as anything - whitespace, zero-width
						// spaces, stray control chars - don't trigger the typewriter sound.
						char revealedChar = CharacterAt(_revealed);
						if (!char.IsWhiteSpace(revealedChar) && revealedChar != '\u200B' && revealedChar != '\u0003')
						{
							typedThisFrame = true;
						}
						_revealed++;
					}

					SetVisibleCharacters(_revealed);

					if (typedThisFrame)
					{
						SoundController.Instance.typeWriterSound.Play();
					}

					yield return null;
				}

				// Pause at the end of a paragraph, but let the player click through.
				float pause = paragraphDelay;
				while (!InputReader.LeftMouseDown)
				{
					pause -= Time.deltaTime;
					if (pause <= 0f)
					{
						break;
					}
					yield return null;
				}
				// Swallow the click that ended the pause so it doesn't also
				// turn the page or close the letter.
				yield return null;
			}

			// This page is fully revealed; handle whatever came after it.
			_revealed = pageEnd;
			SetVisibleCharacters(pageEnd);

			if (!morePages)
			{
				break;
			}

			// Front page done with more to read - wait for the turn-page button.
			_turnOverButton.enabled = true;
			// Waits for TurnOver to flip the page; the turn button drives that.
			while (_viewingFrontPage)
			{
				yield return null;
			}

			_turnOverButton.enabled = false;
			yield return null;  // let the new page's mesh rebuild before we read its text
		}

		// After the last page the turn button stays on so the player can flip between pages.
		_turnOverButton.enabled = true;
		closeButton.SetActive(true);
		Tween.PunchScale(closeButton.transform, Vector3.one * 0.2f, 0.35f, 10);
	}

	/// <summary>
	/// TMP lays paragraphs out in a flow, so a paragraph that doesn't fit at the
	/// end of a page slips onto the next page, split at a character boundary.
	/// Before any typing happens, looks for a paragraph that straddles the page
	/// break and pushes it to the top of the next page.
	/// </summary>
	void PushStraddledParagraphToNextPage()
	{
		var page = _pages[0];
		int lastChar = LastContentCharIndex(page);
		// Nothing to do if everything fits, the page is blank, or a paragraph break already
		// follows the last visible character.
		if (!page.isTextOverflowing || lastChar <= 0 || HasParagraphBreakAfter(page, lastChar))
		{
			return;
		}

		var info = page.textInfo;
		int paragraphStart = lastChar;
		while (paragraphStart > 0 && info.characterInfo[paragraphStart - 1].character != '\n')
		{
			paragraphStart--;
		}

		// A paragraph that starts at the top of the page can't be pushed any further.
		if (paragraphStart == 0)
		{
			return;
		}

		// Converts the rendered character position to an index in the source string, which
		// includes rich-text tags.
		int breakIndex = info.characterInfo[paragraphStart].index;

		// One inserted line break may not be enough to move the paragraph over,
		// so push in a loop, a limited number of times.
		const int maxPushes = 5;
		for (int push = 0; push < maxPushes; push++)
		{
			string pushed = page.text.Insert(breakIndex, "\n");
			foreach (var writer in _pages)
			{
				writer.text = pushed;
			}
			page.ForceMeshUpdate(false, false);
			lastChar = LastContentCharIndex(page);

			// Done once the paragraph fits (nothing from it left on this page) or
			// there's nothing past the break to push any further.
			if (lastChar < 0 || page.textInfo.characterInfo[lastChar].index < breakIndex)
			{
				// Stops when the last visible character comes before the break, meaning the whole
				// paragraph has moved over.
				break;
			}
		}
	}

	/// <summary>
	/// Returns -1 when the page renders only whitespace or invisible characters.
	/// </summary>
	int LastContentCharIndex(TextMeshProUGUI page)
	{
		var info = page.textInfo;
		for (int i = info.characterCount - 1; i >= 0; i--)
		{
			char c = info.characterInfo[i].character;
			if (!char.IsWhiteSpace(c) && c != '\u200B' && c != '\u0003')
			{
				return i;
			}
		}
		return -1;
	}

	bool HasParagraphBreakAfter(TextMeshProUGUI page, int charIndex)
	{
		var info = page.textInfo;
		for (int i = charIndex + 1; i < info.characterCount; i++)
		{
			if (info.characterInfo[i].character == '\n')
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the letter body, one paragraph per line, with the bullet list indented.
	/// </summary>
	string BuildLetterText()
	{
		var sb = new StringBuilder();
		sb.Append(Localize(KnighthoodStrings.Greeting)).Append("\n\n");
		sb.Append(Localize(KnighthoodStrings.Body1)).Append("\n\n");
		sb.Append(Localize(KnighthoodStrings.Body2));
		foreach (var bullet in KnighthoodStrings.Bullets)
		{
			sb.Append("\n- <indent=40>").Append(Localize(bullet)).Append("</indent>");
		}
		sb.Append("\n\n");
		sb.Append(Localize(KnighthoodStrings.Body3)).Append("\n\n");
		sb.Append(Localize(KnighthoodStrings.Body4)).Append("\n\n");
		// Four line breaks leave space above the signature.
		sb.Append(Localize(KnighthoodStrings.Signoff)).Append("\n\n\n\n");

		sb.Append(Localize(KnighthoodStrings.Signature));

		return sb.ToString();
	}

	static string Localize(UiTemplate entry)
	{
		return LocalizedContent.Get("Tutorial", entry.key, entry.english);
	}

	char CharacterAt(int index)
	{
		// Find the page whose visible range contains this index.
		for (int p = _pages.Length - 1; p >= 0; p--)
		{
			// Searches the back page first, so an index past the front page's content is read from
			// the back page.
			if (_pages[p].firstVisibleCharacter <= index && index < _pages[p].textInfo.characterCount)
			{
				return _pages[p].textInfo.characterInfo[index].character;
			}
		}
		// Out of range reads as a space, which ends paragraph scans and plays no sound.
		return ' ';
	}

	void SetVisibleCharacters(int count)
	{
		foreach (var page in _pages)
		{
			page.maxVisibleCharacters = count;
		}
	}

	public void TurnOver()
	{
		if (_viewingFrontPage)
		{
			page1.SetActive(false);
			page2.SetActive(true);
		}
		else
		{
			page2.SetActive(false);
			page1.SetActive(true);
		}
		SoundController.Instance.letterPage.Play();
		_viewingFrontPage = !_viewingFrontPage;
	}

	public void Close()
	{
		closeButton.SetActive(false);

		var sequence = Sequence.Create(Tween.UIAnchoredPositionY(letter.rectTransform, -canvas.GetLocalHeight(), 0.5f, Ease.InCubic));
		sequence.Insert(0.35f, Tween.UIAnchoredPositionY(envelope.rectTransform, -canvas.GetLocalHeight(), 0.35f, Ease.InCubic));
		// IsOpen stays true until both slide-outs finish.
		sequence.OnComplete(() =>
		{
			background.gameObject.SetActive(false);
			IsOpen = false;
		}, true);
	}
}
