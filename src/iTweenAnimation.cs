using UnityEngine;

/// <summary>
/// One tween step for ITweenSequencer: moves (local) or scales the target to "to" in time, then
/// starts the next step on the same target.
/// </summary>
public class iTweenAnimation : MonoBehaviour
{
    public enum Kind { MoveLocal, Scale }
    public Kind kind;
    public Vector3 to;
    public float time = 1f;
    iTweenAnimation next;

    public void SetOnComplete(iTweenAnimation anim)
    {
        next = anim;
    }

    public void StartAnimation(GameObject target)
    {
        LTDescr descr = kind == Kind.Scale ? LeanTween.scale(target, to, time) : LeanTween.moveLocal(target, to, time);
        descr.setOnComplete(() =>
        {
            if (next != null)
            {
                next.StartAnimation(target);
            }
        });
    }
}
