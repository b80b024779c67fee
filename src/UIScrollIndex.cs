using UnityEngine;

/// <summary>
/// An item of a UIScroller: setting its index places it at that index's position.
/// </summary>
public class UIScrollIndex : MonoBehaviour
{
    private UIScroller _scroller;
    private int _index = -1;

    public int Index
    {
        get { return _index; }
        set
        {
            _index = value;
            transform.localPosition = _scroller.GetPosition(_index);
            gameObject.name = _index.ToString();
        }
    }

    public UIScroller Scroller
    {
        set { _scroller = value; }
    }
}
