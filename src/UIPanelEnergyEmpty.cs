/*
 * Out-of-energy prompt. Start shows how much energy one reward grants. Get Energy logs an
 * analytics event and plays a rewarded video; when the video ends, a scale animation runs, and its
 * completion adds the energy and closes the panel through ClickClose.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPanelEnergyEmpty : MonoBehaviour
{
    public GameObject objEnergy;
    public Text textEnergyCount;
    // Start is called before the first frame update
    void Start()
    {
        textEnergyCount.text = "+" + UserData.ENERGY_COUNT_PER_TIME;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        UIBannerRedbagHint.CheckShowRedbagHint(gameObject);
    }

    public void ClickClose()
    {
        UIManager.CloseUI(gameObject);
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_ENERGY_CLICK_CLOSE, 1);
    }

    public void ClickGetEnergy()
    {
        TalkingDataAPI.getInstance().SendEvent(Events.EVENT_UI_ENERGY_CLICK_GET, 1);
        ADManager.ShowRewardVideo(ADConst.ADD_ENGERY, 0, ADConst.ADD_ENGERY, (j, s) =>
        {
            MyUtility.PlayScaleAnimator(objEnergy, objEnergy.transform, () =>
            {
                // Because ClickClose is reused here, a successful reward also sends the close
                // analytics event.
                UserData.AddEnergy(UserData.ENERGY_COUNT_PER_TIME);
                ClickClose();
            }, 2f, 0.5f);
        });
    }
}
