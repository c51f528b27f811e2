/*
 * A scrolling list built on ItemList that validates its NGUI panel and item prefab before filling
 * items from a list of objects. One SetItemData overload loads the prefab by path through
 * AssetLoader and holds a reference on that asset; the other takes a ready prefab. Both store the
 * list and init callback, then call CheckAndSetData. That validates the panel once, validates the
 * prefab and sets the item height, then fills items only while the object is active. OnEnable
 * repeats this, so data given while inactive appears on enable. Clear removes items and releases
 * the held asset, and it runs on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CustomItemList : ItemList {


    /// <summary>
    /// Set by CheckPanelTransform so the panel checks run only on its first call.
    /// </summary>
    private bool isCheck;

    void OnEnable()
    {
        // itemPrefab is null until data has been given, so enabling before any SetItemData call
        // skips validation instead of throwing in CheckItemPref.
        if (itemPrefab != null)
        {
            CheckAndSetData();
        }
    }

    void OnDestroy()
    {
        Clear();
    }

    /// <summary>
    /// Asset that supplies itemPrefab when the path overload is used. This component holds one
    /// reference on it until ClearOldAsset releases it.
    /// </summary>
    private Asset asset;
    private void Clear()
    {
        ClearAllItem();
        ClearOldAsset();
    }

    private void ClearOldAsset()
    {
        if (asset != null)
        {
            asset.ReleaseRef();
            asset = null;
        }
    }



    public void SetItemData(List<object> list, string itemPath, Action<GameObject, object> gameObjectInitFun = null)
    {
        if (list == null || list.Count == 0)
        {
            Clear();
            return;
        }
        // The new asset is loaded before the old one is released. When loading fails, Clear
        // removes items and releases the old asset, and the stored list is left as it was.
        Asset temp = SingletonMono<AssetLoader>.Instance.SyncLoad(itemPath);
        if (temp == null)
        {
            Clear();
            return;
        }
        ClearOldAsset();
        asset = temp;
        asset.AddRef();
        itemPrefab = asset.mainObject as GameObject;
        this.objectList = list;
        initFun = gameObjectInitFun;
        CheckAndSetData();
    }

    public void SetItemData(List<object> list, GameObject itemPref, Action<GameObject, object> gameObjectInitFun = null)
    {
        // A prefab passed in directly is not reference counted, so any asset still held from the
        // path overload is released first.
        ClearOldAsset();
        this.objectList = list;
        this.itemPrefab = itemPref;
        initFun = gameObjectInitFun;
        CheckAndSetData();
    }

    void CheckAndSetData()
    {
        CheckPanelTransform();
        CheckItemPref();
        SetItemHeight();
        // Panel and prefab checks run even while inactive, so a bad setup throws at once. Only the
        // filling waits for OnEnable.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        SetData();
    }

    [ContextMenu("ResetPosition")]
    public void ResetPos()
    {
        ResetPosition();
    }

    public void ToBottom()
    {
        ResetToBottom();
    }



    void RealCheckPanel()
    {
        // The list requires local X and Y of zero and a zero clip offset; position is meant to be
        // set through the panel's center. These violations throw, while a wrong clipping mode or
        // an unset disableDragIfFits is logged and corrected in place.
        Vector3 tempVector = this.transform.localPosition;
        if (tempVector.x != 0)
        {
            throw new Exception("Transform Position X 必须等于0， 请修改UIPanel 的Center X 来调整位置, 物体:" + CommonUtil.GetHierachyPath(this.gameObject));
        }
        if (this.transform.localPosition.y != 0)
        {
            throw new Exception("Transform Position Y 必须等于0， 请修改UIPanel 的Center Y 来调整位置, 物体:" + CommonUtil.GetHierachyPath(this.gameObject));
        }
        UIPanel panel = this.GetComponent<UIPanel>();
        if (panel == null)
        {
            throw new Exception("请增加UIPanel到物体上，GameObject:" + gameObject.name);
        }
        Vector2 panelOffset = panel.clipOffset;
        if (panelOffset != Vector2.zero)
        {
            throw new Exception("Panel SoftClip Offset XY 值 必须都为零，请修改修改UIPanel 的Center XY 来调整位置， 物体:" + CommonUtil.GetHierachyPath(this.gameObject));
        }
        if (panel.clipping != UIDrawCall.Clipping.SoftClip)
        {
            Debug.LogError("UIPanel的Clipping方式不为SoftClip，自动修改为SoftClip，物体：" + gameObject.name);
            panel.clipping = UIDrawCall.Clipping.SoftClip;
        }
        UIScrollView scroll = this.GetComponent<UIScrollView>();
        if (scroll == null)
        {
            throw new Exception("no UIScrollView on GameObject:" + gameObject.name);
        }
        if (scroll.disableDragIfFits == false)
        {
            Debug.LogError("UIScrollView的CancelDragIfFits未打开，自动修改为打开，物体：" + gameObject.name);
            scroll.disableDragIfFits = true;
        }
    }




    void CheckPanelTransform()
    {
        if (isCheck)
            return;
        isCheck = true;
        RealCheckPanel();
    }

    void CheckItemPref()
    {
        if (itemPrefab == null)
        {
            throw new Exception("Item null, CustomeItemList need an valid Item, CostomItemList:" + CommonUtil.GetHierachyPath(gameObject));
        }
        UIWidget sprite = itemPrefab.GetComponent<UIWidget>();
        if (sprite == null)
        {
            throw new Exception("no UIWidget, UISprite or UITexture on gameObject：" + this.itemPrefab.gameObject);
        }
        UIPanel panel = this.GetComponent<UIPanel>();
        // finalClipRegion.z is the clip width. An item at least that wide is logged as an error
        // but still accepted.
        float panelWidth = panel.finalClipRegion.z;
        if (sprite.width >= panelWidth)
        {
            Debug.LogError("Item的宽度太大，会导致UIScrollView的CancaelDragIfFits项无效");
        }
        BoxCollider collider = itemPrefab.GetComponent<BoxCollider>();
        if (collider == null)
        {
            throw new Exception("Item无BoxCollider");
        }
        // The BoxCollider must match the widget's width and height exactly; any difference throws.
        if (collider.size.y != sprite.height || collider.size.x != sprite.width)
        {
            throw new Exception("Item的碰撞体体积与UIWidget大小不一致, 可通过UIWidget的auto-adjust match选项修改");
        }
        UIDragScrollView dragScroll = itemPrefab.GetComponent<UIDragScrollView>();
        if (dragScroll == null)
        {
            Debug.LogError("Item的无UIDragScrollView");
        }
    }

    void SetItemHeight()
    {
        UIWidget sprite = itemPrefab.GetComponent<UIWidget>();
        // ItemList's row height comes from the prefab widget's height.
        SetHeight(sprite.height);
    }

    [ContextMenu("RefreshXOffsetAndSpan")]
    public void RefreshXOffset()
    {
        SetItemHeight();
        // Reapplies height and the current xOffset, then resubmits the stored list, prefab and
        // callback so the items are rebuilt.
        SetMountLoc(xOffset);
        this.SetItemData(objectList, this.itemPrefab, initFun);
    }

    [ContextMenu("Create10")]
    public void Create10()
    {
        // Works only outside play mode. It runs the panel checks directly, ignoring isCheck, and
        // fills ten numbered test rows.
        if (Application.isPlaying)
        {
            return;
        }
        RealCheckPanel();
        CreateTest(10);
    }

    public void CreateTest(int num)
    {
        System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
        for (int i = 0; i < num; i++)
        {
            list.Add(i);
        }
        this.SetItemData(list, itemPrefab, TestInitOjbect);
    }

    public void CreateTest(System.Collections.Generic.List<object> list)
    {
        this.SetItemData(list, itemPrefab, TestInitOjbect);
    }

    void TestInitOjbect(GameObject obj, object data)
    {
        // Test data must be boxed ints, as CreateTest supplies. Any existing TestLabelNum child is
        // destroyed first, so repeated calls keep one label per item.
        int a = (int)data;
        Transform t = obj.transform.Find("TestLabelNum");
        if (t != null)
        {
            NGUITools.Destroy(t.gameObject);
        }
        GameObject labelObj = NGUITools.AddChild(obj);
        labelObj.name = "TestLabelNum";
        UILabel label = labelObj.AddComponent<UILabel>();
        label.text = a.ToString();
        label.depth = 1000;
        label.fontSize = 60;
        label.trueTypeFont = Resources.Load("Fonts/SIMHEI") as Font;
    }
}
