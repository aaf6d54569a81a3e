/*
 * Detail and purchase panel for one exchangeable good, filled either from a ShopItem through
 * SetShopItem or from a GoodEntity through SetGoodEntity. Each setter writes the texts, starts the
 * cover download, and switches between the exchange and not-enough-score buttons by comparing the
 * total score with the price. The order-info text is rebuilt from the stored contact fields every
 * frame. Both submit paths need name, phone and address plus a confirmation: ClickDuiHuan submits
 * the ShopItem order and deducts its price locally, while ClickDuiHuanOnline uses
 * HttpConst.TransGood with the GoodEntity and then re-queries the balance.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
public class UIPanelDuiHuanDetail : MonoBehaviour
{
    ShopItem mShopItem; //数据
    GoodEntity mGoodEntity; //数据
    GoodTransEntity mGoodTransEntity; //数据
    public Text textName; // 绑定UI
    public Text textSummary;
    public Text textDetail;
    public Image imageCorver;
    public Text textPrice;
    public Text textPriceExpress;
    public Text textOrderInfo;
    public GameObject gameObjectBtnDuiHuan;
    public GameObject gameObjectBtnCantDuiHuan;
    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Lines are added only for non-empty fields, so with only a phone set the text begins with
        // a newline. This also overwrites the placeholder text that the setters write.
        string info = "";
        if (!string.IsNullOrEmpty(UserData.GetName()))
        {
            info += "收货人:" + UserData.GetName();
        }
        if (!string.IsNullOrEmpty(UserData.GetPhone()))
        {
            info += "\n手机号码:" + UserData.GetPhone();
        }
        if (!string.IsNullOrEmpty(UserData.GetAddress()))
        {
            info += "\n邮寄地址:" + UserData.GetAddress();
        }
        textOrderInfo.text = info;
    }
    //检查是否能兑换
    public bool CanDuiHuan()
    {
        // A score equal to the price counts as enough, e.g. 500 points for a 500-point item.
        // mShopItem must already be set by SetShopItem.
        if (UserData.GetTotalScore() >= mShopItem.price)
        {
            return true;
        }
        return false;
    }
    public void ClickBack()
    {
        UIManager.CloseUI(gameObject);
    }
    public void SetShopItem(ShopItem shopItem)
    {
        mShopItem = shopItem;
        textName.text = mShopItem.name;
        textSummary.text = mShopItem.summary;
        textDetail.text = mShopItem.detail;
        textPrice.text = mShopItem.price.ToString();
        textPriceExpress.text = mShopItem.priceExpress.ToString();
        textOrderInfo.text = "暂时没有";
        AsyncImageDownload.GetInstance().SetAsyncImage(mShopItem.coverUrlBig, imageCorver);
        // Exactly one of the two buttons stays active, so a click reaches either the submit
        // handler or the insufficient-score handler.
        if (CanDuiHuan())
        {
            gameObjectBtnDuiHuan.SetActive(true);
            gameObjectBtnCantDuiHuan.SetActive(false);
        }
        else
        {
            gameObjectBtnDuiHuan.SetActive(false);
            gameObjectBtnCantDuiHuan.SetActive(true);
        }
    }
    public void SetGoodEntity(GoodEntity goodEntity)
    {
        mGoodEntity = goodEntity;
        textName.text = mGoodEntity.name;
        textSummary.text = mGoodEntity.desc;
        textDetail.text = mGoodEntity.detail;
        textPrice.text = mGoodEntity.price.ToString();
        textPriceExpress.text = "运费0元";
        textOrderInfo.text = "暂时没有";
        AsyncImageDownload.GetInstance().SetAsyncImage(mGoodEntity.posterBig, imageCorver);
        // CheckShowBtn compares against mGoodEntity, so it handles the buttons for this path and
        // for the balance refresh after an online exchange.
        CheckShowBtn();
    }
    public void CheckShowBtn()
    {
        if (UserData.GetTotalScore() >= mGoodEntity.price)
        {
            gameObjectBtnDuiHuan.SetActive(true);
            gameObjectBtnCantDuiHuan.SetActive(false);
        }
        else
        {
            gameObjectBtnDuiHuan.SetActive(false);
            gameObjectBtnCantDuiHuan.SetActive(true);
        }
    }

    public void ClickDuiHuan()
    {
        // Checked before the confirmation dialog, so an incomplete address never reaches the
        // request.
        if (string.IsNullOrEmpty(UserData.GetName())
            || string.IsNullOrEmpty(UserData.GetPhone())
            || string.IsNullOrEmpty(UserData.GetAddress()))
        {
            UIHintMessage.Show("请完善地址信息", 1f);
            return;
        }
             
        UIMessage.ShowMiddle("提示", "确认提交", (act) =>
        {
            if (act == UIMessage.OK)
            {
                string url = "https://api.torrarix.com/dratevel/order/submit";
                Dictionary<string, System.Object> dic = new Dictionary<string, System.Object>();
                // The user id is the device identifier with its hyphens removed.
                dic.Add("userId", SystemInfo.deviceUniqueIdentifier.Replace("-", ""));
                dic.Add("productId", mShopItem.id.ToString());
                dic.Add("name", UserData.GetName());
                dic.Add("phone", UserData.GetPhone());
                dic.Add("address", UserData.GetAddress());

                MyHttpClient.Get(url, dic, (ret, response) =>
                {
                    SubmitExchangeGoodsResp resp = JsonMapper.ToObject<SubmitExchangeGoodsResp>(response);
                    Debug.Log("response:"+response);
                    Debug.Log(resp);
                    if (resp.flag && resp.code==0)
                    {
                        // The price is deducted locally only when flag is true and code is 0; any
                        // other response leaves the score unchanged.
                        UserData.RemoveTotalScore(mShopItem.price);
                        UIMessage.ShowMiddle("提示", "恭喜提交成功.\n可在兑换列表查询兑换进度", null, false, 300, "确定", TextAnchor.UpperCenter);
                    }
                    // Runs on both success and failure, re-rendering the item so the buttons match
                    // the possibly reduced score.
                    SetShopItem(mShopItem);
                }); 
            }
        }, true, 300, "确定", TextAnchor.UpperCenter);
    }

    public void ClickDuiHuanOnline()
    {
        if (string.IsNullOrEmpty(UserData.GetName())
            || string.IsNullOrEmpty(UserData.GetPhone())
            || string.IsNullOrEmpty(UserData.GetAddress()))
        {
            UIHintMessage.Show("请完善地址信息", 1f);
            return;
        }
        UIMessage.ShowMiddle("提示", "确认提交", (act) =>
        {
            if (act == UIMessage.OK)
            {
                HttpConst.TransGood(mGoodEntity.id, UserData.GetName(), UserData.GetPhone(), 1, UserData.GetAddress(), (s, entity) =>
                {
                    mGoodTransEntity = entity;
                    // The buttons update only after the balance query returns, while the success
                    // dialog appears at once without waiting for it.
                    HttpConst.QueryBalance((s1, s2) =>
                    {
                        CheckShowBtn();
                    });
                    UIMessage.ShowMiddle("提示", "恭喜提交成功.\n可在兑换列表查询兑换进度", null, false, 300, "确定", TextAnchor.UpperCenter);
                });
            }
        }, true, 300, "确定", TextAnchor.UpperCenter);
    }

    public void ClickCantDuiHuan()
    {
        UIHintMessage.Show("金币不足，赶快答题", 2f);
    }

    //编辑地址
    public void ClickEditAddress()
    {
        UIManager.OpenUI("PanelAddress",false);
    }
}
