/*
 * Moves its RectTransform with the pointer inside a parent rectangle and reports press, release
 * and plain click through UnityEvents set in the Inspector. OnDrag sets hasDrag and release clears
 * it, and this flag decides whether a release also counts as a click. RevertPos returns the object
 * to the position cached in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DragCom : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    private Vector2 offset;
    private Vector2 originalPos;
    public UnityEvent onEventPointDown;
    public UnityEvent onEventPointUp;
    public UnityEvent onEventClick;

    private bool hasDrag;// 是否拖动了

    // Start is called before the first frame update
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        // Cached only here, so RevertPos restores the position from startup, not the position
        // before the latest drag.
        originalPos = _rectTransform.anchoredPosition;
        if (parentRectTransform == null)
        {
            // Without an assigned parent, the direct parent is used as the coordinate space for
            // the drag.
            parentRectTransform = _rectTransform.parent as RectTransform;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        onEventPointDown.Invoke();
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
            eventData.enterEventCamera, out localPos))
        {
            offset = _rectTransform.anchoredPosition - localPos;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
            eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
            hasDrag = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onEventPointUp.Invoke();
        // A release raises onEventClick only if no drag step succeeded since the press.
        if (!hasDrag)
        {
            onEventClick.Invoke();
        }

        hasDrag = false;
    }

    public void RevertPos()
    {
        _rectTransform.anchoredPosition = originalPos;
    }
}
