using UnityEngine;

public class Game146 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //太阳
    public void ClickSun(GameObject objBtn)
    {
        // Only the sun wins, and the other animals only play the error effect. The 0.5 s delay
        // lets the success effect play before the win panel opens.
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }

    //大象
    public void ClickElephent(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    //狗
    public void ClickDog(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    //长颈鹿
    public void ClickGriaffe(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    //松鼠
    public void ClickSquirrel(GameObject objBtn)
    {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
