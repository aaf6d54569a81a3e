using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toast, prefab UI/PanelHintMessage, hidden after the given seconds.
/// </summary>
public class UIHintMessage : MonoBehaviour
{
    public Text textHint;

    public static void Show(string text, float seconds = 2f)
    {
        GameObject obj = UIManager.OpenUI("PanelHintMessage");
        obj.GetComponent<UIHintMessage>().ShowText(text, seconds);
    }

    void ShowText(string text, float seconds)
    {
        textHint.text = text;
        LeanTween.cancel(gameObject);
        LeanTween.delayedCall(gameObject, seconds, Hide);
    }

    void Hide(object obj)
    {
        UIManager.CloseUI(gameObject);
    }
}
