/*
 * Plain data for one shop item: price, freight, images and text, held as public fields that a JSON
 * mapper can fill.
 */
using UnityEngine;

public class GoodEntity {
    /**
     * 商品ID
     */
    public string id;

    /**
     * 名称
     */
    public string name;

    /**
     * 价格
     */
    public int price;

    /**
     * 运费
     */
    public int freight;

    /**
     * 缩略图
     */
    public string poster;
    /**
     * 大图
     */
    public string posterBig;

    /**
     * 简介
     */
    public string desc;

    /**
     * 详情
     */
    public string detail;


    /**
     * 详情html地址
     */
    public string detailUrl;

    /**
     * 创建时间
     */
    public string creatTime;

    /**
     * 更新时间
     */
    public string updateTime;

    /**
     * 备注
     */
    public string remark;


}
