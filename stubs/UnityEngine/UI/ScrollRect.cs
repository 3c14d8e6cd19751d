// Stand-in for UnityEngine.UI.ScrollRect (Unity is not available here): moves `content` inside its own rect by drags, the wheel and its vertical scrollbar, and keeps the scrollbar's value and size in step. No inertia; Elastic springs back at once when a drag ends.
using System.Collections;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity's CanvasUpdate also has PreRender, LatePreRender and MaxUpdateValue. This stub keeps
    /// only the three layout stages, which RebuildAtEndOfFrame runs in order.
    /// </summary>
    public enum CanvasUpdate { Prelayout, Layout, PostLayout }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        /// <summary>
        /// Unity also has AutoHideAndExpandViewport and a horizontal scrollbar with its own
        /// visibility. This stub has only Permanent and AutoHide, for the vertical bar.
        /// </summary>
        public enum ScrollbarVisibility { Permanent, AutoHide }

        [SerializeField] RectTransform m_Content;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        /// <summary>
        /// Unlike Unity's ScrollRect, which also has a vertical flag, here the vertical axis always
        /// moves and only horizontal can be turned off.
        /// </summary>
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_ScrollSensitivity = 1;
        [SerializeField] ScrollbarVisibility m_VerticalScrollbarVisibility;

        [System.NonSerialized] Scrollbar m_HookedV;
        [System.NonSerialized] UnityAction<float> m_OnV;
        [System.NonSerialized] bool m_Dragging;
        [System.NonSerialized] Coroutine m_Rebuild;
        [System.NonSerialized] Vector2 m_ContentStart, m_DragTotal;

        public RectTransform content { get => m_Content; set { m_Content = value; SetDirty(); } }
        public Scrollbar verticalScrollbar { get => m_VerticalScrollbar; set { m_VerticalScrollbar = value; HookScrollbars(); SetDirty(); } }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
        public float scrollSensitivity { get => m_ScrollSensitivity; set => m_ScrollSensitivity = value; }
        public ScrollbarVisibility verticalScrollbarVisibility { get => m_VerticalScrollbarVisibility; set => m_VerticalScrollbarVisibility = value; }

        protected override void OnEnable()
        {
            base.OnEnable();
            HookScrollbars();
            SetDirty();
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            if (m_Rebuild != null) StopCoroutine(m_Rebuild);
            m_Rebuild = null;
            m_HookedV?.onValueChanged.RemoveListener(m_OnV);
            m_HookedV = null;
            base.OnDisable();
        }

        protected override void OnRectTransformDimensionsChange() => SetDirty();

        // While enabled, moving a scrollbar moves the content.
        void HookScrollbars()
        {
            if (!isActiveAndEnabled) return;
            m_OnV ??= v => SetNormalizedPosition(v, 1);
            if (m_HookedV != m_VerticalScrollbar)
            {
                m_HookedV?.onValueChanged.RemoveListener(m_OnV);
                (m_HookedV = m_VerticalScrollbar)?.onValueChanged.AddListener(m_OnV);
            }
        }

        // Like Unity's canvas update: a dirty ScrollRect is rebuilt once, after LateUpdate.
        void SetDirty()
        {
            if (m_Rebuild == null && isActiveAndEnabled) m_Rebuild = StartCoroutine(RebuildAtEndOfFrame());
        }

        IEnumerator RebuildAtEndOfFrame()
        {
            yield return new WaitForEndOfFrame();
            m_Rebuild = null;
            Rebuild(CanvasUpdate.Prelayout);
            Rebuild(CanvasUpdate.Layout);
            Rebuild(CanvasUpdate.PostLayout);
        }

        public virtual void Rebuild(CanvasUpdate executing)
        {
            if (executing == CanvasUpdate.PostLayout) UpdateScrollbars();
        }

        protected virtual void LateUpdate()
        {
            if (!m_Content) return;
            // Unity eases Elastic content back over its elasticity time with SmoothDamp and keeps
            // inertia velocity. Here content that is out of range is moved fully back in the first
            // frame with no drag running, and there is no inertia.
            if (!m_Dragging)
                for (int axis = 0; axis < 2; axis++)
                {
                    float offset = Offset(axis, 0);
                    if (offset != 0) MoveContent(axis, offset);
                }
            UpdateScrollbars();
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !m_Content) return;
            m_Dragging = true;
            m_ContentStart = m_Content.anchoredPosition;
            m_DragTotal = Vector2.zero;
        }

        // The content follows the pointer's total movement since the drag began; Clamped keeps it
        // covering the view.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || !m_Content) return;
            m_DragTotal += eventData.delta;
            Vector2 target = m_ContentStart;
            target.x += m_DragTotal.x / ParentScale(m_Content, 0);
            target.y += m_DragTotal.y / ParentScale(m_Content, 1);
            // Unity damps Elastic movement past the edges with a rubber-band curve during a drag.
            // Here an Elastic drag follows the pointer freely.
            MoveContentTo(target, m_MovementType == MovementType.Clamped);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false;
        }

        // Wheel up shows what is above: scrollDelta (y flipped) times scrollSensitivity. A
        // one-direction ScrollRect takes the larger wheel axis as its own.
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || !m_Content) return;
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (!m_Horizontal) { if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x; delta.x = 0; }
            MoveContentTo(m_Content.anchoredPosition + delta * m_ScrollSensitivity, m_MovementType == MovementType.Clamped);
        }

        void MoveContentTo(Vector2 target, bool clamp)
        {
            Vector2 pos = m_Content.anchoredPosition;
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 && !m_Horizontal) continue;
                float d = (axis == 0 ? target.x - pos.x : target.y - pos.y) * ParentScale(m_Content, axis);
                if (clamp) d += Offset(axis, d);
                if (d != 0) MoveContent(axis, d);
            }
        }

        void UpdateScrollbars()
        {
            Scrollbar bar = m_VerticalScrollbar;
            if (!m_Content || !bar) return;
            Bounds(1, out float vMin, out float vSize, out float cMin, out float cSize);
            bar.size = cSize > 0 ? Mathf.Clamp01((vSize - Mathf.Abs(Offset(1, 0))) / cSize) : 1;
            bar.SetValueWithoutNotify(GetNormalizedPosition(1));
            if (m_VerticalScrollbarVisibility == ScrollbarVisibility.AutoHide)
            {
                bool show = cSize > vSize + 0.01f;
                if (bar.gameObject.activeSelf != show) bar.gameObject.SetActive(show);
            }
        }

        float GetNormalizedPosition(int axis)
        {
            if (!m_Content) return 0;
            Bounds(axis, out float vMin, out float vSize, out float cMin, out float cSize);
            if (cSize <= vSize + 0.001f) return vMin > cMin + 0.001f ? 1 : 0;
            return (vMin - cMin) / (cSize - vSize);
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (!m_Content) return;
            Bounds(axis, out float vMin, out float vSize, out float cMin, out float cSize);
            float d = vMin - value * (cSize - vSize) - cMin;
            if (Mathf.Abs(d) > 0.01f) MoveContent(axis, d);
        }

        // How far (screen units) the content, moved by `delta`, must move back to cover the view.
        float Offset(int axis, float delta)
        {
            if (m_MovementType == MovementType.Unrestricted || (axis == 0 && !m_Horizontal)) return 0;
            Bounds(axis, out float vMin, out float vSize, out float cMin, out float cSize);
            float min = cMin + delta, max = min + cSize;
            if (min > vMin + 0.001f) return vMin - min;
            if (max < vMin + vSize - 0.001f) return vMin + vSize - max;
            return 0;
        }

        // View and content extents on one axis in screen units. Content smaller than the view
        // counts as view-sized, grown around its pivot (as Unity does).
        void Bounds(int axis, out float vMin, out float vSize, out float cMin, out float cSize)
        {
            // Unity measures against the viewport rect when one is set. This stub has no viewport
            // and always uses the ScrollRect's own rect.
            Extent((RectTransform)transform, axis, out vMin, out vSize);
            Extent(m_Content, axis, out cMin, out cSize);
            if (cSize < vSize)
            {
                cMin -= (vSize - cSize) * (axis == 0 ? m_Content.pivot.x : m_Content.pivot.y);
                cSize = vSize;
            }
        }

        static void Extent(RectTransform rt, int axis, out float min, out float size)
        {
            Vector3 s = rt.lossyScale, p = rt.position;
            Rect r = rt.rect;
            size = axis == 0 ? r.width * s.x : r.height * s.y;
            min = axis == 0 ? p.x + r.x * s.x : p.y + r.y * s.y;
        }

        // Screen units per unit of t's anchoredPosition.
        static float ParentScale(Transform t, int axis)
        {
            float s = t.parent == null ? 1 : axis == 0 ? t.parent.lossyScale.x : t.parent.lossyScale.y;
            return s == 0 ? 1 : s;
        }

        void MoveContent(int axis, float screenDelta)
        {
            Vector2 p = m_Content.anchoredPosition;
            float d = screenDelta / ParentScale(m_Content, axis);
            if (axis == 0) p.x += d; else p.y += d;
            m_Content.anchoredPosition = p;
        }
    }
}
