/*
 * Times each press with unscaled time, so a long press still fires while the time scale is zero.
 * Pointer down arms the timer, Update fires once the time is due, and pointer up or exit disarms
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Long press: once a press has been held for longPressTime, onLongPress fires, then again every
/// repeatInterval while the press lasts.
/// </summary>
public class UIEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onLongPress;
    public float longPressTime = 0.5f;
    public float repeatInterval = 0.1f;

    private bool isPressed;
    private float nextTime;

    static public UIEvent Get(GameObject go)
    {
        UIEvent listener = go.GetComponent<UIEvent>();
        if (listener == null) listener = go.AddComponent<UIEvent>();
        return listener;
    }

    void Update()
    {
        if (isPressed && Time.unscaledTime >= nextTime)
        {
            // Re-arms from the current time, so with the defaults a held press fires at 0.5 s,
            // then about every 0.1 s, at most once a frame.
            nextTime = Time.unscaledTime + repeatInterval;
            if (onLongPress != null) onLongPress(gameObject);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressed = true;
        nextTime = Time.unscaledTime + longPressTime;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isPressed = false;
    }
}
