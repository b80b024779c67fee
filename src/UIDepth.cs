/*
 * In Start, applies order either as an overriding Canvas sort on this object, adding a Canvas if
 * it has none, or to every renderer on it and its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;
    
    void Start()
    {
        if (isUI)
        {
            var canvas = this.GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = this.gameObject.AddComponent<Canvas>();
            }
            // Without the override, a nested canvas keeps its parent's sorting.
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            var renderers = this.GetComponentsInChildren<Renderer>();
            foreach (var r in renderers)
            {
                r.sortingOrder = order;
            }
        }
    }
}
