/// <summary>
/// Key names under which PlayerPrefs values are stored and read.
/// </summary>
public class PlayerPrefsConst
{
    /// <summary>
    /// Key for the full user JSON written by SaveToLocal; HasLogin checks whether it exists.
    /// </summary>
    public const string USER_INFO_ENTITY = "USER_INFO_ENTITY";
    public const string ATTENTION_GZH = "ATTENTION_GZH";
}
