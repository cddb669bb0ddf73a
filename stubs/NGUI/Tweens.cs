// Stand-in for NGUI's tweens: UITweener and TweenPosition/Scale/Rotation/Alpha/Color/Height. A tween
// moves from 'from' to 'to' over 'duration' after 'delay', forward or in reverse, once, looped or
// ping-pong, and calls its onFinished delegates when a one-shot play ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float factor, startTime = -1;
    bool forward = true;

    void OnEnable() { startTime = -1; }

    void Update()
    {
        if (startTime < 0) startTime = Time.time + delay;
        if (Time.time < startTime) return;
        float step = duration > 0 ? Time.deltaTime / duration : 1;
        factor += forward ? step : -step;
        bool finished = false;
        if (style == Style.Once)
        {
            if (factor >= 1 || factor <= 0) { factor = Mathf.Clamp01(factor); finished = true; }
        }
        else if (style == Style.Loop)
        {
            factor = Mathf.Repeat(factor, 1);
        }
        else if (factor > 1 || factor < 0)
        {
            factor = Mathf.Clamp01(factor);
            forward = !forward;
        }
        Sample(factor, finished);
        if (finished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    public void Sample(float f, bool isFinished)
    {
        OnUpdate(Ease(Mathf.Clamp01(f)), isFinished);
    }

    /// <summary>
    /// The ease curves here are quadratic. NGUI's EaseIn, EaseOut and EaseInOut are sine-based, and
    /// NGUI also passes the result through the tweener's animation curve, so eased values differ
    /// between this stub and NGUI.
    /// </summary>
    float Ease(float f)
    {
        switch (method)
        {
            case Method.EaseIn: return f * f;
            case Method.EaseOut: return 1 - (1 - f) * (1 - f);
            case Method.EaseInOut: return f < 0.5f ? 2 * f * f : 1 - 2 * (1 - f) * (1 - f);
            case Method.BounceIn: return 1 - Bounce(1 - f);
            case Method.BounceOut: return Bounce(f);
            default: return f;
        }
    }

    static float Bounce(float f)
    {
        if (f < 1 / 2.75f) return 7.5625f * f * f;
        if (f < 2 / 2.75f) { f -= 1.5f / 2.75f; return 7.5625f * f * f + 0.75f; }
        if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return 7.5625f * f * f + 0.9375f; }
        f -= 2.625f / 2.75f;
        return 7.5625f * f * f + 0.984375f;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play(bool playForward = true)
    {
        forward = playForward;
        startTime = -1;
        enabled = true;
    }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void ResetToBeginning()
    {
        startTime = -1;
        factor = forward ? 0 : 1;
        Sample(factor, false);
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.duration = duration;
        comp.factor = 0;
        comp.forward = true;
        comp.style = Style.Once;
        comp.Play(true);
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f, bool isFinished) { transform.localScale = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) { transform.localEulerAngles = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    protected override void OnUpdate(float f, bool isFinished)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect != null) rect.alpha = from + (to - from) * f;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    protected override void OnUpdate(float f, bool isFinished)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = Color.Lerp(from, to, f);
    }
}

public class TweenHeight : UITweener
{
    public int from = 100, to = 100;
    protected override void OnUpdate(float f, bool isFinished)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.height = Mathf.RoundToInt(from + (to - from) * f);
    }
}
