/*
 * Keeps the player's progress and settings in PlayerPrefs and announces most changes through
 * MessageDispatcher events. On the ZhuangYuan build, level, score and cash are read from
 * UserInfoEntity. On that build, score and cash changes go to the server through HttpConst, and
 * their local keys are written only when a reply arrives. Other builds work on local keys alone.
 * Daily counters embed today's date in the key, so each day starts from zero.
 */
using UnityEngine;
using com.ootii.Messages;

public class UserData
{
    public const int ENERGY_COUNT_PER_TIME = 2;

	/// <summary>
	/// The new score overwrites the old one rather than being added.
	/// </summary>
	public static void AddLevelScore(int level,int score)
	{
		PlayerPrefs.SetInt("LEVEL_SCORE_" + level , score);
	}
	public static int GetLevelScore(int level)
	{
		return PlayerPrefs.GetInt("LEVEL_SCORE_" + level , 0);
	}
	public static void ClearLevelScore(int level)
	{
		PlayerPrefs.DeleteKey("LEVEL_SCORE_" + level);
	}

	public static bool CheckNeedRevertTotalScore(int level)
	{
		// A stored score for the level is taken back from the total; e.g. level 3 holding 500
		// clears its key, lowers the total by 500 and returns true. Zero or no key leaves
		// everything as it is and returns false.
		int levelScore = GetLevelScore(level);
		if(levelScore > 0)
		{
            ClearLevelScore(level);
            AddTotalScore(-levelScore);
			return true;
		}
		return false;
	}

