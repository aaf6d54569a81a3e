using UnityEngine;

public class Game49:GameBase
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
        // The win panel opens 0.5 s after the success effect plays at the pressed button.
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }

    public void ClickError(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
