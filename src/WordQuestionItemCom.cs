/*
 * Drives one cell of the word puzzle grid. Awake caches seven child objects by index with their
 * Text components, hides the cell in the None state and subscribes to the grid-selection message.
 * SetWordState shows the one child matching the state, or hides the whole cell for None. Clicking
 * a cell broadcasts CLICK_QUESTION_GRID_ITEM_SELECTED to every cell. Only cells in UnSelected,
 * SelectedEmpty or WrongSelected react: the sender becomes SelectedEmpty and the others drop their
 * selection. When a placed answer piece is taken back out of the cell, its Show is called.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class WordQuestionItemCom : MonoBehaviour
{
    /// <summary>
    /// Children 0 to 6 are found by position in Awake, so the prefab's child order must be:
    /// unselected, selected, normal, wrong, wrong-selected, finished, correct.
    /// </summary>
    GameObject unSlectedObj;
    GameObject selectedObj;

    GameObject wordNormalObj;
    GameObject wordWrongObj;
    GameObject wordWrongSelectedObj;
    GameObject wordFinishedObj;
    GameObject wordCorrectObj;

    Text textNormal;
    Text textWrong;
    Text textWrongSelected;
    Text textFinished;
    Text textCorrect;

    /// <summary>
    /// Changed only through SetWordState, which keeps it in step with the visible child.
    /// </summary>
    WordComState currentState;

    /// <summary>
    /// The answer piece placed in this cell. It is set by the wrong, wrong-selected and finished
    /// setters and shown again when the cell is cleared.
    /// </summary>
    public WordAnswerItemCom currentSelectWordAnswerItemCom;

    /// <summary>
    /// Both default to -1, and nothing in this class assigns them.
    /// </summary>
    public int posXIndex = -1;
    public int poxYIndex = -1;

    /// <summary>
    /// The state recorded for this cell at setup, kept apart from currentState so callers can read
    /// it back later.
    /// </summary>
    WordComState initWordState;

    void Awake()
    {
        unSlectedObj = transform.GetChild(0).gameObject;
        selectedObj = transform.GetChild(1).gameObject;

        wordNormalObj = transform.GetChild(2).gameObject;
        wordWrongObj = transform.GetChild(3).gameObject;
        wordWrongSelectedObj = transform.GetChild(4).gameObject;
        wordFinishedObj = transform.GetChild(5).gameObject;
        wordCorrectObj = transform.GetChild(6).gameObject;

        textNormal = wordNormalObj.GetComponentInChildren<Text>();
        textWrong = wordWrongObj.GetComponentInChildren<Text>();
        textWrongSelected = wordWrongSelectedObj.GetComponentInChildren<Text>();
        textFinished = wordFinishedObj.GetComponentInChildren<Text>();
        textCorrect = wordCorrectObj.GetComponentInChildren<Text>();

        // Hides the cell before anything else runs, so the cell stays invisible until it gets a
        // real state.
        SetWordState(WordComState.None);

        // Subscribed in Awake and removed in OnDestroy, so the cell keeps hearing selections even
        // while hidden in the None state.
        MessageDispatcher.AddListener(Events.CLICK_QUESTION_GRID_ITEM_SELECTED, OnEventClickQuestionSelected);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.CLICK_QUESTION_GRID_ITEM_SELECTED, OnEventClickQuestionSelected);
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetInitWordState(WordComState wordComState)
    {
        this.initWordState = wordComState;
    }

    public WordComState GetInitWordState()
    {
        return this.initWordState;
    }

    /// <summary>
    /// None deactivates the whole GameObject and leaves the children as they were. Every other
    /// state activates it and shows exactly one of the seven children.
    /// </summary>
    public void SetWordState(WordComState wordComState)
    {
        this.currentState = wordComState;
        switch (wordComState)
        {
            case WordComState.None:
                this.gameObject.SetActive(false);
                break;
            case WordComState.Normal:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(true);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(false);
                break;
            case WordComState.Correct:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(true);
                break;
            case WordComState.Finished:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(true);
                wordCorrectObj.SetActive(false);
                break;
            case WordComState.Wrong:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(true);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(false);
                break;
            case WordComState.UnSelected:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(true);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(false);
                break;
            case WordComState.SelectedEmpty:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(true);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(false);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(false);
                break;
            case WordComState.WrongSelected:
                this.gameObject.SetActive(true);
                unSlectedObj.SetActive(false);
                selectedObj.SetActive(false);
                wordNormalObj.SetActive(false);
                wordWrongObj.SetActive(false);
                wordWrongSelectedObj.SetActive(true);
                wordFinishedObj.SetActive(false);
                wordCorrectObj.SetActive(false);
                break;
        }
    }

    public WordComState GetWordState()
    {
        return this.currentState;
    }

    public void SetWordNormal(string _word)
    {
        textNormal.text = _word;
    }

    /// <summary>
    /// The three placed-answer setters store the piece and copy its text but leave the state alone.
    /// Callers change the state with SetWordState separately.
    /// </summary>
    public void SetWordWrong(WordAnswerItemCom _wordAnswerItemCom)
    {
        this.currentSelectWordAnswerItemCom = _wordAnswerItemCom;
        textWrong.text = _wordAnswerItemCom.GetText();
    }

    public void SetWordWrongSelected(WordAnswerItemCom _wordAnswerItemCom)
    {
        this.currentSelectWordAnswerItemCom = _wordAnswerItemCom;
        textWrongSelected.text = _wordAnswerItemCom.GetText();
    }

    public void SetWordFinished(WordAnswerItemCom _wordAnswerItemCom)
    {
        this.currentSelectWordAnswerItemCom = _wordAnswerItemCom;
        textFinished.text = _wordAnswerItemCom.GetText();
    }

    public void SetWordCorrect(string _word)
    {
        textCorrect.text = _word;
    }

    /// <summary>
    /// Returns the correct-answer text whatever the current state.
    /// </summary>
    public string GetWordCorrent()
    {
        return this.textCorrect.text;
    }

    public void ClickSelected()
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.common);
        // Sent with this cell as the sender and no delay. OnEventClickQuestionSelected on every
        // cell, this one included, uses the sender to tell itself from the others.
        MessageDispatcher.SendMessage(this, Events.CLICK_QUESTION_GRID_ITEM_SELECTED, null, 0f);
    }

    public void ClickWrong()
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.common);
        if (currentState == WordComState.Finished
            || currentState == WordComState.Wrong
            || currentState == WordComState.WrongSelected)
        {
            // Clears a placed or wrong word: the cell goes back to UnSelected and the piece is
            // shown again. Because UnSelected reacts to selection, ClickSelected then makes this
            // cell SelectedEmpty.
            SetWordState(WordComState.UnSelected);
            currentSelectWordAnswerItemCom.Show();
            ClickSelected();
        }
        // Sent whether or not the cell was reset, carrying whatever piece is stored.
        MessageDispatcher.SendMessage(this, Events.CLICK_QUESTION_GRID_ITEM_WRONG, currentSelectWordAnswerItemCom, 0f);
    }

    /// <summary>
    /// Does the same reset as ClickWrong, without the wrong-item message.
    /// </summary>
    public void ClickFinish()
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.common);
        if (currentState == WordComState.Finished
            || currentState == WordComState.Wrong
            || currentState == WordComState.WrongSelected)
        {
            SetWordState(WordComState.UnSelected);
            currentSelectWordAnswerItemCom.Show();
            ClickSelected();
        }
    }
    
    public void OnEventClickQuestionSelected(IMessage message)
    {
        // Filled, fixed or hidden cells ignore selection changes. Only UnSelected, SelectedEmpty
        // and WrongSelected react.
        if (currentState == WordComState.Correct
            || currentState == WordComState.Normal
            || currentState == WordComState.None
            || currentState == WordComState.Wrong
            || currentState == WordComState.Finished)
            return;
        
        if (message.Sender == this) //选中本身
        {
            SetWordState(WordComState.SelectedEmpty);
        }
        else//点击别人
        {
            // A wrong word that loses focus goes back to plain Wrong and keeps its text, while an
            // empty cell goes back to UnSelected. For example, if cell A is WrongSelected and cell
            // B is clicked, A becomes Wrong and B becomes SelectedEmpty.
            if (currentState == WordComState.WrongSelected)
            {
                SetWordState(WordComState.Wrong);
            }
            else
            {
                SetWordState(WordComState.UnSelected);
            }
        }
    }

    public WordAnswerItemCom GetSelectWordAnswerItemCom()
    {
        return this.currentSelectWordAnswerItemCom;
    }

    /// <summary>
    /// Returns the text visible for the current state. The two empty states give an empty string,
    /// and only None gives null.
    /// </summary>
    public string GetCurrentText()
    {
        if (currentState == WordComState.Normal)
            return textNormal.text;
        if (currentState == WordComState.UnSelected)
            return "";
        if (currentState == WordComState.SelectedEmpty)
            return "";
        if (currentState == WordComState.Finished)
            return textFinished.text;
        if (currentState == WordComState.Wrong)
            return textWrong.text;
        if (currentState == WordComState.WrongSelected)
            return textWrongSelected.text;
        if (currentState == WordComState.Correct)
            return textCorrect.text;

        return null;
    }

    public void PlayCorrectAnimator(float delay = 0.0f)
    {
        // Scales to 1.2 in 0.1s and back in another 0.1s, after the optional delay.
        float scaleFactor = 1.2f;
        LeanTween.scale(this.transform as RectTransform, new Vector3(scaleFactor, scaleFactor, 1f), 0.1f)
            .setLoopPingPong(1)
            .setDelay(delay);
    }

    public void PlayErrorAnimator(float delay = 0.0f)
    {
        // Shakes toward 1.1 with two ping-pong loops of 0.05s legs, after the optional delay.
        float scaleFactor = 1.1f;
        LeanTween.scale(this.transform as RectTransform, new Vector3(scaleFactor, scaleFactor, 1f), 0.05f)
            .setLoopPingPong(2)
            .setEaseShake()
            .setDelay(delay);
    }

    public void updateFontSize(int size)
    {
        // Subtracts 30 from the given size. For example, size 60 gives font size 30 on all five
        // Text components.
        int diff = size - 10 - 20;
        textNormal.fontSize = diff;
        textWrong.fontSize = diff;
        textWrongSelected.fontSize = diff;
        textFinished.fontSize = diff;
        textCorrect.fontSize = diff;
    }
}
