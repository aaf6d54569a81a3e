/*
 * Runs a seven-day sign-in where each sign-in, paid for by a reward video, grants the energy
 * listed for that day. The count and last sign-in date are stored in PlayerPrefs. Each time the
 * panel is enabled, it clears them when the streak should reset, hides the sign button if today is
 * already signed, and redraws the day items. A finished video stores the new count and date, then
 * calls OnEnable again to refresh.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelTask : MonoBehaviour
{
    /// <summary>
    /// Energy granted per day, indexed by sign-ins done so far; its length also sets how many day
    /// items InitData updates.
    /// </summary>
    public int[] arrayDayReard = { 1, 1, 1, 2, 2, 2, 3 };
    private int signNum;//签到次数
    private System.DateTime today;//当天日期
    private System.DateTime signDate;//上次签到日期
    private bool isRewardTake;//是否领取奖励
    public Button btnSign;
    public UIPanelTaskSignItem[] itemArraySevenDays;

    public int GetSignNum()
    {
        if (PlayerPrefs.HasKey("signNum"))
        {
            return PlayerPrefs.GetInt("signNum");
        }
        return 0;
    }
    public void SetSignNum(int num)
    {
        PlayerPrefs.SetInt("signNum", num);
    }
    public string GetSignDate()
    {
        if (PlayerPrefs.HasKey("signData"))
        {
            return PlayerPrefs.GetString("signData");
        }
        else
            return System.DateTime.MinValue.ToString();
    }
    public void SetSignDate(System.DateTime date)
    {
        // The date is written with DateTime.ToString and read back with DateTime.Parse, both in
        // the current culture.
        PlayerPrefs.SetString("signData", date.ToString());
    }
    private void OnEnable()
    {
        // The reset check runs before the count is read, so a cleared streak shows as zero.
        this.CheckNeedClean();

        today = System.DateTime.Now;
        this.signNum = GetSignNum();
        signDate = System.DateTime.Parse(GetSignDate());

        if (IsOneDay(signDate, today))
        {
            btnSign.gameObject.SetActive(false);
        }
        else
        {
            btnSign.gameObject.SetActive(true);
        }
        InitData();
    }

    private void CheckNeedClean()
    {
        if (NeedClean())
        {
            PlayerPrefs.DeleteKey("signNum");
            PlayerPrefs.DeleteKey("signData");
        }
        this.signNum = GetSignNum();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ClickGetRewordOnce()
    {
        ADManager.ShowRewardVideo("", 0, "", (int i, string s) => {
            // signNum indexes arrayDayReard, so it must stay below 7; the button stays hidden after
            // the seventh day, and the reset in OnEnable on a later day keeps it there.
            UserData.AddEnergy(arrayDayReard[signNum]);
            signNum++;
            signDate = today;
            SetSignDate(signDate);
            SetSignNum(signNum);
            OnEnable();
        });
    }

    public void OnBtnGetRewordClick()
    {
        ADManager.ShowRewardVideo("", 0, "", (int i, string s) => {
            UserData.AddEnergy(arrayDayReard[signNum]);
            signNum++;
            signDate = today;
            SetSignDate(signDate);
            SetSignNum(signNum);
            OnEnable();
        });
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    bool IsOneDay(System.DateTime t1, System.DateTime t2)
    {
        if (t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day)
        {
            return true;
        }
        return false;
    }

    bool NeedClean()
    {
        today = System.DateTime.Now;
        signDate = System.DateTime.Parse(GetSignDate());
        System.TimeSpan timeNow = new System.TimeSpan(today.Date.Ticks);
        System.TimeSpan timeSigned = new System.TimeSpan(signDate.Date.Ticks);
        // Both sides are cut to midnight, so Days counts whole calendar days: a sign-in two
        // calendar days ago gives 2 and triggers the reset below.
        System.TimeSpan dateSpan = timeNow.Subtract(timeSigned).Duration();
        signNum = GetSignNum();
        // Resets after seven sign-ins once that day is over, or when a calendar day was missed.
        if ((signNum >= 7 && !IsOneDay(signDate, today)) || dateSpan.Days > 1)
        {
            return true;
        }
        return false;
    }

    void InitData()
    {
        for (int i = 0; i < arrayDayReard.Length; i++)
        {
            // Day i+1 shows as done once signNum reaches it: with signNum 3, the first three items
            // get state 1 and the rest state 0.
            if (this.signNum < i + 1)
            {
                itemArraySevenDays[i].SetState(0);
            }
            else
            {
                itemArraySevenDays[i].SetState(1);
            }
        }
    }
}
