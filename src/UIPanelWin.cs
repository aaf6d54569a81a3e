/*
 * Level-complete panel: Show plays a sound, opens the panel with the level's win message and moves
 * the saved current level forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelWin : UIPanelBase
{
    public Text textWinTalk;

    public static void Show(LevelInfo levelInfo, int curLevel)
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.congratulate);
        GameObject obj = UIManager.OpenUI("PanelWin", false);
        obj.GetComponent<UIPanelWin>().SetLevelInfo(levelInfo);
        // The saved level becomes curLevel + 1, so ClickNextLevel, which reads it back, starts the
        // next level.
        UserData.SetCurrentLevel(curLevel + 1);
    }

    void Start()
    {
    }

    void OnDestroy()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickNextLevel()
    {
        Close();

        GameObject obj = UIManager.OpenUI("PanelGame", false);
        obj.GetComponent<UIPanelGame>().StartLevel(UserData.GetCurrentLevel());
    }

    public void SetLevelInfo(LevelInfo levelInfo)
    {
        textWinTalk.text = levelInfo.messageWin;
    }
}
