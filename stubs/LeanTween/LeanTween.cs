// Stand-in for LeanTween (the tweening library is not available here): the calls src/ makes, as tweens
// that really change their targets over stand-in time, advanced once per frame by Engine.UpdateHooks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Easing curves named by src (linear first, so an unset field eases linearly); clamp eases linearly.
public enum LeanTweenType
{
    linear, clamp, easeInQuad, easeOutQuad, easeInCubic, easeOutSine, easeInOutSine,
    easeInBounce, easeInCirc, easeInElastic, easeInBack, easeOutBack
}

public class LTDescr
{
    public int id { get; internal set; }
    internal GameObject target;
    internal bool hasTarget, started, paused, done, backward, pingPong, angles;
    internal float time, delay, elapsed;
    internal int legs = 1; // legs still to play, -1 = forever
    internal float[] from, to, end; // end: the angles as given, written when a rotation arrives
    internal Func<float[]> read;     // reads the start value when the tween starts (after its delay)
    internal Action<float[]> write;
    internal LeanTweenType ease;
    internal Action<float> onUpdate;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    /// <summary>
    /// The curve given here is ignored and the ease type is left as it was, unlike LeanTween, which
    /// eases by the curve.
    /// </summary>
    public LTDescr setEase(AnimationCurve animationCurve) => this;
    public LTDescr setEaseInBack() => setEase(LeanTweenType.easeInBack);
    public LTDescr setEaseOutBack() => setEase(LeanTweenType.easeOutBack);
    public LTDescr setEaseInCirc() => setEase(LeanTweenType.easeInCirc);
    public LTDescr setEaseInCubic() => setEase(LeanTweenType.easeInCubic);
    public LTDescr setEaseInElastic() => setEase(LeanTweenType.easeInElastic);
    public LTDescr setEaseOutSine() => setEase(LeanTweenType.easeOutSine);
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    // Each loop replays from the start value.
    public LTDescr setLoopCount(int loops) { legs = loops > 0 ? loops : -1; return this; }
    // There and back `loops` times (forever without a count); ends on the start value.
    public LTDescr setLoopPingPong(int loops = -1) { pingPong = true; legs = loops > 0 ? 2 * loops : -1; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

    internal void Step(float dt)
    {
        if (hasTarget && target == null) { done = true; return; } // target destroyed: dropped silently
        if (paused) return;
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0) return;
            dt = -delay;
            delay = 0;
        }
        if (!started)
        {
            started = true;
            from = read();
            if (angles) // rotate the short way round
            {
                end = (float[])to.Clone();
                for (int i = 0; i < to.Length; i++)
                {
                    float turn = (to[i] - from[i]) % 360f;
                    to[i] = from[i] + (turn > 180f ? turn - 360f : turn < -180f ? turn + 360f : turn);
                }
            }
        }
        elapsed += dt;
        float r = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        Apply(backward ? 1f - r : r);
        if (r < 1f) return;
        if (legs == -1 || --legs > 0)
        {
            elapsed = Math.Max(0f, elapsed - time);
            if (pingPong) backward = !backward;
            return;
        }
        done = true;
        onComplete?.Invoke();
    }

    void Apply(float p)
    {
        float e = Ease(ease, p);
        var v = new float[to.Length];
        for (int i = 0; i < v.Length; i++)
            v[i] = e == 1f ? (end ?? to)[i] : e == 0f ? from[i] : from[i] + (to[i] - from[i]) * e;
        write(v);
        onUpdate?.Invoke(v[0]);
    }

    // Standard (Penner) easing formulas: fraction of the way at progress p in [0,1].
    static float Ease(LeanTweenType type, float p)
    {
        if (p >= 1f) return 1f;
        if (p <= 0f) return 0f;
        const float c1 = 1.70158f, c3 = c1 + 1f;
        switch (type)
        {
            case LeanTweenType.easeInQuad: return p * p;
            case LeanTweenType.easeOutQuad: return 1f - (1f - p) * (1f - p);
            case LeanTweenType.easeInCubic: return p * p * p;
            case LeanTweenType.easeOutSine: return MathF.Sin(p * MathF.PI / 2f);
            case LeanTweenType.easeInOutSine: return -(MathF.Cos(MathF.PI * p) - 1f) / 2f;
            case LeanTweenType.easeInBounce: return 1f - OutBounce(1f - p);
            case LeanTweenType.easeInCirc: return 1f - MathF.Sqrt(1f - p * p);
            case LeanTweenType.easeInElastic: return -MathF.Pow(2f, 10f * p - 10f) * MathF.Sin((10f * p - 10.75f) * (2f * MathF.PI / 3f));
            case LeanTweenType.easeInBack: return c3 * p * p * p - c1 * p * p;
            case LeanTweenType.easeOutBack: { float q = p - 1f; return 1f + c3 * q * q * q + c1 * q * q; }
            default: return p;
        }
    }

    static float OutBounce(float p)
    {
        const float n = 7.5625f, d = 2.75f;
        if (p < 1f / d) return n * p * p;
        if (p < 2f / d) { p -= 1.5f / d; return n * p * p + 0.75f; }
        if (p < 2.5f / d) { p -= 2.25f / d; return n * p * p + 0.9375f; }
        p -= 2.625f / d;
        return n * p * p + 0.984375f;
    }
}

