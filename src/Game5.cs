/*
 * Right/wrong round whose buttons pass their own object to the win or error effect.
 */
using UnityEngine;

public class Game5 : GameBase
{
    void Start()
    {
    }

    void Update()
    {
    }

    //错误
    public void ClickError(GameObject obj)
    {
        ShowError(obj);
    }

    //正确
    public void ClickOK(GameObject obj)
    {
        ShowWin(obj, 0.8f, true);
    }

}
