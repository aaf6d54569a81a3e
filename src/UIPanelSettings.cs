/*
 * Settings panel. RefreshUI shows one object of each on/off pair for sound, music and shock, based
 * on UserData. Each toggle handler saves the new value, refreshes the pairs and, for sound and
 * music, tells the matching player to recheck its switch. The panel listens for
 * EVENT_WX_LOGIN_INFO from Start until OnDestroy, copies the returned user fields into
 * UserInfoEntity and saves them locally. The banner ad is shown while the panel is enabled.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSettings : UIPanelBase
{
    public GameObject objMusicOn;
    public GameObject objMusicOff;
    public GameObject objSoundOn;
    public GameObject objSoundOff;
    public GameObject objShockOn;
    public GameObject objShockOff;

    // Start is called before the first frame update
    void Start()
    {
        RefreshUI();
        // Subscribed in Start rather than OnEnable, so the listener stays while the panel is
        // disabled and is removed only when the object is destroyed.
        MessageDispatcher.AddListener(Events.EVENT_WX_LOGIN_INFO, OnWxLoginResult);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.EVENT_WX_LOGIN_INFO, OnWxLoginResult);
    }

    private void OnEnable()
    {
        ADManager.ShowBanner();
        this.ShowUserInfo();
    }

    private void ShowUserInfo()
    {
    }

    private void OnDisable()
    {
        ADManager.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickClose()
    {
        this.Close();
    }

    /// <summary>
    /// For each setting, exactly one object of its pair is active after this runs, never both or
    /// neither.
    /// </summary>
    private void RefreshUI()
    {
        if (UserData.GetSound())
        {
            this.objSoundOn.SetActive(true);
            this.objSoundOff.SetActive(false);
        }
        else
        {
            this.objSoundOn.SetActive(false);
            this.objSoundOff.SetActive(true);
        }

        if (UserData.GetMusic())
        {
            this.objMusicOn.SetActive(true);
            this.objMusicOff.SetActive(false);
        }
        else
        {
            this.objMusicOn.SetActive(false);
            this.objMusicOff.SetActive(true);
        }

        if (UserData.GetShock())
        {
            this.objShockOn.SetActive(true);
            this.objShockOff.SetActive(false);
        }
        else
        {
            this.objShockOn.SetActive(false);
            this.objShockOff.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the value directly rather than flipping it, so calling with the current value leaves
    /// the settings unchanged.
    /// </summary>
    public void ClickSound(bool bOpen)
    {
        UserData.SetSound(bOpen);
        this.RefreshUI();
        SoundBase.Instance.CheckSoundSwitch();
    }

    public void ClickMusic(bool bOpen)
    {
        UserData.SetMusic(bOpen);
        this.RefreshUI();
        SoundBG.Instance.CheckMusicSwitch();
    }

    public void ClickShock(bool bShock)
    {
        UserData.SetShock(bShock);
        this.RefreshUI();
    }

    public void ClickRate()
    {
        UIHintMessage.Show("敬请期待");
    }

    public void ClickFanKui()
    {
        UIHintMessage.Show("敬请期待");
    }

    public void ClickShare()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.pelviza.utils.UtilSystem");
        if (jc != null)
        {
            jc.CallStatic("share", "快来一起玩");
        }
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_SETTING_CLICK_SHARE, 1);
    }

    //用户协议
    public void ClickTerms()
    {
        SettingsData.OpenAgreement();
    }

    public void ClickPrivacy()
    {
        SettingsData.OpenPrivacy();
    }

    public void ClickLoginWeiXin()
    {
        // Sends EVENT_WX_LOGIN_INFO with an empty JSON object. OnWxLoginResult listens on that
        // same event id.
        Events.SendEvent(Events.EVENT_WX_LOGIN_INFO, "{}");
    }

    //微信登录结果回调
    public void OnWxLoginResult(com.ootii.Messages.IMessage message)
    {
        string data = message.Data as string;
        Debug.Log("OnWxLoginResult:" + data);
        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(data);

        // openid fills both openId and userId. The entity is saved locally only after all four
        // fields are set.
        if (UserInfoEntity.GetInstance() != null)
        {
            UserInfoEntity.GetInstance().openId = (string)jsonData["openid"];
            UserInfoEntity.GetInstance().userId = (string)jsonData["openid"];
            UserInfoEntity.GetInstance().nickName = (string)jsonData["nickname"];
            UserInfoEntity.GetInstance().headUrl = (string)jsonData["headimgurl"];
            UserInfoEntity.GetInstance().SaveToLocal();
            this.ShowUserInfo();
        }
    }
}
