/*
 * Switches between measuring a person and sizing a mannequin by toggling two sets of scene objects
 * and telling the active measurer's paper which mode it is in. Show(false) loads the proposed
 * quest's character and any stored measurements. Show(true) resets the mannequin, its gears and
 * the free-mode guide only on the first opening since the last person view. In free mode, meaning
 * the repeating or final quest, the player can pick a guide character from a picker that lists
 * only characters with positive relationship, and that guide's stored measurements are loaded onto
 * the person paper.
 */
using System.Collections.Generic;
using Framework;
using TMPro;
using UnityEngine;

public class MeasuringScene : MonoBehaviour
{
    public PersonMeasurer personMeasurer;
    [SerializeField] float bustGuideHeight = 0.34f;
    [SerializeField] float waistGuideHeight = 0.18f;
    public PersonMeasurer mannequinMeasurer;
    
    public GameObject[] personMeasuringSceneObjects;
    public GameObject[] mannequinSizingSceneObjects;
    
    public Gear[] gears;

    public PersonMeasurer ActiveMeasurer => IsMannequinScene ? mannequinMeasurer : personMeasurer;

    public bool IsMannequinScene { get; private set; }

    [Header("Free-mode guide picker")]
    public GameObject guidePickerButton;
    public GameObject guideCharacterPicker;
    public Transform guideCharacterButtonHolder;
    public PersonButton personButtonPrefab;
    private readonly List<PersonButton> _guideButtons = new List<PersonButton>();

    private bool _hasOpened;
    private CharacterDefinition _freeGuideCharacter;

    public void Start()
    {
        _hasOpened = false;
        // Markers and ghosts share the same three guide heights.
        personMeasurer.PlaceMarkers(bustGuideHeight, waistGuideHeight, hipsGuideHeight);
        mannequinMeasurer.paper.PlaceGhosts(bustGuideHeight, waistGuideHeight, hipsGuideHeight);
    }
    
    [SerializeField] float hipsGuideHeight = 0;
    
    public void Show(bool showMannequin)
    {
        IsMannequinScene = showMannequin;
        // Only the currently active measurer's paper is told the mode.
        ActiveMeasurer.paper.IsMannequinScene = IsMannequinScene;
        
        if (IsMannequinScene)
        {
            if (!_hasOpened)
            {
                mannequinMeasurer.paper.ResetMeasurements();
                _freeGuideCharacter = null;
            }
            
            // In free mode the guide is whichever character was picked earlier, which is null
            // after a reset.
            CharacterDefinition guide = IsFreeModeQuest
                ? _freeGuideCharacter
                : PlayerProgress.Current.CurrentQuestDefinition.questGiverCharacter;

            // The load button appears only for the repeating quest.
            loadMeasurementButton.gameObject.SetActive(PlayerProgress.Current.CurrentQuestDefinition == QuestDefinition.RepeatingQuest);
            
            if (guide != null)
            {
                ApplyGuideMeasurements(guide);
            }
        }
        else
        {
            personMeasurer.Show(false);
            CharacterDefinition character = GameManager.Instance.proposedQuest.questGiverCharacter;
            personMeasurer.SetPerson(character);
            personMeasurer.paper.ResetMeasurements();

            // The Set calls also flag each part as measured, so confirming can be allowed at once.
            CharacterMeasurements currentCharacterMeasures = PlayerProgress.Current.GetCharacterMeasurements(character);
            if (currentCharacterMeasures != null)
            {
                personMeasurer.paper.SetBustMeasurement(currentCharacterMeasures.bust);
                personMeasurer.paper.SetWaistMeasurement(currentCharacterMeasures.waist);
                personMeasurer.paper.SetHipsMeasurement(currentCharacterMeasures.hips);
            }
        }
        
        // Returning to the mannequin without visiting the person view keeps the earlier readings
        // and gear positions.
        if (showMannequin)
        {
            if (!_hasOpened)
            {
                // Sizes and gears start at their midpoint of 0.5.
                mannequinMeasurer.SetPersonSize(0.5f, 0.5f, 0.5f);

                foreach (Gear gear in gears)
                {
                    gear.SetGearPosition(0.5f);
                }
            }
            
            foreach (var obj in personMeasuringSceneObjects)
            {
                obj.SetActive(false);
            }
            
            foreach (var obj in mannequinSizingSceneObjects)
            {
                obj.SetActive(true);
            }

            bool freeMode = IsFreeModeQuest;
            ActiveMeasurer.paper.SetFreeMode(freeMode);
            guidePickerButton.SetActive(freeMode);
            _hasOpened = true;

            mannequinMeasurer.Show(true);
        }
        else
        {
            // Cleared so the next mannequin view starts fresh.
            _hasOpened = false;
            guidePickerButton.SetActive(false);
            CloseGuidePicker();
            foreach (var obj in personMeasuringSceneObjects)
            {
                obj.SetActive(true);
            }
            
            foreach (var obj in mannequinSizingSceneObjects)
            {
                obj.SetActive(false);
            }
        }
        
        // Runs after the mode flags are set, since the button rule depends on them.
        ActiveMeasurer.paper.UpdateConfirmButton();
    }

    private static bool IsFreeModeQuest =>
        PlayerProgress.Current.CurrentQuestDefinition == QuestDefinition.RepeatingQuest ||
        PlayerProgress.Current.CurrentQuestDefinition == QuestDefinition.FinalQuest;

    public void OpenGuidePicker()
    {
        ClearGuideButtons();

        foreach (CharacterDefinition character in ScriptableEnum.GetValueList<CharacterDefinition>())
        {
            // Characters with relationship of zero or less are left out of the picker.
            if (PlayerProgress.Current.GetCharacterRelationship(character) <= 0f)
                continue;

            PersonButton btn = Instantiate(personButtonPrefab, guideCharacterButtonHolder);
            btn.text.text = character.PrettyName;
            btn.character = character;
            btn.OnCharacterClicked += OnGuideCharacterSelected;
            _guideButtons.Add(btn);
        }

        guideCharacterPicker.SetActive(true);
    }

    public void CloseGuidePicker()
    {
        guideCharacterPicker.SetActive(false);
        ClearGuideButtons();
    }

    private void OnGuideCharacterSelected(CharacterDefinition character)
    {
        // Closing first destroys the old buttons before the choice is stored and applied.
        CloseGuidePicker();
        _freeGuideCharacter = character;
        ApplyGuideMeasurements(character);
    }

    private void ClearGuideButtons()
    {
        foreach (PersonButton btn in _guideButtons)
            Destroy(btn.gameObject);
        _guideButtons.Clear();
    }

    private void ApplyGuideMeasurements(CharacterDefinition character)
    {
        // Guide measurements go onto the person measurer's paper, not the mannequin's.
        personMeasurer.SetPerson(character);

        CharacterMeasurements measurements = PlayerProgress.Current.GetCharacterMeasurements(character);
        if (measurements != null)
        {
            personMeasurer.paper.SetBustMeasurement(measurements.bust);
            personMeasurer.paper.SetWaistMeasurement(measurements.waist);
            personMeasurer.paper.SetHipsMeasurement(measurements.hips);
        }
    }
    
    public GameObject loadMeasurementButton;
}
