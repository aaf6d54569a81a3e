/*
 * Waits delayTime seconds using LeanTween.delayedCall on the target, then reports completion; it
 * does not move or change the target.
 */
using UnityEngine;

public class LTDelayAnimation : LTBaseAnimation
{
    float delayTime;
    public LTDelayAnimation(GameObject obj,float delay)
    {
        target = obj;
        delayTime = delay;
    }

    protected override void internalPlay()
    {
        LeanTween.delayedCall(target, delayTime, internalFinishCallback);
    }

    void internalFinishCallback(object obj)
    {
        finishCallback();
    }

}
