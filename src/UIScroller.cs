using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A recycling list under a scroll view: only viewCount items exist, placed in a row or column of
/// cells in _content; as the content scrolls, items that leave the view take the indexes coming
/// into it.
/// </summary>
public class UIScroller : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement _movement = Arrangement.Vertical;
    public int cellPadiding = 0;
    public int cellWidth = 100;
    public int cellHeight = 100;
    public int viewCount = 5;
    public GameObject itemPrefab;
    public RectTransform _content;

    private int _dataCount;
    private int _index = -1;
    private List<UIScrollIndex> _itemList = new List<UIScrollIndex>();
    private Queue<UIScrollIndex> _unUsedQueue = new Queue<UIScrollIndex>();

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
    /// The scroll view's value-changed handler: lays the items out for the content's position.
    /// </summary>
    public void OnValueChange(Vector2 pos)
    {
        int index = GetPosIndex();
        if (_index == index) return;
        _index = index;
        Layout();
    }

    /// <summary>
    /// Inserts a data item at index: the items from there on move one cell on.
    /// </summary>
    public void AddItem(int index)
    {
        if (index > _dataCount) return;
        _dataCount += 1;
        UpdateTotalSize();
        Refresh();
    }

    public void DelItem(int index)
    {
        if (index < 0 || index > _dataCount - 1) return;
        _dataCount -= 1;
        UpdateTotalSize();
        Refresh();
    }

    public Vector3 GetPosition(int i)
    {
        if (_movement == Arrangement.Horizontal)
        {
            return new Vector3(i * (cellWidth + cellPadiding), 0f, 0f);
        }
        return new Vector3(0f, -i * (cellHeight + cellPadiding), 0f);
    }

    private int GetPosIndex()
    {
        if (_movement == Arrangement.Horizontal)
        {
            return Mathf.FloorToInt(-_content.anchoredPosition.x / (cellWidth + cellPadiding));
        }
        return Mathf.FloorToInt(_content.anchoredPosition.y / (cellHeight + cellPadiding));
    }

    private void UpdateTotalSize()
    {
        if (_movement == Arrangement.Horizontal)
        {
            _content.sizeDelta = new Vector2(cellWidth * _dataCount + cellPadiding * Mathf.Max(_dataCount - 1, 0), _content.sizeDelta.y);
        }
        else
        {
            _content.sizeDelta = new Vector2(_content.sizeDelta.x, cellHeight * _dataCount + cellPadiding * Mathf.Max(_dataCount - 1, 0));
        }
    }

    // Every item takes its index again, so a changed count or order shows at once.
    private void Refresh()
    {
        _index = GetPosIndex();
        foreach (UIScrollIndex item in _itemList)
        {
            Recycle(item);
        }
        _itemList.Clear();
        Layout();
    }

    private void Layout()
    {
        int first = Mathf.Max(_index, 0);
        int last = Mathf.Min(first + viewCount, _dataCount);
        for (int i = _itemList.Count - 1; i >= 0; i--)
        {
            UIScrollIndex item = _itemList[i];
            if (item.Index < first || item.Index >= last)
            {
                _itemList.RemoveAt(i);
                Recycle(item);
            }
        }
        for (int i = first; i < last; i++)
        {
            if (_itemList.Exists(item => item.Index == i)) continue;
            UIScrollIndex item = _unUsedQueue.Count > 0 ? _unUsedQueue.Dequeue() : CreateItem();
            item.gameObject.SetActive(true);
            item.Index = i;
            _itemList.Add(item);
        }
    }

    private UIScrollIndex CreateItem()
    {
        GameObject go = Instantiate(itemPrefab);
        go.transform.SetParent(_content, false);
        UIScrollIndex item = go.GetComponent<UIScrollIndex>();
        if (item == null) item = go.AddComponent<UIScrollIndex>();
        item.Scroller = this;
        return item;
    }

    private void Recycle(UIScrollIndex item)
    {
        item.gameObject.SetActive(false);
        _unUsedQueue.Enqueue(item);
    }
}
