using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prefab UI/PanelAddAnimation: counts the score up by the reward, then closes.
/// </summary>
public class UIPanelAddAnimation : MonoBehaviour
{
    public Text textScore;
    public Text textCash;

    public static void Show(int score, int cash, int add, bool isDouble = false)
    {
        GameObject obj = UIManager.OpenUI("PanelAddAnimation");
        obj.GetComponent<UIPanelAddAnimation>().Play(score, cash, isDouble ? add * 2 : add);
    }

    void Play(int score, int cash, int add)
    {
        textCash.text = MyUtility.getMoneyString(cash);
        textScore.text = MyUtility.getScoreString(score);
        LeanTween.cancel(gameObject);
        LeanTween.value(gameObject, (float v) =>
        {
            textScore.text = MyUtility.getScoreString((int)v);
        }, score, score + add, 1f).setOnComplete(() =>
        {
            UIManager.CloseUI(gameObject);
        });
    }
}
