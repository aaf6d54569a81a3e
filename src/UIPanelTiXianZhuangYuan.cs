/*
 * Withdrawal panel that queries the server each time it is enabled and rebuilds up to three groups
 * of amount buttons (new-user, quick and normal) from the reply. It then selects the first button.
 * Buttons report clicks back through a callback, so one is selected at a time. Withdraw sends the
 * selected amount and task code, and on the response the panel queries and rebuilds again. A
 * sign-in event also starts a new query, and that listener is registered only while the panel is
 * enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
using LitJson;

public class UIPanelTiXianZhuangYuan : MonoBehaviour
{
    private QueryWithDrawEntity _queryWithDrawEntity;
    public Text textMoney;
    public GameObject prefabButton;
    public GameObject rootQuickWithDraw;
    public GameObject rootNewWithDraw;
    public GameObject rootNormalWithDraw;
    public Transform rootQuickWithDrawContent;
    public Transform rootNewWithDrawContent;
    public Transform rootNormalWithDrawContent;
    public Text textHintQuickWithDraw;
    public Text textHintLevel;
    /// <summary>
    /// Holds every button created in the current build, in creation order; it is cleared whenever
    /// the groups are rebuilt.
    /// </summary>
    public List<UIPanelTiXianZhuangYuanBtn> listBtn = new List<UIPanelTiXianZhuangYuanBtn>();
    private UIPanelTiXianZhuangYuanBtn selectedBtn;

    public Button btnSignToday;
    public Button btnPlayGame;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Refresh()
    {
        // Old buttons are removed first, so repeated replies don't stack duplicate buttons.
        ClearChild();

        if (_queryWithDrawEntity != null)
        {
            if (_queryWithDrawEntity.isNewUser)
            {
                rootNewWithDraw.SetActive(true);
                // The new-user group is built from one fixed entry rather than from the reply.
                CreateChild(rootNewWithDraw.transform, rootNewWithDrawContent, new List<WithDrawEntity> { new WithDrawEntity(30, 0, "8001") },false);
            }
            else
            {
                rootNewWithDraw.SetActive(false);
            }

            // Groups are built in the order new-user, quick, normal, so listBtn[0] is the first
            // button of the first group that is shown.
            if (_queryWithDrawEntity.quickWithdrawData.Count > 0)
            {
                rootQuickWithDraw.SetActive(true);
                CreateChild(rootQuickWithDraw.transform, rootQuickWithDrawContent, _queryWithDrawEntity.quickWithdrawData,true);
            }
            else
            {
                rootQuickWithDraw.SetActive(false);
            }

            if (_queryWithDrawEntity.normalWithdrawData.Count > 0)
            {
                rootNormalWithDraw.SetActive(true);
                CreateChild(rootNormalWithDraw.transform, rootNormalWithDrawContent, _queryWithDrawEntity.normalWithdrawData, false);
            }
            else
            {
                rootNormalWithDraw.SetActive(false);
            }

            textMoney.text = MyUtility.getMoneyString(_queryWithDrawEntity.cashBalance);
        }
    }

    private void ClearChild()
    {
        ClearChild(rootNewWithDrawContent);
        ClearChild(rootNormalWithDrawContent);
        ClearChild(rootQuickWithDrawContent);

        listBtn.Clear();
    }

    private void ClearChild(Transform root)
    {
        // Destroy takes effect at the end of the frame, so childCount and the indices stay stable
        // in this loop. Inactive children are skipped, and the buttons CreateChild adds are
        // active, so those are the ones removed.
        for (int i = 0; i < root.childCount; i++)
        {
            if (root.GetChild(i).gameObject.activeSelf)
            {
                GameObject.Destroy(root.GetChild(i).gameObject);
            }            
        }
    }

    private void CreateChild(Transform root, Transform rootContent, List<WithDrawEntity> list, bool bQuickWithDraw)
    {
        // A null or empty list hides the whole group.
        if (list == null ||list.Count == 0)
            {
                root.gameObject.SetActive(false);
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                GameObject obj = GameObject.Instantiate(prefabButton, rootContent);
                UIPanelTiXianZhuangYuanBtn btn = obj.GetComponent<UIPanelTiXianZhuangYuanBtn>();
                btn._WithDrawEntity = list[i];
                btn.action = ClickBtn;
                btn.bQuickWithDraw = bQuickWithDraw;
                btn.Init();
                listBtn.Add(btn);
                obj.SetActive(true);
            }
    }

    private void ClickBtn(UIPanelTiXianZhuangYuanBtn btn)
    {
        // The previous button is unselected before the new one is selected, so at most one shows
        // the selected sprite.
        if (selectedBtn != null)
            selectedBtn.ClickUnSelect();
        selectedBtn = btn;
        btn.ClickSelected();
    }

    void OnEnable()
    {
        MessageDispatcher.AddListener(Events.EVENT_SIGN_TODAY, OnEventSignToday);
        RequestData();
    }

    private void RequestData()
    {

        HttpConst.QueryWithDraw((string s, QueryWithDrawEntity entity) =>
       {
           _queryWithDrawEntity = entity;
           Refresh();

            // If no group has buttons, nothing is selected and withdraw does nothing.
            if (listBtn.Count > 0)
            {
                ClickBtn(listBtn[0]);
            }
        });
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(Events.EVENT_SIGN_TODAY, OnEventSignToday);
        ClearChild();
    }

    private void OnEventSignToday(IMessage message)
    {
        RequestData();
    }

    public void ClickBack()
    {
        gameObject.SetActive(false);
    }

    public void ClickTiXianShuoMing()
    {
        string tiXianStr = "1.小额提现实时到账。\n2.大额提现系统将会在3～5个工作日内审核您的提现申请，审核通过后提现金额将直接到帐。\n3.可在提现进度里查看。\n4.如果您连续30日未登陆本APP，那么此前发送的奖励将过期，系统会在奖励到期前发送提现提醒，预期未提现则视为用户自愿放弃提现的权利，账户余额将被清零。";
        UIMessage.Show("提现说明", tiXianStr, null, false);
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_TIXIAN_CLICK_HELP, 1);
    }

    public void ClickTiXianMoney()
    {
        if (selectedBtn == null)
            return;
        // Nothing is sent without a selection. After a response the data is queried again, which
        // rebuilds the buttons and selects the first one.
        HttpConst.AddCashTrans(selectedBtn._WithDrawEntity.taskCode, selectedBtn._WithDrawEntity.cashAmount, (s, entity) => RequestData());
    }

    public void ClickSign()
    {
        UIManager.OpenUI("PanelSign", false);
    }

    public void ClickGoToGame()
    {
        // With no energy the empty-energy panel opens instead; otherwise the game starts half a
        // second after the main panel opens.
        if (UserData.GetEnergy() <= 0)
        {
            UIManager.OpenUI("PanelEnergyEmpty", false);
        }
        else
        {
            UIManager.OpenUI("PanelMain", true);

            LeanTween.delayedCall(0.5F, () =>
            {
                UIPanelMain.Instance.ClickStartGame();
            });
        }
    }
}
