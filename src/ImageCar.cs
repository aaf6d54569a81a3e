/*
 * Lets a UI image be dragged inside parentRectTransform while keeping the grab point under the
 * pointer. The pointer-up handler only logs the object's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageCar : MonoBehaviour,IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    private Vector2 offset;
    private bool hasDrag;
    private RectTransform _rectTransform;
    public RectTransform parentRectTransform;

    // Start is called before the first frame update
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
            eventData.enterEventCamera, out localPos))
        {
            // Example: an anchored position of (100,50) and a pointer at local (120,60) give an
            // offset of (-20,-10). OnDrag at local (200,60) then places the image at (180,50).
            offset = _rectTransform.anchoredPosition - localPos;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("OnPointerUp " + name);
    }

    public void OnDrag(PointerEventData eventData)
    {
        hasDrag = true;
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        // If the screen point cannot be mapped into the parent rectangle, the step is skipped and
        // the image stays where it is.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
            eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
        }
    }
}
