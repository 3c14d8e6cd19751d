// Stand-in for UnityEngine.UI.ILayoutElement, ContentSizeFitter and LayoutRebuilder (Unity is not available here): a fitter sizes its rect to the preferred height of the layout elements on its object (e.g. a text), at the end of each frame or at once through ForceRebuildLayoutImmediate.
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // The part of Unity's interface the stand-in reads (texts report their laid-out size).
    public interface ILayoutElement
    {
        float preferredHeight { get; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, PreferredSize }

        [SerializeField] FitMode m_VerticalFit;
        public FitMode verticalFit { get => m_VerticalFit; set => m_VerticalFit = value; }

        [System.NonSerialized] Coroutine m_Loop;

        protected override void OnEnable()
        {
            base.OnEnable();
            m_Loop = StartCoroutine(FitEveryFrame());
        }

        protected override void OnDisable()
        {
            if (m_Loop != null) StopCoroutine(m_Loop);
            m_Loop = null;
            base.OnDisable();
        }

        // Unity lays out dirty rects after LateUpdate; fitting every frame there gives the same sizes.
        IEnumerator FitEveryFrame()
        {
            while (true)
            {
                yield return new WaitForEndOfFrame();
                Fit();
            }
        }

        internal void Fit()
        {
            RectTransform rt = (RectTransform)transform;
            if (m_VerticalFit == FitMode.PreferredSize) SetHeight(rt, PreferredHeight());
        }

        float PreferredHeight()
        {
            float size = 0;
            foreach (ILayoutElement e in GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                size = Mathf.Max(size, e.preferredHeight);
            }
            return size;
        }

        // Changes sizeDelta so that rect's height becomes `size`, whatever the anchors.
        static void SetHeight(RectTransform rt, float size)
        {
            Vector2 sd = rt.sizeDelta;
            sd.y += size - rt.rect.height;
            if (sd != rt.sizeDelta) rt.sizeDelta = sd;
        }
    }

    public static class LayoutRebuilder
    {
        // Applies every active ContentSizeFitter under `layoutRoot` (itself included) now, deepest first.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot) FitTree(layoutRoot);
        }

        static void FitTree(Transform t)
        {
            if (!t.gameObject.activeInHierarchy) return;
            for (int i = 0; i < t.childCount; i++) FitTree(t.GetChild(i));
            foreach (ContentSizeFitter f in t.GetComponents<ContentSizeFitter>())
                if (f.enabled) f.Fit();
        }
    }
}
