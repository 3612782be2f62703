/*
 * Records bust, waist and hips values in two flows. In person measuring, the Set*Measurement calls
 * store values and flag each part as measured. In mannequin sizing, SetMannequinMeasurement copies
 * the tape reading only when the tape's start piece is level with the matching ghost marker. Every
 * change that affects readiness goes through UpdateConfirmButton, which enables confirming once
 * all three relevant values exist. In mannequin mode, UpdateAccuracy compares the mannequin values
 * with the quest giver's stored measurements and reveals a percentage half a second after each
 * accepted reading. ConfirmBodyMeasurement then either sends measurements to the sketchbook or
 * saves the person's numbers and opens a new commission.
 */
using System;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Serializable so Unity can store instances in serialized fields; the lattice returns one and
/// ConfirmBodyMeasurement builds one for the sketchbook.
/// </summary>
[Serializable]
public class Measurements
{
    public float bust;
    public float waist;
    public float hips;

    /// <summary>
    /// Per-part differences under 0.01 count as zero, the squares are summed into d, and the score
    /// is 100 * clamp01(1 - 200 d), so the range is 0 to 100. Example: differences 0.05, 0 and 0
    /// give d = 0.0025 and a score of 100 * 0.5 = 50; any d of 0.005 or more scores 0.
    /// </summary>
    public float GetFitScore(Measurements target)
    {
        float bustDiff = Mathf.Abs(bust - target.bust);
        if (bustDiff < 0.01f)
            bustDiff = 0;

        float waistDiff = Mathf.Abs(waist - target.waist);
        if (waistDiff < 0.01f)
            waistDiff = 0;

        float hipsDiff = Mathf.Abs(hips - target.hips);
        if (hipsDiff < 0.01f)
            hipsDiff = 0;

        float d = bustDiff * bustDiff + waistDiff * waistDiff + hipsDiff * hipsDiff;

        return 100 * Mathf.Clamp01(1 - 200 * d);
    }
}

public class MeasurePaper : MonoBehaviour
{
    [Header("References")] public RectTransform rectTransform;
    [SerializeField] MeasuringValue bustValue;
    [SerializeField] MeasuringValue waistValue;
    [SerializeField] MeasuringValue hipsValue;
    [SerializeField] MeasuringValue mannequinBustValue;
    [SerializeField] MeasuringValue mannequinWaistValue;
    [SerializeField] MeasuringValue mannequinHipsValue;

    [SerializeField] GameObject warningBust;
    [SerializeField] GameObject warningWaist;
    [SerializeField] GameObject warningHips;

    public LatticeRandomizer mannequinLattice;
    [SerializeField] TextMeshProUGUI accuracyValue;
    public GameObject accuracyHolder;
    [SerializeField] RectTransform ghostBust;
    [SerializeField] RectTransform ghostWaist;
    [SerializeField] RectTransform ghostHips;
    [SerializeField] MeasuringTape mannequinTape;
    /// <summary>
    /// Largest vertical world-space gap between the tape start piece and a ghost marker for which
    /// TapeAtBand accepts a mannequin reading.
    /// </summary>
    [SerializeField] float bandTolerance = 0.06f;
    [SerializeField] ParticleSystem sparkleParticles;
    [SerializeField] GameObject star;
    [SerializeField] Button confirmButton;
    [SerializeField] Image confirmButtonInner;
    [SerializeField] MeasuringScene measuringScene;
    
    public bool IsMannequinScene;
    public float Accuracy { get; private set; }

    /// <summary>
    /// Person-mode values, separate from the displayed MeasuringValues; ConfirmBodyMeasurement
    /// writes them to player progress.
    /// </summary>
    private float _bustCm, _waistCm, _hipsCm;
    
    public bool IsFreeMode;

    /// <summary>
    /// True for the 0.5 s after a new mannequin reading; while it is set, UpdateAccuracy shows
    /// "???" and suppresses the difference-based warnings.
    /// </summary>
    private bool _delayedAccuracy;

