// Stand-in for UnityEngine.UI.Selectable, Button, Slider and Scrollbar (Unity is not available here): clamped values and their events; clicks and slider drags arrive through the EventSystems handlers.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        // Nothing here reads which object is selected.
        public virtual void Select() { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [System.NonSerialized] ButtonClickedEvent m_OnClick;
        public ButtonClickedEvent onClick { get => m_OnClick ??= new ButtonClickedEvent(); set => m_OnClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unity also ignores clicks when the button is not interactable. This stub has no
            // interactable state, so every left click on an active button fires onClick.
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            onClick.Invoke();
        }
    }

    // Left to right only. A press or drag sets the value from where the pointer is along the
    // slider's own rect.
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue = 0, m_MaxValue = 1, m_Value;
        [System.NonSerialized] SliderEvent m_OnValueChanged;

        public SliderEvent onValueChanged { get => m_OnValueChanged ??= new SliderEvent(); set => m_OnValueChanged = value; }

        public float minValue { get => m_MinValue; set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); } }
        public float maxValue { get => m_MaxValue; set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); } }
        public float value { get => m_Value; set => Set(value); }

        void Set(float input)
        {
            input = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == input) return;
            m_Value = input;
            onValueChanged.Invoke(input);
        }

        public virtual void OnPointerDown(PointerEventData eventData) => UpdateDrag(eventData);
        public virtual void OnDrag(PointerEventData eventData) => UpdateDrag(eventData);

        void UpdateDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            RectTransform rt = (RectTransform)transform;
            Rect r = rt.rect;
            if (r.width <= 0) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, null, out Vector2 local);
            value = Mathf.Lerp(m_MinValue, m_MaxValue, (local.x - r.x) / r.width);
        }
    }

    /// <summary>
    /// Unlike Unity's Scrollbar, this one handles no pointer clicks or drags, so its value changes
    /// only through value or SetValueWithoutNotify.
    /// </summary>
    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] float m_Value, m_Size = 0.2f;
        [System.NonSerialized] ScrollEvent m_OnValueChanged;

        public ScrollEvent onValueChanged { get => m_OnValueChanged ??= new ScrollEvent(); set => m_OnValueChanged = value; }

        public float value { get => m_Value; set => Set(value, true); }
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
        public void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool notify)
        {
            input = Mathf.Clamp01(input);
            if (m_Value == input) return;
            m_Value = input;
            if (notify) onValueChanged.Invoke(input);
        }
    }
}
