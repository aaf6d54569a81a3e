/*
 * Fruit-choice round in which the watermelon is the only right answer. Every handler plays its
 * feedback at the clicked object's world position.
 */
using UnityEngine;

public class Game156 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickApple(GameObject objApple)
    {
        UIPanelGame.Instance.PlayError(objApple.transform.position);
    }

    public void ClickBanana(GameObject objBanana)
    {
        UIPanelGame.Instance.PlayError(objBanana.transform.position);
    }

    public void ClickStawberry(GameObject objStarwberry)
    {
        UIPanelGame.Instance.PlayError(objStarwberry.transform.position);
    }

    public void ClickWaterMelon(GameObject objWaterMelon)
    {
        UIPanelGame.Instance.PlayOK(objWaterMelon.transform.position);
        // Waits 0.5 s so the OK effect can play before the win panel opens for this level.
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }
}
