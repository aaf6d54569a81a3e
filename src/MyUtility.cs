using System;
using System.Collections.Generic;
using UnityEngine;

public static class MyUtility
{
    /// <summary>
    /// Flies a copy of obj from obj's place to target; the copy is destroyed before done runs.
    /// </summary>
    public static void PlayMoveAnimator(GameObject obj, Transform target, Action done, float time)
    {
        GameObject objCopy = GameObject.Instantiate(obj, obj.transform.parent);
        LeanTween.move(objCopy, target.position, time).setOnComplete(() =>
        {
            GameObject.Destroy(objCopy);
            done();
        });
    }

    /// <summary>
    /// Scales obj up by scale and back within time, then runs done.
    /// </summary>
    public static void PlayScaleAnimator(GameObject obj, Transform target, Action done, float scale, float time)
    {
        Vector3 from = obj.transform.localScale;
        LeanTween.scale(obj, from * scale, time / 2).setOnComplete(() =>
        {
            LeanTween.scale(obj, from, time / 2).setOnComplete(done);
        });
    }

    public static void ClearChild(Transform trans)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject.Destroy(trans.GetChild(i).gameObject);
        }
    }

    public static string getScoreString(int score)
    {
        return score.ToString();
    }

    //分转元: 188 -> 1.88
    public static string getMoneyString(int money)
    {
        return (money / 100m).ToString("0.00");
    }

    public static long currentTimeSeconds()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Start indices, ascending, of every constLength window inside the array that holds targetIndex.
    /// </summary>
    public static List<int> GetPosStartArray(int targetIndex, int arrayLength, int constLength)
    {
        List<int> list = new List<int>();
        for (int start = Math.Max(0, targetIndex - constLength + 1); start <= targetIndex && start + constLength <= arrayLength; start++)
        {
            list.Add(start);
        }
        return list;
    }
}
