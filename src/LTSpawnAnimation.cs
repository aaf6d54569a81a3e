/*
 * Starts all added animations at once and finishes when the last one reports completion, by
 * counting down the number still playing. An empty list finishes immediately.
 */
using UnityEngine;
using System.Collections;

public class LTSpawnAnimation : LTBaseAnimation
{
    ArrayList animArray;
    int playingAnimCount;

    public LTSpawnAnimation()
    {
        animArray = new ArrayList();
        playingAnimCount = 0;
    }

    public void addAnim(LTBaseAnimation anim)
    {
        animArray.Add(anim);
    }

    protected override void internalPlay()
    {
        // The count is set before any child starts, because a child that finishes synchronously
        // during the loop decrements it at once.
        playingAnimCount = animArray.Count;

        if (playingAnimCount == 0)
        {
            finishCallback();
            return;
        }

        for (int i = 0; i < animArray.Count; i++)
        {
            LTBaseAnimation anim = (LTBaseAnimation)animArray[i];
            anim._finishCallback = internalFinishCallback;
            anim.play();
        }
    }

    private void internalFinishCallback()
    {
        playingAnimCount--;
        if (playingAnimCount < 0)
        {
            UnityEngine.Debug.LogError("Spawn : playing anim count < 0");
        }

        // Only the call that brings the count exactly to zero finishes, so extra child completions
        // below zero do not finish the animation again.
        if (playingAnimCount == 0)
        {
            finishCallback();
        }

    }

}
