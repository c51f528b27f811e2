using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that makes one copy of <see cref="ItemRenderer"/> per entry of <see cref="DataProvider"/>
/// and hands each entry to the copy's <see cref="UIItemRenderer"/>; a null provider empties it.
/// </summary>
public class UIListContent : MonoBehaviour
{
    public GameObject ItemRenderer;
    private ListCollection dataProvider;
    private readonly List<GameObject> items = new List<GameObject>();

    public ListCollection DataProvider
    {
        get { return dataProvider; }
        set
        {
            dataProvider = value;
            Refresh();
        }
    }

    private void Refresh()
    {
        int count = dataProvider == null ? 0 : dataProvider.Count;
        while (items.Count > count)
        {
            Destroy(items[items.Count - 1]);
            items.RemoveAt(items.Count - 1);
        }
        for (int i = 0; i < count; i++)
        {
            if (i == items.Count)
            {
                GameObject go = NGUITools.AddChild(gameObject, ItemRenderer);
                go.SetActive(true);
                items.Add(go);
            }
            UIItemRenderer renderer = items[i].GetComponent<UIItemRenderer>();
            if (renderer != null)
                renderer.Data = dataProvider[i];
        }
        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();
    }
}
