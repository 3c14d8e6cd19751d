// Stand-in for the remaining UnityEngine types src uses (Unity is not available here): LineRenderer and Renderer,
// Physics2D raycasts against 2D colliders, LayerMask, EventTrigger (entries called on pointer events), UnityEngine.Video.VideoClip, UnityEngine.Networking.UnityWebRequest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
        public int sortingOrder;
    }

    // Keeps the line's points and widths; nothing is drawn.
    public sealed class LineRenderer : Renderer
    {
        public float startWidth = 1f, endWidth = 1f;
        public int numCornerVertices, numCapVertices;
        Vector3[] positions = new Vector3[0];

        // Growing keeps the existing points and adds points at the origin.
        public int positionCount
        {
            get => positions.Length;
            set { var p = new Vector3[Math.Max(0, value)]; Array.Copy(positions, p, Math.Min(p.Length, positions.Length)); positions = p; }
        }

        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= positions.Length) { Debug.LogError("LineRenderer.GetPosition index out of bounds!"); return Vector3.zero; }
            return positions[index];
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            positions[index] = position;
        }

        // Ramer-Douglas-Peucker: keeps the end points and every point farther than tolerance from the simplified line.
        public void Simplify(float tolerance)
        {
            int n = positions.Length;
            if (n < 3) return;
            var keep = new bool[n];
            keep[0] = keep[n - 1] = true;
            var spans = new Stack<(int a, int b)>();
            spans.Push((0, n - 1));
            while (spans.Count > 0)
            {
                var (a, b) = spans.Pop();
                float maxDist = 0; int far = -1;
                for (int i = a + 1; i < b; i++)
                {
                    float d = DistanceToSegment(positions[i], positions[a], positions[b]);
                    if (d > maxDist) { maxDist = d; far = i; }
                }
                if (far < 0 || maxDist <= tolerance) continue;
                keep[far] = true;
                spans.Push((a, far));
                spans.Push((far, b));
            }
            var kept = new List<Vector3>();
            for (int i = 0; i < n; i++) if (keep[i]) kept.Add(positions[i]);
            positions = kept.ToArray();
        }

        static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len2 = Vector3.Dot(ab, ab);
            float t = len2 > 0 ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2) : 0;
            return Vector3.Distance(p, a + ab * t);
        }
    }

    // Only held in a field by src.
    public struct LayerMask { }

    public abstract class Collider2D : Behaviour
    {
        // World-space axis-aligned box of the collider (rotation is not taken into account).
        internal abstract Rect WorldBox();
    }

    // Size is in the object's local units, scaled by the scales of the object and its parents.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Rect WorldBox()
        {
            float sx = 1, sy = 1;
            for (Transform t = transform; t != null; t = t.parent) { sx *= t.localScale.x; sy *= t.localScale.y; }
            Vector3 p = transform.position;
            float w = System.Math.Abs(size.x * sx), h = System.Math.Abs(size.y * sy);
            return new Rect(p.x - w / 2, p.y - h / 2, w, h);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The nearest enabled collider on an active object that the ray meets within distance. A ray that starts
        // inside a collider hits it (Unity's default queriesStartInColliders). Layers are not modelled.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = default;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.enabled && RayBox(origin, d, c.WorldBox(), out float t) && t <= distance && t < bestT) { bestT = t; best.collider = c; }
            return best;
        }

        // Slab test: entry distance t >= 0 along the unit direction d.
        static bool RayBox(Vector2 o, Vector2 d, Rect box, out float t)
        {
            float tMin = 0, tMax = float.PositiveInfinity;
            t = 0;
            if (!Slab(o.x, d.x, box.xMin, box.xMax, ref tMin, ref tMax)) return false;
            if (!Slab(o.y, d.y, box.yMin, box.yMax, ref tMin, ref tMax)) return false;
            t = tMin;
            return true;
        }

        static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) (t1, t2) = (t2, t1);
            tMin = Math.Max(tMin, t1);
            tMax = Math.Min(tMax, t2);
            return tMin <= tMax;
        }
    }
}

namespace UnityEngine.EventSystems
{
    // src looks it up to destroy it on a cloned button; scenes list entries on it (an event and the calls it makes),
    // which the host fills as the inspector would. Only the pointer events the scenes use.
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, Drag }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray()) if (entry.eventID == id) entry.callback.Invoke(eventData);
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
    }
}

namespace UnityEngine.Video
{
    // Only held in a field by src (no video is played by src's code).
    public sealed class VideoClip : Object { }
}

namespace UnityEngine.Networking
{
    // Only so that `using UnityEngine.Networking;` in src compiles; src uses no member of it.
    public class UnityWebRequest { }
}
