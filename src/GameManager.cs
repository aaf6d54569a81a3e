/*
 * Starts the game: Awake runs its setup in a fixed order, Config before DataManager, requests
 * level 1 and opens PanelStart, and Start then opens PanelMain. Instance is set in Awake and gives
 * other code access to LoadLevel and ShowGameWin. On each Escape press, an open message box gets
 * the key first and then the current panel. Only if neither handles it does a quit confirmation
 * appear.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    private WordLevelInfo currentLevelInfo;
    void Awake()
    {
        DateUtil.GetNow();
        Instance = this;
        Config.Init();
        DataManager.Instance.Init();

        DataManager.Instance.GetLevel(1);

        UIManager.OpenUI("PanelStart", true);//全屏 小游戏效果
    }

	// Use this for initialization
	void Start ()
    {
        UIManager.OpenUI("PanelMain", true);
    }

    // Update is called once per frame
    void Update()
    {
        // 点击Android返回键
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 如果当前有弹出MessageBox
            if (UIMessage.KeyPressBack())
            {
                return;
            }
            // 查找当前Panel
            if (UIManager.CheckPressBack() != null)
            {
                return;
            }

            UIMessage.ShowMiddleTwo("提示", "确定要退出游戏吗", (action) => 
            {
                if (action == UIMessage.OK)
                {
                    Application.Quit();
                }
            }, true, 300, "退出", "再玩会", TextAnchor.MiddleCenter);
        }
    }

    public void LoadLevel(int level) {
        GameObject obj = UIManager.OpenUI("PanelGame", false);
        obj.GetComponent<UIPanelGame>().StartLevel(level);
    }

    // 庆祝动画
    public void ShowGameWin()
    {
        UIManager.OpenUI("PanelWin", false);
    }
}
