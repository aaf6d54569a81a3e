/*
 * Hold-to-win round. A press starts a visible seconds counter and swaps the button sprite. A
 * release before pointPressOver has set hasWin shows an error and briefly replaces the earth with
 * a bomb. pointPressOver records the win, stops the counter and shows the win panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game242 : GameBase
{
    public Image imageButton;
    public Sprite imageButtonNormal;
    public Sprite imageButtonPress;
    public GameObject objEarth;
    public GameObject objBomb;
    public Text textTime;

    private float lastTime;
    private bool bStartCount;
    private bool hasWin;//是否已经赢了

    // Start is called before the first frame update
    void Start()
    {
        objEarth.SetActive(true);
        objBomb.SetActive(false);
        imageButton.sprite = imageButtonNormal;
    }

    // Update is called once per frame
    void Update()
    {
        if (bStartCount)
        {
            float endTime = Time.time - lastTime;
            // Rounded up, so 1.2 s of holding reads "2".
            textTime.text = Mathf.CeilToInt(endTime).ToString();
        }
    }

    private void StartCount()
    {
        bStartCount = true;
        lastTime = Time.time;
        textTime.gameObject.SetActive(true);
    }

    private void StopCount()
    {
        bStartCount = false;
        textTime.gameObject.SetActive(false);
    }

    public void pointDown()
    {
        StartCount();
        imageButton.sprite = imageButtonPress;
    }

    public void pointUp()
    {
        StopCount();
        imageButton.sprite = imageButtonNormal;
        // After a win, a release only restores the sprite and hides the counter.
        if (!hasWin)
        {
            ShowError(imageButton.gameObject);
            objEarth.SetActive(false);
            objBomb.SetActive(true);
            // After one second the earth and bomb swap back for another try.
            LeanTween.delayedCall(1f, () =>
            {
                objEarth.SetActive(true);
                objBomb.SetActive(false);
            });
        }
    }

    public void pointPressOver()
    {
        hasWin = true;
        StopCount();
        ShowWin(gameObject,0.8f,true);
    }
}
