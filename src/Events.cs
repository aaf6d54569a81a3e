/*
 * Holds string ids for gameplay, ad, UI and WX events and forwards an id with a JSON payload to
 * the Java class com.nativecall.Event through SendEvent. SendEvent returns that call's string
 * reply. Every id's value spells its own field name.
 */
using UnityEngine;

public class Events
{
    /// <summary>
    /// Readonly ids. From EVENT_ID_REWARD_MD on, all but the last id are plain static fields, which
    /// code could reassign at run time.
    /// </summary>
    public static readonly string CLICK_QUESTION_GRID_ITEM_SELECTED = "CLICK_QUESTION_GRID_ITEM_SELECTED";
    public static readonly string CLICK_ANSWER_GRID_ITEM = "CLICK_ANSWER_GRID_ITEM";

    public static readonly string CLICK_QUESTION_GRID_ITEM_WRONG = "CLICK_QUESTION_GRID_ITEM_WRONG";

    /// <summary>
    /// Energy has separate ids for gains and losses, while score, cash and level below each have a
    /// single changed id.
    /// </summary>
    public static readonly string ENERGY_CHANGED_ADD = "ENERGY_CHANGED_ADD";
    public static readonly string ENERGY_CHANGED_REDUCE = "ENERGY_CHANGED_REDUCE";

    public static readonly string SCORE_CHANGED = "SCORE_CHANGED";

    public static readonly string CASH_CHANGED = "CASH_CHANGED";

    public static readonly string LEVEL_CHANGED = "LEVEL_CHANGED";

    /// <summary>
    /// Reward ids per network, named after the MD, WELDERIA and GDT codes in ADManager.
    /// </summary>
    public static string EVENT_ID_REWARD_MD = "EVENT_ID_REWARD_MD";
    public static string EVENT_ID_REWARD_WELDERIA = "EVENT_ID_REWARD_WELDERIA";
    public static string EVENT_ID_REWARD_GDT = "EVENT_ID_REWARD_GDT";
    

    /// <summary>
    /// Indentation groups each base id with its variants: a network suffix such as CSJ or GDT, and
    /// COMPLETE for the finished form, e.g. EVENT_AD_REWARD_SHOW_GDT_COMPLETE under
    /// EVENT_AD_REWARD_SHOW.
    /// </summary>
    public static string EVENT_ID = "EVENT_ID";
        public static string EVENT_AD_BANNER_SHOW = "EVENT_AD_BANNER_SHOW";
            public static string EVENT_AD_BANNER_SHOW_CSJ = "EVENT_AD_BANNER_SHOW_CSJ";
            public static string EVENT_AD_BANNER_SHOW_GDT = "EVENT_AD_BANNER_SHOW_GDT";
        /// <summary>
        /// Full-screen ads have only a CSJ variant, matching ADManager, which shows full-screen
        /// video only through MyByteCode with the CSJ id.
        /// </summary>
        public static string EVENT_AD_FULL_SHOW = "EVENT_AD_FULL_SHOW";
            public static string EVENT_AD_FULL_SHOW_CSJ = "EVENT_AD_FULL_SHOW_CSJ";
            public static string EVENT_AD_FULL_SHOW_CSJ_COMPLETE = "EVENT_AD_FULL_SHOW_CSJ_COMPLETE";
        public static string EVENT_AD_REWARD_SHOW = "EVENT_AD_REWARD_SHOW";
            public static string EVENT_AD_REWARD_SHOW_CSJ = "EVENT_AD_REWARD_SHOW_CSJ";
            public static string EVENT_AD_REWARD_SHOW_CSJ_COMPLETE = "EVENT_AD_REWARD_SHOW_CSJ_COMPLETE";
            public static string EVENT_AD_REWARD_SHOW_GDT = "EVENT_AD_REWARD_SHOW_GDT";
            public static string EVENT_AD_REWARD_SHOW_GDT_COMPLETE = "EVENT_AD_REWARD_SHOW_GDT_COMPLETE";
        public static string EVENT_AD_INTERACTION_SHOW = "EVENT_AD_INTERACTION_SHOW";
            public static string EVENT_AD_INTERACTION_SHOW_CSJ = "EVENT_AD_INTERACTION_SHOW_CSJ";
            public static string EVENT_AD_INTERACTION_SHOW_GDT = "EVENT_AD_INTERACTION_SHOW_GDT";

