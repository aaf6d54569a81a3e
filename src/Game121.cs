/*
 * Receives ButtonChicken calls. Right and wrong clicks go to GameBase feedback, and
 * ShowSmallChicken places the chick at the given anchored position and reveals it.
 */
using UnityEngine;

public class Game121 : GameBase
{
    public RectTransform rectTransformSmallChicken;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickRight(GameObject objBtn)
    {
        ShowWin(objBtn, 0.8f, true);
    }

    public void ClickError(GameObject objBtn)
    {
        ShowError(objBtn);
    }

    public void ShowSmallChicken(Vector2 posV2)
    {
        rectTransformSmallChicken.anchoredPosition = posV2;
        rectTransformSmallChicken.gameObject.SetActive(true);
    }
}
