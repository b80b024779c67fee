/*
 * Public methods move the Scrollbar on this same object up or down by its handle size on each
 * call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ScrollbarCtrl : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ScrollBarUp()
    {
        Scrollbar scrollBar = gameObject.GetComponent<Scrollbar>();
        if (scrollBar != null)
        {
            // The Scrollbar keeps its value within 0..1 itself. With a size of 0.25, a value of
            // 0.5 becomes 0.75.
            scrollBar.value += scrollBar.size;
        }
    }

    public void ScrollBarDown()
    {
        Scrollbar scrollBar = gameObject.GetComponent<Scrollbar>();
        if (scrollBar != null)
        {
            scrollBar.value -= scrollBar.size;
        }
    }
}
