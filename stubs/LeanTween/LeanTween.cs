// Stand-in for LeanTween: move, moveLocal(X/Y), scale, alpha and cancel, with ease, delay, repeat and ping-pong, stepped by the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
    easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc,
    easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch, once, clamp, pingPong, linearLoop
}

/// <summary>One running tween: from and to values applied to its object as time passes.</summary>
public class LTDescr
{
    internal GameObject target;
    internal Func<Vector3> getter;
    internal Action<Vector3> setter;
    internal Vector3 from, to;
    internal float time, passed, delay;
    internal int loopsLeft;
    internal bool pingPong, started, reversed;
    internal LeanTweenType ease = LeanTweenType.linear;
    static int nextId;
    public int id { get; } = ++nextId;
    public Action onComplete;
    public Action<float> onUpdateFloat;

    public LTDescr setDelay(float d) { delay = d; return this; }
    public LTDescr setEase(LeanTweenType t) { ease = t; return this; }
    public LTDescr setRepeat(int n) { loopsLeft = n < 0 ? -1 : n - 1; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; loopsLeft = -1; return this; }
    public LTDescr setLoopPingPong(int n) { pingPong = true; loopsLeft = n < 0 ? -1 : n * 2 - 1; return this; }
    public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
    public LTDescr setOnUpdate(Action<float> a) { onUpdateFloat = a; return this; }

    /// <summary>Advances by dt; tells whether the tween is finished.</summary>
    internal bool Step(float dt)
    {
        if (!target) return true;
        if (delay > 0) { delay -= dt; if (delay > 0) return false; dt = -delay; delay = 0; }
        if (!started) { started = true; from = getter(); }
        passed += dt;
        float t = time <= 0 ? 1 : Mathf.Clamp01(passed / time);
        float k = LeanTween.Ease(ease, reversed ? 1 - t : t);
        var v = from + (to - from) * k;
        setter(v);
        onUpdateFloat?.Invoke(k);
        if (t < 1) return false;
        if (loopsLeft != 0)
        {
            if (loopsLeft > 0) loopsLeft--;
            passed = 0;
            if (pingPong) reversed = !reversed; else setter(from);
            return false;
        }
        onComplete?.Invoke();
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    void Update()
    {
        foreach (var d in tweens.ToArray())
            if (tweens.Contains(d) && d.Step(Time.deltaTime)) tweens.Remove(d);
    }

    static LTDescr Add(GameObject go, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
    {
        if (!runner) { var g = new GameObject("~LeanTween"); runner = g.AddComponent<LeanTween>(); }
        var d = new LTDescr { target = go, getter = get, setter = set, to = to, time = time };
        tweens.Add(d);
        return d;
    }

    public static LTDescr move(GameObject go, Vector3 to, float time) => Add(go, () => go.transform.position, v => go.transform.position = v, to, time);
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) => Add(go, () => go.transform.localPosition, v => go.transform.localPosition = v, to, time);
    public static LTDescr moveLocalX(GameObject go, float to, float time) =>
        Add(go, () => go.transform.localPosition, v => { var p = go.transform.localPosition; p.x = v.x; go.transform.localPosition = p; }, new Vector3(to, 0, 0), time);
    public static LTDescr moveLocalY(GameObject go, float to, float time) =>
        Add(go, () => go.transform.localPosition, v => { var p = go.transform.localPosition; p.y = v.y; go.transform.localPosition = p; }, new Vector3(0, to, 0), time);
    public static LTDescr scale(GameObject go, Vector3 to, float time) => Add(go, () => go.transform.localScale, v => go.transform.localScale = v, to, time);
    public static LTDescr alpha(GameObject go, float to, float time)
    {
        var w = go.GetComponent<UIRect>();
        // This stub fades an NGUI UIRect's alpha and changes nothing when the object has none.
        // LeanTween's alpha fades the alpha of the object's material colour instead.
        return Add(go, () => new Vector3(w != null ? w.alpha : 1, 0, 0), v => { if (w != null) w.alpha = v.x; }, new Vector3(to, 0, 0), time);
    }
    public static void cancel(GameObject go) => tweens.RemoveAll(d => d.target == go);
    public static void cancel(GameObject go, int id) => tweens.RemoveAll(d => d.target == go && d.id == id);
    public static bool isTweening(GameObject go) => tweens.Exists(d => d.target == go);

    /// <summary>The eased fraction for t in 0..1.</summary>
    public static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutQuad: return t * (2 - t);
            case LeanTweenType.easeInCubic: return t * t * t;
            case LeanTweenType.easeOutCubic: { float u = t - 1; return u * u * u + 1; }
            case LeanTweenType.easeInQuart: return t * t * t * t;
            case LeanTweenType.easeOutQuart: { float u = t - 1; return 1 - u * u * u * u; }
            case LeanTweenType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
            case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
            case LeanTweenType.easeOutBack: { float u = t - 1; return u * u * ((s + 1) * u + s) + 1; }
            case LeanTweenType.easeOutBounce: return Bounce(t);
            case LeanTweenType.easeInBounce: return 1 - Bounce(1 - t);
            case LeanTweenType.easeOutElastic: return t <= 0 || t >= 1 ? t : Mathf.Pow(2, -10 * t) * Mathf.Sin((t - 0.075f) * 2 * Mathf.PI / 0.3f) + 1;
            case LeanTweenType.easeInElastic: return t <= 0 || t >= 1 ? t : -Mathf.Pow(2, 10 * (t - 1)) * Mathf.Sin((t - 1.075f) * 2 * Mathf.PI / 0.3f);
            // Every ease not listed above, including all the in-out curves and punch, falls
            // through to t here and plays linearly. LeanTween itself gives each of these types its
            // own curve.
            default: return t;
        }
    }
    static float Bounce(float t)
    {
        if (t < 1 / 2.75f) return 7.5625f * t * t;
        if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
    }
}
