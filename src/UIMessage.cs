using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box, prefab UI/PanelMessage. The callback gets OK or CANCEL after the box closes.
/// </summary>
public class UIMessage : MonoBehaviour
{
    public const int OK = 1;
    public const int CANCEL = 0;

    static UIMessage instance;

    public Text textTitle;
    public Text textContent;
    public Text textOK;
    public Text textCancel;
    public GameObject objCancel;
    public RectTransform rectBox;
    Action<int> callback;

    void Awake()
    {
        instance = this;
    }

    public static void Show(string title, string content, Action<int> callback, bool showCancel)
    {
        ShowMiddleTwo(title, content, callback, showCancel, 600, "确定", "取消", TextAnchor.UpperLeft);
    }

    public static void ShowMiddle(string title, string content, Action<int> callback, bool showCancel, int height, string okText, TextAnchor alignment)
    {
        ShowMiddleTwo(title, content, callback, showCancel, height, okText, "取消", alignment);
    }

    public static void ShowMiddleTwo(string title, string content, Action<int> callback, bool showCancel, int height, string okText, string cancelText, TextAnchor alignment)
    {
        UIMessage msg = UIManager.OpenUI("PanelMessage").GetComponent<UIMessage>();
        msg.callback = callback;
        msg.textTitle.text = title;
        msg.textContent.text = content;
        msg.textContent.alignment = alignment;
        msg.textOK.text = okText;
        msg.textCancel.text = cancelText;
        msg.objCancel.SetActive(showCancel);
        msg.rectBox.sizeDelta = new Vector2(msg.rectBox.sizeDelta.x, height);
    }

    public static bool KeyPressBack()
    {
        if (instance == null || !instance.gameObject.activeSelf)
            return false;
        instance.ClickCancel();
        return true;
    }

    public void ClickOK()
    {
        Finish(OK);
    }

    public void ClickCancel()
    {
        Finish(CANCEL);
    }

    void Finish(int result)
    {
        // the box closes first, so the callback may open it again
        Action<int> action = callback;
        callback = null;
        UIManager.CloseUI(gameObject);
        if (action != null)
            action(result);
    }
}
