/*
 * One answer tile that shows a word. Awake caches the first child Text, which every other method
 * uses, so no call may come before Awake. Clicking plays a sound, shrinks and hides the tile, and
 * sends CLICK_ANSWER_GRID_ITEM with this tile as sender and no data.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class WordAnswerItemCom : MonoBehaviour
{
    private Text textNormal;

    private void Awake()
    {
        this.textNormal = base.transform.GetComponentInChildren<Text>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetWordNormal(string _word)
    {
        textNormal.text = _word;
    }

    public void updateFontSize(int size)
    {
        // The size is reduced by 30, e.g. 60 gives a font size of 30.
        this.textNormal.fontSize = size - 10 - 20;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        PlayShowAnimation();
    }

    public void Hide()
    {
        float s = 0.1f;
        LeanTween.scale(base.transform as RectTransform, new Vector3(s, s, 1), 0.1f).setDelay(0.1f).setOnComplete(delegate
        {
            // Scale is reset to one before the tile is deactivated, so the next Show starts from
            // normal size.
            base.transform.localScale = Vector3.one;
            gameObject.SetActive(false);
        });
    }

    public void ClickItem()
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.common);
        this.Hide();
        MessageDispatcher.SendMessage(this, Events.CLICK_ANSWER_GRID_ITEM, null, 0);
    }

    public string GetText()
    {
        return this.textNormal.text;
    }

    public void PlayShowAnimation()
    {
        float s = 1.1f;
        // A ping-pong with one loop grows the tile to 1.1 and back, a short pop.
        LeanTween.scale(base.transform as RectTransform, new Vector3(s, s, 1), 0.1f).setLoopPingPong(1).setDelay(0.1f);
    }

    public void PlayHideAnimation()
    {
        float s = 0.1f;
        LeanTween.scale(base.transform as RectTransform, new Vector3(s, s, 1), 0.1f).setDelay(0.1f).setOnComplete(delegate
        {
            base.transform.localScale = Vector3.one;
        });
    }
}
