/*
 * Runs the photo stage: each time the game manager switches to the Photo scene, Show sets up the
 * light sliders once, resets the dialogs and panels, and shows the selected environment. Every
 * frame, Update turns held-button flags into orbit, height, aim and zoom around the mannequin,
 * then copies the main camera onto the screenshot camera. CapturePhoto takes the picture, replaces
 * the current quest's thumbnail and opens the confirm dialog. From there the player saves,
 * submits, sells, gifts or goes back to the mannequin. The staged dress is a separate instance,
 * built by LoadDress and destroyed by ClearDisplayDress before any of those exits.
 */
using System;
using System.Collections.Generic;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class PhotoScene : SingletonBehaviour<PhotoScene>
{
	public Mannequin mannequin;
	public List<GameObject> environments;
	public Light dirLight;
	/// <summary>
	/// Indexed by _lightColorIndex in UpdateShownEnvironment, so it must not be empty.
	/// </summary>
	public List<Color> lightColors;
	
	/// <summary>
	/// Only each transform's horizontal offset from the mannequin is used; camera height comes from
	/// restHeight instead.
	/// </summary>
	public List<Transform> cameraAngles;
	
	[SerializeField] private Image photoFade;
	[SerializeField] private Image flash;
	
	[SerializeField]
	private GameObject[] viewfinderObjects;
	[SerializeField]
	private TMPro.TextMeshProUGUI viewfinderLabel;

	private bool _viewfinderVisible = true;
	
	[SerializeField]
	private Slider lightYaw;
	[SerializeField]
	private Slider lightPitch;
	[SerializeField]
	private Slider lightIntensity;
	/// <summary>
	/// Markers that the first Show places at each slider's starting value, so the player can see
	/// where the default was.
	/// </summary>
	[SerializeField]
	private Image lightYawDefault;
	[SerializeField]
	private Image lightPitchDefault;
	[SerializeField]
	private Image lightIntensityDefault;
	[SerializeField]
	private RectTransform lightSlideArea;
	
	[SerializeField]
	private TMPro.TextMeshProUGUI environmentHeading;
	[SerializeField]
	private TMPro.TextMeshProUGUI lightColourHeading;
	[SerializeField]
	private MannequinColorPicker mannequinColorPicker;

	[Header("Submission")]
	public GameObject submissionPanel;
	[SerializeField]
	private SellDressSummary sellDressSummary;
	[SerializeField]
	private GameObject returnDressToClientButton;
	public GameObject giftDressButton;
	[SerializeField]
	private GameObject sellDressButton;
	[SerializeField]
	private GameObject giftCharacterPicker;
	[SerializeField]
	private Transform giftCharacterButtonHolder;
	[SerializeField]
	private PersonButton personButtonPrefab;
	public GameObject confirmDialog;
	public GameObject confirmBadSubmissionDialog;
	/// <summary>
	/// Shown only when running in the editor; see CapturePhoto.
	/// </summary>
	public GameObject[] cheatConfirmButtons;

	public RawImage previewImage;
	
	/// <summary>
	/// Staged copy of the dress, separate from GameManager.Instance.activeDress; it is created in
	/// LoadDress and destroyed, with its panels and accessories, in ClearDisplayDress.
	/// </summary>
	private Dress _displayDress;

	public Transform cameraControls;
	public Transform environmentControls;
	public GameObject takePhotoButton;

	private int _environmentIndex;
	private int _lightIndex;
	private int _cameraIndex;
	private int _lightColorIndex;

	/// <summary>
	/// Stays false until the first Show has copied the light's values into the sliders; until then
	/// UpdateLightRotation ignores slider changes.
	/// </summary>
	private bool _initialized;
	/// <summary>
	/// Decides whether Show and CancelSell reveal the submission panel.
	/// </summary>
	private bool _isActiveDress;

	private List<PersonButton> _giftButtons = new List<PersonButton>();

	/// <summary>
	/// While the confirm dialog is open, Update disables dragging on the mannequin.
	/// </summary>
	public bool IsShowingConfirmationDialog => confirmDialog.activeSelf;

	protected override void Awake()
	{
		base.Awake();
		
		// Show therefore runs every time the Photo scene becomes active, not just on the first
		// visit.
		GameManager.Instance.OnSceneChange += OnSceneChange;
		// The capture component must sit on this same GameObject; Update, CapturePhoto and Show
		// all use it without a null check.
		_capture = GetComponent<ScreenshotCapture>();
	}

	private Vector3 BaseCameraPos => cameraAngles[_cameraIndex].position;

	private void OnSceneChange(GameManager.Scene newScene)
	{
		if (newScene == GameManager.Scene.Photo)
		{
			Show();
		}
	}

	/// <summary>
	/// World-space y of the camera (restHeight) and of the point it looks at (panHeight); Update
	/// clamps both to between the mannequin's y and 2 units above it.
	/// </summary>
	private float restHeight = 1.75f;
	private float panHeight = 1.07125f;
	private Vector3 targetPos;
	/// <summary>
	/// Orbit angle in degrees around the vertical axis, kept within -30 to 30.
	/// </summary>
	private float xRotation;
	
	/// <summary>
	/// Per-second rates, since Update scales them by Time.deltaTime: degrees of orbit, units of
	/// height and aim, and degrees of field of view.
	/// </summary>
	private float rotationSpeed = 30f, heightSpeed = 3f, panSpeed = 0.5f, zoomSpeed = 20f;
	private bool movingLeft;
	private bool movingRight;
	private bool movingUp;
	private bool movingDown;
	private bool zoomingIn;
	private bool zoomingOut;
	private bool panUp;
	private bool panDown;

	private void Update()
	{
		float constantHeight = mannequin.transform.position.y;

		// If both buttons of a pair are held, the two steps cancel out unless a clamp cuts one of
		// them short.
		if (movingLeft) xRotation = Mathf.Clamp(xRotation + rotationSpeed * Time.deltaTime, -30, 30);
		if (movingRight) xRotation = Mathf.Clamp(xRotation - rotationSpeed * Time.deltaTime, -30, 30);
		if (movingUp) restHeight = Mathf.Clamp(restHeight + heightSpeed * Time.deltaTime, constantHeight, constantHeight + 2);
		if (movingDown) restHeight = Mathf.Clamp(restHeight - heightSpeed * Time.deltaTime, constantHeight, constantHeight + 2);
		// Zoom changes the field of view and stays between 15 and 45 degrees.
		if (zoomingIn) Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView - zoomSpeed * Time.deltaTime, 15, 45);
		if (zoomingOut) Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView + zoomSpeed * Time.deltaTime, 15, 45);

		if (panUp) panHeight = Mathf.Clamp(panHeight + panSpeed * Time.deltaTime, constantHeight, constantHeight + 2);
		if (panDown) panHeight = Mathf.Clamp(panHeight - panSpeed * Time.deltaTime, constantHeight, constantHeight + 2);
		
		// The offset is flattened, rotated about Y, then put back on the mannequin. Example: base
		// at (0, 1, -5) with the mannequin at the origin gives direction (0, 0, -5); xRotation 30
		// swings it by 30 degrees, and y is then replaced by restHeight.
		Vector3 direction = (BaseCameraPos - mannequin.transform.position).WithY(0);
		Quaternion rotation = Quaternion.AngleAxis(xRotation, Vector3.up);
		Vector3 rotatedPosition = rotation * direction;
		targetPos = rotatedPosition + mannequin.transform.position.WithY(0);
		targetPos.y = restHeight;

		// Eases toward the target rather than jumping to it; at 60 fps each frame covers about a
		// sixth of the remaining distance.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, targetPos, Time.deltaTime * 10f);
		// The aim height comes from panHeight, so tilting is independent of the camera's own
		// height.
		Camera.main.transform.LookAt(mannequin.transform.position.WithY(panHeight));
		// The screenshot camera copies position, rotation and field of view, so the saved image
		// matches what the player sees.
		_capture.captureCamera.transform.position = Camera.main.transform.position;
		_capture.captureCamera.transform.rotation = Camera.main.transform.rotation;
		_capture.captureCamera.fieldOfView = Camera.main.fieldOfView;
		// Mannequin input is ignored while the pointer is over UI.
		mannequin.ProcessInput(!InputReader.PointerOverUI, true);
		mannequin.ProcessDragInput(!IsShowingConfirmationDialog && !InputReader.PointerOverUI);
	}

	public void CapturePhoto()
	{
		// Accessory renderers are switched on only for the capture and the thumbnail, and switched
		// off again straight after.
		_displayDress.AccessoryBatcher.SetRenderersEnabled(true);
		_capture.CaptureScreenshot();
		previewImage.texture = _capture.GetPreviewRenderTexture();
		LayoutElement previewLayout = previewImage.GetComponent<LayoutElement>();
		// The preview is a quarter of the screenshot size; a 1920 by 1080 capture shows at 480 by
		// 270.
		previewLayout.preferredHeight = previewLayout.minHeight = _capture.screenshotHeight / 4;
		previewLayout.preferredWidth = previewLayout.minWidth = _capture.screenshotWidth / 4;
		UpdateQuestThumbnail();
		_displayDress.AccessoryBatcher.SetRenderersEnabled(false);

		// Stopping running tweens lets a quick second capture restart both fades from full alpha.
		Tween.StopAll(photoFade);
		Tween.StopAll(flash);
		
		// Tweening flash
		flash.gameObject.SetActive(true);
		flash.color = flash.color.WithAlpha(1f);
		
		Tween.Alpha(flash, 0, 0.3f)
			.OnComplete(() => flash.gameObject.SetActive(false));
		
		// Tweening photo appearance
		photoFade.color = photoFade.color.WithAlpha(1f);
		// The photo overlay stays opaque for the 0.3 s flash, then fades out over 5 s.
		Tween.Delay(photoFade, 0.3f)
			.OnComplete(() =>
			{
				Tween.Alpha(photoFade, 0, 5f);
			});
		
		confirmDialog.gameObject.SetActive(true);
		// The cheat buttons follow Application.isEditor on every capture.
		foreach (GameObject button in cheatConfirmButtons)
		{
			button.gameObject.SetActive(Application.isEditor);
		}
		UpdateViewfinderVisibility();
	}

	public void Save()
	{
		// If saving fails, nothing else happens; on success only the viewfinder is refreshed. The
		// confirm dialog stays open in both cases.
		if (!_capture.SaveImage())
		{
			return;
		}

		UpdateViewfinderVisibility();
	}
	public void CancelSave()
	{
		confirmDialog.gameObject.SetActive(false);
		UpdateViewfinderVisibility();
	}

	/// <summary>
	/// Any previous staged dress is destroyed first, so at most one is held in _displayDress.
	/// </summary>
	public void LoadDress(DressState dressState)
	{		
		ClearDisplayDress();
		_displayDress = Instantiate(GameManager.Instance.dressPrefab);
		_displayDress.Initialize(dressState, false, mannequin);
		_displayDress.LoadDressState();
	}

	public void ClearDisplayDress()
	{
		if (_displayDress == null)
		{
			return;
		}
		
		// Panel pieces and accessories are destroyed one by one, along with the dress object
		// itself.
		foreach (var panel in _displayDress.PanelPieces)
		{
			panel.gameObject.SmartDestroy();
		}
		
		foreach (var accessory in _displayDress.AccessoryItems)
		{
			accessory.gameObject.SmartDestroy();
		}
		
		_displayDress.gameObject.SmartDestroy();
		// Clearing the field makes later calls return early and makes ExportDress warn.
		_displayDress = null;
	}

	public void NextEnvironment()
	{
		// Wraps forward, for example index 2 of 3 goes to 0; an empty list would make the modulo
		// throw.
		_environmentIndex = (_environmentIndex + 1) % environments.Count;
		UpdateShownEnvironment();
	}
	public void PrevEnvironment()
	{
		_environmentIndex--;
		// Wraps backward from 0 to the last entry.
		if(_environmentIndex < 0) _environmentIndex = environments.Count - 1;
		UpdateShownEnvironment();
	}
	
	public void NextLightColor()
	{
		_lightColorIndex = (_lightColorIndex + 1) % lightColors.Count;
		// A colour change goes through UpdateShownEnvironment, which reapplies the colour and
		// refreshes both headings.
		UpdateShownEnvironment();
	}
	public void PrevLightColor()
	{
		_lightColorIndex--;
		if(_lightColorIndex < 0) _lightColorIndex = lightColors.Count - 1;
		UpdateShownEnvironment();
	}

	public void NextCameraAngle()
	{
		// Only the index changes; Update reads BaseCameraPos every frame, so the camera eases over
		// to the new angle.
		_cameraIndex = (_cameraIndex + 1) % cameraAngles.Count;
	}
	public void PrevCameraAngle()
	{
		_cameraIndex--;
		if(_cameraIndex < 0) _cameraIndex = cameraAngles.Count - 1;
	}

	public void UpdateLightRotation()
	{
		// On initialisation, these values get updated immediately
		if (!_initialized)
		{
			return;
		}
		
		// Pitch comes from the x slider and yaw from the y slider; roll is always zero.
		dirLight.transform.rotation = Quaternion.Euler(lightPitch.value, lightYaw.value, 0);
	}

	public void UpdateLightIntensity()
	{
		// Unlike rotation, intensity is not gated; the first Show copies the light's intensity
		// into this slider, so writing it back leaves it unchanged.
		dirLight.intensity = lightIntensity.value;
	}

	public void ToggleViewfinder()
	{
		_viewfinderVisible = !_viewfinderVisible;
		viewfinderLabel.text = LocalizedContent.Format(_viewfinderVisible ? UiTemplates.ViewfinderOn : UiTemplates.ViewfinderOff);
		UpdateViewfinderVisibility();
	}

	private void UpdateViewfinderVisibility()
	{
		foreach (var objects in viewfinderObjects)
		{
			objects.SetActive(_viewfinderVisible);
		}
	}

	private ScreenshotCapture _capture;

	/// <summary>
	/// Turns every environment off, then turns on the selected one, so exactly one is active.
	/// Headings receive the 1-based index and the total count, for example 1 and 4 for the first of
	/// four.
	/// </summary>
	private void UpdateShownEnvironment()
	{
		foreach (GameObject g in environments)
		{
			g.SetActive(false);
		}
		environments[_environmentIndex].SetActive(true);

		dirLight.intensity = lightIntensity.value;
		dirLight.color = lightColors[_lightColorIndex];

		environmentHeading.text = LocalizedContent.Format(UiTemplates.EnvironmentHeading, _environmentIndex + 1, environments.Count);
		lightColourHeading.text = LocalizedContent.Format(UiTemplates.LightColourHeading, _lightColorIndex + 1, lightColors.Count);
	}

	/// <summary>
	/// Values are taken up again by the next Update, which clamps the heights against the
	/// mannequin's y; a field of view of 30 sits in the middle of the 15 to 45 range.
	/// </summary>
	public void ResetCamera()
	{
		xRotation = 0;
		restHeight = 1.6f;
		panHeight = 1.0f;
		Camera.main.fieldOfView = 30;
	}

	private void Show()
	{
		// On the first visit the sliders take the light's current values. A marker's x is
		// containerWidth times the normalized value plus 10; a width of 300 at 0.5 puts it at 160.
		if (!_initialized)
		{
			lightIntensity.value = dirLight.intensity;
			lightYaw.value = dirLight.transform.rotation.eulerAngles.y;
			lightPitch.value = dirLight.transform.rotation.eulerAngles.x;
			float containerWidth = lightSlideArea.GetLocalWidth();

			RectTransform lightIntensityTrans = ((RectTransform)lightIntensityDefault.transform);
			lightIntensityTrans.anchoredPosition = lightIntensityTrans.anchoredPosition.WithX(containerWidth * lightIntensity.normalizedValue + 10);
			
			RectTransform lightYawTrans = ((RectTransform)lightYawDefault.transform);
			lightYawTrans.anchoredPosition = lightYawTrans.anchoredPosition.WithX(containerWidth * lightYaw.normalizedValue + 10);
			
			RectTransform lightPitchTrans = ((RectTransform)lightPitchDefault.transform);
			lightPitchTrans.anchoredPosition = lightPitchTrans.anchoredPosition.WithX(containerWidth * lightPitch.normalizedValue + 10);
			
			// Set only after the sliders are filled, so rotation callbacks fired during setup are
			// ignored.
			_initialized = true;
		}

		previewImage.texture = _capture.GetPreviewRenderTexture();
		
		confirmDialog.SetActive(false);
		mannequinColorPicker.Hide();
		sellDressSummary.gameObject.SetActive(false);
		confirmBadSubmissionDialog.SetActive(false);

		// Depends on the last SetActiveDressMode call made before entering the scene.
		submissionPanel.SetActive(_isActiveDress);

		// The return-to-client button is hidden for the repeating quest.
		returnDressToClientButton.SetActive(PlayerProgress.Current.CurrentQuestDefinition != QuestDefinition.RepeatingQuest);
		giftDressButton.gameObject.SetActive(GameManager.Instance.IsGiftingDressesUnlocked);
		giftCharacterPicker.SetActive(false);

		viewfinderLabel.text = LocalizedContent.Format(_viewfinderVisible ? UiTemplates.ViewfinderOn : UiTemplates.ViewfinderOff);
		UpdateViewfinderVisibility();
		UpdateShownEnvironment();
	}

	/// <summary>
	/// Each Start method is paired with a Stop method further down; the flag stays set while its
	/// button is held and is read by Update every frame.
	/// </summary>
	public void StartCamLeft()
	{
		movingLeft = true;
	}
	public void StartCamRight()
	{
		movingRight = true;
	}
	public void StartCamUp()
	{
		movingUp = true;
	}
	public void StartCamDown()
	{
		movingDown = true;
	}
	public void StartCamIn()
	{
		zoomingIn = true;
	}
	public void StartCamOut()
	{
		zoomingOut = true;
	}
	public void StartPanUp()
	{
		panUp = true;
	}
	public void StartPanDown()
	{
		panDown = true;
	}
	
	public void StopCamLeft()
	{
		movingLeft = false;
	}
	public void StopCamRight()
	{
		movingRight = false;
	}
	public void StopCamUp()
	{
		movingUp = false;
	}
	public void StopCamDown()
	{
		movingDown = false;
	}
	public void StopCamIn()
	{
		zoomingIn = false;
	}
	public void StopCamOut()
	{
		zoomingOut = false;
	}
	public void StopPanUp()
	{
		panUp = false;
	}
	public void StopPanDown()
	{
		panDown = false;
	}
	/// <summary>
	/// Only stores the mode; it takes effect on the next Show or CancelSell.
	/// </summary>
	public void SetActiveDressMode(bool isActive)
	{
		_isActiveDress = isActive;
	}
	
	/// <summary>
	/// With force set, the commission check is skipped. Otherwise a failing dress opens the
	/// bad-submission dialog. On success, achievements are checked and the staged dress is cleared
	/// before the game manager submits.
	/// </summary>
	public void SubmitCommission(bool force)
	{
		if (force || GameManager.Instance.activeDress.DoesDressSatisfyCommission(PlayerProgress.Current.currentQuestState.questDefinition))
		{
			confirmBadSubmissionDialog.gameObject.SetActive(false);
			GameManager.Instance.activeDress.CheckAchievements();
			ClearDisplayDress();
			GameManager.Instance.SubmitCommission();
		}
		else
		{
			confirmBadSubmissionDialog.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Sends the player back to the mannequin with the dress still unfinished.
	/// </summary>
	public void CancelSubmit()
	{
		confirmBadSubmissionDialog.gameObject.SetActive(false);
		ContinueWorking();
	}

	/// <summary>
	/// Hides the other dialogs; the summary then calls ConfirmSell or CancelSell.
	/// </summary>
	public void SellDress()
	{
		submissionPanel.SetActive(false);
		confirmDialog.SetActive(false);
		confirmBadSubmissionDialog.SetActive(false);
		sellDressSummary.gameObject.SetActive(true);
		sellDressSummary.ShowSaleSummary(GameManager.Instance.activeDress.GetSalePrice(), ConfirmSell, CancelSell);
	}

	public void CancelSell()
	{
		confirmDialog.SetActive(true);
		submissionPanel.SetActive(_isActiveDress);
	}

	/// <summary>
	/// Adds the sale price to gold and adds prestige of 0.01 times the quality score, so a score of
	/// 50 gives 0.5. Progress is saved before the scene returns to the front desk.
	/// </summary>
	public void ConfirmSell()
	{
		Dress dress = GameManager.Instance.activeDress;
		QuestState quest = PlayerProgress.Current.currentQuestState;
		Dress.SaleDataItem salePrice = dress.GetSalePrice();

		dress.CheckAchievements();
		GameManager.Instance.AddGold(salePrice.SellPrice);
		GameManager.Instance.ModifyPrestige(0.01f * dress.GetQualityScore(), true);

		// The repeating quest is archived as succeeded with this dress, and the next dress for the
		// current quest is loaded.
		if (quest.questDefinition == QuestDefinition.RepeatingQuest)
		{
			quest.dress = dress.state;
			quest.outcome = QuestDefinition.QuestOutcome.Succeeded;
			PlayerProgress.Current.ArchiveQuest(quest);
			
			CuttingRoom.Instance.MarkCutoutsDirty();
			GameManager.Instance.ClearDress();
			GameManager.Instance.LoadCurrentQuestDress();
		}
		else
		{
			// For any other quest, a succeeded repeating-quest record takes over the dress and
			// thumbnail, and the current quest is left open without them.
			QuestState newRecord = new QuestState
			{
				questDefinition = QuestDefinition.RepeatingQuest,
				outcome = QuestDefinition.QuestOutcome.Succeeded,
				dress = dress.state,
				thumbnailGuid = quest.thumbnailGuid,
				thumbnailTex = quest.thumbnailTex,
				thumbnailDirty = quest.thumbnailDirty,
			};
			PlayerProgress.Current.completedQuests.Add(newRecord);
			
			// The thumbnail now belongs to the new record, so the quest drops its references to
			// it.
			quest.thumbnailGuid = null;
			quest.thumbnailTex = null;
			quest.thumbnailDirty = false;
			quest.dress = null;

			CuttingRoom.Instance.MarkCutoutsDirty();
			GameManager.Instance.ClearDress();
		}
		
		ClearDisplayDress();
		PlayerProgress.Save();
		
		GameManager.Instance.SetScene(GameManager.Scene.FrontDesk);
	}

	public void GiftDress()
	{
		ClearGiftButtons();

		foreach (CharacterDefinition characterDefinition in ScriptableEnum.GetValueList<CharacterDefinition>())
		{
			// Only characters that have a gift quest and a relationship above zero get a button.
			if (characterDefinition.giftQuest == null || PlayerProgress.Current.GetCharacterRelationship(characterDefinition) <= 0)
			{
				continue;
			}

			PersonButton button = Instantiate(personButtonPrefab, giftCharacterButtonHolder);
			button.text.text = characterDefinition.PrettyName;
			button.quest = characterDefinition.giftQuest;
			button.OnClicked += OnGiftCharacterSelected;
			_giftButtons.Add(button);
		}
		
		giftCharacterPicker.SetActive(true);
	}

	/// <summary>
	/// Builds a new quest state that carries the dress to the chosen character, moves the thumbnail
	/// onto it, and submits it as the current commission.
	/// </summary>
	private void OnGiftCharacterSelected(QuestDefinition giftQuest)
	{
		giftCharacterPicker.SetActive(false);
		ClearGiftButtons();
		
		QuestState quest = PlayerProgress.Current.currentQuestState;

		// Create a new quest state to be submitted
		QuestState newQuestState = new QuestState
		{
			questDefinition = giftQuest,
			dress = GameManager.Instance.activeDress.state,
			dressRecipient = giftQuest.questGiverCharacter,
			thumbnailGuid = quest.thumbnailGuid,
			thumbnailTex = quest.thumbnailTex,
			thumbnailDirty = quest.thumbnailDirty
		};

		// Check for achievements
		GameManager.Instance.activeDress.CheckAchievements();
		
		// Detach thumbnail from the commission dress so it's not deleted
		quest.thumbnailGuid = null;
		quest.thumbnailTex = null;
		quest.thumbnailDirty = false;
		
		// Remove dress from the commission
		quest.dress = null;

		// A repeating-quest commission is removed from the active list; any other commission stays
		// there without its dress.
		if (quest.questDefinition == QuestDefinition.RepeatingQuest)
		{
			PlayerProgress.Current.activeCommissions.Remove(quest);
		}
		
		// Add custom commission to the player's active commission list
		PlayerProgress.Current.activeCommissions.Add(newQuestState);
		// Points the active index at the entry just added, which is the last one in the list.
		PlayerProgress.Current.activeCommissionIndex = PlayerProgress.Current.activeCommissions.Count - 1;
		ClearDisplayDress();
		
		GameManager.Instance.SubmitCommission();
	}

	/// <summary>
	/// Runs before the picker is built and after a choice is made, so buttons never pile up.
	/// </summary>
	private void ClearGiftButtons()
	{
		foreach (PersonButton button in _giftButtons)
		{
			Destroy(button.gameObject);
		}
		
		_giftButtons.Clear();
	}

	/// <summary>
	/// Stores the dress state on the current quest as not finished, then clears both the staged and
	/// the active dress. A fresh Dress rebuilt from that state becomes the active dress, this time
	/// initialized without the mannequin argument that LoadDress passes.
	/// </summary>
	public void ContinueWorking()
	{
		// Update quest with the current dress
		QuestState quest = PlayerProgress.Current.currentQuestState;
		quest.dress = GameManager.Instance.activeDress.state;
		quest.dress.finished = false;
		quest.outcome = QuestDefinition.QuestOutcome.NotCompleted;
		
		// Remove current dress from stage
		ClearDisplayDress();
		GameManager.Instance.ClearDress();
		
		// Load unfinished dress in mannequin
		Dress dress = Instantiate(GameManager.Instance.dressPrefab);
		GameManager.Instance.activeDress = dress;
		dress.Initialize(quest.dress, false);
		dress.LoadDressState();
		GameManager.Instance.SetScene(GameManager.Scene.Mannequin);
	}

	private void UpdateQuestThumbnail()
	{
		QuestState quest = PlayerProgress.Current.currentQuestState;
		// With no quest, or no new texture, the existing thumbnail is kept.
		if (quest == null)
		{
			return;
		}

		Texture2D newThumbnail = _capture.CaptureThumbnailTexture();
		if (newThumbnail == null)
		{
			return;
		}

		// Destroy the current thumbnail if it's loaded
		if (quest.thumbnailTex != null)
		{
			Destroy(quest.thumbnailTex);
		}
		
		// Wipe out the current thumbnail if it exists
		if (!string.IsNullOrEmpty(quest.thumbnailGuid))
		{
			// The old stored thumbnail is deleted only after a new texture was captured
			// successfully.
			ScreenshotCapture.DeleteThumbnail(quest.thumbnailGuid);
		}
		
		quest.thumbnailTex = newThumbnail;
		// A new id in "N" format, 32 hex digits with no hyphens, is flagged dirty together with
		// the new texture.
		quest.thumbnailGuid = Guid.NewGuid().ToString("N");
		quest.thumbnailDirty = true;
	}

	public void ToggleMannequinColorPicker()
	{
		if (mannequinColorPicker.IsOpen)
		{
			mannequinColorPicker.Hide();
		}
		else
		{
			mannequinColorPicker.Show(_displayDress);
		}
	}

	public void ExportDress()
	{
		// Without a staged dress there is nothing to export, so only a warning is logged.
		if (_displayDress == null)
		{
			Debug.LogWarning("No dress to export");
			return;
		}
		
		ExportUtility.ExportDress(_displayDress.state);
	}

	public void ImportDress()
	{
		DressState dress = ExportUtility.ImportDress();
		// A null result, meaning the import gave nothing, leaves the current staged dress as it
		// is.
		if (dress != null)
		{
			LoadDress(dress);
		}
	}
}
