/// <summary>
/// Plays the wrapped animation repeatedly by taking over its _finishCallback. A negative count
/// repeats forever. A positive count plays that many times; for example, 3 plays, then the count is
/// decremented 3→2→1→0 before finishing. A count of 0 or 1 plays once.
/// </summary>
public class LTRepeatAnimation : LTBaseAnimation
{
    LTBaseAnimation m_anim;
    int repeatCount;
    public LTRepeatAnimation(LTBaseAnimation anim,int c)
    {
        m_anim = anim;
        repeatCount = c;
    }
    protected override void internalPlay()
    {
        m_anim._finishCallback = internalFinishCallback;
        m_anim.play();
    }

    void internalFinishCallback()
    {
        if (repeatCount < 0)
        {
            internalPlay();//重复播放不断播放
        }
        else
        {
            --repeatCount;
            if (repeatCount > 0)
            {
                internalPlay();
            }
            else
            {
                repeatCount = 0;
                finishCallback();
            }
        }
    }
}
