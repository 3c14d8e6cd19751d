// Stand-in for UnityEngine.UI.Graphic, MaskableGraphic, Image, RawImage and VertexHelper (Unity is not available here): colour, sprite/texture and raycast state; CrossFadeAlpha fades the CanvasRenderer's alpha over stand-in time. Nothing is drawn.
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // No mesh is built here; it exists for Graphic.OnPopulateMesh overrides.
    public class VertexHelper
    {
        public void Clear() { }
    }

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [System.NonSerialized] CanvasRenderer m_CanvasRenderer;
        [System.NonSerialized] Coroutine m_Fade;

        public virtual Color color
        {
            get => m_Color;
            set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); }
        }

        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }

        public RectTransform rectTransform => GetComponent<RectTransform>();

        public CanvasRenderer canvasRenderer => m_CanvasRenderer ? m_CanvasRenderer : (m_CanvasRenderer = GetComponent<CanvasRenderer>());

        // The stand-in has no mesh or material to rebuild; these are the points subclasses override.
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        // Fades canvasRenderer's alpha (not `color`) from its current value to `alpha` over
        // `duration` seconds of Time.deltaTime (or unscaledDeltaTime), one step per frame. A new
        // fade replaces a running one; a zero duration or an inactive object sets it at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer cr = canvasRenderer;
            if (!cr) return;
            if (m_Fade != null) { StopCoroutine(m_Fade); m_Fade = null; }
            if (duration <= 0 || !gameObject.activeInHierarchy) { cr.SetAlpha(alpha); return; }
            m_Fade = StartCoroutine(Fade(cr, cr.GetAlpha(), alpha, duration, ignoreTimeScale));
        }

        IEnumerator Fade(CanvasRenderer cr, float from, float to, float duration, bool unscaled)
        {
            for (float t = 0; t < duration;)
            {
                yield return null;
                t += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                if (cr) cr.SetAlpha(Mathf.Lerp(from, to, t / duration));
            }
            m_Fade = null;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] bool m_Maskable = true;
        public bool maskable { get => m_Maskable; set => m_Maskable = value; }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetVerticesDirty(); } }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture { get => m_Texture; set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); } }

        // Sizes the rect to the texture's pixels, collapsing the anchors to their minimum as Unity does.
        public void SetNativeSize()
        {
            if (m_Texture == null) return;
            RectTransform rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(m_Texture.width, m_Texture.height);
        }
    }
}
