/// <summary>
/// Runs the callback immediately when played, then finishes at once, within the same call to play.
/// </summary>
public class LTCallbackAnimation : LTBaseAnimation
{
    private LTCallback callback;
    public LTCallbackAnimation(LTCallback call)
    {
        callback = call;
    }
    protected override void internalPlay()
    {
        callback();
        finishCallback();
    }
}
