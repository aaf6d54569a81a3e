/*
 * Plain data for one goods order: the item, the recipient's name, phone and address, the count,
 * total and freight, and the shipping company, tracking number and status, held as public fields
 * that a JSON mapper can fill.
 */
using UnityEngine;

public class GoodTransEntity {

    /**
     * 交易ID
     */
    public string id;

    /**
     * 用户ID
     */
    public string userId;

    /**
     * 商品ID
     */
    public string goodId;

    /**
     * 名称
     */
    public string goodName;

    /**
     * 缩略图
     */
    public string goodPicture;



    /**
     * 详情
     */
    public string goodDetail;

    /**
     * 订单号
     */
    public string orderId;

    /**
     * 收件人姓名
     */
    public string name;

    /**
     * 手机号
     */
    public string phoneNum;

    /**
     * 数量
     */
    public int count;

    /**
     * 总价
     */
    public int amount;

    /**
     * 收货地址
     */
    public string address;

    /**
     * 物流公司
     */
    public string epressCompany;

    /**
     * 快递单号
     */
    public string expressNum;

    /**
     * 发货状态
     */
    public string shipStatus;

    /**
     * 运费
     */
    public int freight;

    /**
     * 创建时间
     */
    public string createTime;

    /**
     * 更新时间
     */
    public string updateTime;

}
