/*
 * Exchange history panel. OnEnable requests the user's exchange records, builds one
 * TransGoodItemCom row per record, and shows the empty-state hint when there are none. Each row is
 * tracked in listItem so OnDisable can destroy it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelDuiHuanResultOnline : MonoBehaviour
{
    public GameObject objShopItem;
    public Transform rootTransContent;
    /// <summary>
    /// Every created row is added here, and OnDisable destroys exactly these rows.
    /// </summary>
    private List<GameObject> listItem = new List<GameObject>();
    public Text textHint;

    // Start is called before the first frame update
    void Start()
    {
    }

    private QueryGoodTransEntity mQueryGoodTransEntity;

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        // The rows and the hint are set only inside the callback, so a failed request leaves the
        // panel with no rows.
        HttpConst.QueryTransGood((s, entity) =>
        {
            mQueryGoodTransEntity = entity;
            CreateAllGrid();
            CheckShowHint();
        });
    }

    void OnDisable()
    {
        // DestroyImmediate removes the rows at once, and the list is cleared so the next OnEnable
        // starts empty.
        for (int i = 0; i < listItem.Count; ++i)
        {
            DestroyImmediate(listItem[i]);
        }
        listItem.Clear();
    }


    public void ClickHome()
    {
        // Closing only deactivates this panel, which triggers OnDisable and the cleanup of its
        // rows.
        gameObject.SetActive(false);
    }

    private void CreateAllGrid()
    {
        if (mQueryGoodTransEntity != null)
        {
            for (int i = 0; i < mQueryGoodTransEntity.data.Count; i++)
            {
                GameObject goodItem = GameObject.Instantiate(objShopItem, rootTransContent);
                // The prefab must have a TransGoodItemCom component; the row receives its record
                // before it is activated.
                goodItem.GetComponent<TransGoodItemCom>().SetExchangeData(mQueryGoodTransEntity.data[i]);
                listItem.Add(goodItem);
                goodItem.SetActive(true);
            }
        }
    }

    void CheckShowHint()
    {
        // A non-empty list hides the hint text; an empty one shows it and also raises a one-second
        // toast.
        if (mQueryGoodTransEntity.data.Count > 0)
        {
            textHint.gameObject.SetActive(false);
        }
        else
        {
            textHint.gameObject.SetActive(true);
            UIHintMessage.Show("暂无兑换记录", 1);
        }
    }
}
