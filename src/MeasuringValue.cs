/*
 * Shows a measured number with one decimal and reveals it one character at a time, while
 * ResetValue shows fully visible question marks instead.
 */
using TMPro;
using UnityEngine;

public class MeasuringValue : MonoBehaviour
{
    [SerializeField] float textSpeed = 20;
    [SerializeField]
    private TextMeshProUGUI textMesh;

    public bool HasBeenSet { get; private set; } = false;
    public float Value { get; private set; }

    private float _ticker = 0;

    public void SetValue(float newValue)
    {
        Value = newValue;
        textMesh.text = $"{newValue:F1}";
        _ticker = 0;
        textMesh.maxVisibleCharacters = 0;
        HasBeenSet = true;
    }

    public void ResetValue()
    {
        textMesh.text = "???";
        Value = 0;
        textMesh.maxVisibleCharacters = 20;
        // A ticker of 20 lies outside Update's reveal window, so the placeholder stays fully
        // shown.
        _ticker = 20;
        HasBeenSet = false;
    }

    // Update is called once per frame
    void Update()
    {
        _ticker += Time.deltaTime;
        if (_ticker > 0 && _ticker < 20)
        {
            // With textSpeed 20, two characters show 0.1 s after SetValue.
            textMesh.maxVisibleCharacters = Mathf.FloorToInt(_ticker * textSpeed);
        }
    }
}
