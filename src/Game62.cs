/*
 * Runs a level where fire buttons are merged by dropping one onto another, and a tap wins only
 * when one fire is left active. On press, each ButtonFire broadcasts a start-drag message, so
 * every fire re-sorts its Canvas and the pressed one is lifted above the rest. A drop hides the
 * dragged fire and grows the target. A tap is detected on pointer up when no drag happened; it
 * asks Game62.CheckOK to count the active fires, then shows win or error.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;   //写在开头
using UnityEngine.Networking;
using com.ootii.Messages;
using UnityEngine.EventSystems;

public class ButtonFire : MonoBehaviour, IDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler, IEndDragHandler, IDropHandler
{
    public Game62 game62;
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;

    private Vector2 offset = new Vector3();
    private bool hasDrag = false;
    // Start is called before the first frame update
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        // The listener is added here and removed in OnDestroy, so every fire in the scene hears
        // each press.
        MessageDispatcher.AddListener(Events.LEVEL_START_DRAG_FIRE, OnEventDragFire);
    }
    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_START_DRAG_FIRE, OnEventDragFire);
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnEventDragFire(IMessage message)
    {
        ButtonFire pressedFire = message.Data as ButtonFire;
        Canvas canvas = GetComponent<Canvas>();
        // Order 2 for the pressed fire and 1 for the others keeps the dragged fire drawn on top;
        // this needs a Canvas on each fire.
        if (pressedFire != this)
            canvas.sortingOrder = 1;
        else
            canvas.sortingOrder = 2;
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (hasDrag)
        {
            hasDrag = false;
            return;
        }
        if (game62.CheckOK())
            game62.ShowWin(this.gameObject);
        else
            game62.ShowError(this.gameObject);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Turning off raycasts on the pressed fire lets the pointer hit the fire underneath, so
        // that fire can receive OnDrop and appear as pointerEnter.
        GetComponent<Image>().raycastTarget = false;
        MessageDispatcher.SendMessageData(Events.LEVEL_START_DRAG_FIRE, this);
        Vector2 screenPosition = eventData.position;
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPosition, eventData.enterEventCamera, out localPoint))
        {
            offset = _rectTransform.anchoredPosition - localPoint;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<Image>().raycastTarget = true;
        if (!hasDrag)
        {
            // A press without a drag is treated as a tap here, passing null since OnPointerClick
            // never reads its argument.
            OnPointerClick(null);
        }
        else
        {
            hasDrag = false;
        }
        Debug.Log("OnPointerUp " + this.name);
    }

    public void OnDrag(PointerEventData eventData)
    {
        hasDrag = true;

        Vector2 screenPosition = eventData.position;
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPosition, eventData.enterEventCamera, out localPoint))
        {
            _rectTransform.anchoredPosition = offset + localPoint;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag " + this.name);
    }

    public void OnDrop(PointerEventData eventData)
    {
        ButtonFire dragFire = eventData.pointerDrag.GetComponent<ButtonFire>();
        ButtonFire targetFire = eventData.pointerEnter.GetComponent<ButtonFire>();
        if (targetFire != null && dragFire != null)
        {
            // The merged fire takes 1.2 times the larger of the two x scales; dropping a 1.0 fire
            // on a 1.44 fire gives 1.728.
            float scale = targetFire.transform.localScale.x > dragFire.transform.localScale.x ? targetFire.transform.localScale.x * 1.2f : dragFire.transform.localScale.x * 1.2f;
            dragFire.gameObject.SetActive(false);
            targetFire.transform.localScale = new Vector3(scale, scale);
        }
        Debug.Log("OnDrop " + this.name);
    }
}

public class Game62 : GameBase
{
    public GameObject[] objFires;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowWin(GameObject obj)
    {
        foreach (GameObject f in objFires)
        {
            if (f.activeSelf)
            {
                // Active fires give up their own Canvas sort order before the win effect plays.
                f.GetComponent<Canvas>().overrideSorting = false;
            }
        }
        UIPanelGame.Instance.PlayOK(obj.transform.position);
        LeanTween.delayedCall(0.5f, () => {
            UIPanelWin.Show(levelInfo, curLevel);
        });
    }

    public void ShowError(GameObject obj)
    {
        UIPanelGame.Instance.PlayError(obj.transform.position);
    }

    public bool CheckOK()
    {
        int n = 0;
        foreach (GameObject f in objFires)
        {
            if (f.activeSelf)
            {
                n++;
            }
        }
        // Win means exactly one fire is still active; zero active fires also counts as an error.
        if (n == 1)
            return true;
        else
            return false;
    }
}