    public MeasuringValue BustValue => bustValue;
    public MeasuringValue WaistValue => waistValue;
    public MeasuringValue HipsValue => hipsValue;

    public Button ConfirmButton => confirmButton;

    /// <summary>
    /// Set only by the Set*Measurement calls and cleared by ResetMeasurements; in person mode these
    /// gate the confirm button.
    /// </summary>
    private bool _bodyBustHasMeasurement;
    private bool _bodyWaistHasMeasurement;
    private bool _bodyHipsHasMeasurement;
    
    private void Start()
    {
        UpdateConfirmButton();
    }

    /// <summary>
    /// Clears both the person and mannequin displays and the person flags; the _bustCm, _waistCm
    /// and _hipsCm fields keep their old values until the next Set call.
    /// </summary>
    public void ResetMeasurements()
    {
        _bodyBustHasMeasurement = _bodyWaistHasMeasurement = _bodyHipsHasMeasurement = false;
        bustValue.ResetValue();
        waistValue.ResetValue();
        hipsValue.ResetValue();
        mannequinBustValue.ResetValue();
        mannequinWaistValue.ResetValue();
        mannequinHipsValue.ResetValue();
        UpdateConfirmButton();
    }
    public void SetBustMeasurement(float value)
    {
        _bustCm = value;
        bustValue.SetValue(value);
        _bodyBustHasMeasurement = true;
        UpdateConfirmButton();
    }
    public void SetWaistMeasurement(float value)
    {
        _waistCm = value;
        waistValue.SetValue(value);
        _bodyWaistHasMeasurement = true;
        UpdateConfirmButton();
    }
    public void SetHipsMeasurement(float value)
    {
        _hipsCm = value;
        hipsValue.SetValue(value);
        _bodyHipsHasMeasurement = true;
        UpdateConfirmButton();
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, being in the editor with cheats on enables the
    /// button by itself. Free mannequin mode always enables it, and otherwise all three values for
    /// the current mode must be set.
    /// </summary>
    public void UpdateConfirmButton()
    {
        if (IsMannequinScene)
        {
            if (IsFreeMode)
            {
                ConfirmButton.interactable = true;
            }
            else
            {
                ConfirmButton.interactable = Application.isEditor && GameManager.CheatsEnabled ||
                                             mannequinBustValue.HasBeenSet && mannequinWaistValue.HasBeenSet &&
                                             mannequinHipsValue.HasBeenSet;
            }
        }
        else
        {
            ConfirmButton.interactable = Application.isEditor && GameManager.CheatsEnabled ||
                                         _bodyBustHasMeasurement && _bodyWaistHasMeasurement && _bodyHipsHasMeasurement;
        }

        // The inner image is shown only while the button can be pressed.
        confirmButtonInner.enabled = ConfirmButton.interactable;
    }

    /// <summary>
    /// Each height is an offset above the mannequin lattice's transform.
    /// </summary>
    public void PlaceGhosts(float bustHeight, float waistHeight, float hipsHeight)
    {
        PlaceGhost(ghostBust, bustHeight);
        PlaceGhost(ghostWaist, waistHeight);
        PlaceGhost(ghostHips, hipsHeight);
    }

    private void PlaceGhost(RectTransform ghost, float height)
    {
        // X comes from the lattice, Y is the lattice Y plus the height, and the ghost's own Z is
        // kept.
        ghost.position = new Vector3(mannequinLattice.transform.position.x, mannequinLattice.transform.position.y + height, ghost.position.z);
    }

    /// <summary>
    /// A reading is dropped when the tape is not level with the part's ghost, and unlisted body
    /// parts do nothing. The confirm button is not refreshed here; it is refreshed when the delayed
    /// accuracy completes.
    /// </summary>
    public void SetMannequinMeasurement(Gear.BodyPart bodyPart)
    {
        switch (bodyPart)
        {
            case Gear.BodyPart.Bust:
                if (TapeAtBand(ghostBust))
                {
                    mannequinBustValue.SetValue(mannequinTape.value);
                    DelayedUpdateAccuracy();
                }
                break;
            case Gear.BodyPart.Waist:
                if (TapeAtBand(ghostWaist))
                {
                    mannequinWaistValue.SetValue(mannequinTape.value);
                    DelayedUpdateAccuracy();
                }
                break;
            case Gear.BodyPart.Hips:
                if (TapeAtBand(ghostHips))
                {
                    mannequinHipsValue.SetValue(mannequinTape.value);
                    DelayedUpdateAccuracy();
                }
                break;
        }
    }
    
    

    private bool TapeAtBand(RectTransform ghost)
    {
        // Example with tolerance 0.06: start piece at y 1.00 and ghost at 1.05 is accepted; ghost
        // at 1.07 is rejected.
        return Mathf.Abs(mannequinTape.StartPiece.position.y - ghost.position.y) < bandTolerance;
    }
    
    private void DelayedUpdateAccuracy()
    {
        _delayedAccuracy = true;
        star.SetActive(false);

        // With the flag set, this shows "???" and zero accuracy straight away.
        UpdateAccuracy();

        // Exactly enough characters to show the "???" placeholder.
        accuracyValue.maxVisibleCharacters = 3;

        // Cancels the delay from an earlier reading so only the latest reading's callback runs.
        Tween.StopAll(accuracyValue);
        Tween.Delay(accuracyValue, 0.5f).OnComplete(() =>
        {
            _delayedAccuracy = false;
            UpdateAccuracy();
            
            // Hides the new text and rebuilds its mesh so the following tween reveals it from
            // nothing over 0.5 s.
            accuracyValue.maxVisibleCharacters = 0;
            accuracyValue.ForceMeshUpdate();
            UpdateConfirmButton();
            
            Tween.TextMaxVisibleCharacters(accuracyValue, 10, 0.5f);

            // Accuracy reaches 1 only through the snapping rules in UpdateAccuracy.
            if (Accuracy >= 1)
            {
                sparkleParticles.Play();
                star.SetActive(true);
            }
        }, true);

    }

    /// <summary>
    /// Free mode hides the accuracy display, the star and all warnings.
    /// </summary>
    public void SetFreeMode(bool freeMode)
    {
        IsFreeMode = freeMode;
        
        accuracyValue.gameObject.SetActive(!freeMode);
        accuracyHolder.gameObject.SetActive(!freeMode);
        star.SetActive(!freeMode);
        warningBust.SetActive(!freeMode);
        warningWaist.SetActive(!freeMode);
        warningHips.SetActive(!freeMode);
        
        if (!freeMode)
        {
            // Leaving free mode clears any pending delay and recomputes, so the display is not
            // left on "???".
            _delayedAccuracy = false;
            UpdateAccuracy();
        }
    }

    public void UpdateAccuracy()
    {
        // Returns without touching the display in free mode or when no quest is active.
        if (IsFreeMode || PlayerProgress.Current.CurrentQuestDefinition == null)
            return;
        
        CharacterDefinition character = PlayerProgress.Current.CurrentQuestDefinition.questGiverCharacter;
        
        CharacterMeasurements measurements = PlayerProgress.Current.GetCharacterMeasurements(character);
        
        // Without stored measurements, all differences are zero, so warnings come only from unset
        // values and the text stays "???".
        bool hasMeasurements = measurements != null;
        
        float bustDiff = hasMeasurements ? Mathf.Abs(measurements.bust - mannequinBustValue.Value) : 0;
        float waistDiff = hasMeasurements ? Mathf.Abs(measurements.waist - mannequinWaistValue.Value) : 0;
        float hipsDiff = hasMeasurements ? Mathf.Abs(measurements.hips - mannequinHipsValue.Value) : 0;
        
        // An unset part always warns; a set part warns only when it is more than 2 off,
        // measurements exist and no delay is running.
        warningBust.SetActive(bustDiff > 2f && hasMeasurements && !_delayedAccuracy || !mannequinBustValue.HasBeenSet);
        warningWaist.SetActive(waistDiff > 2f && hasMeasurements && !_delayedAccuracy || !mannequinWaistValue.HasBeenSet);
        warningHips.SetActive(hipsDiff > 2f && hasMeasurements && !_delayedAccuracy || !mannequinHipsValue.HasBeenSet);

        if (!hasMeasurements || !mannequinBustValue.HasBeenSet || !mannequinWaistValue.HasBeenSet || !mannequinHipsValue.HasBeenSet || _delayedAccuracy)
        {
            accuracyValue.text = "???";
            Accuracy = 0;
            star.SetActive(false);
            return;
        }

        // Accuracy falls linearly with the total difference and reaches 0 at a total of 6.
        // Example: differences 1, 0.5 and 0 give 1 - 1.5/6 = 0.75.
        Accuracy = Mathf.Clamp01(1 - (bustDiff + waistDiff + hipsDiff) / 6);

        // Any total difference up to 0.03 gives at least 0.995, which counts as perfect.
        if (Accuracy >= 0.995f)
            Accuracy = 1;
        
        
        
        // If too close...
        if (bustDiff < 0.3f && waistDiff < 0.3f && hipsDiff < 0.3f)
            Accuracy = 1;
        
        // Floors the value, so 0.758 displays as "75%".
        accuracyValue.text = string.Format("{0:N0}%", Mathf.FloorToInt(Accuracy * 100));
        star.SetActive(Accuracy >= 1);
    }
    
    public void ConfirmBodyMeasurement()
    {
        // The tape is removed from whichever measurer is active before either branch runs.
        measuringScene.ActiveMeasurer.RemoveTape();
        
        if (measuringScene.IsMannequinScene)
        {
            // Editor cheat: when not in free mode and bust was never read, patterns are built from
            // fixed values of 5 instead of the lattice.
            if (Application.isEditor && GameManager.CheatsEnabled && !IsFreeMode && !mannequinBustValue.HasBeenSet)
            {
                Measurements measurements = new Measurements();
                measurements.bust = measurements.waist = measurements.hips = 5;
                Sketchbook.Instance.SpawnPatterns(measurements);
            }
            else
            {
                Sketchbook.Instance.SpawnPatterns(mannequinLattice.GetMeasurements());
            }
            
            // Mannequin confirmation ends at the front desk.
            GameManager.Instance.ShowFrontDeskButton(true);
            GameManager.Instance.SetSceneFrontDesk();
        }
        else
        {
            QuestState questState = PlayerProgress.Current.currentQuestState;
            // A current quest's dress that has a bodice is stored in that quest's state and
            // cleared before the new commission starts.
            if (questState != null && GameManager.HasInstance &&
                GameManager.Instance.activeDress != null &&
                GameManager.Instance.activeDress.state.bodiceDefinition != null)
            {
                questState.dress = GameManager.Instance.activeDress.state;
                GameManager.Instance.ClearDress();
            }
            
            QuestState newQuestState = new QuestState()
            {
                questDefinition = GameManager.Instance.proposedQuest
            };

            // Editor cheat: if bust was never measured, fixed values replace all three stored
            // numbers.
            if (Application.isEditor && GameManager.CheatsEnabled && !_bodyBustHasMeasurement)
            {
                _bustCm = 100f;
                _waistCm = 67f;
                _hipsCm = 99f;
            }
            
            // This and the new quest state both read proposedQuest, so they must come before it is
            // nulled below.
            PlayerProgress.Current.UpdateCharacterMeasurements(GameManager.Instance.proposedQuest.questGiverCharacter,
                _bustCm, _waistCm, _hipsCm);
            
            PlayerProgress.Current.activeCommissions.Add(newQuestState);
            
            // The new commission is appended last and becomes the active one before saving.
            PlayerProgress.Current.activeCommissionIndex = PlayerProgress.Current.activeCommissions.Count - 1;
            GameManager.Instance.proposedQuest = null;
            PlayerProgress.Save();
            
            GameManager.Instance.ShowFrontDeskButton(true);
            GameManager.Instance.SetSceneSketchbook();
        }
    }
}
