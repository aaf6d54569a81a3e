/// <summary>
/// 应用根据自身情况具备的玩家游戏和账号信息，比如游戏账号有区服情况下，是区服ID，如果为游戏等级，这个变量根据情况而定
/// </summary>
public sealed class MtaGameUser
{

    /// <summary>
    /// All three fields start as empty strings, so the one-argument constructor leaves the world
    /// name and level empty rather than null.
    /// </summary>
    string worldName = "";

    string account = "";

    string level = "";

    /// <summary>
    /// Parameters come in the order account, world name, level, which differs from the field order,
    /// so check the argument order at call sites.
    /// </summary>
    public MtaGameUser(string account, string worldName, string level)
    {
        this.account = account;
        this.worldName = worldName;
        this.level = level;
    }

    public MtaGameUser(string account)
    {
        this.account = account;
    }


    public string WorldName
    {
        get { return worldName; }
        set { this.worldName = value; }
    }
    public string Account
    {
        get { return account; }
        set { this.account = value; }
    }

    public string Level
    {
        get { return level; }
        set { this.level = value; }
    }
};
