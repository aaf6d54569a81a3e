/*
 * Opens web pages in two ways: a static Android Java call, or a UniWebView component on this panel
 * that loads and shows its url on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelWebview : MonoBehaviour
{
    public UniWebView mUniWebView;
    public Text textTitle;

    public string url;

    /// <summary>
    /// 打开webview
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static GameObject openUI(string url, string title = "")
    {
        // The title argument is not used, and the method returns null rather than a panel object.
        using (AndroidJavaClass up = new AndroidJavaClass("com.pelviza.utils.UtilSystem"))
        {
            if (up != null)
            {
                up.CallStatic("startWebView", url);
            }
        }
        //返回为空
        return null;
    }

    void Start()
    {
        //返回按钮
        mUniWebView.SetBackButtonEnabled(false);
        //开始载入网页地址
        mUniWebView.Load(url, false);
        //设置完成，显示网页。参数true或false表示是否显示透明度改变的动作。
        mUniWebView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickClose()
    {
        // The panel is destroyed within the same frame rather than at the end of it.
        DestroyImmediate(gameObject);
    }
}
