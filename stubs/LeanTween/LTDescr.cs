// Stand-in for the LeanTween tween library: LTDescr, one tween with its delay, ease, ping-pong loop and callbacks.
using System;

/// <summary>
/// Holds one tween's timing and callbacks, and its setters return this so they can be chained. Each
/// frame, step runs the start callbacks once, applies the eased ratio, and flips direction after
/// each ping-pong leg.
/// </summary>
public class LTDescr
{
    public int uniqueId;
    public int id { get { return uniqueId; } }

    internal UnityEngine.GameObject target;
    internal bool hasTarget;
    internal float time;
    internal Action start, complete;
    internal Action<float> apply, update;
    Action onStart;
    LeanTweenType ease;
    double passed;
    int legs = 1, dir = 1;
    bool started;

    public LTDescr setDelay(float delay) { passed = -delay; return this; }
    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setEaseShake() { return setEase(LeanTweenType.easeShake); }
    public LTDescr setLoopPingPong(int loops = -1) { legs = loops == -1 ? -1 : loops * 2; return this; }
    public LTDescr setOnComplete(Action onComplete) { complete = onComplete; return this; }
    public LTDescr setOnComplete(Action<object> onComplete, object onCompleteParam = null) { complete = () => onComplete(onCompleteParam); return this; }
    public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { update = onUpdate; return this; }

    // One frame; true when the last leg has ended.
    internal bool step(float dt)
    {
        passed += dt;
        if (passed < 0) return false;
        if (!started)
        {
            started = true;
            if (start != null) start();
            if (onStart != null) onStart();
        }
        float r = time > 0f ? (float)Math.Min(passed / time, 1.0) : 1f;
        if (apply != null) apply(eval(dir > 0 ? r : 1f - r));
        if (r < 1f) return false;
        if (--legs == 0) return true;
        passed -= time;
        dir = -dir;
        return false;
    }

    float eval(float r)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutBack: r -= 1f; return r * r * (2.70158f * r + 1.70158f) + 1f;
            case LeanTweenType.easeShake: return (float)Math.Sin(2.0 * Math.PI * r);
            default: return r;
        }
    }
}
