using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel showing the levels left until the cash reward, opening PanelTiXian with an analytics
/// event, and starting a game.
/// </summary>
public class UIPanelRedbag : MonoBehaviour {

    public Text textHint;

    void Start()
    {

    }

    void Update()
    {
        if (textHint != null) {
            var level = UserData.GetCurrentLevel() % 10;
            if (level == 0) {
                textHint.text = "<color=yellow>玩完这关奖励现金红包</color>";
            } else {
                // Level 7 shows 3 remaining; level 0 gets its own text because 10-0 would claim
                // ten.
                textHint.text = string.Format("还有{0}关可领取现金", 10-level);
            }
        }
    }

    public void ClickTiXian()
    {
        UIManager.OpenUI("PanelTiXian", false);

        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_MAIN_CLICK_TIXIAN, 1);
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    public void ClickStartGame()
    {
        ClickClose();

        // The start is deferred by 0.2 s, so this panel is already inactive when
        // UIPanelMain.ClickStartGame runs.
        LeanTween.delayedCall(0.2f, () => { UIPanelMain.Instance.ClickStartGame(); });
    }
}
