/*
 * Privacy consent panel. Agreeing or declining records the choice in UserData and destroys the
 * panel. The Wx-login button sends EVENT_WX_LOGIN, and the panel listens on that same event id for
 * the result. A zero errCode starts a server login with the returned code. The login callback
 * counts as agreeing and, outside debug builds, opens a one-time cash reward panel.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelPrivacy : MonoBehaviour
{
    public Text textContent;

    // Start is called before the first frame update
    void Start()
    {
        // The prefab text is a format string whose {0} becomes the product name. This runs once,
        // in Start.
        textContent.text = string.Format(textContent.text, Application.productName);
        MessageDispatcher.AddListener(Events.EVENT_WX_LOGIN, OnWxLoginResult);
    }

    private void OnDestroy()
    {
        // Removes the listener added in Start, so the dispatcher keeps no callback to a destroyed
        // panel.
        MessageDispatcher.RemoveListener(Events.EVENT_WX_LOGIN, OnWxLoginResult);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //微信登录结果回调
    public void OnWxLoginResult(com.ootii.Messages.IMessage message)
    {
        string data = message.Data as string;
        Debug.Log("OnWxLoginResult:" + data);
        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(data);
        int errCode = (int)jsonData["errCode"];
        if (errCode == 0)
        {
            HttpConst.Login((string)jsonData["code"], (ret, result) =>
            {
                TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_LOGIN_CLICK_WX_SUCC, 1);
                UIHintMessage.Show("登录成功");
                this.ClickAgree();
                // ClickAgree's Destroy is deferred to the end of the frame, so the rest of this
                // callback still runs. FIRST_LOGIN makes the reward panel open only on the first
                // successful login stored in PlayerPrefs.
                if (!SettingsData.IsDebug() && PlayerPrefs.GetInt("FIRST_LOGIN", 0) == 0)
                {
                    UIManager.OpenUIPrefab("PanelCashReward", false);
                    PlayerPrefs.SetInt("FIRST_LOGIN", 1);
                }
                HttpConst.QueryBalance(null);
            });
        }
    }

    public void ClickPrivacy()
    {
        SettingsData.OpenPrivacy();
    }

    public void ClickAgreement()
    {
        SettingsData.OpenAgreement();
    }

    public void ClickAgree()
    {
        UserData.AgreePrivacy();
        Destroy(this.gameObject);
    }

    public void ClickDisAgree()
    {
        UserData.DisAgreePrivacy();
        Destroy(this.gameObject);
    }

    public void ClickAgreeAndWxLogin()
    {
        var props = new Dictionary<string, string>();
        props.Add("state", "123456");
        Events.SendEvent(Events.EVENT_WX_LOGIN, LitJson.JsonMapper.ToJson(props, true));
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_LOGIN_CLICK_WX, 1);
    }
}
