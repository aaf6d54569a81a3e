/*
 * Daily sign-in panel. On enable, the sign button stays disabled until the server's sign-today
 * query returns and Refresh sets it from isSignDay. Signing calls the server, refreshes with the
 * returned entity, requeries the balance and broadcasts EVENT_SIGN_TODAY. A full-screen video ad
 * is shown on every click, whether or not a sign-in happens.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSign : MonoBehaviour
{
    public Text textSignDay;

    public Text textCoinReward;

    public Button btnSign;

    public GameObject objHasSign;

    SignInfoEntity signInfoEntity;

    TaskInfoEntity taskInfoEntity;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnEnable()
    {
        //初始化
        btnSign.interactable = false;

        //任务 && 签到信息
        HttpConst.QueryUserTask(TaskCodeConst.TASK_CODE_SIGN, (ret, taskInfo) =>
        {
            taskInfoEntity = taskInfo;
        });

        // Only this callback refreshes the view. The task query above just stores its result, and
        // the two queries may return in either order.
        HttpConst.QuerySignToday((ret1, signInfo) =>
        {
            signInfoEntity = signInfo;
            this.Refresh();
        });

        ADManager.ShowBanner();
    }

    void Refresh()
    {
        this.textSignDay.text = signInfoEntity.serialDay.ToString();
        // The reward shown is a fixed 1000, not read from signInfoEntity.
        this.textCoinReward.text = 1000.ToString();
        if (!signInfoEntity.isSignDay)
        {
            this.btnSign.interactable = true;
            this.objHasSign.SetActive(false);
            this.btnSign.GetComponentInChildren<Text>().text = "立刻签到";
        }
        else
        {
            this.btnSign.interactable = false;
            this.objHasSign.SetActive(true);
            this.btnSign.GetComponentInChildren<Text>().text = "已签到";
        }
    }

    private void OnDisable()
    {
        ADManager.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickSign()
    {
        // A null entity means the query has not returned yet, and that case falls into the
        // already-signed hint.
        if (signInfoEntity != null && !signInfoEntity.isSignDay)
        {
            HttpConst.SignToday((s, entity) =>
            {
                signInfoEntity = entity;
                this.Refresh();
                HttpConst.QueryBalance();

                MessageDispatcher.SendMessage(Events.EVENT_SIGN_TODAY);
            });
        }
        else
        {
            UIHintMessage.Show("今日已签到，明日再来。");
        }

        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_SIGN_CLICK_GET, 1);
        ADManager.ShowFullVideo();
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_SIGN_CLICK_CLOSE, 1);
    }
}
