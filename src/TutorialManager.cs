/*
 * Runs the game's first-time guided tutorials, one per scene, and walks the player through the
 * stations in order. Start subscribes OnSceneChange to GameManager; on each scene change the
 * current message is hidden and, if the matching persistent PlayerProgress flag is still false,
 * that scene's coroutine is started. Each coroutine shows messages through ShowMessage, waits on
 * the player's actions or on the message being closed, and sets its persistent flag only at its
 * end. Finishing one tutorial flashes the next station button: sketchbook, shop, cutting table,
 * mannequin. CancelTutorial stops all coroutines and marks every tutorial as shown.
 */
using System.Collections;
using System.Linq;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TutorialManager : SingletonBehaviour<TutorialManager>
{
	/// <summary>
	/// Station buttons. Setting enabled on the FlashButton component switches its flashing on or
	/// off, while EnableButton is a separate call that decides whether the station can be used.
	/// </summary>
	[SerializeField] private FlashButton sketchbookButtonFlash;
	[SerializeField] private FlashButton shopButtonFlash;
	[SerializeField] private FlashButton cuttingTableButtonFlash;
	[SerializeField] private FlashButton mannequinButtonFlash;
	[SerializeField] private FlashButton sewingButtonFlash;

	[Space]
	[SerializeField] private TutorialMessage tutorialMessage;

	/// <summary>
	/// Extra visual that is active only while the grain-line message of the cutting tutorial is
	/// open.
	/// </summary>
	[SerializeField] private GameObject grainLineTutorial;
	/// <summary>
	/// Only ever deactivated here, at the end of the mannequin tutorial.
	/// </summary>
	[SerializeField] private GameObject sewingControlsTutorial;

	/// <summary>
	/// Counted by OnItemCycled during the sketchbook tutorial and never reset; that tutorial runs
	/// once per session, so the count starts from 0.
	/// </summary>
	private int sketchItemsCycled = 0;

	/// <summary>
	/// Session-only guards, set as a coroutine begins. Re-entering a scene before the persistent
	/// hasShown flag is set would otherwise start a second copy of the same tutorial. Several
	/// coroutines check a precondition first and return without setting their guard, so a later
	/// visit can try again.
	/// </summary>
	private bool HasStartedSketchTutorial = false;
	private bool HasStartedCuttingTutorial = false;
	private bool HasStartedMannequinTutorial = false;
	private bool HasStartedAccessoryPlaceTutorial = false;
	private bool HasStartedSewingTutorial = false;
	private bool HasStartedStoreTutorial = false;
	private bool HasStartedAccessoryStoreTutorial = false;
	private bool HasStartedMeasuringTutorial = false;
	private bool HasStartedApplyMeasurementTutorial = false;
	private bool HasStartedPhotoTutorial = false;
	private bool HasStartedGiftingTutorial = false;
	private bool HasStartedNoncomTutorial = false;

	public void Start()
	{
		// This subscription is what starts every scene tutorial, so it must be in place before the
		// first scene change.
		GameManager.Instance.OnSceneChange += OnSceneChange;
	}

	public void StartTutorial()
	{
		// Waits for quest state, then flashes the sketchbook. This is the first link in the chain
		// of station highlights.
		StartCoroutine(TutorialCoroutine());
	}

	public void CancelTutorial()
	{
		// Stops every coroutine on this component, including any scene tutorial or highlight loop
		// still waiting.
		StopAllCoroutines();

		// All twelve persistent flags are set, so no check in OnSceneChange will pass again, even
		// if the handler were still subscribed.
		PlayerProgress.Current.hasShownCuttingTutorial = true;
		PlayerProgress.Current.hasShownMannequinTutorial = true;
		PlayerProgress.Current.hasShownSewingTutorial = true;
		PlayerProgress.Current.hasShownSketchTutorial = true;
		PlayerProgress.Current.hasShowStoreTutorial = true;
		PlayerProgress.Current.hasShownAccessoryStoreTutorial = true;
		PlayerProgress.Current.hasShownAccessoryPlaceTutorial = true;
		PlayerProgress.Current.hasShownMeasuringTutorial = true;
		PlayerProgress.Current.hasShownApplyMeasurementTutorial = true;
		PlayerProgress.Current.hasShownPhotoTutorial = true;
		PlayerProgress.Current.hasShownGiftingTutorial = true;
		PlayerProgress.Current.hasShownNonComTutorial = true;

		GameManager.Instance.OnSceneChange -= OnSceneChange;
	}

	void OnSceneChange(GameManager.Scene scene)
	{
		// The message is hidden on every scene change, including a message shown by a coroutine
		// that keeps running after the player leaves its scene.
		tutorialMessage.Hide();
		// Each scene starts at most one tutorial per entry. Where two are listed, the else-if
		// order sets priority, so the second runs only once the first is marked shown.
		switch (scene)
		{
			case GameManager.Scene.Sketchbook:
				if (!PlayerProgress.Current.hasShownSketchTutorial)
					ShowSketchbookTutorial();
				else if (!PlayerProgress.Current.hasShownNonComTutorial && GameManager.Instance.IsNoncommissionedDressesUnlocked)
					StartCoroutine(ShowNonComTutorial());
				break;
			case GameManager.Scene.CuttingRoom:
				if (!PlayerProgress.Current.hasShownCuttingTutorial)
					ShowCuttingTutorial();
				break;
			case GameManager.Scene.Mannequin:
				if (!PlayerProgress.Current.hasShownMannequinTutorial)
					StartCoroutine(ShowMannequinTutorialCoroutine());
				else if (!PlayerProgress.Current.hasShownAccessoryPlaceTutorial)
					StartCoroutine(ShowAccessoryPlaceTutorialCoroutine());
				break;
			case GameManager.Scene.Sewing:
				if (!PlayerProgress.Current.hasShownSewingTutorial)
					StartCoroutine(ShowSewingTutorialCoroutine());
				break;
			case GameManager.Scene.Store:
				if (!PlayerProgress.Current.hasShowStoreTutorial)
					StartCoroutine(ShowStoreTutorialCoroutine());
				else if (!PlayerProgress.Current.hasShownAccessoryStoreTutorial)
					StartCoroutine(ShowAccessoryStoreTutorialCoroutine());
				break;
			case GameManager.Scene.Measuring:
				if (!PlayerProgress.Current.hasShownMeasuringTutorial)
					StartCoroutine(ShowMeasuringTutorialCoroutine());
				break;
			case GameManager.Scene.MannequinSizing:
				if (!PlayerProgress.Current.hasShownApplyMeasurementTutorial)
					StartCoroutine(ShowMannequinSizingTutorialCoroutine());
				break;
			case GameManager.Scene.Photo:
				// Both photo tutorials need the current dress to be finished. Gifting also needs
				// gifting to be unlocked and the photo tutorial already shown.
				if (!PlayerProgress.Current.hasShownPhotoTutorial && GameManager.Instance.CurrentDressFinished)
					StartCoroutine(ShowPhotoTutorial());
				else if (!PlayerProgress.Current.hasShownGiftingTutorial && GameManager.Instance.IsGiftingDressesUnlocked && GameManager.Instance.CurrentDressFinished)
					StartCoroutine(ShowGiftingTutorial());
				break;
		}
	}

	/// <summary>
	/// Turns the interactivity of all five station buttons on or off. The flashing state is left as
	/// it is.
	/// </summary>
	public void EnableAllButtons(bool enabled)
	{
		sketchbookButtonFlash.EnableButton(enabled);
		shopButtonFlash.EnableButton(enabled);
		cuttingTableButtonFlash.EnableButton(enabled);
		mannequinButtonFlash.EnableButton(enabled);
		sewingButtonFlash.EnableButton(enabled);
	}

	IEnumerator ShowGiftingTutorial()
	{
		if (HasStartedGiftingTutorial)
			yield break;
		HasStartedGiftingTutorial = true;

		// Waits until the submission panel is active in the hierarchy before showing the message.
		yield return new WaitUntil(() => PhotoScene.Instance.submissionPanel.activeInHierarchy);
		ShowMessage(TutorialStrings.GiftingUnlocked);

		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);
		PlayerProgress.Current.hasShownGiftingTutorial = true;
	}

	IEnumerator ShowNonComTutorial()
	{
		if (HasStartedNoncomTutorial)
			yield break;
		HasStartedNoncomTutorial = true;

		ShowMessage(TutorialStrings.NonComUnlocked);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		// A non-modal pointer at the new-dress tab. It is shown for a fixed 5 seconds rather than
		// waiting for the player to act.
		ShowMessage(TutorialStrings.NonComOpenTab, -100f, -300f, Sketchbook.Instance.newDressTabButton.transform, false);

		yield return new WaitForSeconds(5f);
		tutorialMessage.Hide();

		PlayerProgress.Current.hasShownNonComTutorial = true;
	}

	IEnumerator ShowPhotoTutorial()
	{
		if (HasStartedPhotoTutorial)
			yield break;
		HasStartedPhotoTutorial = true;

		// The front desk button stays hidden for the whole photo tutorial, until the confirmation
		// dialog appears.
		GameManager.Instance.ShowFrontDeskButton(false);
		PhotoScene.Instance.environmentControls.gameObject.SetActive(false);

		// Waits one frame after hiding the environment controls before the first message.
		yield return null;
		ShowMessage(TutorialStrings.PhotoIntro);

		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);
		ShowMessage(TutorialStrings.PhotoCameraControls, -100f, -300f, PhotoScene.Instance.cameraControls, false);
		// Records the camera position. The next step finishes once the main camera has moved at
		// least 0.005 units from it, meaning the player has used the camera controls.
		var camP = Camera.main.transform.position;
		yield return new WaitUntil(() => Vector3.Distance(camP, Camera.main.transform.position) >= 0.005f);
		tutorialMessage.Hide();

		yield return new WaitForSeconds(5f);
		PhotoScene.Instance.environmentControls.gameObject.SetActive(true);

		ShowMessage(TutorialStrings.PhotoEnvironment, -100f, -400f, PhotoScene.Instance.environmentControls, false);
		// The take-photo button is hidden while the environment message is up (10 seconds) and for
		// the 5-second gap after it. It is then shown again with its own pointer.
		PhotoScene.Instance.takePhotoButton.SetActive(false);
		yield return new WaitForSeconds(10f);
		tutorialMessage.Hide();

		yield return new WaitForSeconds(5f);
		PhotoScene.Instance.takePhotoButton.SetActive(true);

		ShowMessage(TutorialStrings.PhotoTakePhoto, -50f, -300f, PhotoScene.Instance.takePhotoButton.transform, false);

		yield return new WaitUntil(() => PhotoScene.Instance.IsShowingConfirmationDialog);
		tutorialMessage.Hide();
		GameManager.Instance.ShowFrontDeskButton(true);

		PlayerProgress.Current.hasShownPhotoTutorial = true;

		yield break;
	}

	IEnumerator ShowAccessoryPlaceTutorialCoroutine()
	{
		if (HasStartedAccessoryPlaceTutorial)
			yield break;

		// Without an owned accessory there is nothing to place. This returns before the guard is
		// set, so a later visit to the mannequin can start the tutorial.
		if (PlayerProgress.Current.ownedAccessories.Count == 0)
			yield break;

		HasStartedAccessoryPlaceTutorial = true;

		// Placement is taught only once sewing of the current dress is complete.
		yield return new WaitUntil(() => GameManager.Instance.CurrentDressSewingComplete);

		ShowMessage(TutorialStrings.AccessoryPlaceIntro, 0f, -400f);

		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		ShowMessage(TutorialStrings.AccessoryPlaceSelectTab, 0f, -400f, SidebarInventory.Instance.accessoryTab.transform, false);
		yield return new WaitUntil(() => SidebarInventory.Instance.CurrentTab == SidebarInventory.Tab.Accessory);

		ShowMessage(TutorialStrings.AccessoryPlaceClickToPlace, 0f, -400f, null, false);
		// Moves on when the active dress holds at least one accessory item.
		yield return new WaitUntil(() => GameManager.Instance.activeDress.AccessoryItems.Count > 0);

		ShowMessage(TutorialStrings.AccessoryPlaceRearrange, 0f, -400f);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);
		yield return null;

		PlayerProgress.Current.hasShownAccessoryPlaceTutorial = true;
		yield break;
	}

	IEnumerator ShowSewingTutorialCoroutine()
	{
		// Both early returns happen before the guard is set. If the player cannot sew yet, a later
		// entry to the Sewing scene retries.
		if (!SewingController.Instance.CanSew)
			yield break;

		if (HasStartedSewingTutorial)
			yield break;

		HasStartedSewingTutorial = true;

		ShowMessage(TutorialStrings.SewingIntro);
		// Waits a short delay before polling, so the check does not run in the same frame the
		// intro message was opened.
		yield return new WaitForSeconds(0.1f);

		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

		ShowMessage(TutorialStrings.SewingDragRotate, modal: false);

		yield return new WaitForSeconds(5f);
		// Replaces the drag/rotate hint after 5 seconds.
		ShowMessage(TutorialStrings.SewingPressSpace, modal: false);

		// The sewing tutorial is marked shown only when the player leaves the Sewing scene. Until
		// then the space-bar hint stays up.
		yield return new WaitUntil(() => GameManager.Instance.CurrentScene != GameManager.Scene.Sewing);
		tutorialMessage.Hide();

		PlayerProgress.Current.hasShownSewingTutorial = true;

		yield break;
	}

	IEnumerator ShowMannequinTutorialCoroutine()
	{
		// Requires an active dress whose panel pieces have all been cut. Otherwise it returns
		// without setting the guard, so the next mannequin visit tries again.
		if (GameManager.Instance.activeDress == null || GameManager.Instance.activeDress.PanelPieces.Contains(p => !p.HasBeenCut))
			yield break;

		if (HasStartedMannequinTutorial)
			yield break;

		HasStartedMannequinTutorial = true;

		// Clears the mannequin station flash set at the end of the cutting tutorial, and turns all
		// buttons back on.
		ClearStationHighlights();
		GameManager.Instance.ShowFrontDeskButton(false);

		ShowMessage(TutorialStrings.MannequinIntro);
		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

		ShowMessage(TutorialStrings.MannequinDragPieces, 250f, -420f, null, false);
		yield return new WaitForSeconds(1f);

		// Waits until the mannequin scene reports sew buttons, which appear once pieces have been
		// dragged onto it.
		yield return new WaitUntil(() => MannequinScene.Instance.HasSewButtons());

		yield return new WaitForSeconds(2.5f);
		ShowMessage(TutorialStrings.MannequinSewButton, -300f, -400f, null, false);

		// Each frame, points at the closest visible sew button, but only if it sits under a Canvas
		// and its image alpha is above 0.2; otherwise the highlight is cleared. The loop runs
		// until the player leaves the Mannequin scene, so the steps after it happen in whatever
		// scene the player moved to.
		while (GameManager.Instance.CurrentScene == GameManager.Scene.Mannequin)
		{
			var button = MannequinScene.Instance.GetClosestVisibleSewButton();
			if (button != null && button.GetComponentInParent<Canvas>() != null && button.image.color.a > 0.2f)
				Highlight(button.transform);
			else
				Highlight(null);

			yield return null;
		}
		Highlight(null);

		// Passes as soon as any panel piece has been stitched, or the player is back in the
		// Mannequin scene.
		yield return new WaitUntil(() => GameManager.Instance.activeDress.PanelPieces.Contains(p => p.HasBeenStitched) || GameManager.Instance.CurrentScene == GameManager.Scene.Mannequin);
		yield return new WaitForSeconds(0.5f);

		ShowMessage(TutorialStrings.MannequinCompleteRest, 300f, -400f, null, false);
		yield return new WaitForSeconds(7.5f);

		tutorialMessage.Hide();
		sewingControlsTutorial.SetActive(false);
		GameManager.Instance.ShowFrontDeskButton(true);

		// After a 30-second pause, the recut hint waits for the next visit to the Mannequin scene.
		// It is shown modal at position (0, 0).
		yield return new WaitForSeconds(30f);

		yield return new WaitUntil(() => GameManager.Instance.CurrentScene == GameManager.Scene.Mannequin);

		ShowMessage(TutorialStrings.MannequinRecutHint, 0, 0, modal: true);
		// The tutorial ends only when sewing of the current dress is complete. It then re-enables
		// every station button, which closes the station chain.
		yield return new WaitUntil(() => GameManager.Instance.CurrentDressSewingComplete);

		ShowMessage(TutorialStrings.MannequinFirstDressDone);

		PlayerProgress.Current.hasShownMannequinTutorial = true;
		EnableAllButtons(true);

		yield break;
	}

	IEnumerator ShowAccessoryStoreTutorialCoroutine()
	{
		// Nothing is taught until at least one accessory is unlocked. This returns before the
		// guard is set, so later store visits retry.
		if (PlayerProgress.Current.unlockedAccessories.Count == 0)
			yield break;

		if (HasStartedAccessoryStoreTutorial)
			yield break;

		HasStartedAccessoryStoreTutorial = true;

		yield return new WaitForSeconds(1f);

		// Points at the accessories tab. The hint is hidden once the shop is switched to accessory
		// mode.
		ShowMessage(TutorialStrings.AccessoryStoreUnlocked, 200f, 400f, Shop.Instance.accessoriesTabButton, false);

		yield return new WaitUntil(() => Shop.Instance.mode == Shop.Mode.Accessories);
		tutorialMessage.Hide();

		// Marked shown only after the player owns at least one accessory.
		yield return new WaitUntil(() => PlayerProgress.Current.ownedAccessories.Count >= 1);

		PlayerProgress.Current.hasShownAccessoryStoreTutorial = true;

		yield break;
	}

	IEnumerator ShowStoreTutorialCoroutine()
	{
		if (HasStartedStoreTutorial)
			yield break;
		HasStartedStoreTutorial = true;

		ClearStationHighlights();
		GameManager.Instance.ShowFrontDeskButton(false);

		// Baseline fabric length. Every later check measures what was bought since the tutorial
		// began.
		var startLegnth = PlayerProgress.Current.GetOwnedFabricLength();

		ShowMessage(TutorialStrings.StoreIntro);
		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

		ShowMessage(TutorialStrings.StoreBuyProfessional);
		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

		ShowMessage(TutorialStrings.StoreFilter, 250f, 0f, Shop.Instance.filterButton.transform, false);
		yield return new WaitUntil(() => Shop.Instance.filterPopup.IsShowing);
		tutorialMessage.Hide();

		// Example: with 2 owned at the start, buying 3 passes the 1-unit check. The difference is
		// 3, which is below 5, so the five-meters reminder appears. The loop below then polls each
		// frame until the owned length reaches 7.
		yield return new WaitUntil(() => PlayerProgress.Current.GetOwnedFabricLength() - startLegnth >= 1f);
		if (PlayerProgress.Current.GetOwnedFabricLength() - startLegnth < 5)
		{
			ShowMessage(TutorialStrings.StoreFiveMeters, modal: false);
		}

		while (PlayerProgress.Current.GetOwnedFabricLength() - startLegnth < 5)
			yield return null;

		// Once enough is bought, points at the front desk and makes the cutting table the only
		// enabled, flashing station.
		ShowMessage(TutorialStrings.StoreReturnToDesk, -400f, 450f, GameManager.Instance.FrontDeskButton.transform, false);
		GameManager.Instance.ShowFrontDeskButton(true);

		PlayerProgress.Current.hasShowStoreTutorial = true;

		HighlightCuttingTable(true);
	}

	IEnumerator ShowMeasuringTutorialCoroutine()
	{
		if (HasStartedMeasuringTutorial)
			yield break;
		HasStartedMeasuringTutorial = true;

		yield return new WaitForSeconds(0.5f);

		// Looked up after a 0.5-second delay rather than when the coroutine starts.
		var measuringScene = FindFirstObjectByType<MeasuringScene>();
		var personMeasurer = measuringScene.personMeasurer;

		GameManager.Instance.ShowFrontDeskButton(false);

		ShowMessage(TutorialStrings.MeasuringIntro);

		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		var tapeIcon = personMeasurer.TapeIcon;
		ShowMessage(TutorialStrings.MeasuringDragTape, 350f, 200f, tapeIcon.transform, false);
		// While the tape is not on the body, the highlight moves to the second gear while the tape
		// icon is being dragged, and back to the icon otherwise.
		while (personMeasurer.IsTapeOnBody == false)
		{
			if (tapeIcon.IsDragging)
				Highlight(measuringScene.gears[1].transform);
			else
				Highlight(tapeIcon.transform);
			yield return null;
		}

		yield return new WaitForSeconds(1f);

		ShowMessage(TutorialStrings.MeasuringBustWaistHips, -300f, -200f, null, false);
		var paper = personMeasurer.paper;
		// Waits until bust, waist and hip values have all been set on the measuring paper.
		yield return new WaitUntil(() => paper.BustValue.HasBeenSet && paper.WaistValue.HasBeenSet && paper.HipsValue.HasBeenSet);

		yield return new WaitForSeconds(1f);
		var button = paper.ConfirmButton;
		ShowMessage(TutorialStrings.MeasuringConfirm, 0f, -300f, button.transform, false);

		// Marked shown only when the player leaves the Measuring scene, normally through the
		// confirm button pointed at here.
		yield return new WaitUntil(() => GameManager.Instance.CurrentScene != GameManager.Scene.Measuring);
		tutorialMessage.Hide();

		GameManager.Instance.ShowFrontDeskButton(true);
		PlayerProgress.Current.hasShownMeasuringTutorial = true;
	}

	IEnumerator ShowMannequinSizingTutorialCoroutine()
	{
		// The delay and the scene lookup come before the guard. If no MeasuringScene exists, the
		// coroutine returns without marking itself started.
		yield return new WaitForSeconds(0.5f);

		var measuringScene = FindFirstObjectByType<MeasuringScene>();
		if (measuringScene == null)
			yield break;

		if (HasStartedApplyMeasurementTutorial)
			yield break;
		HasStartedApplyMeasurementTutorial = true;

		GameManager.Instance.ShowFrontDeskButton(false);

		ShowMessage(TutorialStrings.MannequinSizingIntro);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		var tapeIcon = measuringScene.mannequinMeasurer.TapeIcon;
		ShowMessage(TutorialStrings.MannequinSizingDragTape, 350f, 200f, tapeIcon.transform, false);
		while (measuringScene.mannequinMeasurer.IsTapeOnBody == false)
		{
			if (tapeIcon.IsDragging)
				Highlight(measuringScene.gears[1].transform);
			else
				Highlight(tapeIcon.transform);
			yield return null;
		}

		ShowMessage(TutorialStrings.MannequinSizingTurnGears, -500f, -200f, null, false);

		// The paper comes from whichever measurer is active. If there is none, the accuracy wait
		// is skipped and the confirm message is shown with no pulse target.
		var measurer = measuringScene.ActiveMeasurer;
		var paper = measurer != null ? measurer.paper : null;
		if (paper != null)
		{
			// Accuracy must reach 0.95 before the confirm step is shown.
			yield return new WaitUntil(() => paper.Accuracy >= 0.95f);
		}

		yield return new WaitForSeconds(1f);
		var button = paper != null ? paper.ConfirmButton : null;
		ShowMessage(TutorialStrings.MannequinSizingConfirm, 0f, -300f, button != null ? button.transform : null, false);

		yield return new WaitUntil(() => GameManager.Instance.CurrentScene != GameManager.Scene.MannequinSizing);
		tutorialMessage.Hide();

		GameManager.Instance.ShowFrontDeskButton(true);

		PlayerProgress.Current.hasShownApplyMeasurementTutorial = true;
	}

	IEnumerator TutorialCoroutine()
	{
		// Highlighting waits until quest state exists.
		yield return new WaitUntil(() => PlayerProgress.Current.currentQuestState != null);
		HighlightSketchbook(true);
	}

	public void ClearStationHighlights()
	{
		// Switches off the flashing of all five station buttons and makes them all usable again,
		// undoing any HighlightX(true).
		sketchbookButtonFlash.enabled = false;
		shopButtonFlash.enabled = false;
		cuttingTableButtonFlash.enabled = false;
		mannequinButtonFlash.enabled = false;
		sewingButtonFlash.enabled = false;

		EnableAllButtons(true);
	}

	/// <summary>
	/// A posX of -1000 means no position was given; posY is then replaced too, whatever was passed.
	/// Modal messages get a random spot within ±300 on both axes. Non-modal ones go to (600, 450).
	/// For example, ShowMessage(SewingDragRotate, modal: false) lands at (600, 450). Call sites
	/// that pass 0, 0 get exactly (0, 0).
	/// </summary>
	private void ShowMessage(UiTemplate message, float posX = -1000, float posY = -1000, Transform pulse = null, bool modal = true)
	{
		if (posX == -1000)
		{
			if (modal)
			{
				posX = Random.Range(-300f, 300f);
				posY = Random.Range(-300f, 300f);
			}
			else
			{
				posX = 600f;
				posY = 450f;
			}
		}

		// The message's Image component is turned on only for modal messages.
		tutorialMessage.GetComponent<Image>().enabled = modal;
		// The text is looked up in the "Tutorial" table by key, with the English text also passed
		// to LocalizedContent.Get.
		tutorialMessage.Show(LocalizedContent.Get("Tutorial", message.key, message.english), posX, posY, pulse, modal);
	}

	public void Highlight(Transform transform)
	{
		tutorialMessage.Highlight(transform);
	}

	/// <summary>
	/// Enabling disables all station buttons, then re-enables and flashes only the sketchbook.
	/// Disabling only stops the flash and does not re-enable the other buttons. The other Highlight
	/// methods work the same way for their stations.
	/// </summary>
	public void HighlightSketchbook(bool enable)
	{
		if (enable)
		{
			EnableAllButtons(false);

			sketchbookButtonFlash.EnableButton(true);
		}

		sketchbookButtonFlash.enabled = enable;
	}

	public void HighlightShop(bool enable)
	{
		if (enable)
		{
			EnableAllButtons(false);

			shopButtonFlash.EnableButton(true);
		}

		shopButtonFlash.enabled = enable;
	}

	public void HighlightCuttingTable(bool enable)
	{
		if (enable)
		{
			EnableAllButtons(false);

			cuttingTableButtonFlash.EnableButton(true);
		}

		cuttingTableButtonFlash.enabled = enable;
	}

	public void HighlightMannequin(bool enable)
	{
		if (enable)
		{
			EnableAllButtons(false);

			mannequinButtonFlash.EnableButton(true);
		}

		mannequinButtonFlash.enabled = enable;
	}

	public void ShowSketchbookTutorial()
	{
		StartCoroutine(SketchbookTutorialCoroutine());
	}

	void OnItemCycled()
	{
		sketchItemsCycled++;
	}

	IEnumerator SketchbookTutorialCoroutine()
	{
		// If a dress already exists, the sketch step is treated as done: the tutorial is marked
		// shown and the station highlights are cleared.
		if (GameManager.Instance.activeDress != null)
		{
			PlayerProgress.Current.hasShownSketchTutorial = true;
			ClearStationHighlights();
			yield break;
		}

		if (HasStartedSketchTutorial)
			yield break;
		HasStartedSketchTutorial = true;

		ClearStationHighlights();

		// The draft button, the front desk button and the pencil stay hidden until their own
		// steps. Otherwise the player could skip ahead.
		GameManager.Instance.Sketchbook.HideDraftButton();
		GameManager.Instance.ShowFrontDeskButton(false);

		GameManager.Instance.Sketchbook.pencil.gameObject.SetActive(false);

		ShowMessage(TutorialStrings.SketchIntro, 500f, 200f);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		ShowMessage(TutorialStrings.SketchScoring, 200f, 400f);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		ShowMessage(TutorialStrings.SketchCycleArrows, -300f, -480f, GameManager.Instance.Sketchbook.configTransform, false);

		// Subscribed only for this step and unsubscribed after four cycles, so later cycling is
		// not counted.
		GameManager.Instance.Sketchbook.OnItemCycled += OnItemCycled;
		yield return new WaitUntil(() => sketchItemsCycled >= 4);
		GameManager.Instance.Sketchbook.OnItemCycled -= OnItemCycled;

		yield return new WaitForSeconds(2f);
		ShowMessage(TutorialStrings.SketchSamples, 0f, -100f);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);

		ShowMessage(TutorialStrings.SketchDragFabric, 150f, -300f, SidebarInventory.Instance.transform, false);

		// Needs a fabric sample in the draft and the left mouse button released, so the step ends
		// only after the drag is dropped.
		yield return new WaitUntil(() => GameManager.Instance.Sketchbook.fabricSamplesDraft.Count > 0 && !InputReader.LeftMouse);
		Highlight(null);
		yield return new WaitForSeconds(3f);

		ShowMessage(TutorialStrings.SketchTagsEstimate, 0f, -100f, GameManager.Instance.Sketchbook.tagMask);
		yield return new WaitUntil(() => tutorialMessage.isActiveAndEnabled == false);
		Highlight(null);

		yield return new WaitForSeconds(1f);
		GameManager.Instance.Sketchbook.pencil.gameObject.SetActive(true);
		ShowMessage(TutorialStrings.SketchPencil, -250f, -360f, GameManager.Instance.Sketchbook.pencil.transform, false);

		// Waits until the colour picker is open, then until the pencil is being dragged. The next
		// hint appears 7.5 seconds later.
		yield return new WaitUntil(() => GameManager.Instance.Sketchbook.colorPicker.gameObject.activeSelf);
		tutorialMessage.Hide();

		yield return new WaitUntil(() => GameManager.Instance.Sketchbook.pencil.IsDragging);
		yield return new WaitForSeconds(7.5f);

		ShowMessage(TutorialStrings.SketchFindWorkwear, -200f, -450f, GameManager.Instance.Sketchbook.requirementsText.transform.parent, false);

		// Moves on when the sketch's Professional tag value reaches 50.
		yield return new WaitUntil(() => GameManager.Instance.Sketchbook.GetTagValue(ItemTag.Professional) >= 50f);
		tutorialMessage.Hide();

		yield return new WaitForSeconds(3f);

		GameManager.Instance.Sketchbook.ShowDraftButton();
		ShowMessage(TutorialStrings.SketchDraftPattern, -250f, -500f, GameManager.Instance.Sketchbook.DraftButton.transform, false);

		// Ends once drafting produces an active dress. The shop then becomes the only enabled,
		// flashing station.
		yield return new WaitUntil(() => GameManager.Instance.activeDress != null);
		yield return new WaitForSeconds(1f);

		PlayerProgress.Current.hasShownSketchTutorial = true;
		HighlightShop(true);

		yield break;
	}

	public void ShowCuttingTutorial()
	{
		StartCoroutine(ShowCuttingTutorialCoroutine());
	}

	IEnumerator ShowCuttingTutorialCoroutine()
	{
		// Cutting needs an active dress. Without one it returns before the guard is set.
		if (GameManager.Instance.activeDress == null)
			yield break;

		if (HasStartedCuttingTutorial)
			yield break;
		HasStartedCuttingTutorial = true;

		ClearStationHighlights();
		GameManager.Instance.ShowFrontDeskButton(false);

		// The scissors object is hidden, then one frame passes before the sidebar tabs are
		// changed.
		CuttingRoom.Instance.FabricScissors.gameObject.SetActive(false);
		yield return null;

		// Passes the enum's default value, then forces the fabric tab.
		SidebarInventory.Instance.SetAvailableTabs(default(SidebarInventory.Tab));
		SidebarInventory.Instance.SelectFabricTab();
		yield return new WaitForSeconds(2.5f);

		// The fabric currently displayed is recorded. The step below ends when the player displays
		// a different piece.
		var currentfp = CuttingRoom.Instance.GetCurrentDisplayedFabricPiece();

		CuttingRoom.Instance.FabricScissors.ActivateScissors(false);
		ShowMessage(TutorialStrings.CuttingSelectFabric, 0f, 120f, SidebarInventory.Instance.transform, false);
		yield return new WaitUntil(() => CuttingRoom.Instance.GetCurrentDisplayedFabricPiece() != currentfp);
		tutorialMessage.Hide();
		yield return new WaitForSeconds(1.5f);

		SidebarInventory.Instance.SetAvailableTabs(SidebarInventory.Tab.Pattern, SidebarInventory.Tab.Fabric);

		ShowMessage(TutorialStrings.CuttingPatternsTab, 0f, 0f, SidebarInventory.Instance.patternTab.transform, false);
		yield return new WaitUntil(() => SidebarInventory.Instance.CurrentTab == SidebarInventory.Tab.Pattern);

		ShowMessage(TutorialStrings.CuttingDragPatterns, 300f, 450f, null, false);

		yield return new WaitUntil(() => PatternRotationKnob.Instance.SelectedPiece != null);
		// The piece the player picked is kept so it can be selected again after the grain-line
		// explanation, which clears the selection and hides the sidebar.
		var selectedPiece = SharedPanelInteractor.Instance.SelectedPanel;

		yield return new WaitForSeconds(1f);
		SharedPanelInteractor.Instance.ClearSelection();
		SidebarInventory.Instance.Hide();

		ShowMessage(TutorialStrings.CuttingGrainLine);
		grainLineTutorial.SetActive(true);
		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);
		grainLineTutorial.SetActive(false);

		// Reselects the same piece in both the panel interactor and the rotation knob, so the knob
		// step works on the piece the player chose.
		SharedPanelInteractor.Instance.Select(selectedPiece, false);
		PatternRotationKnob.Instance.Select(selectedPiece);

		// Passing -1000 on purpose picks the non-modal default position (600, 450).
		ShowMessage(TutorialStrings.CuttingRotationKnob, posX: -1000, posY: -1000, pulse: PatternRotationKnob.Instance.transform, modal: false);
		yield return new WaitUntil(() => PatternRotationKnob.Instance.SelectedPiece != null && PatternRotationKnob.Instance.SelectedPiece.IsGrainAligned());

		yield return new WaitForSeconds(1f);
		CuttingRoom.Instance.FabricScissors.gameObject.SetActive(true);
		ShowMessage(TutorialStrings.CuttingScissors, -300f, -250f, CuttingRoom.Instance.FabricScissors.transform, false);
		yield return new WaitUntil(() => CuttingRoom.Instance.FabricScissors.Selected);
		tutorialMessage.Highlight(null);

		// Moves on when any panel piece has been cut. The scissors are then switched off for the
		// recut hint.
		yield return new WaitUntil(() => GameManager.Instance.activeDress.PanelPieces.Contains(p => p.HasBeenCut));
		yield return new WaitForSeconds(1f);
		CuttingRoom.Instance.FabricScissors.ActivateScissors(false);

		ShowMessage(TutorialStrings.CuttingRecutHint);
		yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

		SidebarInventory.Instance.Show();
		ShowMessage(TutorialStrings.CuttingReturnPiece, 300f, 450f, SidebarInventory.Instance.transform, false);
		// Waits until no panel piece reports IsWorld3D, meaning the cut piece has been returned.
		yield return new WaitUntil(() => !GameManager.Instance.activeDress.PanelPieces.Contains(p => p.IsWorld3D));
		SidebarInventory.Instance.canvas.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);

		ShowMessage(TutorialStrings.CuttingCutRest, 300f, 450f, null, false);

		GameManager.Instance.ShowFrontDeskButton(true);

		// Polls each frame until either the discard hint has been shown, which happens once more
		// than 1 unit of fabric is used, or all pieces are cut. In the second case the hint is
		// skipped.
		bool haveShownDiscard = false;
		while (!haveShownDiscard)
		{
			if (haveShownDiscard == false && CuttingRoom.Instance.FabricUsageCounter.UsedLength > 1f)
			{
				haveShownDiscard = true;
				CuttingRoom.Instance.FabricScissors.ActivateScissors(false);
				ShowMessage(TutorialStrings.CuttingDiscardUsed, 0f, 275f, CuttingRoom.Instance.FabricScissors.topEdgeCollider.transform);
				yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);
			}

			if (GameManager.Instance.activeDress.AllPiecesAreCut())
			{
				haveShownDiscard = true;
			}

			yield return null;
		}

		// From here until every piece is cut, checks once a second whether the player has run out
		// of usable fabric.
		while (!GameManager.Instance.activeDress.AllPiecesAreCut())
		{
			yield return new WaitForSeconds(1f);

			// If no owned fabric piece is longer than 1, every piece is reset to 1.5 so the player
			// cannot get stuck with the first dress half cut; with every piece discarded, the
			// starting cotton comes back.
			if (PlayerProgress.Current.ownedFabricPieces.Contains(fp => fp.length > 1) == false)
			{
				CuttingRoom.Instance.FabricScissors.ActivateScissors(false);
				SharedPanelInteractor.Instance.ClearSelection();
				ShowMessage(TutorialStrings.CuttingOutOfFabric);
				yield return new WaitUntil(() => !tutorialMessage.isActiveAndEnabled);

				if (PlayerProgress.Current.ownedFabricPieces.Count == 0)
				{
					PlayerProgress.Current.ownedFabricPieces.Add(new FabricPiece { fabric = Fabric.CottonDarkGrey });
				}
				foreach (var fp in PlayerProgress.Current.ownedFabricPieces)
				{
					fp.length = 1.5f;
					CuttingRoom.Instance.UpdateDisplayedFabric();
				}
			}
		}

		yield return new WaitForSeconds(1f);

		ShowMessage(TutorialStrings.CuttingBackToDesk, -400f, 350f, GameManager.Instance.FrontDeskButton.transform, false);
		GameManager.Instance.ShowFrontDeskButton(true);

		// Ends the cutting tutorial by making the mannequin the only enabled, flashing station.
		PlayerProgress.Current.hasShownCuttingTutorial = true;
		HighlightMannequin(true);

		yield break;
	}
}
