/*
 * Drags a UI image with the pointer inside parentRectTransform. The offset stored on press keeps
 * the same spot of the image under the pointer at every drag step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageHair : MonoBehaviour, IDragHandler, IPointerDownHandler
{
    private Vector2 offset;
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;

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
            // If the press point cannot be mapped, OnDrag reuses the offset from the previous
            // press, or zero before the first press.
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
            // The position is set as an anchored position, so it is in the parent's layout space.
            _rectTransform.anchoredPosition = offset + localPos;
        }
    }
}
