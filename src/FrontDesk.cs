/*
 * Runs the front desk scene. Each time the game switches to this scene it sets the day or night
 * background and either holds the player in the intro crate state or starts one presentation
 * coroutine. That coroutine locks navigation and repeatedly asks NextPresentation for the most
 * urgent piece: an explicit quest or gossip request, a queued prestige or relationship change, the
 * debriefing or ending for a submitted commission, an eligible gossip report, the knighthood
 * letter, or a new campaign quest. Quest dialogue runs from Yarn nodes named after the quest and
 * outcome. Completion is signalled through the runner's onDialogueComplete event. Results are
 * written to PlayerProgress and saved, while GameManager flags such as commissionSubmitted,
 * commissionForceOutcome and isInIntro steer the choices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;
using Yarn.Unity;
using TMPro;
using Debug=UnityEngine.Debug;
public class FrontDesk : SingletonBehaviour<FrontDesk>
{
    /// <summary>
    /// Read through GameManager on every access, so a campaign change there is seen at once.
    /// </summary>
    public CampaignDefinition ActiveCampaign => GameManager.Instance.ActiveCampaign;

    public Button fabricStoreButton;
    public Button cuttingRoomButton;
    public Button sewingDeskButton;
    public Button mannequinButton;
    public Button sketchBookButton;
    public Button measuringButton;
    public Button bellButton;

    /// <summary>
    /// One queued meter animation from oldValue to newValue. A null character marks a prestige
    /// change, which is how EnqueuePrestigeChange builds it.
    /// </summary>
    private struct ProgressChange
    {
        public CharacterDefinition character;
        public float oldValue;
        public float newValue;

        public bool IsPrestige => character == null;
    }

    [SerializeField]
    private Button openStoreButton;

    [SerializeField]
    private TextBox introBox;

    [SerializeField]
    private Button[] crates;

    [SerializeField]
    private Image nightBackground;

    /// <summary>
    /// First in, first out: changes play in the order they were queued, one per NextPresentation
    /// call, and only after any pending quest or gossip request.
    /// </summary>
    private readonly Queue<ProgressChange> _progressChanges = new Queue<ProgressChange>();

    private float _lastSceneShowTime;   

    public GameObject questHolder;

    public GameObject dialogueHolder;

    public CheatSelectQuestMenu cheatQuestSelector;

    public CheatSelectGossipMenu cheatGossipSelector;

    public TextMeshProUGUI dialogueText;

    public TextMeshProUGUI nameText;

    public Image characterSprite;

    /// <summary>
    /// Fetched with GetComponent on every access, so dialogueHolder must carry a CanvasGroup.
    /// </summary>
    public CanvasGroup dialogueCanvas => dialogueHolder.GetComponent<CanvasGroup>();

    public GossipReport gossipReport;

	[Header("Yarn Dialogue")]
	[SerializeField]
	private DialogueRunner dialogueRunner;

	[SerializeField]
	private DialoguePresenter dialoguePresenter;

	private QuestDefinition _requestedQuest;

    private GossipReportDefinition _requestedGossipReport;

    /// <summary>
    /// Non-null while the loop coroutine runs. StartPresentationLoop uses it as a guard so at most
    /// one loop runs, and PresentationLoop clears it when no work is left.
    /// </summary>
    private Coroutine _presentationLoop;
    public bool IsPresenting => _presentationLoop != null;

    public bool SkipDialouge { get; private set; }
    public GameObject skipDialogueButton;

    public Image spiritImage;
    public Sprite kroqSprite;
    public Sprite selafieSprite;
    
    #region Lifecycle

    /// <summary>
    /// Subscribes so that Show runs each time the game switches to the FrontDesk scene.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        GameManager.Instance.OnSceneChange += OnSceneChange;
    }

    private void OnSceneChange(GameManager.Scene newScene)
    {
        switch(newScene)
        {
            case GameManager.Scene.FrontDesk:
                Show();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Activates the spirit image and fades it up to 0.8 alpha over 0.35 seconds. DisableSpirit
    /// fades it back down without deactivating it.
    /// </summary>
    public void EnableKroq()
    {
        spiritImage.gameObject.SetActive(true);
        spiritImage.sprite = kroqSprite;
        Tween.Alpha(spiritImage, endValue: 0.8f, duration: 0.35f);
    }

    public void EnableSelafie()
    {
        spiritImage.gameObject.SetActive(true);
        spiritImage.sprite = selafieSprite;
        Tween.Alpha(spiritImage, endValue: 0.8f, duration: 0.35f);
    }

    /// <summary>
    /// Resets the desk for a visit: the bell stops flashing, the spirit is hidden and the pigeon is
    /// refreshed. During the intro the presentation loop is not started; OpenStore clears isInIntro
    /// and calls Show again to take the normal path.
    /// </summary>
    private void Show()
    {
        bellButton.GetComponent<FlashButton>().enabled = false;

        spiritImage.gameObject.SetActive(false);
        MessengerPigeon.Instance.Refresh();

        // The skip control is only offered when running in the editor.
        skipDialogueButton.SetActive(Application.isEditor);

        bool isNight = false;
        if(PlayerProgress.Current.CurrentQuestDefinition != null)
        {
            if(PlayerProgress.Current.CurrentQuestDefinition.questGiverCharacter == CharacterDefinition.Vivian)
            {
                isNight = true;
            }
        }

        // The alpha snaps to 1 or 0 here; the briefing and debriefing later tween it when the
        // character changes.
        nightBackground.color = Color.white.WithAlpha(isNight ? 1f : 0f);
        if (GameManager.Instance.isInIntro)
        {
            SetAllNavigationButtonsEnabled(false);
            questHolder.gameObject.SetActive(false);
            // Crates become interactive and start flashing only once the intro text box hides.
            introBox.OnHide += delegate
            {
                foreach (var button in crates)
                {
                    button.interactable = true;
                    button.GetComponent<FlashButton>().enabled = true;
                }
            };
            return;
        }

        StartPresentationLoop();
    }

    #endregion

    #region Presentations

    /// <summary>
    /// Always queues the change. The loop starts only if this component is active and the intro is
    /// over; otherwise the change waits in the queue until a later Show starts the loop.
    /// </summary>
    public void EnqueueRelationshipChange(CharacterDefinition character, float oldValue, float newValue)
    {
        _progressChanges.Enqueue(new ProgressChange
        {
            character = character,
            oldValue = oldValue,
            newValue = newValue
        });

        // Wait for frontdesk to be prepared before questing
        if (isActiveAndEnabled && !GameManager.Instance.isInIntro)
        {
            StartPresentationLoop();
        }
    }

    /// <summary>
    /// character is left null, so IsPrestige is true for this entry.
    /// </summary>
    public void EnqueuePrestigeChange(float oldValue, float newValue)
    {
        print("Enqueue prestige change " + newValue);
        _progressChanges.Enqueue(new ProgressChange
        {
            oldValue = oldValue,
            newValue = newValue,
        });

        // Wait for frontdesk to be prepared before questing
        if (isActiveAndEnabled && !GameManager.Instance.isInIntro)
        {
            StartPresentationLoop();
        }
    }

    /// <summary>
    /// Overwrites any earlier unplayed request. If the loop is already running, it picks the
    /// request up on its next iteration, because NextPresentation checks it first.
    /// </summary>
    public void RequestQuestPrompt(QuestDefinition quest)
    {
        _requestedQuest = quest;
        StartPresentationLoop();
    }

    public void RequestGossipReport(GossipReportDefinition report)
    {
        _requestedGossipReport = report;
        StartPresentationLoop();
    }

    private void StartPresentationLoop()
    {
        if (_presentationLoop != null)
        {
            return;
        }

        _presentationLoop = StartCoroutine(PresentationLoop());
    }

    /// <summary>
    /// Each piece is yielded as a nested coroutine, so the loop waits for it to finish before
    /// choosing the next. Navigation stays locked the whole time and is unlocked only when
    /// NextPresentation returns null.
    /// </summary>
    private IEnumerator PresentationLoop()
    {
        SetAllNavigationButtonsEnabled(false);

        while (true)
        {
            var piece = NextPresentation();
            if (piece == null)
            {
                break;
            }
            yield return piece;
        }

        SetAllNavigationButtonsEnabled(true);

        _presentationLoop = null;
    }

    /// <summary>
    /// Returns an unstarted routine in fixed priority order, or null when nothing is due. Request
    /// fields are cleared before returning so the same request is not replayed. Example: one
    /// requested quest plus two queued prestige changes gives the briefing, then change one, then
    /// change two, then whatever the later checks find.
    /// </summary>
    private IEnumerator NextPresentation()
    {
        if (_requestedQuest != null)
        {
            var quest = _requestedQuest;
            _requestedQuest = null;
            return PlayBriefing(quest);
        }

        if (_requestedGossipReport != null)
        {
            var report = _requestedGossipReport;
            _requestedGossipReport = null;
            return PlayGossipReport(report);
        }

        if (_progressChanges.Count > 0)
        {
            return PlayProgressChange(_progressChanges.Dequeue());
        }

        // PlayEnding and PlayDebriefing each clear commissionSubmitted as their first step, so
        // this branch is taken once per submission.
        if (GameManager.Instance.commissionSubmitted)
        {
            if(PlayerProgress.Current.CurrentQuestDefinition == QuestDefinition.FinalQuest)
                return PlayEnding();
            else
                return PlayDebriefing();
        }

        var validGossipReport = FindValidGossipReport();
        if (validGossipReport != null)
        {
            return PlayGossipReport(validGossipReport);
        }

        // Checked after gossip, so eligible reports play before the letter.
        if (ShouldPresentKnighthoodLetter())
        {
            return PlayKnighthoodLetter();
        }

        // not currently commissioned
        if (!HasActiveCampaignQuest())
        {
            var nextQuest = FindValidQuest();
            if (nextQuest != null)
            {
                if (PlayerProgress.Current.completedQuests.Count == 0)
                {
                    TutorialManager.Instance.StartTutorial();
                }

                return PlayBriefing(nextQuest);
            }
        }

        return null;
    }

    /// <summary>
    /// Clearing the handle lets a later StartPresentationLoop start a fresh loop. Pending quest and
    /// gossip requests are dropped, but queued progress changes are kept.
    /// </summary>
    private void OnDisable()
    {
        _presentationLoop = null;
        _requestedQuest = null;
        _requestedGossipReport = null;
    }

    #endregion

    public void SkipDialoge()
    {
        SkipDialouge = true;
    }

    /// <summary>
    /// Commissions for quests outside ActiveCampaign.quests do not count.
    /// </summary>
    private bool HasActiveCampaignQuest()
    {
        return PlayerProgress.Current.activeCommissions.Any(c => ActiveCampaign.quests.Contains(c.questDefinition));
    }

    /// <summary>
    /// Returns the first quest, in campaign list order, that is neither completed nor already
    /// commissioned, so list order decides which quest is offered next.
    /// </summary>
    private QuestDefinition FindValidQuest()
    {
        foreach (var q in ActiveCampaign.quests)
        {
            if (!PlayerProgress.Current.HasCompletedQuest(q) &&
                PlayerProgress.Current.activeCommissions.All(c => c.questDefinition != q))
            {
                return q;
            }
        }

        return null;
    }

    /// <summary>
    /// True only when every campaign quest is completed and the final quest is neither completed
    /// nor active. All returns true for an empty list, so a campaign with no quests qualifies at
    /// once. After AcceptFinalQuest the final quest is active, which stops the letter from
    /// repeating.
    /// </summary>
    private bool ShouldPresentKnighthoodLetter()
    {
        var allQuestsCompleted = ActiveCampaign.quests.All(q => PlayerProgress.Current.HasCompletedQuest(q));
        var isFinalQuestActive = PlayerProgress.Current.activeCommissions.Any(c => c.questDefinition == QuestDefinition.FinalQuest);
        var isFinalQuestCompleted = PlayerProgress.Current.HasCompletedQuest(QuestDefinition.FinalQuest);
        return allQuestsCompleted && !isFinalQuestCompleted && !isFinalQuestActive;
    }

    /// <summary>
    /// Polls each frame until the knighthood scene reports it is closed, then commissions the final
    /// quest.
    /// </summary>
    private IEnumerator PlayKnighthoodLetter()
    {
        SingletonBehaviour<KnighthoodScene>.Instance.ShowKnighthoodEnvelope();
        while (SingletonBehaviour<KnighthoodScene>.Instance.IsOpen)
        {
            yield return null;
        }

        AcceptFinalQuest();
    }

    /// <summary>
    /// Keeps the dress worked on so far with the current quest state, but only when a dress with a
    /// bodice chosen exists. The final quest is then appended as a new commission and made current.
    /// Example: with two commissions, Count becomes 3 and the index is set to 2.
    /// </summary>
    private void AcceptFinalQuest()
    {
        var progress = PlayerProgress.Current;

        // archive the current unfinished quest and save the dress state with it
        var oldState = progress.currentQuestState;
        if (oldState != null)
        {
            if (GameManager.Instance.activeDress != null &&
                GameManager.Instance.activeDress.state.bodiceDefinition != null)
            {
                oldState.dress = GameManager.Instance.activeDress.state;
                GameManager.Instance.ClearDress();
            }
        }

        // set the final quest to be the currently shown quest
        progress.activeCommissions.Add(
            new QuestState
            {
                questDefinition = QuestDefinition.FinalQuest
            }
        );
        progress.activeCommissionIndex = progress.activeCommissions.Count - 1;

        PlayerProgress.Save();

        GameManager.Instance.SetScene(GameManager.Scene.Sketchbook);
    }

    /// <summary>
    /// Marks the final quest succeeded, grants prestige and the quest budget, archives it and
    /// starts the ending. The loop below never ends, so the presentation loop stays busy and
    /// navigation stays locked.
    /// </summary>
    private IEnumerator PlayEnding()
    {
        GameManager.Instance.commissionSubmitted = false;
        GameManager.Instance.commissionForceOutcome = null;

        var qs = PlayerProgress.Current.currentQuestState;
        qs.outcome = QuestDefinition.QuestOutcome.Succeeded;

        GameManager.Instance.ModifyPrestige(1f, true);
        GameManager.Instance.AddGold(qs.questDefinition.budget);
        ArchiveQuest(qs);

        GameManager.Instance.PlayEndingSequence();

        while(true)
        {
            yield return null;
        }
    }
    
    /// <summary>
    /// The cheat menus open only in the editor with cheats on. During the intro, the open store
    /// button appears once every crate is opened.
    /// </summary>
    private void Update()
    {
        if (Application.isEditor && GameManager.CheatsEnabled && Input.GetKeyDown(KeyCode.Q))
        {
            cheatQuestSelector.Show();
        }

        if (Application.isEditor && GameManager.CheatsEnabled && Input.GetKeyDown(KeyCode.N))
        {
            cheatGossipSelector.Show();
        }

        if (GameManager.Instance.isInIntro && GameManager.Instance.AllCratesOpened)
        {
            openStoreButton.gameObject.SetActive(true);
        }

        _lastSceneShowTime = Time.time;
    }

    private void FadeInDialogueHolder()
    {
        Tween.Alpha(dialogueCanvas, endValue: 1f, duration: 0.15f, startDelay:0.1f);
    }

    #region Quest Presenters

    /// <summary>
    /// The outcome is chosen in order: a forced outcome, which is consumed; then gift evaluation
    /// for gift quests; otherwise pass or fail on whether the active dress satisfies the
    /// commission. The non-forced paths need activeDress to be set.
    /// </summary>
    private IEnumerator PlayDebriefing()
    {
        GameManager.Instance.commissionSubmitted = false;
        SkipDialouge = false;

        var qs = PlayerProgress.Current.currentQuestState;
        var quest = qs.questDefinition;

        // evaluate the quest
        if (GameManager.Instance.commissionForceOutcome != null)
        {
            qs.outcome = GameManager.Instance.commissionForceOutcome.Value;
            GameManager.Instance.commissionForceOutcome = null;
        }
        else if (quest.IsGiftQuest())
        {
            qs.outcome = GameManager.Instance.activeDress.EvaluateGift(quest);
        }
        else
        {
            qs.outcome = GameManager.Instance.activeDress.DoesDressSatisfyCommission(quest) ? 
                QuestDefinition.QuestOutcome.Succeeded : 
                QuestDefinition.QuestOutcome.Failed;
        }
        
        var outcome = qs.outcome;
        questHolder.gameObject.SetActive(true);
        dialogueHolder.gameObject.SetActive(false);
        dialogueCanvas.alpha = 0f;

        // Missing yarn dialogue, fail
        if (!HasYarnDialogue(quest, outcome))
        {
            Debug.LogError($"Missing yarn dialogue for quest {quest.name} outcome {outcome}");
            yield break;
        }

        // reveal character
        if (quest.questGiverCharacter == CharacterDefinition.Vivian)
        {
            Cat.Instance.Return();
            yield return Tween.Color(nightBackground, Color.white.WithAlpha(1f), 1f).ToYieldInstruction();
        }
        else if (nightBackground.color.a > 0.5f)
        {
            yield return Tween.Color(nightBackground, Color.white.WithAlpha(0f), 1f).ToYieldInstruction();
        }

        // play debrief and reaction
        bool dialogueDone = false;
        // The flag is set from the runner's onDialogueComplete listener; the loop below polls it
        // every frame.
        StartYarnQuestDialogue(quest, outcome, () => dialogueDone = true);
        while (!dialogueDone)
        {
            yield return null;
        }

        // An outcome equal to the enum's default value skips CompleteQuest, which leaves the quest
        // unarchived and unrewarded.
        if (qs.outcome != default(QuestDefinition.QuestOutcome))
        {
            CompleteQuest();
        }

        yield return CharacterFadeoutAnim();
    }

    /// <summary>
    /// Publishes the quest as proposedQuest before the dialogue plays. After the dialogue the desk
    /// is hidden at once, with no fade, and the game moves to the measuring scene.
    /// </summary>
    private IEnumerator PlayBriefing(QuestDefinition quest)
    {
        questHolder.gameObject.SetActive(true);
        dialogueHolder.gameObject.SetActive(false);
        GameManager.Instance.proposedQuest = quest;

        // Missing yarn dialogue, fail
        if (!HasYarnDialogue(quest, null))
        {
            Debug.LogError($"Missing yarn dialogue for quest " + quest.name + "_Prompt");
            yield break;
        }

        // reveal character
        if (quest.questGiverCharacter == CharacterDefinition.Vivian)
        {
            Cat.Instance.Return();
            yield return Tween.Color(nightBackground, Color.white.WithAlpha(1f), 1f).ToYieldInstruction();
        }
        else if (nightBackground.color.a > 0.5f)
        {
            yield return Tween.Color(nightBackground, Color.white.WithAlpha(0f), 1f).ToYieldInstruction();
        }

        // play commission briefing
        bool dialogueDone = false;
        StartYarnQuestDialogue(quest, null, () => dialogueDone = true);
        while (!dialogueDone)
        {
            yield return null;
        }

        SetAllNavigationButtonsEnabled(true);
        dialogueHolder.gameObject.SetActive(false);
        questHolder.gameObject.SetActive(false);
        characterSprite.color = characterSprite.color.WithAlpha(0f);
        dialogueCanvas.alpha = 0f;

        GameManager.Instance.SetSceneMeasuring();
    }

    /// <summary>
    /// The prestige meter or the character's relationship meter animates from old to new, and the
    /// loop waits for it to finish.
    /// </summary>
    private IEnumerator PlayProgressChange(ProgressChange change)
    {
        if (change.IsPrestige)
        {
            yield return GameManager.Instance.PrestigeDisplay.PlayRoutine(change.oldValue, change.newValue);
        }
        else
        {
            yield return GameManager.Instance.RelationshipDisplay.PlayRoutine(change.character, change.oldValue, change.newValue);
        }
    }

    /// <summary>
    /// After the dialogue ends, marks the piece as shown and saves. The fade-out is started only if
    /// the GameObject is active, because coroutines cannot be started on an inactive one.
    /// </summary>
    private void DisplayConversationPiece(ConversationPieceDefinition piece)
    {
        questHolder.gameObject.SetActive(true);
        dialogueHolder.gameObject.SetActive(false);

        // Missing yarn dialogue, fail
        if (!HasYarnDialogue(piece.name))
        {
            Debug.LogError($"Missing yarn dialogue for conversation piece " + piece.name);
            return;
        }

        StartYarnConversationPiece(piece, () =>
        {
            PlayerProgress.Current.shownConversationPieces.Add(piece);
            PlayerProgress.Save();

            if (gameObject.activeSelf)
            {
                StartCoroutine(CharacterFadeoutAnim());
            }
        });
    }

    /// <summary>
    /// Returns false, with a logged error, if the runner or its Yarn project is missing or the node
    /// name is absent.
    /// </summary>
    private bool HasYarnDialogue(string nodeName)
    {
		if (dialogueRunner == null || dialogueRunner.YarnProject == null)
		{
			Debug.LogError("Dialogue runner not set up properly");
			return false;
		}

		bool result = dialogueRunner.YarnProject.NodeNames.Contains(nodeName);
		if (!result)
		{
			Debug.LogError("Could not find Yarn node: " + nodeName);
		}
		return result;
	}

    private void StartYarnConversationPiece(ConversationPieceDefinition piece, Action onComplete)
    {
        dialoguePresenter.SetCharacter(piece.character, null);
		nameText.text = piece.character.PrettyName;
		characterSprite.sprite = piece.character.sprite;

        // Clearing the listeners first means only this call's onComplete fires, not a callback
        // left by an earlier dialogue.
        dialogueRunner.onDialogueComplete.RemoveAllListeners();
		dialogueRunner.onDialogueComplete.AddListener(() => onComplete?.Invoke());

		// Yarn starts only after the character entrance finishes. The dialogue holder fades in
		// over 0.15 seconds after a 0.1 second delay.
		dialoguePresenter.ShowCharacterEntrance(() =>
		{
            FadeInDialogueHolder();

			// start yarn dialogue
			dialogueRunner.StartDialogue(piece.name);
		});
    }

    private bool HasYarnDialogue(QuestDefinition quest, QuestDefinition.QuestOutcome? outcome)
    {
		if (dialogueRunner == null || dialogueRunner.YarnProject == null)
		{
			Debug.LogError("Dialogue runner not set up properly");
			return false;
		}

		string yarnNodeName = GetYarnNodeName(quest, outcome);

        bool result = dialogueRunner.YarnProject.NodeNames.Contains(yarnNodeName);
        if (!result)
        {
            Debug.LogError("Could not find Yarn node for " + quest);
        }
        return result;
    }

    /// <summary>
    /// Builds the node name by adding an outcome suffix to the quest asset name. Example: a quest
    /// named Hat gives Hat_Complete for Succeeded and Hat_Prompt for null. Any other outcome value
    /// also maps to _Prompt.
    /// </summary>
    private string GetYarnNodeName(QuestDefinition quest, QuestDefinition.QuestOutcome? outcome)
    {
        string outcomeSuffix = outcome switch
        {
            QuestDefinition.QuestOutcome.Failed => "_Failed",
            QuestDefinition.QuestOutcome.Succeeded => "_Complete",
            QuestDefinition.QuestOutcome.Excelled => "_Excelled",
            _ => "_Prompt"
        };

        return quest.name + outcomeSuffix;
    }

    /// <summary>
    /// Sets up the speaker, music and Yarn variables for a quest dialogue and starts it after the
    /// entrance animation. It also resets the skip flag and fades out any spirit.
    /// </summary>
    private void StartYarnQuestDialogue(QuestDefinition quest, QuestDefinition.QuestOutcome? outcome, Action onComplete)
     {
        SkipDialouge = false;

	    DisableSpirit();

        dialoguePresenter.SetCharacter(quest.questGiverCharacter, outcome);

        if (quest == QuestDefinition.FionaBaking)
        {
            SetPortraitSpecial(0);
        }

		// An empty string is used when the quest has no character name.
		nameText.text = quest.CharacterName ?? "";

		if (quest != QuestDefinition.RoseWork)
		    MusicController.Instance.PlaySpecial(quest.questGiverCharacter);

        // Stored as text with a TextMeshPro sprite tag. Example: a budget of 50 becomes
        // <sprite=0>50, so lines using $budget show the icon and the number.
        dialogueRunner.VariableStorage.SetValue("$budget", $"<sprite=0>{quest.budget}");

        
		string nodeName = GetYarnNodeName(quest, outcome);

        dialogueRunner.onDialogueComplete.RemoveAllListeners();
		dialogueRunner.onDialogueComplete.AddListener(() => onComplete?.Invoke());

		dialoguePresenter.ShowCharacterEntrance(() =>
		{
			FadeInDialogueHolder();

			// start yarn dialogue
			dialogueRunner.StartDialogue(nodeName);
		});
	}

    #endregion

    #region Spirit Portraits

    /// <summary>
    /// Fades the spirit to zero alpha over 0.35 seconds; the object stays active until the next
    /// Show deactivates it.
    /// </summary>
    public void DisableSpirit()
    {
        Tween.Alpha(spiritImage, endValue: 0f, duration: 0.35f);
    }

    /// <summary>
    /// The happy, sad and neutral portrait setters also fade out the spirit; the special setter
    /// does not.
    /// </summary>
    public void SetPortraitHappy()
    {
        DisableSpirit();

        dialoguePresenter.SetPortraitHappy();
    }

    public void SetPortraitSpecial(int index)
    {
        dialoguePresenter.SetPortraitSpecial(index);
    }

    public void SetPortraitSad()
    {
        DisableSpirit();

        dialoguePresenter.SetPortraitSad();
    }

    public void SetPortraitNeutral()
    {
        DisableSpirit();

        dialoguePresenter.SetPortraitNeutral();
    }

    #endregion

    #region Quest Commissioning

    /// <summary>
    /// Only cancels the tutorial.
    /// </summary>
    public void AcceptQuestSkipTutorial()
    {
        TutorialManager.Instance.CancelTutorial();
    }

    #endregion

    #region Gossip Report

    /// <summary>
    /// Returns the first report, in ScriptableEnum list order, whose requirements the current
    /// progress meets.
    /// </summary>
    private GossipReportDefinition FindValidGossipReport()
    {
        foreach (var r in ScriptableEnum.GetValueList<GossipReportDefinition>())
        {
            if (r.AreRequirementsMet(PlayerProgress.Current))
            {
                return r;
            }
        }
        return null;
    }

    #endregion

    #region Conversation Pieces

    /// <summary>
    /// Same first-match search as FindValidGossipReport, over conversation pieces.
    /// </summary>
    private ConversationPieceDefinition FindValidConversationPiece()
    {
        foreach (var r in ScriptableEnum.GetValueList<ConversationPieceDefinition>())
        {
            if (r.AreRequirementsMet(PlayerProgress.Current))
            {
                return r;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs the report routine, then keeps waiting until the report object is deactivated. After
    /// that it records the report as shown, applies its prestige reward and saves.
    /// </summary>
    private IEnumerator PlayGossipReport(GossipReportDefinition report)
    {
        gossipReport.Definition = report;
        gossipReport.gameObject.SetActive(true);

        yield return gossipReport.GossipReportRoutine();

        while (gossipReport.gameObject.activeSelf)
        {
            yield return null;
        }
        PlayerProgress.Current.shownGossipReports.Add(report);
        GameManager.Instance.ModifyPrestige(report.prestigeReward, false);
        PlayerProgress.Save();
    }

    #endregion

    /// <summary>
    /// Any outcome ordered at or above Succeeded adds 1 to the giver's relationship, and non-gift
    /// quests also add 1 prestige and the quest budget in gold. Any lower outcome still adds 0.25
    /// to both relationship and prestige.
    /// </summary>
    private void CompleteQuest()
    {
        var qs = PlayerProgress.Current.currentQuestState;

        // adjust stats
        if (qs.outcome >= QuestDefinition.QuestOutcome.Succeeded)
        {
            GameManager.Instance.ModifyRelationship(qs.questDefinition.questGiverCharacter, 1f);
            if (!qs.questDefinition.IsGiftQuest())
            {
                GameManager.Instance.ModifyPrestige(1f, true);
                GameManager.Instance.AddGold(qs.questDefinition.budget);
            }
        }
        else
        {
            GameManager.Instance.ModifyRelationship(qs.questDefinition.questGiverCharacter, 0.25f);
            GameManager.Instance.ModifyPrestige(0.25f, true);
        }

        ArchiveQuest(qs);
    }

    /// <summary>
    /// The dress state is captured before ClearDress wipes it. Cutouts are marked dirty and the
    /// dress of whichever quest is now current is loaded before saving.
    /// </summary>
    private void ArchiveQuest(QuestState qs)
    {
        qs.dress = GameManager.Instance.activeDress.state;
        PlayerProgress.Current.ArchiveQuest(qs);
        CuttingRoom.Instance.MarkCutoutsDirty();

        GameManager.Instance.ClearDress();
        GameManager.Instance.LoadCurrentQuestDress();
        PlayerProgress.Save();
    }

    /// <summary>
    /// Hides the text, waits 0.25 seconds, then fades the portrait and dialogue canvas from 1 to 0
    /// at one unit per second. At 60 fps that is about 60 frames. The quest holder is hidden at the
    /// end.
    /// </summary>
    private IEnumerator CharacterFadeoutAnim()
    {
        dialogueHolder.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.25f);

        float t = 0f;
        while (t < 1f)
        {
            t = Mathf.MoveTowards(t, 1f, Time.deltaTime * 1f);
            characterSprite.color = characterSprite.color.WithAlpha(1f - t);
            dialogueCanvas.alpha = 1f - t;
            yield return null;
        }

        questHolder.gameObject.SetActive(false);
    }

    /// <summary>
    /// Toggles each Button component's enabled flag rather than interactable, and enables or
    /// disables the pigeon to match.
    /// </summary>
    private void SetAllNavigationButtonsEnabled(bool enabled)
    {
        fabricStoreButton.enabled = cuttingRoomButton.enabled = sewingDeskButton.enabled =
            mannequinButton.enabled = sketchBookButton.enabled = measuringButton.enabled = bellButton.enabled = enabled;

        MessengerPigeon.Instance.SetEnabled(enabled);
    }

    #region Button Handlers

    public void RingBell()
    {
        SoundController.Instance.bellSound.Play();
        bellButton.GetComponent<FlashButton>().enabled = false;
    }

    /// <summary>
    /// Ends the intro, then reruns Show, which now takes the normal path and starts the loop. The
    /// loop also plays any progress changes queued during the intro.
    /// </summary>
    public void OpenStore()
    {
        GameManager.Instance.isInIntro = false;
        openStoreButton.gameObject.SetActive(false);

        Show();
    }

    #endregion
}
