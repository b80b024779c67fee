/*
 * Splits presses into long and short ones. A press held past 0.15 seconds of scaled time raises
 * onLongBegin once from Update, a shorter one raises onLongClick on click, and every release
 * raises onLongEnd. Leaving the object resets the press.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;

public class LongEvent : MonoBehaviour, IPointerClickHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler
{
    public delegate void VoidDelegate(GameObject go);

    public float touchBegin;
    private bool isLong;
    private bool isTouch;

    public event VoidDelegate onLongBegin;
    public event VoidDelegate onLongEnd;
    public event VoidDelegate onLongClick;

    private void Update()
    {
        if (isTouch && Time.time - touchBegin > 0.15 && !isLong)
        {
            isLong = true;
            if (onLongBegin != null)
                onLongBegin(gameObject);
        }
    }
    public static LongEvent Get(GameObject go)
    {
        LongEvent listener = go.GetComponent<LongEvent>();
        if (listener == null) listener = go.AddComponent<LongEvent>();
        return listener;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Unity sends up before click, so after a long press isTouch is already false here and
        // isLong is cleared without a click. For example, down at 1.00 and an Update at 1.16
        // passes 0.15 and marks the press long.
        if (onLongClick != null && !isLong)
        {
            onLongClick(gameObject);
            if (isTouch)
                isTouch = false;
        }
        else if (isLong)
            isLong = false;
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        isTouch = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        touchBegin = Time.time;
        isTouch = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isLong = false;
        isTouch = false;
        touchBegin = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onLongEnd != null)
            onLongEnd(gameObject);
        isTouch = false;
        touchBegin = 0;
    }
}
