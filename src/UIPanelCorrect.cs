/*
 * Reward panel for a solved level. Each time it is enabled it looks up and shows the current
 * level's reward. Continue credits that reward once, while Double plays a rewarded video and
 * credits twice the reward in its callback.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIPanelCorrect : MonoBehaviour
{
    public Text scoreText;
    private int scoreGet;
    void Start()
    {
    }
    private void OnEnable()
    {
        scoreGet = SettingsData.GetRewardScore(UserData.GetCurrentLevel());
        scoreText.text = scoreGet.ToString();
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ClickContiune()
    {
        // The animation gets the totals read before AddTotalScore, so it starts from the
        // pre-reward values.
        UIPanelAddAnimation.Show(UserData.GetTotalScore(), UserData.GetTotalCash(), scoreGet);
        UserData.AddTotalScore(scoreGet);
        UserData.AddLevelScore(UserData.GetCurrentLevel(), scoreGet);
        gameObject.SetActive(false); 
    }

    public void ClickDouble()
    {
        ADManager.ShowRewardVideo(ADConst.DOUBLE_SCORE_CODE_ID, 0, ADConst.DOUBLE_SCORE_CODE_ID, (i, s) =>
        {
            UIPanelAddAnimation.Show(UserData.GetTotalScore(), UserData.GetTotalCash(), scoreGet, true);
            UserData.AddTotalScore(scoreGet*2);
            UserData.AddLevelScore(UserData.GetCurrentLevel(), scoreGet*2);
            gameObject.SetActive(false); 
        });
    }
}
