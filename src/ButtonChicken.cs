/*
 * Makes a UI button draggable inside parentRectTransform and turns its pointer events into Game121
 * calls. A press stores the grab offset. Each drag step moves the button and, while bBornChicken
 * is set, passes the new position to ShakeCheck, which counts large swings until
 * Game121.ShowSmallChicken runs once. A click that does not follow a drag picks ClickRight or
 * ClickError by the pressed object's name. Every click resets shakeCount and originalPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 拖动类
/// </summary>
public class ButtonChicken : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerClickHandler
{
    public Game121 game121;
    public bool bBornChicken;//是否要生产小鸡
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    private Vector2 offset;
    private bool hasDrag;//是否拖动了

    private Vector2 originalPosition = Vector2.zero; // 存储控件的原始位置
    private int shakeCount = 0;
    /// <summary>
    /// Minimum distance, in parent local units, between two recorded positions for a move to count
    /// as one swing.
    /// </summary>
    private float distance = 50f;// 阀值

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
        shakeCount = 0;
        originalPosition = Vector2.zero;
        // A release after dragging must not count as an answer, so the first click after a drag
        // only clears hasDrag.
        if (hasDrag)//在拖动状态下，不触发点击事件
        {
            hasDrag = false;
            return;
        }

        if (eventData.pointerPress.name.Equals("ButtonSmall"))
        {
            game121.ClickRight(gameObject);
        }
        else
        {
            game121.ClickError(gameObject);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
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
        hasDrag = true;
        var globalMousePos = eventData.position;
        Vector2 localPos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, globalMousePos,
                eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
            // Vector2.zero means "not yet recorded", so the first drag step after a click stores
            // the reference point for ShakeCheck.
            if (originalPosition.Equals(Vector2.zero))
            {
                originalPosition = _rectTransform.anchoredPosition;
            }

            if (bBornChicken)//生成小鸡判断
            {
                if (ShakeCheck(_rectTransform.anchoredPosition))
                {
                    // Cleared so later drag steps skip the check, which means the chick is shown
                    // only once.
                    bBornChicken = false;
                    game121.ShowSmallChicken(_rectTransform.anchoredPosition);
                }
            }
        }
    }
    
    private bool ShakeCheck(Vector2 v2Pos)
    {
        // Example: with distance 50, a move from (0,0) to (60,0) counts one swing and makes (60,0)
        // the new reference. The ninth counted swing (shakeCount 9) returns true.
        if (Vector2.Distance(originalPosition, v2Pos) > distance) //稍微移动则赋值
        {
            shakeCount++;
            originalPosition = v2Pos;
            if (shakeCount > 8) // 按钮左右摆动了多次
            {
                return true;
            }
        }

        return false;
    }
}
