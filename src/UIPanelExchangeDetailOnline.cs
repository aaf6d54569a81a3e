/*
 * Detail view for one exchange record. SetExchangeRecord stores the record and fills every field
 * at once, and ClickBack hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelExchangeDetailOnline : MonoBehaviour
{
    /// <summary>
    /// Set only by SetExchangeRecord; RefreshUI reads it without a null check.
    /// </summary>
    private GoodTransEntity mExchangeRecord;
    public Image imageCover;
    public Text textTitle;
    public Text textDetail;
    public Text textPrice;
    public Text textExpressPrice;
    public Text textExchangeTime;
    public Text textExpressInfo;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void RefreshUI()
    {
        // The cover image loads asynchronously, while the text fields below are filled
        // immediately.
        AsyncImageDownload.Instance.SetAsyncImage(this.mExchangeRecord.goodPicture, imageCover, false);
        textTitle.text = mExchangeRecord.goodName;
        textDetail.text = mExchangeRecord.goodDetail;
        textPrice.text = mExchangeRecord.amount.ToString();
        // The shipping fee label is fixed text and is not taken from the record.
        textExpressPrice.text = "运费0元";
        textExchangeTime.text = mExchangeRecord.createTime;
        // The shipped label appears only when shipStatus equals ExchangeRecord.STATUS_DELIVERED;
        // any other value, including null, shows the not-shipped label.
        textExpressInfo.text = ExchangeRecord.STATUS_DELIVERED.Equals(mExchangeRecord.shipStatus) ? "已发货" : "未发货";
    }

    public void SetExchangeRecord(GoodTransEntity exchangeRecord)
    {
        this.mExchangeRecord = exchangeRecord;
        RefreshUI();
    }

    public void ClickBack()
    {
        gameObject.SetActive(false);
    }
}
