/*
 * Lets a UI button be dragged within its parent rect while still acting as a click target that
 * reports to Game8. A press stores the offset between the button and the pointer in the parent's
 * local space. Each drag event reapplies that offset, so the button does not jump under the
 * finger. The click that ends a drag is swallowed once instead of being judged.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;   //写在开头
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class ButtonWaterMelon : MonoBehaviour, IDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerClickHandler
{
    public Game8 game8;

    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;

    private Vector2 offset = new Vector3();
    private bool hasDrag = false;
    // Start is called before the first frame update
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (hasDrag)
        {
            hasDrag = false;
            return;
        }
        // The pressed object's name decides the answer: only an object named ButtonRight counts as
        // right, and any other name counts as an error.
        if (eventData.pointerPress.name.Equals("ButtonRight"))
            game8.ClickRight(this.gameObject);
        else
            game8.ClickError(this.gameObject);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 screenPosition = eventData.position;
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPosition, eventData.enterEventCamera, out localPoint))
        {
            offset = _rectTransform.anchoredPosition - localPoint;
        }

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
}
