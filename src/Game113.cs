/*
 * Drag-and-drop round in which dragging objDuck onto objCloud wins. Any other release shows an
 * error and snaps the dragged object back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game113 : GameBase
{
    public GameObject objCloud;

    public GameObject objDuck;

    private bool hasWin;//是否已经赢了

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PointDownDuck(GameObject obj)
    {
        // Turning off raycastTarget lets the pointer reach the drop target beneath the dragged
        // image.
        obj.GetComponent<Image>().raycastTarget = false;
    }

    public void PointUpError(GameObject obj)
    {
        if (objDuck == obj)
        {
            //不是真的,放到自己身上
            objDuck.GetComponent<Image>().raycastTarget = true;
            // The 0.2 s delay lets an OnDrop from the same release set hasWin before the check, so
            // a successful drop does not also report an error.
            LeanTween.delayedCall(0.2f, () =>
            {
                if (!hasWin)
                {
                    ShowError(gameObject);
                    obj.GetComponent<DragCom>().RevertPos();
                }
            });
        }
        else
        {
            //不是合适的地方
            if (!hasWin)
            {
                ShowError(gameObject);
                obj.GetComponent<DragCom>().RevertPos();
            }
        }
    }

    public void OnDrop(GameObject obj)
    {
        if (obj == objCloud)
        {
            hasWin = true;
            ShowWin(obj, 0.8f, true);
        }
    }
}
