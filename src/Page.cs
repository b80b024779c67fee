using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A page of layout elements: pushed ones are laid out under it, the last one is popped first.
/// </summary>
public class Page : MonoBehaviour
{
    private List<LayoutElement> elements = new List<LayoutElement>();

    public void PushLayoutElement(LayoutElement element)
    {
        element.transform.SetParent(transform, false);
        elements.Add(element);
    }

    public void PopLayoutElement()
    {
        if (elements.Count == 0) return;
        LayoutElement last = elements[elements.Count - 1];
        elements.RemoveAt(elements.Count - 1);
        Destroy(last.gameObject);
    }
}
