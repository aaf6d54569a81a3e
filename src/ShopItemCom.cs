/*
 * Shows one shop entry from either a local ShopItem or an online GoodEntity, filling icon, name,
 * description and price, and on click opens the detail panel for that same source. The caller sets
 * mShopItem or mGoodEntity, then calls the matching refresh method and wires the matching click
 * method.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemCom : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void ClickItem()
    {
        // OpenUI may return null, so the panel is only given data when it exists.
        GameObject panel_detail = UIManager.OpenUI("PanelDuiHuanDetail", false);
        if (panel_detail != null)
        {
            panel_detail.GetComponent<UIPanelDuiHuanDetail>().SetShopItem(this.mShopItem);
        }
    }

    public void ClickItemOnline()
    {
        GameObject panel_detail = UIManager.OpenUI("PanelDuiHuanDetail", false);
        if (panel_detail != null)
        {
            panel_detail.GetComponent<UIPanelDuiHuanDetail>().SetGoodEntity(this.mGoodEntity);
        }
    }

    public void RefreshUI()
    {
        if (this.mShopItem != null)
        {
            // The icon loads asynchronously, so the texts below can appear before the image does.
            AsyncImageDownload.GetInstance().SetAsyncImage(this.mShopItem.coverUrl, this.imageIcon, false);
            this.textName.text = this.mShopItem.name;
            this.textDetail.text = this.mShopItem.summary;
            this.textPrice.text = this.mShopItem.price.ToString();
        }
    }

    public void RefreshUIOnline()
    {
        if (this.mGoodEntity != null)
        {
            // Same layout as RefreshUI, but the online entity supplies poster and desc instead.
            AsyncImageDownload.GetInstance().SetAsyncImage(this.mGoodEntity.poster, this.imageIcon, false);
            this.textName.text = this.mGoodEntity.name;
            this.textDetail.text = this.mGoodEntity.desc;
            this.textPrice.text = this.mGoodEntity.price.ToString();
        }
    }

    public Image imageIcon;

    public Text textName;

    public Text textDetail;

    public Text textPrice;

    public ShopItem mShopItem;

    public GoodEntity mGoodEntity;
}
