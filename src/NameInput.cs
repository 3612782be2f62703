/*
 * Runs the name-entry screen. It starts black, fades in while the input panel scales up, and a
 * typewriter then prompts for a name and jiggles both buttons once the text is shown. RandomName
 * steps through a preset list from a random start. AcceptName resets and saves player progress
 * with the typed name, punches the accept button, fades to black and loads the PatternCutting
 * scene.
 */
using System.Collections;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Febucci.UI;
using UnityEngine.Events;
using TMPro;

public class NameInput : MonoBehaviour
{
	[SerializeField] private TMP_InputField inputField;

	[SerializeField] private Transform inputPanel;

	[SerializeField] private Image blackFade;

	[SerializeField] private Button randomButton;
	[SerializeField] private Button acceptButton;

	[SerializeField] private TypewriterByCharacter typewriter;

	[SerializeField] private string[] randomNames;

	private int _currentName;

	private void Start()
	{
		blackFade.color = blackFade.color.WithAlpha(1.0f);

		typewriter.onTextShowed.AddListener(JiggleButtons);
		typewriter.TextAnimator.SetText("");
		// Random starting point, so the first RandomName click shows the entry after it.
		_currentName = UnityEngine.Random.Range(0, randomNames.Length);

		StartCoroutine(ShowBoxRoutine());
	}

	public void RandomName()
	{
		++_currentName;
		// The counter only ever increments; the lookup goes through GetWrapped rather than a plain
		// index.
		inputField.text = randomNames.GetWrapped(_currentName);
	}

	public void AcceptName()
	{
		// Progress is reset before the name is written, so accepting starts a fresh save holding
		// the new name.
		PlayerProgress.Reset();
		PlayerProgress.Current.playerName = inputField.text;
		PlayerProgress.Save();
		StartCoroutine(AcceptRoutine());
	}

	private IEnumerator ShowBoxRoutine()
	{
		yield return new WaitForSeconds(0.5f);
		Tween.Alpha(blackFade, 0, 0.3f);
		Tween.Scale(inputPanel, (Vector3.one * 0.5f), Vector3.one, 0.35f, Ease.Default);
		// Waits out the 0.3 second fade before the prompt starts typing.
		yield return new WaitForSeconds(0.3f);
		typewriter.ShowText("Please enter your name:");
	}

	private void JiggleButtons()
	{
		Tween.ShakeLocalRotation(randomButton.transform, Vector3.forward * 10.0f, 0.5f, 10);
		Tween.ShakeLocalRotation(acceptButton.transform, Vector3.forward * 10.0f, 0.5f, 10, startDelay: 0.3f);
	}

	private IEnumerator AcceptRoutine()
	{
		// Stops the jiggle tweens on this button so they do not compete with the punch.
		Tween.StopAll(acceptButton.transform);
		Tween.PunchScale(acceptButton.transform, -Vector3.one * 0.45f, 0.35f, 10);
		yield return new WaitForSeconds(0.15f);
		Tween.Alpha(blackFade, 1, 1.0f);
		yield return new WaitForSeconds(1.0f);
		SceneManager.LoadScene("PatternCutting");
	}



	private void OnDestroy()
	{
		// Clears every listener on the typewriter event, including the one added in Start.
		typewriter.onTextShowed.RemoveAllListeners();
	}
}
