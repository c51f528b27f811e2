// Stand-in for NGUI's tweens: UITweener and TweenAlpha, TweenColor, TweenPosition, TweenRotation, TweenScale reach their end values over the frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1;
    public bool steeperCurves;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted;
    float mStartTime, mFactor, mAmountPerDelta = 1000;
    List<EventDelegate> mTemp;

    public float amountPerDelta
    {
        get
        {
            if (duration == 0) return 1000;
            float a = Math.Abs(1 / duration) * Math.Sign(mAmountPerDelta);
            mAmountPerDelta = a;
            return a;
        }
    }
    public float tweenFactor { get => mFactor; set => mFactor = Mathf.Clamp01(value); }

    protected virtual void Start() { Update(); }

    protected void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
        if (!mStarted) { delta = 0; mStarted = true; mStartTime = time + delay; }
        if (time < mStartTime) return;
        mFactor += duration == 0 ? 1 : amountPerDelta * delta;
        if (style == Style.Loop) { if (mFactor > 1) mFactor -= (float)Math.Floor(mFactor); }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1) { mFactor = 1 - (mFactor - (float)Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
            else if (mFactor < 0) { mFactor = -mFactor; mFactor -= (float)Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
        }
        if (style == Style.Once && (duration == 0 || mFactor > 1 || mFactor < 0))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current != this)
            {
                var before = current;
                current = this;
                mTemp = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(mTemp);
                foreach (var d in mTemp) if (d != null && !d.oneShot && !onFinished.Contains(d)) onFinished.Add(d);
                mTemp = null;
                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
                current = before;
            }
        }
        else Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) => EventDelegate.Set(onFinished, del);
    public void SetOnFinished(EventDelegate del) => EventDelegate.Set(onFinished, del);
    public void AddOnFinished(EventDelegate.Callback del) => EventDelegate.Add(onFinished, del);
    public void AddOnFinished(EventDelegate del) => EventDelegate.Add(onFinished, del);
    public void RemoveOnFinished(EventDelegate del) { onFinished.Remove(del); mTemp?.Remove(del); }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        // steeperCurves is ignored here; NGUI steepens the EaseIn, EaseOut and EaseInOut curves
        // when it is set.
        switch (method)
        {
            case Method.EaseIn: val = 1 - Mathf.Sin(0.5f * Mathf.PI * (1 - val)); break;
            case Method.EaseOut: val = Mathf.Sin(0.5f * Mathf.PI * val); break;
            case Method.EaseInOut: val = val - Mathf.Sin(val * 2 * Mathf.PI) / (2 * Mathf.PI); break;
            case Method.BounceIn: val = Bounce(val); break;
            case Method.BounceOut: val = 1 - Bounce(1 - val); break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }
    static float Bounce(float v)
    {
        if (v < 0.363636f) return 7.5685f * v * v;
        if (v < 0.727272f) { v -= 0.545454f; return 7.5625f * v * v + 0.75f; }
        if (v < 0.90909f) { v -= 0.818181f; return 7.5625f * v * v + 0.9375f; }
        v -= 0.9545454f; return 7.5625f * v * v + 0.984375f;
    }

    public void Play() => Play(true);
    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);
    public void Play(bool forward)
    {
        // mStarted is not reset here, so the delay applies only to the first start; NGUI's Play
        // restarts the delay when the tween was disabled.
        mAmountPerDelta = Math.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
        Update();
    }
    public void Toggle() { mAmountPerDelta = mFactor > 0 ? -amountPerDelta : Math.Abs(amountPerDelta); enabled = true; }
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0 ? 1 : 0;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        var comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0;
        comp.mAmountPerDelta = Math.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
    public virtual void SetStartToCurrentValue() { }
    public virtual void SetEndToCurrentValue() { }
}

/// <summary>
/// Interpolates linearly between keys and returns the input when there are no keys; Unity's
/// AnimationCurve interpolates with the keys' tangents and returns zero for an empty curve.
/// </summary>
public class AnimationCurve
{
    readonly List<(float t, float v)> keys = new List<(float, float)>();
    public AnimationCurve(params Keyframe[] frames) { foreach (var k in frames) keys.Add((k.time, k.value)); keys.Sort((a, b) => a.t.CompareTo(b.t)); }
    public float Evaluate(float t)
    {
        if (keys.Count == 0) return t;
        if (t <= keys[0].t) return keys[0].v;
        for (int i = 1; i < keys.Count; i++)
            if (t <= keys[i].t) { var a = keys[i - 1]; var b = keys[i]; return a.v + (b.v - a.v) * (t - a.t) / (b.t - a.t); }
        return keys[keys.Count - 1].v;
    }
}
public struct Keyframe { public float time, value; public Keyframe(float time, float value) { this.time = time; this.value = value; } }

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    UIRect mRect;
    UIRect cachedRect => mRect != null ? mRect : (mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>());
    public float value { get => cachedRect != null ? cachedRect.alpha : 1; set { if (cachedRect != null) cachedRect.alpha = value; } }
    protected override void OnUpdate(float f, bool finished) { value = Mathf.Lerp(from, to, f); }
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var c = Begin<TweenAlpha>(go, duration);
        c.from = c.value; c.to = alpha;
        if (duration <= 0) { c.Sample(1, true); c.enabled = false; }
        return c;
    }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    public Color value
    {
        // Only a UIWidget is read or written here, and white is used otherwise; NGUI's TweenColor
        // can also drive a light, a sprite renderer or a material's color.
        get { var w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
        set { var w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }
    protected override void OnUpdate(float f, bool finished) { value = Color.Lerp(from, to, f); }
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        var c = Begin<TweenColor>(go, duration);
        c.from = c.value; c.to = color;
        if (duration <= 0) { c.Sample(1, true); c.enabled = false; }
        return c;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;
    public Vector3 value
    {
        get => worldSpace ? transform.position : transform.localPosition;
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }
    protected override void OnUpdate(float f, bool finished) { value = from * (1 - f) + to * f; }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) => Begin(go, duration, pos, false);
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        var c = Begin<TweenPosition>(go, duration);
        c.worldSpace = worldSpace;
        c.from = c.value; c.to = pos;
        if (duration <= 0) { c.Sample(1, true); c.enabled = false; }
        return c;
    }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    public Quaternion value { get => transform.localRotation; set => transform.localRotation = value; }
    protected override void OnUpdate(float f, bool finished)
    {
        value = Quaternion.Euler(new Vector3(Mathf.Lerp(from.x, to.x, f), Mathf.Lerp(from.y, to.y, f), Mathf.Lerp(from.z, to.z, f)));
    }
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        var c = Begin<TweenRotation>(go, duration);
        c.from = c.value.eulerAngles; c.to = rot.eulerAngles;
        if (duration <= 0) { c.Sample(1, true); c.enabled = false; }
        return c;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    /// <summary>
    /// Ignored here; NGUI's TweenScale marks the parent UITable for repositioning on each update
    /// when this is set.
    /// </summary>
    public bool updateTable;
    public Vector3 value { get => transform.localScale; set => transform.localScale = value; }
    protected override void OnUpdate(float f, bool finished) { value = from * (1 - f) + to * f; }
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var c = Begin<TweenScale>(go, duration);
        c.from = c.value; c.to = scale;
        if (duration <= 0) { c.Sample(1, true); c.enabled = false; }
        return c;
    }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}
