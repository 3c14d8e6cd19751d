// Stand-in for TextMesh Pro's TMP_InputField (TextMesh Pro is not available here): text state shown through its textComponent, and onValueChanged.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    // The host types by setting `text` (fires onValueChanged as Unity does).
    public class TMP_InputField : Selectable
    {
        [SerializeField] TMP_Text m_TextComponent;
        [SerializeField] string m_Text = "";
        [SerializeField] float m_GlobalPointSize = 14;
        [SerializeField] TMP_FontAsset m_GlobalFontAsset;

        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        public TMP_Text textComponent
        {
            get => m_TextComponent;
            set { m_TextComponent = value; UpdateLabel(); }
        }

        public string text
        {
            get => m_Text;
            set
            {
                value = value ?? "";
                if (value == m_Text) return;
                m_Text = value;
                UpdateLabel();
                onValueChanged.Invoke(m_Text);
            }
        }

        public float pointSize
        {
            get => m_GlobalPointSize;
            set { m_GlobalPointSize = value; if (m_TextComponent != null) m_TextComponent.fontSize = value; }
        }

        public TMP_FontAsset fontAsset
        {
            get => m_GlobalFontAsset;
            set { m_GlobalFontAsset = value; if (m_TextComponent != null) m_TextComponent.font = value; }
        }

        // Nothing here reads the field's focus.
        public void ActivateInputField() { }

        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
        }
    }
}
