/*
 * Tweens the target's position to a destination over a given time, in local or world space, with
 * an optional easing type. Completion is forwarded to finishCallback. A null object is replaced by
 * a new empty GameObject, so playing the animation never tweens a null target.
 */
using UnityEngine;

public class LTMoveToAnimation:LTBaseAnimation
{
    Vector3 to;
    float time;

    bool mBLocal = true;

    LeanTweenType mTweentype;

    float speed = 1f;
    /// <summary>
    /// The default LeanTweenType.notUsed is passed straight to setEase.
    /// </summary>
    public LTMoveToAnimation(GameObject obj, Vector3 v, float t, bool bLocal = true, LeanTweenType tweentype = LeanTweenType.notUsed)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        target = obj;
        to = v;
        time = t;

        mBLocal = bLocal;
        mTweentype = tweentype;
    }
    protected override void internalPlay()
    {
        if (mBLocal)
        {
            LeanTween.moveLocal(target, to, time).setOnComplete(internalCallback).setEase(mTweentype);
        }
        else
        {
            LeanTween.move(target, to, time).setOnComplete(internalCallback).setEase(mTweentype);
        }
    }

    void internalCallback(object obj)
    {
        finishCallback();
    }

}