        //UI egg
        public static string EVENT_UI_MAIN_CLICK_START_LETOGAME = "EVENT_UI_MAIN_CLICK_START_LETOGAME";
        /// <summary>
        /// UI ids follow EVENT_UI_ with a screen part and then an action part, e.g.
        /// EVENT_UI_SIGN_CLICK_GET.
        /// </summary>
        public static string EVENT_UI_MAIN_CLICK_START_CMGAME = "EVENT_UI_MAIN_CLICK_START_CMGAME";
        public static string EVENT_UI_MAIN_CLICK_STARTGAME = "EVENT_UI_MAIN_CLICK_STARTGAME";
        public static string EVENT_UI_MAIN_CLICK_TIXIAN = "EVENT_UI_MAIN_CLICK_TIXIAN";
        public static string EVENT_UI_MAIN_CLICK_DUIHUAN = "EVENT_UI_MAIN_CLICK_DUIHUAN";
        public static string EVENT_UI_MAIN_CLICK_UPGRADE = "EVENT_UI_MAIN_CLICK_UPGRADE";
        public static string EVENT_UI_MAIN_CLICK_BAOXIANG = "EVENT_UI_MAIN_CLICK_BAOXIANG";
        public static string EVENT_UI_MAIN_CLICK_SIGN = "EVENT_UI_MAIN_CLICK_SIGN";
        public static string EVENT_UI_MAIN_CLICK_ADD_ENERGY = "EVENT_UI_MAIN_CLICK_ADD_ENERGY";
        public static string EVENT_UI_MAIN_CLICK_SETTING = "EVENT_UI_MAIN_CLICK_SETTING";
        public static string EVENT_UI_SETTING_CLICK_SHARE = "EVENT_UI_SETTING_CLICK_SHARE";

        public static string EVENT_UI_ENERGY_CLICK_GET = "EVENT_UI_ENERGY_CLICK_GET";
        public static string EVENT_UI_ENERGY_CLICK_CLOSE = "EVENT_UI_ENERGY_CLICK_CLOSE";
        
        public static string EVENT_UI_SIGN_CLICK_GET = "EVENT_UI_SIGN_CLICK_GET";
        public static string EVENT_UI_SIGN_CLICK_CLOSE = "EVENT_UI_SIGN_CLICK_CLOSE";

        public static string EVENT_UI_TIXIAN_CLICK_GET = "EVENT_UI_TIXIAN_CLICK_GET";
        public static string EVENT_UI_TIXIAN_CLICK_HELP = "EVENT_UI_TIXIAN_CLICK_HELP";

        public static string EVENT_UI_GAME_CLICK_HINT = "EVENT_UI_GAME_CLICK_HINT";
        public static string EVENT_UI_GAME_CLICK_HOME = "EVENT_UI_GAME_CLICK_HOME";
        public static string EVENT_UI_GAME_QUIT_GAME = "EVENT_UI_GAME_QUIT_GAME";
        public static string EVENT_UI_GAME_RESUME_GAME = "EVENT_UI_GAME_RESUME_GAME";

        /// <summary>
        /// Login has a click id and a separate _SUCC id, so a click and a completed login are told
        /// apart.
        /// </summary>
        public static string EVENT_UI_LOGIN_CLICK_WX = "EVENT_UI_LOGIN_CLICK_WX";
        public static string EVENT_UI_LOGIN_CLICK_WX_SUCC = "EVENT_UI_LOGIN_CLICK_WX_SUCC";

        public static string EVENT_UI_WIN_OPEN = "EVENT_UI_WIN_OPEN";
        public static string EVENT_UI_WIN_CLICK_DOUBLE = "EVENT_UI_WIN_CLICK_DOUBLE";

    //WX
    public static string EVENT_WX_LOGIN = "EVENT_WX_LOGIN";
    public static string EVENT_WX_LOGIN_INFO = "EVENT_WX_LOGIN_INFO";
    public static string EVENT_WX_PAY = "EVENT_WX_PAY";
    public static string EVENT_WX_IS_SETUP = "EVENT_WX_IS_SETUP";
    public static string EVENT_GET_WX_APPID = "EVENT_GET_WX_APPID";
    public static string EVENT_WX_APP_OPEN_MINIAPP = "EVENT_WX_APP_OPEN_MINIAPP";
    public static string EVENT_WX_APP_OPEN = "EVENT_WX_APP_OPEN";
    
    public static string EVENT_SIGN_TODAY = "EVENT_SIGN_TODAY";



    /// <summary>
    /// Created on the first SendEvent and reused by later calls.
    /// </summary>
    private static AndroidJavaClass javaEvent;
    public static string SendEvent(string eventId, string jsonString)
    {
        if (javaEvent == null)
        {
            javaEvent = new AndroidJavaClass("com.nativecall.Event");
        }
        if (javaEvent != null)
        {
            // Passes id and payload unchanged; nothing here checks that jsonString is valid JSON,
            // and the reply string is returned as given.
            return javaEvent.CallStatic<string>("SendEvent", new object[] { eventId, jsonString });
        }
        return "";
    }

    //游戏内基准事件
    public readonly static string LEVEL_START_DRAG_FIRE = "LEVEL_START_DRAG_FIRE";
}
