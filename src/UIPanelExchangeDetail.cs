/*
 * Read-only view of one exchange record. SetExchangeRecord stores it and fills in the cover,
 * title, summary, price, shipping fee, creation time and a shipped or not-shipped label. Back just
 * deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelExchangeDetail : MonoBehaviour
{
    ExchangeRecord mExchangeRecord;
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

    void RefreshUI() {
        // mExchangeRecord must be set before this runs; only SetExchangeRecord calls this method.
        AsyncImageDownload.Instance.SetAsyncImage(mExchangeRecord.product.coverUrlBig, imageCover);
        textTitle.text = mExchangeRecord.product.name;
        textDetail.text = mExchangeRecord.product.summary;
        textPrice.text = mExchangeRecord.product.price.ToString();
        textExpressPrice.text =string.Format("运费{0}元", mExchangeRecord.product.priceExpress.ToString());
        textExchangeTime.text = mExchangeRecord.createdTime;
        // Any status that does not equal STATUS_DELIVERED shows the not-shipped label.
        textExpressInfo.text = ExchangeRecord.STATUS_DELIVERED.Equals(mExchangeRecord.status)?"已发货":"未发货";
    }

    public void SetExchangeRecord(ExchangeRecord exchangeRecord) {
        mExchangeRecord = exchangeRecord;
        RefreshUI();
    }

    public void ClickBack() {
        gameObject.SetActive(false);
    }
}
