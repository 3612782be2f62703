using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Steps through a garment component's variants. Shown only when there is more than one; each step
/// raises OnVariantChanged with the new index.
/// </summary>
public class VariantSelector : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI label;

    public Action<int> OnVariantChanged;

    private int _count;
    private int _index;

    public void Setup(int variantCount, int selectedIndex)
    {
        _count = variantCount;
        _index = Mathf.Clamp(selectedIndex, 0, Mathf.Max(0, variantCount - 1));
        label.text = $"{_index + 1}/{_count}";
        gameObject.SetActive(variantCount > 1);
    }

    /// <summary>
    /// Wraps round at either end; the arrow buttons call this.
    /// </summary>
    public void Cycle(bool forwards)
    {
        if (_count < 2) return;
        _index = (_index + (forwards ? 1 : _count - 1)) % _count;
        label.text = $"{_index + 1}/{_count}";
        OnVariantChanged?.Invoke(_index);
    }
}
