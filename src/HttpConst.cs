/*
 * Static request helpers that send string parameters to the API through
 * MyHttpClient.PostWithHeaders, using URL_ROOT plus a path constant as the address. Each callback
 * first checks that ret is empty, then maps the JSON body with LitJson into a RespBase-derived
 * type. When isCorrect passes, the helper runs its side effects and calls action. When it fails,
 * the server's content is shown as a one-second hint. Login and UpdateUserInfo store the returned
 * user through SaveToLocal. QueryBalance and AddBalance overwrite the balances on the shared
 * UserInfoEntity instance, so that instance must already exist for the local copy to change.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class HttpConst
{
    public const string SALT = "ipm";
    /// <summary>
    /// Every request URL is this root followed by one of the path constants below, for example
    /// URL_ROOT + WX_LOGIN.
    /// </summary>
    public const string URL_ROOT = "https://ipmapi.example/v1";

    //login
    public const string WX_LOGIN = "/user/login/";
    public const string UPDATE_INFO = "/user/update_user/";
    public const string QUERY_USER_TASK = "/user/query_user_task/";

    //balance
    public const string QUERY_BALANCE = "/balance/query_balance/";
    public const string ADD_BALANCE = "/balance/add_balance_trans/";
    public const string QUERY_AWARD = "/balance/query_award/";

    //sign
    public const string QUERY_SIGN = "/sign/query_sign/";
    public const string UPDATE_SIGN = "/sign/update_sign/";


    public const string QUERY_WITH_DRAW = "/balance/query_withdraw_data/";
    public const string ADD_CASH_TRANS = "/balance/add_cash_trans/";
    public const string QUERY_WITH_DRAW_TRANS = "/balance/query_withdraw_trans/";
    public const string QUERY_CASH_TRANS = "/balance/query_cash_trans/";
    public const string QUERY_POINT_TRANS = "/balance/query_point_trans/";

    public const string QUERY_GOOD = "/good/query_good/";


    public const string QUERY_GOOD_TRANS = "/trans/query_good_trans/";
    public const string ADD_GOOD_TRANS = "/trans/add_good_trans/";

    #region login
    //微信登陆
    public static void Login(string code, Action<string, UserInfoEntity> action)
    {

        // The login code is the only parameter; LoginDebug passes an empty string here.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("code", code);


        MyHttpClient.PostWithHeaders(URL_ROOT + WX_LOGIN, param, (ret, result) =>
        {
            Debug.Log("OnWxLoginResult ret:" + ret);
            // An empty ret means the transport succeeded; with any other value the body is not
            // parsed, no hint is shown and action is never called.
            if (ret.Equals(""))
            {
                RespUserInfo mResp = JsonMapper.ToObject<RespUserInfo>(result);
                // isCorrect accepts only code 200, so any other server code takes the hint branch
                // below.
                if (mResp.isCorrect())
                {
                    UserInfoEntity data = mResp.data;
                    // SaveToLocal persists the user JSON, user id and token, and makes this object
                    // the one GetInstance returns.
                    data.SaveToLocal();
                    if (action != null)
                    {
                        //回调
                        action(ret, data);
                    }
                }
                else
                {
                    // On a server-side error the message is shown for one second and action is not
                    // called.
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    //为了调试
    public static void LoginDebug(Action<string, UserInfoEntity> action)
    {
        // Fixed sample user in the same shape as UserInfoEntity, parsed locally.
        string result =
            "{\n\t\"userId\": \"74\",\n\t\"sex\": 1,\n\t\"province\": \"\",\n\t\"city\": \"\",\n\t\"nickName\": \"\\u6D4B\\u8BD5\\u7528\\u6237\",\n\t\"county\": null,\n\t\"headUrl\": \"http://ipmapi.example/img/202001/13/903edf78355d11eabf0100163e054ea3.jpg\",\n\t\"alipayId\": null,\n\t\"createTime\": \"2020-01-13 01:04:15\",\n\t\"updateTime\": \"2020-01-14 10:40:25\",\n\t\"phoneNum\": null,\n\t\"token\": \"TOKEN_PLACEHOLDER\",\n\t\"userType\": 1,\n\t\"status\": \"0\",\n\t\"cashBalance\": 188,\n\t\"pointBalance\": 1160,\n\t\"signSerialDay\": 1,\n\t\"openId\": \"OPEN_ID_PLACEHOLDER\",\n\t\"unionId\": \"UNION_ID_PLACEHOLDER\",\n\t\"remark\": {\n\t\t\"rank\": 1\n\t}\n}";
        
        UserInfoEntity info = JsonMapper.ToObject<UserInfoEntity>(result);
        // Saving before any request makes GetInstance return the sample even if the login below
        // never succeeds.
        info.SaveToLocal();

        // Login runs with an empty code, so this callback, and therefore action, only runs if the
        // server accepts that login.
        Login("", (s, entity) => {
            // A fresh parse of the sample is saved again, replacing the user that Login just
            // stored, so the sample stays the local copy.
            JsonMapper.ToObject<UserInfoEntity>(result).SaveToLocal();

            // action receives info, the first parsed sample, not the entity the server returned.
            if (action != null)
            {
                //回调
                action("", info);
            }
        });
    }

    //完善我的信息
    public static void UpdateUserInfo(string sex,
        string province,
        string city,
        string county,
        string alipayId,
        string phoneNum,
        string remark,
        Action<string, UserInfoEntity> action)
    {

        // All seven values are sent exactly as given; Dictionary.Add accepts null values, and each
        // key is added once.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("sex", sex);
        param.Add("province", province);
        param.Add("city", city);
        param.Add("county", county);
        param.Add("alipayId", alipayId);
        param.Add("phoneNum", phoneNum);
        param.Add("remark", remark);

        // Success handling matches Login: the returned user is saved locally and becomes the
        // shared instance.
        MyHttpClient.PostWithHeaders(URL_ROOT + UPDATE_INFO, param, (ret, result) =>
        {
            // This log label is the same one Login uses.
            Debug.Log("OnWxLoginResult ret:" + ret);
            if (ret.Equals(""))
            {
                RespUserInfo mResp = JsonMapper.ToObject<RespUserInfo>(result);
                if (mResp.isCorrect())
                {
                    UserInfoEntity data = mResp.data;
                    data.SaveToLocal();
                    if (action != null)
                    {
                        //回调
                        action(ret, data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    //isDone true ,false ,undefined
    //TaskCode="6001" (新手任务)
    //TaskCode="6010" (关卡任务)
    public static void QueryUserTask(string taskCode, Action<string, TaskInfoEntity> action)
    {

        // taskCode is one of the TaskCodeConst values, for example "6001" for the new-user task.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("taskCode", taskCode);
        

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_USER_TASK, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                // The task info is passed to action only and is not stored anywhere locally.
                RespTaskInfo mResp = JsonMapper.ToObject<RespTaskInfo>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action(ret, mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }
    #endregion

    #region balance

    //查询余额
    public static void QueryBalance(Action<string, string> action = null)
    {

        // The body is an empty dictionary rather than the null that the sign and withdraw queries
        // pass.
        Dictionary<string, string> param = new Dictionary<string, string>();
        

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_BALANCE, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespQueryBalance mResp = JsonMapper.ToObject<RespQueryBalance>(result);
                if (mResp.isCorrect())
                {
                    // Balances are copied only when a shared user exists, which needs an earlier
                    // SaveToLocal or LoadFromLocal; otherwise only action runs.
                    if (UserInfoEntity.GetInstance() != null)
                    {
                        UserInfoEntity.GetInstance().cashBalance = mResp.data.cashBalance;
                        UserInfoEntity.GetInstance().pointBalance = mResp.data.pointBalance;
                        UserInfoEntity.GetInstance().SaveToLocal();
                    }
                    // Both arguments are empty strings, so callers read the new balances from
                    // UserInfoEntity.GetInstance().
                    if (action != null)
                    {
                        //回调
                        action("", "");
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    //添加积分
    public static void AddBalance(string taskCode, int pointSum, int cashAmount, Action<string, AddBalanceEntity> action)
    {

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("taskCode", taskCode);
        // The amounts are sent as decimal text; for example, pointSum 50 becomes "50".
        param.Add("pointSum", pointSum.ToString());
        param.Add("cashAmount", cashAmount.ToString());


        MyHttpClient.PostWithHeaders(URL_ROOT + ADD_BALANCE, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespAddBalance mResp = JsonMapper.ToObject<RespAddBalance>(result);
                if (mResp.isCorrect())
                {
                    if (UserInfoEntity.GetInstance() != null)
                    {
                        // The totals returned by the server replace the local values rather than
                        // being added to them, so the local copy matches the server after each
                        // call.
                        UserInfoEntity.GetInstance().cashBalance = mResp.data.cashBalance;
                        UserInfoEntity.GetInstance().pointBalance = mResp.data.pointBalance;
                        UserInfoEntity.GetInstance().SaveToLocal();

                    }
                    // action gets the full AddBalanceEntity from the response, in addition to the
                    // balance update above.
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    //查询要用的gameInfo里面level的格式
    /*{
        "rank": 1
    }*/
    //查询奖励
    public static void QueryAward(string taskCode, Action<string, TaskAwardEntity> action, int level)
    {
        // The level is wrapped in a GameInfoEntity so the remark parameter has the rank format
        // shown in the comment above.
        GameInfoEntity gameInfoEntity = new GameInfoEntity();
        gameInfoEntity.rank = level;

        // The true argument asks LitJson for indented output, so the remark string contains line
        // breaks and spaces.
        string remark = JsonMapper.ToJson(gameInfoEntity, true);

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("taskCode", taskCode);
        param.Add("remark", remark);

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_AWARD, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                // The generic envelope maps data straight to TaskAwardEntity, so no dedicated
                // response class is needed.
                RespBaseTemplate<TaskAwardEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<TaskAwardEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    /*查询签到*/
    public static void QuerySignToday(Action<string, SignInfoEntity> action)
    {
        // No parameters are sent; null is passed in place of a dictionary.
        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_SIGN, null, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<SignInfoEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<SignInfoEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    /*签到*/
    public static void SignToday(Action<string, SignInfoEntity> action)
    {
        // Same envelope as QuerySignToday; the returned SignInfoEntity carries isSignDay and
        // serialDay after signing.
        MyHttpClient.PostWithHeaders(URL_ROOT + UPDATE_SIGN, null, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<SignInfoEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<SignInfoEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }
    #endregion

    #region withdraw
    /// <summary>
    /// The result holds the quick and normal withdrawal options together with the user's sign and
    /// cash state.
    /// </summary>
    public static void QueryWithDraw(Action<string, QueryWithDrawEntity> action)
    {
        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_WITH_DRAW, null, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<QueryWithDrawEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<QueryWithDrawEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    /// <summary>
    /// cash is sent as decimal text together with the task code that identifies the withdrawal
    /// option.
    /// </summary>
    public static void AddCashTrans(string taskCode, int cash, Action<string, CashTransEntity> action)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("taskCode", taskCode);
        param.Add("cash", cash.ToString());

        MyHttpClient.PostWithHeaders(URL_ROOT + ADD_CASH_TRANS, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<CashTransEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<CashTransEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    //提现记录
    public static void QueryWithDrawTrans(int startIndex, Action<string, QueryWithDrawTransEntity> action)
    {
        // startIndex selects which page of withdrawal records to return.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("startIndex", startIndex.ToString());

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_WITH_DRAW_TRANS, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<QueryWithDrawTransEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<QueryWithDrawTransEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }
    //查询现金流水+pagesum
    public static void QueryCashTrans(int startIndex, Action<string, QueryWithDrawTransEntity> action)
    {
        // The response is mapped to the same paged type as the withdrawal records.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("startIndex", startIndex.ToString());

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_CASH_TRANS, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<QueryWithDrawTransEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<QueryWithDrawTransEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    /// <summary>
    /// UIPanelDuiHuanOnline passes 1 first, then pageIndex + 1 for each later page, so startIndex
    /// works as a page number there.
    /// </summary>
    public static void QueryGoodList(int startIndex, Action<string, QueryGoodEntity> action)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("startIndex", startIndex.ToString());

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_GOOD, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<QueryGoodEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<QueryGoodEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    #endregion


    #region goodTrans

    //兑换商品
    public static void TransGood(string goodId, string name, string phoneNum, int count, string address, Action<string, GoodTransEntity> action)
    {
        // count is sent as text; the other values are sent as given.
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("goodId", goodId);
        param.Add("name", name);
        param.Add("phoneNum", phoneNum);
        param.Add("count", count.ToString());
        param.Add("address", address);

        MyHttpClient.PostWithHeaders(URL_ROOT + ADD_GOOD_TRANS, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                RespBaseTemplate<GoodTransEntity> mResp = JsonMapper.ToObject<RespBaseTemplate<GoodTransEntity>>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp.data);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    public static void QueryTransGood(Action<string, QueryGoodTransEntity> action)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();

        MyHttpClient.PostWithHeaders(URL_ROOT + QUERY_GOOD_TRANS, param, (ret, result) =>
        {
            if (ret.Equals(""))
            {
                // The body is mapped directly to QueryGoodTransEntity, which is itself a RespBase
                // whose data is the record list, so no template wrapper is used.
                QueryGoodTransEntity mResp = JsonMapper.ToObject<QueryGoodTransEntity>(result);
                if (mResp.isCorrect())
                {
                    if (action != null)
                    {
                        //回调
                        action("", mResp);
                    }
                }
                else
                {
                    UIHintMessage.Show(mResp.content, 1.0f);
                }

            }

        });
    }

    #endregion
}
