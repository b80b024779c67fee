/*
 * Gives a 3D object a click event. Get reuses the component or adds it, and OnMouseDown, whether
 * raised by Unity or sent for touches, invokes onClick with this object.
 */
using UnityEngine;

public class Click3D : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public event VoidDelegate onClick;

    static public Click3D Get(GameObject go)
    {
        Click3D listener = go.GetComponent<Click3D>();
        if (listener == null) listener = go.AddComponent<Click3D>();
        return listener;
    }
    //3DOT组件
    public void OnMouseDown()
    {
        if (onClick != null) onClick(gameObject);
    }
}
