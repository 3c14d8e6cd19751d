// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer, Camera and RectTransformUtility (Unity is not available here): screen-space overlay only, so world units are screen pixels.
namespace UnityEngine
{
    // A RectTransform with a Canvas and no RectTransform parent has the screen's rect (see RectTransform).
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1;
        [SerializeField] bool m_BlocksRaycasts = true;
        public float alpha { get => m_Alpha; set => m_Alpha = value; }
        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
    }

    // The colour a Graphic is drawn with on top of its own colour; Graphic.CrossFadeAlpha fades its alpha.
    public sealed class CanvasRenderer : Component
    {
        [SerializeField] Color m_Color = Color.white;
        public void SetColor(Color color) => m_Color = color;
        public void SetAlpha(float alpha) => m_Color.a = alpha;
        public float GetAlpha() => m_Color.a;
    }

    public sealed class Camera : Behaviour
    {
        // The stand-in renders nothing: screen and world coordinates are the same.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class RectTransformUtility
    {
        // Screen point into the rect's local space (origin at its pivot), undoing the world position,
        // rotation and scale of the rect and its parents. `cam` is ignored (overlay canvas).
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
