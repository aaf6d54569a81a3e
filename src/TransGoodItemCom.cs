/*
 * List row showing one exchange record. SetExchangeData stores the record and fills the name,
 * amount, time and icon. ClickShowDetail opens the detail panel and hands it the same record.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransGoodItemCom : MonoBehaviour
{
    /// <summary>
    /// Holds the record until the row is set again; it stays null until SetExchangeData is called.
    /// </summary>
    private GoodTransEntity mGoodTransEntity;

    //扩展成商品兑换记录

    public Text textName;
    public Text textPrice;
    public Text textTime;

    public Image imageIcon;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The record must be set before ClickShowDetail, because that method passes this field on
    /// unchanged.
    /// </summary>
    public void SetExchangeData(GoodTransEntity record)
    {
        this.mGoodTransEntity = record;
        RefreshUI();
    }

    private void RefreshUI()
    {
        // A null record leaves all text and image fields unchanged.
        if (mGoodTransEntity != null)
        {
            textName.text = mGoodTransEntity.goodName;
            textPrice.text = mGoodTransEntity.amount.ToString();
            textTime.text = mGoodTransEntity.createTime;
            // The icon is loaded through the AsyncImageDownload singleton from the record's
            // picture address.
            AsyncImageDownload.Instance.SetAsyncImage(this.mGoodTransEntity.goodPicture, imageIcon, false);
        }
    }


    public void ClickShowDetail()
    {
        // The detail component is looked up only when OpenUI returns an object, and the record is
        // handed over only when that component is present.
        GameObject panel = UIManager.OpenUI("PanelExchangeDetail", false);
        UIPanelExchangeDetailOnline exchangeDetail = panel != null ? panel.GetComponent<UIPanelExchangeDetailOnline>() : null;
        if (exchangeDetail != null)
        {
            exchangeDetail.SetExchangeRecord(mGoodTransEntity);
        }
    }
}
