using UnityEngine;
using UnityEngine.UI;

public class Game124: GameBase
{
    public InputField input;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickOK()
    {
        // Exact text match: "03" or " 3" count as wrong.
        if (input.text.Equals("3"))
        {
            ShowWin(gameObject,0.8f,true);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
