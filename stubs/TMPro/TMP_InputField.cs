// Stand-in for TMPro.TMP_InputField (TextMesh Pro package, not available here): the typed text and its events.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        public string text
        {
            get => m_Text;
            // Assigned text is stored as it comes, with no character limit or content-type
            // validation, whereas TextMesh Pro's setter can truncate and validate it before
            // raising onValueChanged.
            set
            {
                value = value ?? "";
                if (m_Text != value)
                {
                    m_Text = value;
                    m_OnValueChanged.Invoke(m_Text);
                }
            }
        }
    }
}
