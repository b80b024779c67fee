/*
 * Each click of this object's Button makes a copy of the prefab and pushes it onto the first Page
 * found under the parent Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddElement : MonoBehaviour
{
    [SerializeField] private LayoutElement layoutElementPrefab;

    public void Awake()
    {
        var btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            var canvas = GetComponentInParent<Canvas>();
            var page = canvas.GetComponentInChildren<Page>();
            page.PushLayoutElement(Instantiate(layoutElementPrefab));
        });
    }
}
