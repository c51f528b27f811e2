using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list view: one copy of the item template (a BaseCustomItem) per data element under it, laid out by its UIGrid
/// or UITable when it has one. SetData makes the items anew; UpdateData gives the existing items new data,
/// adding or removing items as the count changes.
/// </summary>
public class CustomList : MonoBehaviour
{
    private readonly List<BaseCustomItem> items = new List<BaseCustomItem>();
    private GameObject template;
    private IList data;

    public int GetDataLength()
    {
        return data == null ? 0 : data.Count;
    }

    public BaseCustomItem GetItem(int index)
    {
        return index >= 0 && index < items.Count ? items[index] : null;
    }

    public BaseCustomItem[] GetItemList()
    {
        return items.ToArray();
    }

    public void SetData(IList list)
    {
        SetData(list, template);
    }

    public void SetData(IList list, GameObject itemTemplate)
    {
        foreach (BaseCustomItem item in items)
            if (item != null)
                Destroy(item.gameObject);
        items.Clear();
        template = itemTemplate;
        data = list;
        UpdateData();
    }

    public void UpdateData(IList list)
    {
        data = list;
        UpdateData();
    }

    public void UpdateData()
    {
        int count = GetDataLength();
        while (items.Count > count)
        {
            Destroy(items[items.Count - 1].gameObject);
            items.RemoveAt(items.Count - 1);
        }
        while (items.Count < count && template != null)
        {
            GameObject go = NGUITools.AddChild(gameObject, template);
            go.SetActive(true);
            BaseCustomItem item = go.GetComponent<BaseCustomItem>() ?? go.AddComponent<BaseCustomItem>();
            item.OnCreate();
            items.Add(item);
        }
        for (int i = 0; i < items.Count; i++)
            items[i].OnSetItemData(i, data[i]);
        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();
        UITable table = GetComponent<UITable>();
        if (table != null)
            table.Reposition();
    }
}
