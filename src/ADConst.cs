/// <summary>
/// Reward video purposes passed to ADManager.ShowRewardVideo.
/// </summary>
public class ADConst
{
    public const string HINT_CODE_ID = "hint";
    public const string ADD_ENGERY = "add_energy";
    public const string DOUBLE_SCORE_CODE_ID = "double_score";
}
