/*
 * Exchange-history list. Each time the panel is enabled it requests the user's orders and, when
 * the response arrives, builds one ExchangeGoodRecordItemCom row per record. Disabling it destroys
 * every row it created. The listItem list tracks the rows from the last enable, which lets
 * OnDisable remove exactly those rows so reopening starts empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class UIPanelDuiHuanResult : MonoBehaviour
{
    public GameObject objShopItem;
    public Transform rootTransContent;

    GetExchangeRecordsResp mGetExchangeRecordsResp;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        string url = "http://api.torrarix.com/dratevel/order/list";
        Dictionary<string, System.Object> dic = new Dictionary<string, System.Object>();
        dic.Add("userId", UserData.GetUserID());
        // The current time is sent along with the user id on every request.
        dic.Add("ts", DateTime.Now);
        MyHttpClient.Get(url, dic, (ret, response) =>
        {
            mGetExchangeRecordsResp = LitJson.JsonMapper.ToObject<GetExchangeRecordsResp>(response);
            CreateAllGrid();
        });
    }

    List<GameObject> listItem = new List<GameObject>();
    private void OnDisable()
    {
        
        for (int i=0;i<listItem.Count;i++) {
            DestroyImmediate(listItem[i]);
        }
        listItem.Clear();
    }

    public void ClickHome()
    {
        gameObject.SetActive(false);
    }

    void CreateAllGrid() {
        // A null parsed response creates no rows.
        if (mGetExchangeRecordsResp!=null)
        {
            for (int i = 0; i < mGetExchangeRecordsResp.data.Count; i++)
            {
                GameObject objItem = GameObject.Instantiate(objShopItem, rootTransContent);
                objItem.GetComponent<ExchangeGoodRecordItemCom>().SetExchangeData(mGetExchangeRecordsResp.data[i]);
                listItem.Add(objItem);
                objItem.SetActive(true);
            }
        }
    }
}
