/*
 * Number-entry round. Plus and minus change the displayed count, and ClickOK wins only when the
 * text reads exactly "11".
 */
using UnityEngine;
using UnityEngine.UI;

public class Game32 : GameBase
{
    public Text textNum;
    public GameObject objImageQuestion;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickAdd()
    {
        int count;
        // A failed parse leaves count at 0, so adding after ClickClear has emptied the text shows
        // "1".
        int.TryParse(textNum.text, out count);
        textNum.text = (count + 1).ToString();
    }

    public void ClickReduce()
    {
        int count;
        int.TryParse(textNum.text, out count);
        // Keeps the count from going below zero. Empty text also parses as 0 and stays unchanged.
        if (count <= 0)
        {
            return;
        }

        textNum.text = (count - 1).ToString();
    }

    public void ClickOK()
    {
        if (textNum.text.Equals("11"))
        {
            UIPanelGame.Instance.PlayOK(objImageQuestion.transform.position);
            LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
        }
        else
        {
            UIPanelGame.Instance.PlayError(objImageQuestion.transform.position);
           
        }
    }

    public void ClickClear()
    {
        textNum.text = "";
    }
}
