/*
 * Hooks the Button on this object so each click finds the first Page under the parent Canvas and
 * pops a layout element from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveElement : MonoBehaviour {

    [SerializeField]
    LayoutElement layoutElementPrefab;

    public void Awake()
    {
        Button button = GetComponent<Button>();
        button.onClick.AddListener(()=> {
            // The canvas and page are looked up on every click, so a page added after Awake is
            // still found.
            Canvas canvas = GetComponentInParent<Canvas>();
            Page page = canvas.GetComponentInChildren<Page>();
            page.PopLayoutElement();
        });
    }
}
