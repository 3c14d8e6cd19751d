// Stand-in for UnityEngine.Transform and RectTransform (Unity is not available here): hierarchy, local/world pose, and RectTransform layout computed from the parent's rect like Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform par;
        [NonSerialized] internal readonly List<Transform> kids = new List<Transform>();
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;

        internal virtual Vector3 GetLocalPosition() => lp;
        internal virtual void SetLocalPosition(Vector3 v) => lp = v;

        public Vector3 localPosition { get => GetLocalPosition(); set => SetLocalPosition(value); }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => par == null ? localPosition : par.TransformPoint(localPosition);
            set => localPosition = par == null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par == null ? lr : par.rotation * lr;
            set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale
        {
            get { var s = ls; for (var t = par; t != null; t = t.par) s = Vector3.Scale(t.ls, s); return s; }
        }

        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);

        public Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; t != null; t = t.par) p = t.lr * Vector3.Scale(t.ls, p) + t.localPosition;
            return p;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (par != null) p = par.InverseTransformPoint(p);
            p = Quaternion.Inverse(lr) * (p - localPosition);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Transform parent { get => par; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
        public int childCount => kids.Count;
        /// <summary>
        /// Unity throws a UnityException with this message; the stub throws
        /// ArgumentOutOfRangeException instead, so a catch written for one type will not match the
        /// other.
        /// </summary>
        public Transform GetChild(int index) => index >= 0 && index < kids.Count ? kids[index] : throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == par) return;
            for (var t = p; t != null; t = t.par) if (t == this) return; // no cycles
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            Vector2 oldSize = this is RectTransform r0 ? r0.rect.size : default;
            bool wasActive = go.activeInHierarchy;
            var scene = Engine.SceneDataOf(go);
            if (par != null) par.kids.Remove(this); else Engine.RemoveRoot(go);
            par = p;
            if (p != null) p.kids.Add(this); else Engine.AddRoot(go, scene);
            if (worldPositionStays)
            {
                rotation = wr;
                var ps = p != null ? p.lossyScale : Vector3.one;
                ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                position = wp;
            }
            Engine.ActiveChanged(go, wasActive);
            if (this is RectTransform r1) Engine.DimensionsChanged(r1, oldSize, r1.rect.size);
        }

        public int GetSiblingIndex() => par != null ? par.kids.IndexOf(this) : Engine.SceneDataOf(go)?.roots.IndexOf(go) ?? 0;

        public void SetSiblingIndex(int index)
        {
            if (par != null) Move(par.kids, this, index);
            else if (Engine.SceneDataOf(go) is SceneManagement.SceneData sd) Move(sd.roots, go, index);
        }
        static void Move<T>(List<T> l, T item, int index) { l.Remove(item); l.Insert(Math.Clamp(index, 0, l.Count), item); }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.kids.Find(k => k.name == part);
                if (t == null) return null;
            }
            return t;
        }

        // Index-based like Unity's: children moved away during the loop are skipped, not revisited.
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < kids.Count; i++) yield return kids[i];
        }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), piv = new Vector2(0.5f, 0.5f);
        internal Vector2 aPos, sDelta = new Vector2(100, 100);

        // A root canvas (a Canvas without a RectTransform parent) covers the screen.
        internal bool IsScreenRect => !(par is RectTransform) && go != null && go.GetComponent<Canvas>() != null;
        static Vector2 ScreenSize => new Vector2(Screen.width, Screen.height);

        /// <summary>
        /// Any such canvas takes the full screen size here; Unity divides the screen size by the
        /// canvas's scale factor and leaves a World Space canvas at its own sizeDelta.
        /// </summary>
        internal Vector2 SizeIn(Vector2 parentSize) => IsScreenRect ? ScreenSize
            : new Vector2(parentSize.x * (aMax.x - aMin.x) + sDelta.x, parentSize.y * (aMax.y - aMin.y) + sDelta.y);
        Vector2 ParentSize => par is RectTransform p ? p.rect.size : Vector2.zero;

        public Rect rect
        {
            get { var s = SizeIn(ParentSize); return new Rect(-piv.x * s.x, -piv.y * s.y, s.x, s.y); }
        }

        // The point in the parent's space that anchoredPosition is measured from.
        Vector2 AnchorReference()
        {
            if (!(par is RectTransform p)) return Vector2.zero;
            var r = p.rect;
            return new Vector2(r.x + r.width * (aMin.x + (aMax.x - aMin.x) * piv.x), r.y + r.height * (aMin.y + (aMax.y - aMin.y) * piv.y));
        }

        internal override Vector3 GetLocalPosition()
        {
            if (IsScreenRect) return new Vector3(Screen.width * piv.x, Screen.height * piv.y, lp.z);
            var a = AnchorReference();
            return new Vector3(a.x + aPos.x, a.y + aPos.y, lp.z);
        }

        internal override void SetLocalPosition(Vector3 v)
        {
            lp.z = v.z;
            if (IsScreenRect) return;
            var a = AnchorReference();
            aPos = new Vector2(v.x - a.x, v.y - a.y);
        }

        void Resize(Action change)
        {
            var old = rect.size;
            change();
            Engine.DimensionsChanged(this, old, rect.size);
        }

        public Vector2 anchorMin { get => aMin; set => Resize(() => aMin = value); }
        public Vector2 anchorMax { get => aMax; set => Resize(() => aMax = value); }
        public Vector2 pivot { get => piv; set => piv = value; }
        public Vector2 anchoredPosition { get => IsScreenRect ? Vector2.Scale(ScreenSize, piv) : aPos; set => aPos = value; }
        public Vector2 sizeDelta { get => IsScreenRect ? ScreenSize : sDelta; set => Resize(() => sDelta = value); }

        public Vector2 offsetMin
        {
            get => aPos - Vector2.Scale(sDelta, piv);
            set
            {
                var d = value - offsetMin;
                Resize(() => { sDelta -= d; aPos += Vector2.Scale(d, Vector2.one - piv); });
            }
        }

        public Vector2 offsetMax
        {
            get => aPos + Vector2.Scale(sDelta, Vector2.one - piv);
            set
            {
                var d = value - offsetMax;
                Resize(() => { sDelta += d; aPos += Vector2.Scale(d, piv); });
            }
        }
    }
}
