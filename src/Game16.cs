/*
 * Round won by dropping one of two matching images onto the other. Start subscribes OnDropOK to
 * both DropCom components. The pointer handlers switch off raycasting on the dragged image so the
 * drop reaches the image beneath.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game16 : GameBase
{
    public Transform transTarget;

    public GameObject objOK1;

    public GameObject objOK2;
    private bool hasWin;//是否已经赢了

    // Start is called before the first frame update
    void Start()
    {
        objOK1.GetComponent<DropCom>().onAcitonDrop += OnDropOK;
        objOK2.GetComponent<DropCom>().onAcitonDrop += OnDropOK;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerDown(GameObject obj)
    {
        if (obj == objOK1 || obj == objOK2)
        {
            // While this image is held it ignores raycasts, so the other image under the pointer
            // receives OnDrop.
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointerUp(GameObject obj)
    {
        if (obj == objOK1 || obj == objOK2)
        {
            obj.GetComponent<Image>().raycastTarget = true;
        }
    }

    public void OnPointerClickError(GameObject obj)
    {
        ShowError(obj);
    }

    //放到某个位置
    public void OnDropOK(PointerEventData eventData)
    {
        // pointerPress is the dragged image and pointerEnter is the one beneath it. Only the two
        // OK images match, in either order.
        if (eventData.pointerPress == objOK1 && eventData.pointerEnter == objOK2)
        {
            hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(() => { ShowWin(objOK2, 0.8f, true); });
        }
        else if (eventData.pointerPress == objOK2 && eventData.pointerEnter == objOK1)
        {
            hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(() => { ShowWin(objOK2, 0.8f, true); });
        }
    }
}
