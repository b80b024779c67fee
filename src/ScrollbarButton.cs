/*
 * Makes the "up" and "down" child objects step the child vertical Scrollbar by barValue on both
 * click and long press. The value is clamped to the 0..1 range.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ScrollbarButton : MonoBehaviour
{
    /// <summary>
    /// This is set once in Start, and both step methods return early while it is null.
    /// </summary>
    Scrollbar scrollbar;
    public float barValue = 0.1f;
    // Use this for initialization
    void Start()
    {
        scrollbar = transform.FindChild("Scrollbar Vertical").GetComponent<Scrollbar>();
        if (null == scrollbar)
        {
            return;
        }

        GameObject up = transform.FindChild("up").gameObject;
        if (null == up)
        {
            return;
        }

        GameObject down = transform.FindChild("down").gameObject;
        if (null == down)
        {
            return;
        }

        // Click and long press on each button call the same step method.
        EventTriggerListener.Get(up).onClick += ScrollBarUp;
        UIEvent.Get(up).onLongPress += ScrollBarUp;

        EventTriggerListener.Get(down).onClick += ScrollBarDown;
        UIEvent.Get(down).onLongPress += ScrollBarDown;
    }

    void ScrollBarUp(GameObject go)
    {
        if (null == scrollbar)
        {
            return;
        }

        // With barValue 0.1, a value of 0.95 steps to 1.05 and is then clamped back to 1.
        scrollbar.value += barValue;
        if (scrollbar.value > 1)
        {
            scrollbar.value = 1;
        }
    }

    void ScrollBarDown(GameObject go)
    {
        if (null == scrollbar)
        {
            return;
        }

        // Stepping down from 0.05 with barValue 0.1 gives -0.05, which is clamped to 0.
        scrollbar.value -= barValue;
        if (scrollbar.value < 0)
        {
            scrollbar.value = 0;
        }
    }


}