	//当前等级，线上服务器
    public static int GetCurrentLevel()
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            return UserInfoEntity.GetInstance().GetLevel();
        }
        return PlayerPrefs.GetInt("USER_LEVEL", 1);
    }
    public static void SetCurrentLevel(int level) {
        // The local key is written on every build, so it holds the level even where
        // GetCurrentLevel reads the server record.
        PlayerPrefs.SetInt("USER_LEVEL", level);
        if (SettingsData.IsProductionZhuangYuan())
        {
            // A fresh GameInfoEntity replaces any earlier remark; its JSON is sent as the only
            // non-empty field of the update, and the reply is ignored.
            UserInfoEntity.GetInstance().remark = new GameInfoEntity();
            UserInfoEntity.GetInstance().remark.rank = level;
            string remark = LitJson.JsonMapper.ToJson(UserInfoEntity.GetInstance().remark, true);
            UserInfoEntity.GetInstance().SaveToLocal();
            HttpConst.UpdateUserInfo("","","","","","", remark, (s, entity) =>
            {

            });
        }
        // 当前关卡改变
        MessageDispatcher.SendMessage(Events.LEVEL_CHANGED, 0f);
    }

	public static void AddWordTotalNum () {
        int num = GetWordTotalNum();
        PlayerPrefs.SetInt("USER_WORD_TOTAL", num + 1);
    }
    public static int GetWordTotalNum()
    {
        return PlayerPrefs.GetInt("USER_WORD_TOTAL", 0);
    }

    public static void AddTodayTotalNum()
    {
        int num = GetTodayTotalNum();
        // The key carries today's date, so the count starts again from 0 each day; keys from
        // earlier days stay stored.
        PlayerPrefs.SetInt(DateUtil.GetTodayDate() + ":Word", num + 1);
    }

    public static int GetTodayTotalNum()
    {
        return PlayerPrefs.GetInt(DateUtil.GetTodayDate() + ":Word", 0);
    }

    public static int GetTodayLevelCount()
    {
        return PlayerPrefs.GetInt(DateUtil.GetTodayDate() + ":Level", 0);
    }
    public static void AddTodayLevelCount()
    {
        int num = GetTodayLevelCount();
        PlayerPrefs.SetInt(DateUtil.GetTodayDate() + ":Level", num + 1);
    }

    public static int GetDaysHasPlay()
    {
        // The first call also stores today as the first play date, so both dates are then today.
        System.DateTime day1 = DateUtil.DateStringToDateTime(GetFirstPlayDate());
        System.DateTime day2 = DateUtil.DateStringToDateTime(DateUtil.GetTodayDate());
        return DateUtil.DateDiff(day1, day2);
    }

    public static string GetFirstPlayDate()
    {
        string day = PlayerPrefs.GetString("FIRST_DATE", "");
        if (string.IsNullOrEmpty(day))
        {
            day = DateUtil.GetTodayDate();
            PlayerPrefs.SetString("FIRST_DATE", day);
        }
        return day;
    }

	//用户总积分
	public static int GetTotalScore () 
	{
        if (SettingsData.IsProductionZhuangYuan())
        {
            return UserInfoEntity.GetInstance().pointBalance;
        }
        return PlayerPrefs.GetInt("TOTAL_SCORE", 0);
	}
	public static void AddTotalScore (int score) 
    {
        // On ZhuangYuan the amount goes to the server, and the stored total changes only when the
        // reply arrives; zero just refreshes the UI.
        if (SettingsData.IsProductionZhuangYuan())
        {
            if (score != 0)
            {
                HttpConst.AddBalance(TaskCodeConst.TASK_LEVEL, score, 0, (s, s1) =>
                {
                    // The balance in the server's reply replaces the local value rather than being
                    // added to it.
                    PlayerPrefs.SetInt("TOTAL_SCORE", s1.pointBalance);

                    //2更新主页面信息
                    MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0f);
                });
            }
            else
            {
                //2更新主页面信息
                MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0f);
            }
        }
        else
        {
            int sorceOld = GetTotalScore();
            int sorceNew = sorceOld + score;
            // Totals below zero are stored as 0; e.g. 300 plus -500 stores 0.
            PlayerPrefs.SetInt("TOTAL_SCORE", sorceNew > 0 ? sorceNew : 0);

            //2更新主页面信息
            MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0f);
        }
    }
    /// <summary>
    /// On ZhuangYuan the total is the server record, so the amount is taken there.
    /// </summary>
    public static void RemoveTotalScore(int score) {
        if (SettingsData.IsProductionZhuangYuan())
        {
            // AddTotalScore then sends the negative amount to the server, since only zero skips
            // the request.
            AddTotalScore(-score);
            return;
        }
        int sorceOld = GetTotalScore();
        int sorceNew = sorceOld - score;
        PlayerPrefs.SetInt("TOTAL_SCORE", sorceNew > 0 ? sorceNew : 0);

        //2更新主页面信息
        MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0f);
    }


    //金币个数
    public static void AddTotalCash(int cash)
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            // Only a positive amount reaches the server; zero or a negative amount just sends
            // CASH_CHANGED without changing the balance.
            if (cash > 0)
            {
                //线上更新
                HttpConst.AddBalance(TaskCodeConst.TASK_LEVEL, 0, cash, (s, entity) =>
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", entity.cashBalance);

                    //2更新主页面信息
                    MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0f);
                });
            }
            else
            {
                //2更新主页面信息
                MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0f);
            }
        }
        else
        {
            int cashOld = GetTotalCash();
            // Unlike the score, the local cash total is not held at zero, so a negative amount can
            // take it below zero.
            PlayerPrefs.SetInt("TOTAL_CASH", cashOld + cash);

            //2更新主页面信息
            MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0f);
        }
    }
    public static int GetTotalCash()
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            return UserInfoEntity.GetInstance().cashBalance;
        }
        return PlayerPrefs.GetInt("TOTAL_CASH", 0);
    }

    //清理收件人地址
    public static void ClearAddressData()
    {
        PlayerPrefs.DeleteKey("ORDER_NAME");
        PlayerPrefs.DeleteKey("ORDER_PHONE");
        PlayerPrefs.DeleteKey("ORDER_ADDRESS");
    }
    //收件人名
    public static void SetName(string name)
    {
        PlayerPrefs.SetString("ORDER_NAME", name);
    }
    public static string GetName()
    {
        return PlayerPrefs.GetString("ORDER_NAME", "");
    }
    public static string GetPhone()
    {
        return PlayerPrefs.GetString("ORDER_PHONE", "");
    }
    public static void SetPhone(string phone)
    {
        PlayerPrefs.SetString("ORDER_PHONE", phone);
    }
    public static void SetAddress(string address)
    {
        PlayerPrefs.SetString("ORDER_ADDRESS", address);
    }
    public static string GetAddress()
    {
        return PlayerPrefs.GetString("ORDER_ADDRESS");
    }
    public static string GetUserID()
    {
        // Built from the device identifier with its hyphens removed.
        return SystemInfo.deviceUniqueIdentifier.Replace("-","");
    }

    #region 体力
    public static void AddEnergy(int count)
    {
        // The result is held between 0 and GetMaxEnergyCount; e.g. 98 + 5 stores 99. Reaching the
        // maximum also deletes the last restore time, so GetLastRestoreTime reports the current
        // time until a new time is set.
        int old = GetEnergy();
        int count1 = old + count;
        if (count1 >= SettingsData.GetMaxEnergyCount())
        {
            count1 = SettingsData.GetMaxEnergyCount();
            PlayerPrefs.DeleteKey("LAST_ENERGY_TIME");
        }
        else if(count1 < 0)
        {
            count1 = 0;
        }
        PlayerPrefs.SetInt("ENERGY", count1);
        MessageDispatcher.SendMessage(Events.ENERGY_CHANGED_ADD, 0f);
    }
    public static void RemoveEnergy(int count)
    {
        int old = GetEnergy();
        int count1 = old - count;
        // Same bounds as AddEnergy, but the restore time is kept and ENERGY_CHANGED_REDUCE is sent
        // instead.
        if (count1 > SettingsData.GetMaxEnergyCount())
        {
            count1 = SettingsData.GetMaxEnergyCount();
        }
        else if (count1 < 0)
        {
            count1 = 0;
        }
        PlayerPrefs.SetInt("ENERGY", count1);
        MessageDispatcher.SendMessage(Events.ENERGY_CHANGED_REDUCE, 0f);
    }
    public static int GetEnergy()
    {
        // Until the key is first written, a new player has the default of 2.
        return PlayerPrefs.GetInt("ENERGY", SettingsData.GetDefaultEnergyCount());
    }
    public static bool IsFullEnergy()
    {
        // Compares for equality; AddEnergy and RemoveEnergy never store more than the maximum.
        if (GetEnergy() == SettingsData.GetMaxEnergyCount())
        {
            return true;
        }
        return false;
    }
    public static float GetLastRestoreTime()
    {
        // With no stored time, the current time is returned.
        return PlayerPrefs.GetFloat("LAST_ENERGY_TIME", MyUtility.currentTimeSeconds());
    }
    public static void SetLastRestoreTime(float ticks)
    {
        PlayerPrefs.SetFloat("LAST_ENERGY_TIME", ticks);
    }
    #endregion

    public static void SetMusic(bool bOpen)
    {
        PlayerPrefs.SetInt("MUSIC_SWITCH" , bOpen?1:0);
        
    }
    public static bool GetMusic()
    {
        // Music, sound and shock all default to on.
        return (PlayerPrefs.GetInt("MUSIC_SWITCH", 1) == 1);
    }


    public static void SetSound(bool bOpen)
    {
        PlayerPrefs.SetInt("SOUND_SWITCH", bOpen ? 1 : 0);

    }
    public static bool GetSound()
    {
        return (PlayerPrefs.GetInt("SOUND_SWITCH", 1) == 1);
    }

    public static bool GetShock()
    {
        return (PlayerPrefs.GetInt("SHOCK", 1) == 1);
    }
    public static void SetShock(bool bShock)
    {
        PlayerPrefs.SetInt("SHOCK", bShock ? 1 : 0);
    }

    public static bool HasAgreePrivacy()
    {
        return PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 1;
    }

    public static bool IsShowPrivacy()
    {
        // Shown when the stored version differs from the running one, which includes a first run
        // where the default NONE is read. With the same version, flag 1 (agreed) or 2 (declined)
        // suppresses it, and any other value shows it.
        string oldCode = PlayerPrefs.GetString("VERSION_CODE", "NONE");
        if (!Application.version.Equals(oldCode))
        {
            return true;
        }
        if (PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 1)
        {
            return false;
        }
        if (PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 2)
        {
            return false;//本期启动不再弹出
        }
        return true;
    }
    public static void AgreePrivacy()
    {
        PlayerPrefs.SetInt("PRIVACY_AGREE", 1);

        // Storing the version ties the answer to this app version; an update makes IsShowPrivacy
        // ask again.
        PlayerPrefs.SetString("VERSION_CODE", Application.version);
    }
    public static void DisAgreePrivacy()
    {
        PlayerPrefs.SetInt("PRIVACY_AGREE", 2);//用来标记本期启动时被拒绝，下期启动重新打开

        PlayerPrefs.SetString("VERSION_CODE", Application.version);
    }

    public static int GetHouseLevel()
    {
        // House and hero levels start at 1 and rise by one per upgrade, with no cap applied here.
        return PlayerPrefs.GetInt("HOUSE_LEVEL", 1);
    }
    public static void UpgradeHouseLevel()
    {
        int level = GetHouseLevel();
        PlayerPrefs.SetInt("HOUSE_LEVEL", level + 1);
    }

    public static int GetHeroLevel()
    {
        return PlayerPrefs.GetInt("HERO_LEVEL", 1);
    }
    public static void UpgradeHeroLevel()
    {
        int level = GetHeroLevel();
        PlayerPrefs.SetInt("HERO_LEVEL", level + 1);
    }
}
