using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Forwards press and release separately, with no click logic, so several buttons can each be held
/// by a different finger at once.
/// </summary>
public class ButtonMultiTouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public UnityEvent onEventPointDown;
    public UnityEvent onEventPointUp;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        onEventPointDown.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onEventPointUp.Invoke();
    }
}
