/*
 * Lets code subscribe to UI pointer events on any object. Get returns the object's listener and
 * adds one when none exists. The EventSystem calls the overrides, and each raises its matching
 * event with the object, plus the event data for drags. Because the overrides do not call the base
 * methods, entries in the inspector's trigger list for these event types do not run. Two static
 * helpers edit click handlers: removeAllClick drops them, and addClickByObj copies them from one
 * object to another.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void DragDelegate(GameObject go, PointerEventData eventData);

    public event VoidDelegate onClick;
    public event VoidDelegate onDown;
    public event VoidDelegate onEnter;
    public event VoidDelegate onExit;
    public event VoidDelegate onUp;
    public event VoidDelegate onSelect;
    public event VoidDelegate onUpdateSelect;
    public event DragDelegate onEndDrag;
    public event DragDelegate onDrag;

    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject, eventData);
    }

    public static void removeAllClick(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        // Even when only clearing handlers, this adds a listener to an object that had none.
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        // Each delegate in the invocation list is removed in turn. The list is a copy, so
        // unsubscribing inside the loop does not disturb it.
        if (listener.onClick != null)
        {
            foreach (System.Delegate d in listener.onClick.GetInvocationList())
            {
                listener.onClick -= (EventTriggerListener.VoidDelegate)d;
            }
        }
    }
    /// <summary>
    /// 拷贝Button1上的Button2点击事件
    /// </summary>
    public static void addClickByObj(GameObject to, GameObject from)
    {
        EventTriggerListener dto = to.GetComponent<EventTriggerListener>();
        if (dto == null) dto = to.AddComponent<EventTriggerListener>();
        EventTriggerListener dfrom = from.GetComponent<EventTriggerListener>();
        if (dfrom == null) dfrom = from.AddComponent<EventTriggerListener>();
        // The source keeps its handlers. Copying twice subscribes each handler twice. Copied
        // handlers receive the target object when the target is clicked.
        if (dfrom.onClick != null)
        {
            foreach (System.Delegate d in dfrom.onClick.GetInvocationList())
            {
                dto.onClick += (EventTriggerListener.VoidDelegate)d;
            }
        }
    }
}
