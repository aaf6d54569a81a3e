/*
 * Plays added animations one after another, starting each child from the previous child's finish
 * hook. An empty sequence finishes immediately, and play restarts from the first child.
 */
using System;
using System.Collections;

public class LTSequenceAnimation : LTBaseAnimation
{
    ArrayList animArray;
    int playIndex;

    public LTSequenceAnimation()
    {
        animArray = new ArrayList();
        playIndex = 0;
    }

    public void addAnim(LTBaseAnimation anim)
    {
        animArray.Add(anim);
    }

    protected override void internalPlay()
    {
        playIndex = 0;
        playNext();
    }

    void playNext()
    {
        if (playIndex >= animArray.Count)
        {
            finishCallback();
            return;
        }

        LTBaseAnimation anim = (LTBaseAnimation)animArray[playIndex];
        // The index advances before play, so a child that finishes synchronously, such as a
        // callback animation, recurses into the next slot instead of replaying itself.
        playIndex++;
        anim._finishCallback = internalFinishCallback;
        anim.play();
    }

    private void internalFinishCallback()
    {
        playNext();
    }
    
}
