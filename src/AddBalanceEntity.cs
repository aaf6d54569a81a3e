using UnityEngine;
using LitJson;

/// <summary>
/// 增加余额返回值
/// </summary>
public class AddBalanceEntity
{
    /**
     * 用户的userId
     */
    public string userId;

    /**
     * 任务代码
     */
    public string taskCode;

    /**
     * 任务代码说明
     */
    public string taskDesc;

    /**
     * 现金余额
     */
    public int cashBalance;

    /**
     * 积分余额
     */
    public int pointBalance;
}
