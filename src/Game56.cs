using com.ootii.Messages;
using UnityEngine;

public class Game56 : GameBase
{
    bool hasWin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointUpline(GameObject obj)
    {
        // The 0.2 s delay lets a drop that lands on the answer set hasWin first, so a correct drop
        // is not also reported as an error.
        LeanTween.delayedCall(0.2f, () => {
            if (!hasWin)
            {
                ShowError(this.gameObject);
                obj.GetComponent<DragCom>().RevertPos();
            }
        });
    }

    public void OnDropAnswer(GameObject obj)
    {
        hasWin = true;
        ShowWin(obj);
    }
}
