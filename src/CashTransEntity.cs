using UnityEngine;

/// <summary>
/// 现金交易
/// </summary>
public class CashTransEntity {

    /**
     * 交易ID
     */
    public string id;

    /**
     * 用户ID
     */
    public string userId;

    /**
     * 金额
     */
    public int sum;
    /**
    * 来源
    */
    public string source;
    /**
     * 任务Code
     */
    public string taskCode;

    /**
     * 任务描述
     */
    public string taskDesc;

    /**
     * 交易后的余额
     */
    public int balanceNow;

    /**
     * 提取类型
     */
    public string withdrawType;

    /**
     * 交易编码
     */
    public string transSerialNum;

    /**
     * 创建时间
     */
    public string createTime;

    /**
     * 更新时间
     */
    public string updateTime;
}
