using UnityEngine;

public class Game48 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The result comes only from which of these two methods a button calls.
    /// </summary>
    public void ClickOK()
    {
        ShowWin(gameObject, 0.8f, true);
    }

    public void ClickError()
    {
        ShowError(gameObject);
    }
}
