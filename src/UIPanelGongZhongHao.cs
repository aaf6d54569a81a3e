using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel that copies textContent through an Android helper, sends EVENT_WX_APP_OPEN, and stores
/// ATTENTION_GZH in PlayerPrefs.
/// </summary>
public class UIPanelGongZhongHao : MonoBehaviour {

    public Text textContent;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    public void ClickAttention()
    {
        ClickCopy();

        Events.SendEvent(Events.EVENT_WX_APP_OPEN, "{}");

        PlayerPrefs.SetInt("ATTENTION_GZH", 1);
        ClickClose();
    }

    public void ClickCopy()
    {
        var utilSystem = new AndroidJavaClass("com.pelviza.utils.UtilSystem");
        if(utilSystem != null)
        {
            // copyText is a Java static method found by name, so renaming it on the Java side
            // breaks this call only at runtime.
            utilSystem.CallStatic("copyText", textContent.text);
        }
    }
}
