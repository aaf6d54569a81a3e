/*
 * Overrides the coin flight so each child follows an arc from transStart, or from this object when
 * transStart is null, to transTarget. All points come from UIEffectManager and are moved with
 * moveSplineLocal. Each coin plays the coin sound as it starts, and each landing fires
 * actionOneGoldCompelete. The last landing then fires action and destroys the whole object.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldAddAni2 : GoldAddAni1
{
    public LeanTweenType tweenType;
    public Vector3[] posArraySpline;
    public Transform transStart;
    float runTime = 0.3f;
    float delayTime = 0.1f;
    /// <summary>
    /// Hides the base Start; Unity calls this one, which runs the override of Play.
    /// </summary>
    void Start()
    {
        Play();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Play()
    {
        Vector3 posStart = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(transStart);
        Vector3 posPar = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(transform);
        Vector3 posEnd = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(transTarget);
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform transChild = transform.GetChild(i);
            transChild.gameObject.SetActive(false);
            List<Vector3> spline = new List<Vector3>();
            // Start and end points are each added twice because LeanTween splines treat the first
            // and last points as control points and only travel between the inner ones.
            if (transStart != null)
            {
                spline.Add(posStart);
                spline.Add(posStart);
            }
            else
            {
                spline.Add(posPar);
                spline.Add(posPar);
            }
            // The apex sits 100 units above the spline's start and shifts toward the target by at
            // most 50.
            spline.Add(new Vector3(spline[0].x + getDirect(posEnd.x, spline[0].x), spline[0].y + 100, spline[0].z));
            spline.Add(posEnd);
            spline.Add(posEnd);

            // Same timing as the base class: with four children the last coin starts at 0.3 s and
            // lands at 0.6 s, after every other coin.
            if (i == transform.childCount - 1)
            {
                //播放结束回调
                LeanTween.moveSplineLocal(transChild.gameObject, spline.ToArray(), runTime).setDelay(i * delayTime).setOnComplete(
                    () =>
                    {
                        if (actionOneGoldCompelete != null)
                        {
                            actionOneGoldCompelete();
                        }
                        if (action != null)
                        {
                            action();
                        }
                        Destroy(gameObject);
                    }).setOnStart(() =>
                    {
                        transChild.gameObject.SetActive(true);
                        SoundBase.Instance.PlaySound(SoundBase.Instance.coin);
                    });
            }
            else
            {
                LeanTween.moveSplineLocal(transChild.gameObject, spline.ToArray(), runTime).setDelay(i * delayTime).setOnStart(() => { transChild.gameObject.SetActive(true);
                    SoundBase.Instance.PlaySound(SoundBase.Instance.coin);
                }).setOnComplete(
                    () =>
                    {
                        // Each earlier coin is removed on landing; the last one goes with its
                        // parent.
                        Destroy(transChild.gameObject);
                        if (actionOneGoldCompelete != null)
                        {
                            actionOneGoldCompelete();
                        }
                    });
            }
        }
    }

    float getDirect(float pos1X, float pos2X)
    {
        // Half the horizontal gap, clamped to ±50: a target 300 right of the start gives 150 and
        // is clamped to 50; 60 to the left gives -30.
        float diff = (pos1X - pos2X) / 2;
        if(diff < -50)
        {
            return -50;
        }else if (diff > 50)
        {
            return 50;
        }
        return diff;
    }
}
