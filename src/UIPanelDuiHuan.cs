/*
 * Exchange shop list. On Start it fetches the goods list over HTTP, parses the response into the
 * ShopProductList singleton, and instantiates one item per entry under the content root. The score
 * label is rewritten every frame, so it follows any score change without events.
 */
using com.ootii.Messages;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelDuiHuan : MonoBehaviour
{
    public GameObject objShopItem;
    public Transform rootTransContent;
    public Text textScore;
    private void Start()
    {
        MyHttpClient.Get("http://api.torrarix.com/dratevel/goods/list",null, (ret, response) =>
        {
            ShopProductList._instance = JsonMapper.ToObject<ShopProductList>(response);
            CreateAllItem();
        });
    }

    // Update is called once per frame
    void Update()
    {
        if (textScore)
        {
            textScore.text = MyUtility.getScoreString(UserData.GetTotalScore());
        }
    }

    public void ClickHome()
    {
        UIManager.OpenUI("PanelMain");
    }

    public void ClickGoodExchange()
    {
        UIManager.OpenUI("PanelDuiHuanResult",false);
    }

    //批量创建
    void CreateAllItem()
    {
        // Each clone is activated, given its list entry and told to redraw; the template object
        // itself is left untouched.
        for (int i = 0; i < ShopProductList._instance.data.Count; i++)
        {
            GameObject objItem = GameObject.Instantiate(objShopItem, rootTransContent);
            objItem.SetActive(true);
            ShopItemCom shopItemCom = objItem.GetComponent<ShopItemCom>();
            shopItemCom.mShopItem = ShopProductList._instance.data[i];
            shopItemCom.RefreshUI();
        }
    }
}
