/*
 * Forwards eight UGUI pointer and selection callbacks to public delegate fields. Each delegate is
 * called with the adapter's own GameObject. Get returns the adapter already on a GameObject or
 * adds one, so repeated calls share one set of handler fields.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards UGUI pointer events to delegates with the GameObject, like EventTriggerListener. The
/// delegates are plain public fields so that the Lua binding can combine and remove handlers.
/// </summary>
public class EventTriggerAdapter : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
    public VoidDelegate onEndDrag;

    /// <summary>
    /// The component is added only when GetComponent finds none, so handlers set earlier on the
    /// same GameObject survive later Get calls.
    /// </summary>
    static public EventTriggerAdapter Get(GameObject go)
    {
        EventTriggerAdapter adapter = go.GetComponent<EventTriggerAdapter>();
        if (adapter == null) adapter = go.AddComponent<EventTriggerAdapter>();
        return adapter;
    }

    /// <summary>
    /// None of these overrides calls the base EventTrigger method, so entries in the trigger's own
    /// inspector list do not run for these events.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        // A null field means no handler is attached and the event is dropped.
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

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject);
    }
}
