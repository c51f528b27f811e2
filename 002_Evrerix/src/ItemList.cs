using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list in a clipped scroll panel: one copy of <see cref="itemPrefab"/> per object, laid
/// top-down at the item height and handed its object through <see cref="initFun"/> (without one, through the item's
/// <see cref="BaseItem"/>).
/// </summary>
public class ItemList : MonoBehaviour
{
    protected GameObject itemPrefab;
    protected List<object> objectList;
    protected Action<GameObject, object> initFun;
    protected float xOffset;
    protected float itemHeight;
    protected readonly List<GameObject> items = new List<GameObject>();

    protected void SetHeight(float height)
    {
        itemHeight = height;
    }

    protected void SetMountLoc(float x)
    {
        xOffset = x;
        for (int i = 0; i < items.Count; i++)
            items[i].transform.localPosition = ItemPosition(i);
    }

    protected void SetData()
    {
        int count = objectList == null ? 0 : objectList.Count;
        while (items.Count > count)
        {
            Destroy(items[items.Count - 1]);
            items.RemoveAt(items.Count - 1);
        }
        for (int i = 0; i < count; i++)
        {
            if (i == items.Count)
                items.Add(NGUITools.AddChild(gameObject, itemPrefab));
            GameObject item = items[i];
            item.SetActive(true);
            item.transform.localPosition = ItemPosition(i);
            if (initFun != null)
                initFun(item, objectList[i]);
            else if (item.GetComponent<BaseItem>() != null)
                item.GetComponent<BaseItem>().SetData(objectList[i]);
        }
    }

    protected void ClearAllItem()
    {
        foreach (GameObject item in items)
        {
            if (item != null)
                Destroy(item);
        }
        items.Clear();
    }

    /// <summary>Scrolls back so the first item is at the top of the panel.</summary>
    protected void ResetPosition()
    {
        ScrollTo(0);
    }

    /// <summary>Scrolls so the last item is at the bottom of the panel, when the items overflow it.</summary>
    protected void ResetToBottom()
    {
        UIPanel panel = GetComponent<UIPanel>();
        float viewHeight = panel != null ? panel.finalClipRegion.w : 0;
        ScrollTo(Mathf.Max(0, items.Count * itemHeight - viewHeight));
    }

    private void ScrollTo(float y)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null)
            return;
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(p.x, y, p.z);
        panel.clipOffset = new Vector2(panel.clipOffset.x, -y);
    }

    private Vector3 ItemPosition(int index)
    {
        UIPanel panel = GetComponent<UIPanel>();
        float top = panel != null ? panel.finalClipRegion.w / 2 : 0;
        return new Vector3(xOffset, top - itemHeight * (index + 0.5f), 0);
    }
}
