using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DropCom : MonoBehaviour,IDropHandler
{
    public UnityEvent onDropEvent;

    /// <summary>
    /// Code-side drop callback. It gets the event data so listeners can tell which object was
    /// dragged. It is null-checked because it may have no subscribers.
    /// </summary>
    public Action<PointerEventData> onAcitonDrop;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnDrop(PointerEventData eventData)
    {
        Debug.Log("OnDrop " + name);
        onDropEvent.Invoke();
        if (onAcitonDrop != null)
        {
            onAcitonDrop.Invoke(eventData);
        }
    }
}
