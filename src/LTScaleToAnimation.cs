using UnityEngine;

public class LTScaleToAnimation:LTBaseAnimation
{
    Vector3 to;
    float time;

    bool mBLocal = true;

    float speed = 1f;
    public LTScaleToAnimation(GameObject obj, Vector3 v, float t)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        target = obj;
        to = v;
        time = t;

    }
    protected override void internalPlay()
    {
        // Tweens localScale to the given value.
        LeanTween.scale(target, to, time).setOnComplete(this.internalCallback);
    }

    void internalCallback(object obj)
    {
        finishCallback();
    }

}