// Plays appended items one after another: a tween starts when the items before it have played once.
public class LTSeq
{
    float total; // seconds from the sequence's creation until the items so far have played

    public LTSeq append(float delay) { total += delay; return this; }
    public LTSeq append(LTDescr tween) { tween.delay += total; total = tween.delay + tween.time; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId; // never reset, so a stale id never names a new tween

    static LeanTween()
    {
        Engine.UpdateHooks += Tick;
        Engine.ResetHooks += () => tweens.Clear();
    }

    static void Tick()
    {
        float dt = Time.deltaTime;
        foreach (var d in tweens.ToArray())
            if (!d.done) d.Step(dt);
        tweens.RemoveAll(d => d.done);
    }

    static LTDescr Add(GameObject go, bool hasTarget, float time, float[] to, Func<float[]> read, Action<float[]> write)
    {
        var d = new LTDescr { id = ++lastId, target = go, hasTarget = hasTarget, time = time, to = to, read = read, write = write };
        tweens.Add(d);
        return d;
    }

    static LTDescr Add(GameObject go, float time, float[] to, Func<float[]> read, Action<float[]> write)
        => Add(go, true, time, to, read, write);

    static float[] A(Vector3 v) => new[] { v.x, v.y, v.z };
    static Vector3 V(float[] a) => new Vector3(a[0], a[1], a[2]);

    // Tweens one component (0=x, 1=y, 2=z) of a Vector3 property.
    static LTDescr Axis(GameObject go, int axis, float to, float time, Func<Vector3> get, Action<Vector3> set)
        => Add(go, time, new[] { to }, () => new[] { A(get())[axis] }, v =>
        {
            var a = A(get());
            a[axis] = v[0];
            set(V(a));
        });

    // --- transform ---
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, time, A(to), () => A(t.localScale), v => t.localScale = V(v));
    }
    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) => scale(rectTrans.gameObject, to, time);
    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Axis(gameObject, 0, to, time, () => t.localScale, s => t.localScale = s);
    }
    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Axis(gameObject, 1, to, time, () => t.localScale, s => t.localScale = s);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, time, A(to), () => A(t.position), v => t.position = V(v));
    }
    // Moves to where `to` is when the tween starts.
    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        var t = gameObject.transform;
        LTDescr d = null;
        d = Add(gameObject, time, A(to.position), () => { d.to = A(to.position); return A(t.position); }, v => t.position = V(v));
        return d;
    }
    // UI elements move by their anchoredPosition.
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
        => Add(rectTrans.gameObject, time, new[] { to.x, to.y },
            () => new[] { rectTrans.anchoredPosition.x, rectTrans.anchoredPosition.y },
            v => rectTrans.anchoredPosition = new Vector2(v[0], v[1]));
    public static LTDescr moveX(RectTransform rectTrans, float to, float time)
        => Axis(rectTrans.gameObject, 0, to, time, () => rectTrans.anchoredPosition, p => rectTrans.anchoredPosition = p);
    public static LTDescr moveY(RectTransform rectTrans, float to, float time)
        => Axis(rectTrans.gameObject, 1, to, time, () => rectTrans.anchoredPosition, p => rectTrans.anchoredPosition = p);
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, time, A(to), () => A(t.localPosition), v => t.localPosition = V(v));
    }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Axis(gameObject, 0, to, time, () => t.localPosition, p => t.localPosition = p);
    }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Axis(gameObject, 1, to, time, () => t.localPosition, p => t.localPosition = p);
    }

    // Rotations tween eulerAngles the short way round.
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        var t = gameObject.transform;
        var d = Add(gameObject, time, A(to), () => A(t.eulerAngles), v => t.eulerAngles = V(v));
        d.angles = true;
        return d;
    }
    public static LTDescr rotate(RectTransform rectTrans, Vector3 to, float time) => rotate(rectTrans.gameObject, to, time);
    public static LTDescr rotateY(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        var d = Axis(gameObject, 1, to, time, () => t.eulerAngles, e => t.eulerAngles = e);
        d.angles = true;
        return d;
    }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        var d = Axis(gameObject, 2, to, time, () => t.eulerAngles, e => t.eulerAngles = e);
        d.angles = true;
        return d;
    }
    // Turns by `add` degrees about a world-space axis through the object's own position.
    public static LTDescr rotateAround(RectTransform rectTrans, Vector3 axis, float add, float time)
    {
        Transform t = rectTrans;
        var start = Quaternion.identity;
        return Add(rectTrans.gameObject, time, new[] { add }, () => { start = t.rotation; return new[] { 0f }; },
            v => t.rotation = Quaternion.AngleAxis(v[0], axis) * start);
    }
    // Turns by `add` degrees about an axis in the object's local space.
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        var t = gameObject.transform;
        var start = Quaternion.identity;
        return Add(gameObject, time, new[] { add }, () => { start = t.localRotation; return new[] { 0f }; },
            v => t.localRotation = start * Quaternion.AngleAxis(v[0], axis));
    }

    // --- UI ---
    // alpha/color act on the Graphic (Image, TMP text...) of the object and of all its children.
    static void ForGraphics(Transform t, Action<Graphic> f)
    {
        var g = t.GetComponent<Graphic>();
        if (g != null) f(g);
        for (int i = 0; i < t.childCount; i++) ForGraphics(t.GetChild(i), f);
    }
    static Color FirstColor(Transform t)
    {
        Graphic first = null;
        ForGraphics(t, g => first ??= g);
        return first != null ? first.color : Color.white;
    }

    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, time, new[] { to }, () => new[] { FirstColor(t).a }, v => ForGraphics(t, g =>
        {
            var c = g.color;
            c.a = v[0];
            g.color = c;
        }));
    }
    public static LTDescr alpha(RectTransform rectTrans, float to, float time) => alpha(rectTrans.gameObject, to, time);
    public static LTDescr color(RectTransform rectTrans, Color to, float time)
    {
        Transform t = rectTrans;
        return Add(rectTrans.gameObject, time, new[] { to.r, to.g, to.b, to.a },
            () => { var c = FirstColor(t); return new[] { c.r, c.g, c.b, c.a }; },
            v => ForGraphics(t, g => g.color = new Color(v[0], v[1], v[2], v[3])));
    }
    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
        => Add(canvasGroup.gameObject, time, new[] { to }, () => new[] { canvasGroup.alpha }, v => canvasGroup.alpha = v[0]);
    public static LTDescr size(RectTransform rectTrans, Vector2 to, float time)
        => Add(rectTrans.gameObject, time, new[] { to.x, to.y },
            () => new[] { rectTrans.sizeDelta.x, rectTrans.sizeDelta.y },
            v => rectTrans.sizeDelta = new Vector2(v[0], v[1]));

    // --- plain values, reported through setOnUpdate ---
    public static LTDescr value(float from, float to, float time)
        => Add(null, false, time, new[] { to }, () => new[] { from }, v => { });
    public static LTDescr value(GameObject gameObject, float from, float to, float time)
        => Add(gameObject, true, time, new[] { to }, () => new[] { from }, v => { });

    // --- control ---
    public static LTSeq sequence(bool initSequence = true) => new LTSeq();

    // Stops every tween on that GameObject, without calling onComplete.
    public static void cancel(GameObject gameObject)
    {
        foreach (var d in tweens)
            if (d.hasTarget && ReferenceEquals(d.target, gameObject)) d.done = true;
        tweens.RemoveAll(d => d.done);
    }
    public static void cancel(int uniqueId)
    {
        foreach (var d in tweens)
            if (d.id == uniqueId) d.done = true;
        tweens.RemoveAll(d => d.done);
    }
    public static void pause(int uniqueId)
    {
        foreach (var d in tweens)
            if (d.id == uniqueId) d.paused = true;
    }
}
