using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A recycling grid under a scroll view: maxPerLine items a line, viewCount lines in view. Each
/// item carries a UIEnhancedMultiScrollIndex; when an item takes a new index, onItemValueChange
/// tells the game to fill it.
/// </summary>
public class UIMultiScroller : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public delegate void VoidDelegate(GameObject item, int index);

    public event VoidDelegate onItemValueChange;

    public Arrangement _movement = Arrangement.Vertical;
    public int maxPerLine = 1;
    public int cellPadiding = 0;
    public int cellWidth = 100;
    public int cellHeight = 100;
    public int offsetX = 0;
    public int offsetY = 0;
    public int viewCount = 5;
    public GameObject itemPrefab;
    public RectTransform _content;

    private int _dataCount;
    private int _index = -1;
    private List<UIEnhancedMultiScrollIndex> _itemList = new List<UIEnhancedMultiScrollIndex>();

    public int DataCount
    {
        get { return _dataCount; }
        set
        {
            _dataCount = value;
            UpdateTotalSize();
            Refresh();
        }
    }

    /// <summary>
    /// Makes the items of a full view once, then shows the first data items.
    /// </summary>
    public void Init(int dataCount)
    {
        while (_itemList.Count < viewCount * maxPerLine)
        {
            GameObject go = Instantiate(itemPrefab);
            go.transform.SetParent(_content, false);
            UIEnhancedMultiScrollIndex item = go.GetComponent<UIEnhancedMultiScrollIndex>();
            if (item == null) item = go.AddComponent<UIEnhancedMultiScrollIndex>();
            item.Index = -1;
            _itemList.Add(item);
        }
        Fresh(dataCount);
    }

    /// <summary>
    /// Sets the count and shows every item in view again.
    /// </summary>
    public void Fresh(int dataCount)
    {
        DataCount = dataCount;
    }

    private void Refresh()
    {
        _index = GetPosIndex();
        foreach (UIEnhancedMultiScrollIndex item in _itemList)
        {
            item.Index = -1;
        }
        Layout();
    }

    public void OnValueChange(Vector2 pos)
    {
        int index = GetPosIndex();
        if (_index == index) return;
        _index = index;
        Layout();
    }

    public void AddItem(int index)
    {
        if (index > _dataCount) return;
        Fresh(_dataCount + 1);
    }

    public void DelItem(int index)
    {
        if (index < 0 || index > _dataCount - 1) return;
        Fresh(_dataCount - 1);
    }

    public Vector3 GetPosition(int i)
    {
        int line = i / maxPerLine;
        int column = i % maxPerLine;
        if (_movement == Arrangement.Horizontal)
        {
            return new Vector3(offsetX + line * (cellWidth + cellPadiding), -(offsetY + column * (cellHeight + cellPadiding)), 0f);
        }
        return new Vector3(offsetX + column * (cellWidth + cellPadiding), -(offsetY + line * (cellHeight + cellPadiding)), 0f);
    }

    // The first line in view.
    private int GetPosIndex()
    {
        if (_movement == Arrangement.Horizontal)
        {
            return Mathf.Max(Mathf.FloorToInt(-_content.anchoredPosition.x / (cellWidth + cellPadiding)), 0);
        }
        return Mathf.Max(Mathf.FloorToInt(_content.anchoredPosition.y / (cellHeight + cellPadiding)), 0);
    }

    private void UpdateTotalSize()
    {
        int lines = (_dataCount + maxPerLine - 1) / maxPerLine;
        if (_movement == Arrangement.Horizontal)
        {
            _content.sizeDelta = new Vector2(offsetX + lines * (cellWidth + cellPadiding), _content.sizeDelta.y);
        }
        else
        {
            _content.sizeDelta = new Vector2(_content.sizeDelta.x, offsetY + lines * (cellHeight + cellPadiding));
        }
    }

    // Item k of the pool shows the data index of its slot in the lines in view.
    private void Layout()
    {
        int first = _index * maxPerLine;
        int count = _itemList.Count;
        for (int k = 0; k < count; k++)
        {
            UIEnhancedMultiScrollIndex item = _itemList[k];
            int index = first + (k - first % count + count) % count;
            bool active = index < _dataCount;
            item.IsActive = active;
            item.gameObject.SetActive(active);
            if (!active || item.Index == index) continue;
            item.Index = index;
            item.transform.localPosition = GetPosition(index);
            if (onItemValueChange != null) onItemValueChange(item.gameObject, index);
        }
    }
}
