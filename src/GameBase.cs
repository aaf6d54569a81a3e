using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared base for levels: holds level data and plays win and error feedback.
/// </summary>
public class GameBase : MonoBehaviour
{
    protected int curLevel;
    public LevelInfo levelInfo;
    public Text textQuestion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Must be called before ShowWin, which passes levelInfo and curLevel to the win panel.
    /// </summary>
    public void SetLevelInfo(LevelInfo _levelInfo,int _curLevel)
    {
        this.curLevel = _curLevel;
        this.levelInfo = _levelInfo;
        textQuestion.text = _levelInfo.question;
    }

    /// <summary>
    /// showOK false skips the OK effect, for a caller that has played it already.
    /// </summary>
    public void ShowWin(GameObject obj,float delay = 0.8f,bool showOK = true)
    {
        if (showOK)
        {
            UIPanelGame.Instance.PlayOK(obj.transform.position);
        }
        LeanTween.delayedCall(delay, () =>
        {
            UIPanelWin.Show(levelInfo, curLevel);
        });
    }

    public void ShowError(GameObject obj)
    {
        UIPanelGame.Instance.PlayError(obj.transform.position);
    }
}
