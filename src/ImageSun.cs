/*
 * Draggable sun for Game47. It follows the pointer inside parentRectTransform and on every release
 * asks game47.CheckWin, which wins once the sun's local x is below -400 or above 400.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageSun : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    private Vector2 offset;
    private bool hasDrag;
    private RectTransform _rectTransform;
    public RectTransform parentRectTransform;
    public Game47 game47;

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
            // Stores the gap between the sun's anchored position and the press point, so the sun
            // does not jump when the drag starts.
            offset = _rectTransform.anchoredPosition - localPos;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        hasDrag = true;
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
                eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Runs on any release, dragged or not. CheckWin reads the local position, so the outcome
        // depends on where the drag left the sun.
        game47.CheckWin();
    }
}
