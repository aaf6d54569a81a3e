using UnityEngine;

public class Game47:GameBase
{
    public GameObject objCloseEye;
    public GameObject objOpenEye;
    public RectTransform rectTransSun;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void CheckWin()
    {
        // Wins once the sun is more than 400 units left or right of the parent's origin. E.g. x =
        // -401 wins, while x = 400 does not.
        if (rectTransSun.localPosition.x < -400 || rectTransSun.localPosition.x > 400)
        {
            rectTransSun.gameObject.SetActive(false);
            objCloseEye.SetActive(false);
            objOpenEye.SetActive(true);
            ShowWin(gameObject, 1f, true);
        }
    }
}
