/*
 * Goods exchange panel that loads goods one page at a time. OnEnable clears the old rows and
 * requests page 1. Each response replaces _queryGoodEntity and appends one row per good, followed
 * by a fresh "load more" item. ClickViewMore compares pageIndex with pageSum to decide whether to
 * request the next page or to remove the last "load more" item. OnDisable clears the rows again.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelDuiHuanOnline : MonoBehaviour
{
    public GameObject objShopItemPrefab;
    public Transform rootTransContent;
    public GameObject objItemMorePrefab;

    //加到最后一个的位置创建加载更多组件
    private GameObject objItemMore;
    
    public Text textScore;

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Holds only the most recent page; earlier pages remain on screen as rows but are not kept
    /// here.
    /// </summary>
    private QueryGoodEntity _queryGoodEntity;

    void OnEnable()
    {
        // Old rows are cleared before the request, so re-enabling the panel starts again from page
        // 1.
        ClearAllItem();
        HttpConst.QueryGoodList(1, (s, entity) =>
        {
            _queryGoodEntity = entity;
            CreateAllItem();
        });
    }

    void OnDisable()
    {
        ClearAllItem();
    }

    // Update is called once per frame
    void Update()
    {
        // The score text is refreshed every frame, and only when the Text reference is assigned.
        if (textScore)
        {
            textScore.text = MyUtility.getScoreString(UserData.GetTotalScore());
        }
    }

    public void ClickHome()
    {
        UIManager.OpenUI("PanelMain", true);
    }

    public void ClickGoodExchange()
    {
        UIManager.OpenUI("PanelDuiHuanResult", false);
    }

    void ClearAllItem()
    {
        // Only active children are destroyed, so inactive children such as an in-scene template
        // survive; because Unity's Destroy takes effect at the end of the frame, childCount does
        // not shrink during the loop.
        for (int i = 0; i < rootTransContent.childCount; ++i)
        {
            if (rootTransContent.GetChild(i).gameObject.activeSelf)
            {
                Destroy(rootTransContent.GetChild(i).gameObject);
            }
        }
    }

    void CreateAllItem()
    {
        // Rows are appended after any existing ones, so each new page adds to the list instead of
        // replacing it.
        for (int i = 0; i < _queryGoodEntity.recordList.Count; i++)
        {
            GameObject obj = Instantiate(objShopItemPrefab, rootTransContent);
            obj.SetActive(true);
            ShopItemCom com = obj.GetComponent<ShopItemCom>();
            // The good is assigned before RefreshUIOnline so the row draws the current record.
            com.mGoodEntity = _queryGoodEntity.recordList[i];
            com.RefreshUIOnline();
        }

        //列表最后都创建加载更多按钮
        objItemMore = Instantiate(objItemMorePrefab, rootTransContent);
        objItemMore.SetActive(true);
    }

    public void ClickViewMore()
    {
        // With pageIndex 1 and pageSum 3, page 2 is requested; once pageIndex reaches pageSum, the
        // else branch runs instead.
        if (_queryGoodEntity.pageIndex < _queryGoodEntity.pageSum)
        {
            //删除之前的更多
            Destroy(objItemMore);
            //请求下一页的数据
            HttpConst.QueryGoodList(_queryGoodEntity.pageIndex+1, (s, entity) =>
            {
                _queryGoodEntity = entity;
                CreateAllItem();
            });
        }
        else
        {
            // On the last page the button is removed and a "no more" hint is shown for one second.
            Destroy(objItemMore);
            UIHintMessage.Show("没有更多了", 1);
        }
    }
}
