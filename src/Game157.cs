using UnityEngine;

public class Game157: GameBase
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //对
    public void ClickNum8(GameObject objBtn)
    {
        // 8 is the only correct number. The win panel opens 0.5 s later so the success effect is
        // seen first.
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }

    public void ClickNum9(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickNum10(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickNum11(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
