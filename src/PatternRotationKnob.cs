/*
 * Positions a rotation knob over the selected pattern piece and turns the piece either by dragging
 * around the knob or with the mouse wheel. Select shows the knob and copies the piece's rotation.
 * Each Update re-centres the knob on the piece, applies drag or wheel rotation to both the knob
 * and the piece, swaps the ring highlight and refreshes the grain quality and alignment labels.
 * Pointer callbacks set the drag and hover flags that Update reads. Hide only clears the piece,
 * and the next Update then deactivates the knob.
 */
using Framework;
using SoundManager;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class PatternRotationKnob : SingletonBehaviour<PatternRotationKnob>, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler,
    IPointerExitHandler
{
    [SerializeField] private float zOffset;
    [HeaderAttribute("References")]
    [SerializeField] private SpriteRenderer circleThin;
    [SerializeField] private SpriteRenderer circleThick;
    [SerializeField] private Transform grainPivot;
    PatternPanel _selectedPiece;
    [SerializeField] private GrainLabel cutText;
    [SerializeField] private TextMeshProUGUI qualityText;
    bool _isDragging;
    bool _isMouseOver;
    /// <summary>
    /// Difference between the mouse angle and the piece's angle at pointer-down, so dragging turns
    /// the piece relative to where it was grabbed instead of snapping it to the cursor.
    /// </summary>
    float _rotateOffset;
    public bool IsDragging => _isDragging;
    public PatternPanel SelectedPiece => _selectedPiece;

    public void Select(PatternPanel piece)
    {
        gameObject.SetActive(true);
        _selectedPiece = piece;
        UpdateKnobPosition();
        transform.localRotation = _selectedPiece.PatternRenderer.transform.rotation;
    }

    public void Hide()
    {
        _selectedPiece = null;
        _isDragging = false;
        grainPivot.gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isDragging = true;

        var mousePosInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition).WithZ(0);
        float angleToMouse = Mathf.Atan2(mousePosInWorld.y - transform.position.y, mousePosInWorld.x - transform.position.x) * Mathf.Rad2Deg;
        // Example: with the piece at 30° and the mouse at 90°, the offset is 60, and moving the
        // mouse to 100° then gives a target of 40°.
        _rotateOffset = angleToMouse - _selectedPiece.PatternRenderer.transform.rotation.eulerAngles.z;
        
        grainPivot.gameObject.SetActive(true);
        
        SingletonBehaviour<SoundController>.Instance.startRotate.Play();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isDragging = false;
        _rotateOffset = 0;
        grainPivot.gameObject.SetActive(false);
        
        SingletonBehaviour<SoundController>.Instance.stopRotate.Play();
    }

    private void UpdateKnobPosition()
    {
        transform.position = _selectedPiece.PatternRenderer.transform.position + Vector3.forward * zOffset;
        grainPivot.transform.position = transform.position;
    }
    
    void Update()
    {
        // Unity's object test is false for a null or destroyed piece, and in that case the knob
        // switches itself off and clears its flags.
        if (!_selectedPiece)
        {
            gameObject.SetActive(false);
            _isDragging = false;
            _isMouseOver = false;
            return;
        }

        UpdateKnobPosition();

        if (_isDragging)
        {
            Vector3 mouseVectorInWorld = (Camera.main.ScreenToWorldPoint(Input.mousePosition).WithZ(0)) - _selectedPiece.PatternRenderer.transform.position;
            float angleToMouse = Mathf.Atan2(mouseVectorInWorld.y, mouseVectorInWorld.x) * Mathf.Rad2Deg;
            float targetAngle = angleToMouse - _rotateOffset;
            transform.rotation = Quaternion.Euler(Vector3.forward * targetAngle);
            _selectedPiece.PatternRenderer.transform.rotation = transform.rotation;
        }
        else if (InputReader.MouseWheelDelta.y != 0)
        {
            var eulerAngles = transform.rotation.eulerAngles;
            int currentAngle = Mathf.RoundToInt(eulerAngles.z);

            // Truncates the angle to a multiple of 9 and steps by the wheel delta: 50° gives 50/9
            // = 5, plus 1 is 6, so the new angle is 54°.
            eulerAngles.z = (currentAngle / 9 + InputReader.MouseWheelDelta.y) * 9f;
            transform.rotation = Quaternion.Euler(eulerAngles);
            _selectedPiece.PatternRenderer.transform.rotation = transform.rotation;
        }

        // Exactly one ring shows: the thick one while hovered or dragging, the thin one otherwise.
        circleThick.enabled = _isMouseOver || _isDragging;
        circleThin.enabled = !circleThick.enabled;
        
        RefreshDetailInfo();
    }

    private void RefreshDetailInfo()
    {
        // The :0 format rounds to a whole percent, so 87.6 shows as 88%.
        qualityText.text = $"{_selectedPiece.CalculateGrainQuality():0}%";

        // Bias-cut pieces only report whether they are on the bias. Other pieces show their
        // alignment name, which also forms the localisation key and the fallback text.
        if (_selectedPiece.definition.isBiasCut)
        {
            var grain = _selectedPiece.GetAlignment();
            cutText.SetText(grain == PatternPanel.Grain.Bias ? LocalizedContent.Format("UI", "Grain/Bias", "Bias") : LocalizedContent.Format("UI", "Grain/NotBias", "Not Bias"));
        }
        else
        {
            cutText.SetText(LocalizedContent.Format("UI", $"Grain/{_selectedPiece.GetAlignment()}", $"{_selectedPiece.GetAlignment()}"));
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        _isMouseOver = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        _isMouseOver = false;
    }
}
