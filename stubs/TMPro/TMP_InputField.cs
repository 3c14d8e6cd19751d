// Stand-in for TextMesh Pro's TMP_InputField (TextMesh Pro is not available here): text state shown through its textComponent, focus, and its events.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    // The host types by setting `text` (fires onValueChanged as Unity does); Return pressed while the
    // field is focused ends editing (onSubmit, then onEndEdit).
    public class TMP_InputField : Selectable
    {
        [SerializeField] TMP_Text m_TextComponent;
        [SerializeField] string m_Text = "";
        [SerializeField] float m_GlobalPointSize = 14;
        [SerializeField] TMP_FontAsset m_GlobalFontAsset;
        [System.NonSerialized] bool m_Focused;

        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        public UnityEvent<string> onSubmit = new UnityEvent<string>();
        public UnityEvent<string> onSelect = new UnityEvent<string>();
        public UnityEvent<string> onDeselect = new UnityEvent<string>();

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

        public void ActivateInputField()
        {
            if (m_Focused || !IsActive() || !IsInteractable()) return;
            m_Focused = true;
            onSelect.Invoke(m_Text);
        }

        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            onEndEdit.Invoke(m_Text);
            onDeselect.Invoke(m_Text);
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        void Update()
        {
            if (m_Focused && Input.GetKeyDown(KeyCode.Return))
            {
                onSubmit.Invoke(m_Text);
                DeactivateInputField();
            }
        }

        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
        }
    }
}
