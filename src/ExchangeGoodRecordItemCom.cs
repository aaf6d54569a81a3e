/*
 * Shows one exchange-record row. SetExchangeData stores the record and at once fills in the name,
 * price, creation time and cover image. Clicking the row opens the exchange-detail panel and
 * passes it the same stored record. If OpenUI returns null, or the panel has no detail component,
 * nothing is passed.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExchangeGoodRecordItemCom : MonoBehaviour
{
    ExchangeRecord mExchangeRecord;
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

    public void SetExchangeData(ExchangeRecord exchangeRecord) {
        mExchangeRecord = exchangeRecord;
        RefreshUI();
    }

    void RefreshUI() {
        // A null record leaves the row's texts and icon as they were instead of throwing.
        if (mExchangeRecord != null)
        {
            textName.text = mExchangeRecord.product.name;
            textPrice.text = mExchangeRecord.product.price.ToString();
            textTime.text = mExchangeRecord.createdTime;
            AsyncImageDownload.Instance.SetAsyncImage(mExchangeRecord.product.coverUrl, imageIcon);
        }
    }

    //点击跳转到详情界面
    public void ClickShowDetail() {
        GameObject panel = UIManager.OpenUI("PanelExchangeDetail", false);
        UIPanelExchangeDetail uIPanelExchangeDetail = panel != null ? panel.GetComponent<UIPanelExchangeDetail>() : null;
        if (uIPanelExchangeDetail!=null)
        {
            uIPanelExchangeDetail.SetExchangeRecord(mExchangeRecord);
        }
    }
}
