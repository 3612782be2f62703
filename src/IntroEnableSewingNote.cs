using Framework;
using UnityEngine;

/// <summary>
/// Start needs a TextBox on the same object. The note is enabled on every hide, and the handler is
/// never removed.
/// </summary>
public class IntroEnableSewingNote : MonoBehaviour
{
    [SerializeField] private SewingMachineNote noteButton;

    // Enable the sewing note when the text box is hidden
    private void Start()
    {
        TextBox textBox = GetComponent<TextBox>();
        textBox.OnHide += ShowNote;
    }

    private void ShowNote()
    {
        noteButton.enabled = true;
    }
}
