/*
 * Main menu panel. Awake loads local user info and sets the static Instance. Start opens the
 * privacy panel when UserData asks for it, and each enable plays the main background music. Most
 * click handlers open another panel through UIManager and send an analytics event. Starting a game
 * spends one energy and loads the current level once a short animation ends.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class UIPanelMain : UIPanelBase
{
    /// <summary>
    /// Assigned in Awake, so it refers to the last UIPanelMain to wake.
    /// </summary>
    public static UIPanelMain Instance;
    public Text scoreText;
    public Text cashText;
    public Text textHint;

    public GameObject objEnergy;
    public GameObject objEnergyBtn;
    /// <summary>
    /// Set when energy is spent and cleared in the animation callback, just before the level loads.
    /// </summary>
    bool isStarting;

    void Awake()
    {
        UserInfoEntity.LoadFromLocal();
        AdwSwitchListEntity.GetInstance();
        Instance = this;
    }

    void Start()
    {
        Debug.Log("Start UIPanelMain");
        CheckState();

        // Opened from Start, so the check runs once each time this panel is created.
        if (UserData.IsShowPrivacy())
        {
            UIManager.OpenUIPrefab("PanelPrivacy", true);
        }
    }

    private void OnEnable()
    {
        SoundBG.Instance.PlaySound(SoundBG.Instance.bgMain);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickStartGame()
    {
        // One energy is spent before the fly animation; the level loads only after the 0.5s
        // animation ends.
        // Taps during the animation are ignored, so one start costs one energy.
        if (isStarting)
        {
            return;
        }
        int energy = UserData.GetEnergy();
        if (energy > 0)
        {
            UserData.RemoveEnergy(1);
            isStarting = true;
            MyUtility.PlayMoveAnimator(objEnergy, objEnergyBtn.transform, () =>
            {
                isStarting = false;
                GameManager.Instance.LoadLevel(UserData.GetCurrentLevel());
            }, 0.5f);
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_STARTGAME, 1);
        }
        else
        {
            // At zero or negative energy, nothing is spent and the empty-energy panel opens
            // instead.
            UIManager.OpenUI("PanelEnergyEmpty");
        }
    }

    public void ClickDuiHuan()
    {
        UIManager.OpenUI("PanelDuiHuan");
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_DUIHUAN, 1);
    }

    public void ClickTiXian()
    {
        UIManager.OpenUI("PanelTiXian");
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_TIXIAN, 1);
    }

    public void ClickSettings()
    {
        UIManager.OpenUI("PanelSettings");
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_SETTING, 1);
    }

    public void ClickGrade()
    {
        UIManager.OpenUI("PanelGrade");
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_UPGRADE, 1);
    }

    public void ClickGuide()
    {
        UIManager.OpenUI("PanelGuide");
    }

    public void ClickSign()
    {
        UIManager.OpenUI("PanelSign");
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_SIGN, 1);
    }

    public void ClickTodayBaoXiang()
    {
        // A weighted pick chooses which H5 config's URL opens in the webview. A null pick shows a
        // failure hint instead. The analytics event is sent either way.
        H5ConfigEntity adConfig = WeightConfig.getH5ConfigEntityByWeight();
        if (adConfig != null)
        {
            UIPanelWebview.openUI(adConfig.url, "每日宝箱");
        }
        else
        {
            UIHintMessage.Show("获取宝箱失败，请稍后再试");
        }
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_BAOXIANG, 1);
    }

    public void ClickGuaKa()
    {
    }

    public void ClickStartCMGame()
    {
        // Calls a static method on an Android Java class, which works only in an Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.pelviza.utils.UtilSystem");
        if (jc != null)
        {
            jc.CallStatic("startCMGameActivity");
        }
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_START_CMGAME, 1);
    }

    public void ClickStartLetoGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.pelviza.utils.UtilSystem");
        if (jc != null)
        {
            jc.CallStatic("startLetoGameCenter");
        }
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_START_LETOGAME, 1);
    }

    public void ClickPlay()
    {
        UIManager.OpenUI("PanelLevelSelect");
    }

    public void ClickLevelInfo()
    {
        UIHintMessage.Show("敬请期待");
    }

    public void ClickTask()
    {
        UIManager.OpenUI("PanelTask");
    }

    public void ClickShop()
    {
        UIManager.OpenUI("PanelShop");
    }
}
