using UnityEngine;

public class LTRotateToAnimation : LTBaseAnimation {
    Vector3 to;
    float mTime = 0.5f;
    public LTRotateToAnimation(GameObject obj,Vector3 toRotate, float time=0.5f)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        target = obj;
        to = toRotate;
        mTime = time;
    }

    protected override void internalPlay()
    {
        // The target is rotated to the given Euler angles over mTime seconds.
        LeanTween.rotate(target, to, mTime).setOnComplete(this.internalCallback);
    }

    void internalCallback(object obj)
    {
        finishCallback();
    }

}
