/*
 * Interpolates a float from one value to another over the given time through LeanTween.value,
 * passing each intermediate value to the callback and reporting completion at the end.
 */
using System;
using UnityEngine;

public class LTValueAnimation:LTBaseAnimation
{
    /// <summary>
    /// This field hides the base class's target, so the inherited field stays unset here.
    /// </summary>
    GameObject target;
    Action<float> callback;
    float from;
    float to;
    float time;
    public LTValueAnimation(GameObject obj, Action<float> call, float from, float to, float time)
    {
        target = obj;
        callback = call;
        this.from = from;
        this.to = to;
        this.time = time;
    }

    protected override void internalPlay()
    {
        LeanTween.value(target, callback, from,to,time).setOnComplete(internalCallback);
    }

    void internalCallback(object obj)
    {
        finishCallback();
    }
}
