/*
 * Logged-in user profile together with a static shared instance. SaveToLocal writes the profile
 * JSON, user id and token to PlayerPrefs and makes this object the shared instance. LoadFromLocal
 * rebuilds the instance from the stored JSON, or creates an empty one when nothing is stored.
 * GetInstance returns null until one of these two methods has run.
 */
using UnityEngine;
using LitJson;


    public class UserInfoEntity 
   {
       public string userId;
       public int sex;
       public string province;
       public string city;
       public string nickName;
       public string county;
       public string headUrl;
       public string alipayId;
       public string createTime;
       public string updateTime;
       public string phoneNum;
       public string token;
       public int userType;
       public string status;
       public int cashBalance;
       public int pointBalance;
       public int signSerialDay;
       public string openId;
       public string unionId;
       /// <summary>
       /// Holds the rank used as the level; it may be null after parsing, and GetLevel fills it in
       /// when needed.
       /// </summary>
       public GameInfoEntity remark;
       static UserInfoEntity  Instance;

       public static UserInfoEntity GetInstance()
       {
           return Instance;
       }

       public void SaveToLocal()
       {
           // The true argument gives indented JSON; the whole object, including remark, is stored
           // under one key.
           string userJson = JsonMapper.ToJson(this,true);
           Debug.Log("Info:" + userId);
           PlayerPrefs.SetString(PlayerPrefsConst.USER_INFO_ENTITY, userJson);
           // The id and token are also stored under separate keys, so other code can read them
           // without parsing the JSON.
           PlayerPrefs.SetString("USER_ID", userId);
           PlayerPrefs.SetString("TOKEN", token);
           // Setting the instance last means GetInstance returns the most recently saved user.
           Instance = this;
       }

       public int GetLevel()
       {
           if (remark == null)
           {
               // A missing remark is replaced by a new GameInfoEntity, so the level then comes
               // from that object's default rank.
               remark = new GameInfoEntity();
           }

           return remark.rank;
       }

       public static bool HasLogin()
       {
           // Only checks that the key exists; the stored data is not validated.
           return PlayerPrefs.HasKey(PlayerPrefsConst.USER_INFO_ENTITY);
       }

       public static void LoadFromLocal()
       {
           if (HasLogin())
           {
               Instance = JsonMapper.ToObject<UserInfoEntity>(PlayerPrefs.GetString(PlayerPrefsConst.USER_INFO_ENTITY, "{}"));
           }
           else
           {
               // With nothing stored, an empty user is created so GetInstance is not null
               // afterwards.
               Instance = new UserInfoEntity();
           }
       }
    }
