/*
 * Recycling grid for an NGUI scroll view. SetData takes a list (or a 1-based Lua table) and a
 * template object, sizes an item pool from the panel's clip area and builds it over several frames
 * in SetList. The pool has a fixed first item for data index 0, a fixed last item placed on the
 * final data cell, and a middle block in itemList. Once the pool is built, each LateUpdate calls
 * SetPosition, which uses the clip offset's shift since the build to move middle items that leave
 * the view by whole rows through MoveDown and MoveUp, then rebinds each one to the data index its
 * new cell implies.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class CustomGrid : MonoBehaviour
{
    public UIScrollView ScrollView;
    private UIPanel _panel;
    /// <summary>
    /// Created by AddBaseComponents as the child "AREA"; every pooled item is parented to it.
    /// </summary>
    [HideInInspector]
    public GameObject Area;
    /// Maximum columns (horizontal) or rows (vertical). 0 = unlimited.
    int _maxPerLine = 0;
    /// <summary>
    /// Template for items. The first pooled item is this object itself, reparented under Area;
    /// every other item is a clone of it.
    /// </summary>
    [HideInInspector]
    public GameObject ItemGo;

    public float CellWidth = 100;
    public float CellHeight = 100;
    //Dump Item N
    public int DumpItemN = 2;
    public Vector3 ItemScale = Vector3.one;

    /// <summary>
    /// _fItem is bound to data index 0 and _lItem to the final index. Neither is in itemList, so
    /// SetPosition never moves them.
    /// </summary>
    BaseCustomItem _fItem;
    BaseCustomItem _lItem;
    List<BaseCustomItem> itemList = new List<BaseCustomItem>();

    /// <summary>
    /// Number of items built: the visible cells, plus two rows' worth of fitting columns, plus 2,
    /// capped at the data length.
    /// </summary>
    int _itemN;//create item
    /// <summary>
    /// Cells visible at once (columns × visible rows); it also sets the highest index that Index
    /// and SetIndex accept.
    /// </summary>
    int _contentItemN;
    List<object> _dataList;

    float _listZeroOffsetX = 0;
    float _listZeroOffsetY = 0;
    int _index = 0;

    bool _isFirst = false;
    /// <summary>
    /// Set only at the end of SetList; Index, SetIndex and scroll tracking do nothing until then.
    /// </summary>
    bool _isReady = false;
    int _itemIdx = 0;

    public BaseCustomItem[] GetItemList()
    {
        // Returns a copy with the first item at the front and the last at the end. Either may be
        // null before a build, which UpdateData skips.
        var tempList = new List<BaseCustomItem>(itemList);
        tempList.Insert(0, _fItem);
        tempList.Add(_lItem);
        return tempList.ToArray();
    }

    void Start()
    {
        Init();
    }

    void LateUpdate()
    {
        if (itemList.Count <= 0)
            return;

        SetIndex(CheckFirstIndex());
    }


    void Init()
    {
        if (_isFirst)
            return;
        _isFirst = true;
        AddBaseComponents();
        SetProperty();

        itemList.Clear();

        ScrollView.onStoppedMoving += AllItemStoped;
    }

    /// Automatically add the required components.
    void AddBaseComponents()
    {
        Area = NGUITools.AddChild(gameObject);
        Area.name = "AREA";
        if (ScrollView == null)
            ScrollView = transform.GetComponentInParent<UIScrollView>();
        if (ScrollView == null)
        {
            Debug.LogError("UIScrollView CONTENT IS WRONG LOCATION!!!!");
        }
        else
        {
            _panel = ScrollView.gameObject.GetComponent<UIPanel>();
            if (_panel == null)
                Debug.LogError("UIPANEL IS NULL!!!!");
        }
    }

    void SetProperty()
    {
        Area.transform.localPosition = Vector3.zero;
        Area.transform.localScale = Vector3.one;
    }


    #region Excute Function

    public int Index
    {
        get
        {
            return _index;
        }
        set
        {
            if (_index == value)
                return;
            if (_dataList == null)
                return;
            if (itemList == null)
                return;
            if (!_isReady)
                return;

            _index = Mathf.Min(Mathf.Max(0, value), _dataList.Count - _contentItemN);
            // The division is integer, so CeilToInt changes nothing: with 3 columns, index 7 gives
            // 7 / 3 = 2 rows, an offset of 2 × CellHeight.
            var offset = Mathf.CeilToInt(_index / _maxPerLine) * CellHeight;

            // A request beyond the clamp scrolls to the very bottom: content height minus clip
            // height.
            if (value > _index)
                offset = ScrollView.bounds.size.y - _panel.clipRange.w;

            ScrollView.ResetPosition();
            ScrollView.MoveRelative(new Vector3(0, offset));
        }
    }

    private void SetIndex(int idx)
    {
        if (_dataList == null)
            return;
        if (itemList == null)
            return;
        if (!_isReady)
            return;

        _index = Mathf.Min(Mathf.Max(0, idx), _dataList.Count - _contentItemN);
        SetPosition();
    }

    void AllItemStoped()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            BaseCustomItem item = itemList[i];
            item.OnStopedList();
        }

        if (_fItem != null)
            _fItem.OnStopedList();
        if (_lItem != null)
            _lItem.OnStopedList();
    }

    int CheckFirstIndex()
    {
        // Rows scrolled past since the build. For example, with a recorded offset of 0, a clip
        // offset of -250 and CellHeight 100, (0 + 250) / 100 floors to 2.
        return Mathf.FloorToInt((_listZeroOffsetY - _panel.clipOffset.y) / CellHeight);
    }

    void SetData(List<object> list)
    {
        Init();
        StopAllCoroutines();
        // A null or empty list still clears the existing items before returning.
        ItemClear();

        if (list == null || list.Count <= 0)
            return;

        _dataList = list;

        if (ItemGo == null)
        {
            Debug.LogError("item is Null");
            return;
        }
        int currentLine = Mathf.FloorToInt(_panel.clipRange.z / CellWidth);
        if (_maxPerLine == 0)
            _maxPerLine = currentLine;

        var _line = Mathf.CeilToInt(_panel.clipRange.w / CellHeight);
        _contentItemN = _maxPerLine * _line;
        // Example: a 500×400 clip with 100×100 cells gives 5 columns and 4 rows, so 20 visible
        // cells and 20 + 10 + 2 = 32 items, then capped at the data count.
        var line = (_contentItemN + currentLine * 2) + 2;

        _itemN = Mathf.Min(line, _dataList.Count);
        _itemIdx = 0;

        _isReady = false;
        if (gameObject.activeInHierarchy)
            StartCoroutine(SetList());
    }

    public void SetData(List<object> list, GameObject go)
    {
        ItemGo = go;
        SetData(list);
    }

    public void SetData(LuaTable list, GameObject go)
    {
        List<object> temp = new List<object>();
        for (int i = 0, count = list.Count(); i < count; i++)
        {
            temp.Add(list[i + 1]);
        }
        ItemGo = go;
        SetData(temp);
    }

    public void OnEnable()
    {
        if (_dataList == null || _dataList.Count <= 0)
            return;

        // Restarts an unfinished build, e.g. after the object was disabled mid-build (which stops
        // its coroutines) or given data while inactive.
        if (!_isReady)
        {
            StopAllCoroutines();
            ItemClear();
            StartCoroutine(SetList());
        }
    }

    void ItemClear()
    {
        // the first and last items are not in itemList: with one or two entries they still go
        if (itemList == null)
            return;

        for (int i = itemList.Count - 1; i >= 0; i--)
        {
            BaseCustomItem _item = itemList[i];
            GameObject.Destroy(_item.gameObject);
        }

        if (_fItem != null)
        {
            // The first item is the template ItemGo itself, so that object is kept and only the
            // reference is cleared.
            if (_fItem.gameObject != ItemGo)
                GameObject.Destroy(_fItem.gameObject);
            _fItem = null;
        }
        if (_lItem != null)
        {
            GameObject.Destroy(_lItem.gameObject);
            _lItem = null;
        }

        itemList.Clear();
    }

    #endregion

    #region Item Function


    /// <summary>
    /// Builds items one at a time, waiting for the end of the frame after indices 4, 8, 12 and so
    /// on, to spread the cost over frames.
    /// </summary>
    IEnumerator<YieldInstruction> SetList()
    {
        #region create Item
        int x = 0;
        int y = 0;
        for (int i = _itemIdx; i < _itemN; i++)
        {
            GameObject go = ItemGo;

            if (i != 0)
                go = NGUITools.AddChild(Area, ItemGo);

            BaseCustomItem _item = go.GetComponent<BaseCustomItem>();
            if (_itemIdx == 0 && _item.luatable != null && _item.luatable.Length > 0)
            {
                ScriptManager.Instance.GetScriptBehaviour(_item.luatable, go);
            }

            go.SetActive(true);
            _item.transform.parent = Area.gameObject.transform;
            _item.transform.localScale = ItemScale;

            if (i == 0)//FirstItem
            {
                _item.transform.localPosition = Vector3.zero;
                _fItem = _item;
            }
            else if (i == _itemN - 1)//LastItem
            {
                // The last item sits on the final data cell: with 23 entries and 5 columns, row =
                // 5 and column = 23 % 5 = 3, so it goes to (2 × CellWidth, −4 × CellHeight).
                int row = Mathf.CeilToInt(_dataList.Count / (float)_maxPerLine);
                int line = _dataList.Count % _maxPerLine;
                if (line == 0)
                    line = _maxPerLine;
                var mPos = new Vector3((line - 1) * CellWidth, -((row - 1) * CellHeight), 0);
                _item.transform.localPosition = Vector3.zero + mPos;
                _lItem = _item;
            }
            else
            {
                // Middle items fill cells row by row from x and y, which also count the first
                // item, so item i occupies grid cell i.
                _item.transform.localPosition = Vector3.zero + new Vector3(x * CellWidth, -y * CellHeight, 0);
                itemList.Add(_item);
            }

            var vec3 = _item.transform.localPosition;
            // The data index is read back from the position as row × columns + column; in the
            // 23-entry example the last item gets 4 × 5 + 3 − 1 = 22.
            int idx = Mathf.Abs(Mathf.CeilToInt(vec3.y / CellHeight));
            if (i == _itemN - 1)
            {
                int line = _dataList.Count % _maxPerLine;
                if (line == 0)
                    line = _maxPerLine;
                idx = idx * _maxPerLine + line - 1;
            }
            else
            {
                idx = idx * _maxPerLine + x;
            }

            _item.OnCreate();
            _item.OnSetItemData(idx, _dataList[idx]);
            if (++x >= _maxPerLine && _maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
            if (i > 0 && i % 4 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        #endregion

        if (ScrollView == null)
            ScrollView = transform.GetComponentInParent<UIScrollView>();
        ScrollView.ResetPosition();

        AllItemStoped();
        _listZeroOffsetX = _panel.clipOffset.x;
        _listZeroOffsetY = _panel.clipOffset.y;
        _isReady = true;
        yield return null;
    }

    void SetPosition()
    {
        //Next Stage
        if (itemList.Count + 2 == _dataList.Count)
        {
            // Every data entry already has its own item, so nothing needs recycling.
            return;
        }

        float d = _listZeroOffsetY - _panel.clipOffset.y;
        for (int i = 0; i < itemList.Count; i++)
        {
            BaseCustomItem _item = itemList[i];

            int idx = (int)0;
            // An item more than one row (plus 10) beyond the top becomes a candidate to move down
            // past the rest of the pool.
            if (_item.transform.localPosition.y + d > CellHeight + 10)
            {
                float l = (Mathf.FloorToInt(itemList.Count / System.Convert.ToSingle(_maxPerLine))) * CellHeight;
                if ((_item.transform.localPosition.y - _lItem.transform.localPosition.y) <= l
                    && (_item.transform.localPosition.x - _lItem.transform.localPosition.x) >= 0)
                {
                    continue;
                }

                MoveDown(_item, d);
                // vx is the row and vy the column of the new cell, so idx = row × columns +
                // column.
                int vx = Mathf.Abs(Mathf.CeilToInt(_item.transform.localPosition.y / CellHeight));
                int vy = Mathf.Abs(Mathf.CeilToInt(_item.transform.localPosition.x / CellWidth));
                idx = (int)(vx * _maxPerLine + vy);

                _item.OnSetItemData(idx, _dataList[idx]);
            }
            else if (_item.transform.localPosition.y + d < -CellHeight * (itemList.Count / _maxPerLine - 2))
            {
                if ((_item.transform.localPosition.y - _fItem.transform.localPosition.y) > -(itemList.Count / _maxPerLine + 1) * CellHeight
                    && (_item.transform.localPosition.x - _fItem.transform.localPosition.x) <= 0)
                {
                    continue;
                }
                MoveUp(_item, d);
                int vx = Mathf.Abs(Mathf.CeilToInt(_item.transform.localPosition.y / CellHeight));
                int vy = Mathf.Abs(Mathf.CeilToInt(_item.transform.localPosition.x / CellWidth));
                idx = (int)(vx * _maxPerLine + vy);

                _item.OnSetItemData(idx, _dataList[idx]);
            }
        }
    }

    void MoveDown(BaseCustomItem _item, float pos)
    {
        // Moves the item while it is more than DumpItemN rows beyond the top, one block of middle
        // rows at a time, and recurses until that no longer holds.
        if (_item.transform.localPosition.y + pos > CellHeight * DumpItemN)
        {
            float itemMoveY = Mathf.FloorToInt(_dataList.Count / System.Convert.ToSingle(_maxPerLine)) * CellHeight;
            if (_dataList.Count % _maxPerLine != 0)
            {
                itemMoveY += CellHeight;
            }
            // Float division: 30 middle items in 5 columns give a 6-row move. With CellHeight 100,
            // d = 450 and y = 0, the item goes to −600; since −600 + 450 = −150 is not above 200,
            // recursion stops.
            float moveY = (CellHeight * itemList.Count / _maxPerLine);
            if (_item.transform.localPosition.y - moveY > -itemMoveY)
            {
                Vector3 newPo = new Vector3(_item.transform.localPosition.x, _item.transform.localPosition.y - moveY, 0);
                if (System.Math.Abs(newPo.y - _lItem.transform.localPosition.y) < 0.01f)
                {
                    if (newPo.x > _lItem.transform.localPosition.x)
                    {
                        return;
                    }
                }
                _item.transform.localPosition = newPo;
                MoveDown(_item, pos);
            }
        }
    }

    void MoveUp(BaseCustomItem _item, float pos)
    {
        // Moves up by the middle block's whole rows (integer division) while the item is below the
        // lower threshold, but never above y = 0.
        if (_item.transform.localPosition.y + pos < -CellHeight * ((int)(itemList.Count / _maxPerLine - 2)))
        {
            float uMoveY = (itemList.Count / _maxPerLine) * CellHeight;
            if (_item.transform.localPosition.y + uMoveY <= 0)
            {
                _item.transform.localPosition = new Vector3(_item.transform.localPosition.x, _item.transform.localPosition.y + uMoveY, 0);
                MoveUp(_item, pos);
            }
        }
    }

    /// <summary>
    /// Item指标找GameObject
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public BaseCustomItem GetItem(int index)
    {
        // The first and last entries map straight to their fixed items; other indices are looked
        // up among the middle items by their current itemIndex, giving null if none holds it.
        if (index == 0)
            return _fItem;
        if (index == _dataList.Count - 1)
            return _lItem;

        if (index - 1 >= _dataList.Count)
            return null;

        var tempList = itemList.Where(data => data.itemIndex == index).ToList();
        if (tempList == null || tempList.Count == 0)
            return null;

        return tempList.First();
    }

    public int GetDataLength()
    {
        if (_dataList == null)
            return 0;

        return _dataList.Count;
    }

    public void UpdateData()
    {
        foreach (BaseCustomItem _item in GetItemList())
        {
            if (_item == null)
                continue;
            _item.OnSetItemData(_item.itemIndex, _item.data);
        }
    }

    public void UpdateData(List<object> list)
    {
        _dataList = list;
        foreach (BaseCustomItem _item in GetItemList())
        {
            if (_item == null)
                continue;
            _item.OnSetItemData(_item.itemIndex, _dataList[_item.itemIndex]);
        }
    }

    public void UpdateData(LuaTable list)
    {
        List<object> temp = new List<object>();
        for (int i = 0, count = list.Count(); i < count; i++)
        {
            temp.Add(list[i + 1]);
        }
        UpdateData(temp);
    }


    public void UpdataData2(List<object> list)
    {
        _dataList = list;
        // Unlike UpdateData, this binds the first item to 0 and the last to the new final index.
        // Both items must exist and the list must not be empty.
        _fItem.OnSetItemData(0, list[0]);
        _lItem.OnSetItemData(list.Count - 1, list[list.Count - 1]);
        for (int i = 0, n = itemList.Count; i < n; i++)
        {
            itemList[i].OnSetItemData(itemList[i].itemIndex, list[itemList[i].itemIndex]);
        }
    }
    #endregion
}
