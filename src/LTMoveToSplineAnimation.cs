/*
 * Moves the target along a spline through the given points over the given time, in local or world
 * space, and then reports completion. A null object is replaced by a new empty GameObject.
 */
using UnityEngine;

public class LTMoveToSplineAnimation:LTBaseAnimation
{
    Vector3[] mPathArray;
    float time;

    bool mBLocal = true;

    float speed = 1f;
    public LTMoveToSplineAnimation(GameObject obj, Vector3[] pathArray, float t,bool bLocal=true)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        target = obj;
        mPathArray = pathArray;
        time = t;

        mBLocal = bLocal;
    }
    protected override void internalPlay()
    {
        LTSpline spline = this.CreateSpline();

        if (mBLocal)
        {
            LeanTween.moveLocal(target, spline, time).setOnComplete(this.internalCallback);
        }
        else
        {
            LeanTween.move(target, spline, time).setOnComplete(this.internalCallback);
        }


    }

    void internalCallback(object obj)
    {
        finishCallback();
    }

    /// <summary>
    /// Pads the path so that every given point is a passed-through point, since LTSpline treats the
    /// first and last entries as control points. For example, path [A,B,C] gives length 5: slots 0
    /// and 4 receive A and C, and the loop fills slots 1 to 3 with A, B and C, giving [A,A,B,C,C].
    /// An empty path throws on the first index.
    /// </summary>
    private LTSpline CreateSpline()
    {
        Vector3[] vectorsNew = new Vector3[this.mPathArray.Length + 2];
        vectorsNew[0] = this.mPathArray[0];
        vectorsNew[vectorsNew.Length - 1] = this.mPathArray[this.mPathArray.Length - 1];
        for (int i = 1; i <= vectorsNew.Length - 2; i++)
        {
            vectorsNew[i] = this.mPathArray[i - 1];
        }
        return new LTSpline(vectorsNew);
    }
}
