// Stand-in for NGUI's layout: UIGrid and UITable place their active children in cells and rows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Places active children in fixed cells, left to right and top to bottom, maxPerLine to a line.</summary>
public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200, cellHeight = 200;
    public bool animateSmoothly;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    public bool sorted { get => sorting == Sorting.Alphabetic; set { if (value) sorting = Sorting.Alphabetic; } }
    protected bool mReposition;
    public bool repositionNow { get => mReposition; set { if (value) { mReposition = true; enabled = true; } } }

    protected virtual void Start() { Reposition(); }
    protected virtual void Update() { if (mReposition) Reposition(); }

    public List<Transform> GetChildList()
    {
        var list = transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }
    public Transform GetChild(int index) { var l = GetChildList(); return index < l.Count ? l[index] : null; }
    public int GetIndex(Transform t) => GetChildList().IndexOf(t);
    public void AddChild(Transform t) { if (t != null) { t.parent = transform; Reposition(); } }
    public bool RemoveChild(Transform t) { if (t == null || t.parent != transform) return false; t.parent = null; Reposition(); return true; }

    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        mReposition = false;
        var list = GetChildList();
        int x = 0, y = 0;
        foreach (var t in list)
        {
            // Pivot, animateSmoothly and keepWithinPanel are ignored here, and CellSnap uses the
            // vertical formula; NGUI's UIGrid offsets the cells by the pivot, springs children
            // into place when animating and snaps each child to its nearest cell under CellSnap.
            var pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, t.localPosition.z);
            t.localPosition = pos;
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        onReposition?.Invoke();
    }
}

/// <summary>Places active children in rows of the given columns, each cell sized by its widgets, padded.</summary>
public class UITable : UIWidgetContainer
{
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    protected bool mReposition;
    public bool repositionNow { get => mReposition; set { if (value) { mReposition = true; enabled = true; } } }
    public bool sorted { get => sorting == Sorting.Alphabetic; set { if (value) sorting = Sorting.Alphabetic; } }

    protected virtual void Start() { Reposition(); }
    protected virtual void LateUpdate() { if (mReposition) Reposition(); }

    public List<Transform> GetChildList()
    {
        var list = transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }

    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        // keepWithinPanel is ignored here; NGUI's UITable keeps the repositioned content within
        // its panel when it is set.
        mReposition = false;
        var list = GetChildList();
        var sizes = list.Select(t => NGUIMath.CalculateRelativeWidgetBounds(t, true)).ToList();
        int cols = columns > 0 ? columns : list.Count;
        int rows = cols == 0 ? 0 : (list.Count + cols - 1) / cols;
        var colW = new float[Math.Max(cols, 1)];
        var rowH = new float[Math.Max(rows, 1)];
        for (int i = 0; i < list.Count; i++)
        {
            colW[i % cols] = Math.Max(colW[i % cols], sizes[i].size.x);
            rowH[i / cols] = Math.Max(rowH[i / cols], sizes[i].size.y);
        }
        float y = 0;
        for (int r = 0; r < rows; r++)
        {
            float x = 0;
            for (int c = 0; c < cols && r * cols + c < list.Count; c++)
            {
                int i = r * cols + c;
                var b = sizes[i];
                var t = list[i];
                float px = x + padding.x - b.min.x;
                float py = direction == Direction.Down ? -(y + padding.y) - b.max.y : y + padding.y - b.min.y;
                t.localPosition = new Vector3(px, py, t.localPosition.z);
                x += colW[c] + padding.x * 2;
            }
            y += rowH[r] + padding.y * 2;
        }
        onReposition?.Invoke();
    }
}
