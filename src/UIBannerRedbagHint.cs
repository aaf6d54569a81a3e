using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner counting the levels left until the tenth-level reward, with a ten-second countdown after
/// StartShow; _descr holds the running tween so a restart or close can cancel it.
/// </summary>
public class UIBannerRedbagHint : MonoBehaviour {

    public Text textHint;
    public Text textTimeSeconds;

    void Start()
    {
    }

    LTDescr _descr;

    void Update()
    {
        if (textHint != null) {
            var level = UserData.GetCurrentLevel() % 10;
            // Level 0 means the current level finishes the cycle; otherwise level 3 shows seven
            // more.
            if (level==0) {
                textHint.text = "<color=yellow>玩完这关奖励现金红包</color>";
            } else {
                textHint.text = string.Format("再玩<color=yellow>{0}关</color>奖励现金红包", 10 - level);
            }
        }
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
        if (_descr != null) {
            LeanTween.cancel(_descr.id);
            _descr = null;
        }
    }

    public void StartShow()
    {
        this.gameObject.SetActive(!SettingsData.IsDebug());

        if (_descr != null) {
            LeanTween.cancel(_descr.id);
            _descr = null;
        }

        var time = 10f;
        // Counts from 10 down to 0 over 10 seconds; CeilToInt shows 9.3 as "10秒".
        _descr = LeanTween.value(time, 0f, time).setOnUpdate((float v)=>{
            textTimeSeconds.text = string.Format("{0}秒", Mathf.CeilToInt(v).ToString());
        }).setOnComplete(()=>{
            // Cleared first so that ClickClose does not cancel the tween that is finishing.
            _descr = null;
            ClickClose();
        });
    }

    public static void CheckShowRedbagHint(GameObject obj)
    {
        // Passing true also finds inactive children, which matters because ClickClose deactivates
        // the banner.
        var hint = obj.GetComponentInChildren<UIBannerRedbagHint>(true);
        if (hint != null) {
            hint.StartShow();
        }
    }
}
