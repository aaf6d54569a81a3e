using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level with one correct button; every other button reports an error.
/// </summary>
public class Game8 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickRight(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        // The win panel opens 0.5 s later, after the OK effect has started.
        LeanTween.delayedCall(0.5f, () => {
            UIPanelWin.Show(levelInfo, curLevel);
        });
    }

    public void ClickError(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
