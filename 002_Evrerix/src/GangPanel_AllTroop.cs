/*
 * Shows every gang mercenary in a scrollable grid. Awake caches the grid, its template row and the
 * scroll view on this object, then hides the panel. Show removes the rows from any earlier call,
 * sorts the list from GlobalData.GangDataMng, and clones one GangMercenaryItem row per entry. Hide
 * only deactivates the object.
 */
using System.Linq;
using Config;
using System.Collections.Generic;
using UnityEngine;
using Civil.Data.Card;

public class GangPanel_AllTroop : MonoBehaviour
{
    UIScrollView allTroopScrollview;
    UIGrid allTroopGrid;
    GameObject item;
    List<GameObject> ListMercenary;
    Dictionary<int, GangMercenaryItem> MapMercenary;
    void Awake()
    {
        this.InitUI();
        this.gameObject.SetActive(false);
    }

    void InitUI()
    {
        allTroopGrid = base.transform.Find("All_Grid").GetComponent<UIGrid>();
        item = base.transform.Find("All_Grid/Item").gameObject;
        allTroopScrollview = this.GetComponent<UIScrollView>();
    }


    /// <summary>
    /// 展示
    /// </summary>
    public void Show()
    {

        this.gameObject.SetActive(true);

        //第一次加载
        if (null == MapMercenary)
        {
            MapMercenary = new Dictionary<int, GangMercenaryItem>();
            ListMercenary = new List<GameObject>();

        }
        else //已经加载完成，有数据
        {
            for (int i = 0, len = ListMercenary.Count; i < len; i++)
            {
                GameObject go = ListMercenary[i];
                // Destroy takes effect only at the end of the frame, so each old row is detached
                // from the grid first. Otherwise the Reposition later in this same call would
                // still lay it out.
                go.transform.parent = null;
                GameObject.Destroy(go);
            }

            MapMercenary.Clear();
            ListMercenary.Clear();
        }
        //降序排序

        List<CardVO> list = GlobalData.GangDataMng.GetGangMercenaryList().OrderByDescending((CardVO v1) =>
        {
            return v1.CardModelId;
        }).OrderByDescending((CardVO v2) =>
        {
            return v2.CardStar;
        }).OrderByDescending((CardVO v3) =>
        {
            return v3.CardGrade;
        }).OrderByDescending((CardVO v4) =>
        {
            return v4.CardQuality;
        }).ToList<CardVO>();
        for (int i = 0, len = list.Count; i < len; i++)
        {
            GameObject go = null;
            go = NGUITools.AddChild(allTroopGrid.gameObject, item);
            // The clone is activated explicitly because it copies the template's active state.
            go.gameObject.SetActive(true);

            GangMercenaryItem _item = NGUITools.AddMissingComponent<GangMercenaryItem>(go);

            UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
            drag.scrollView = allTroopScrollview;

            _item.UpdateMercenaryInfo(list[i]);

            // Rows are keyed by the card Id, so the ids in the list must be unique or Add throws.
            MapMercenary.Add(list[i].Id, _item);
            ListMercenary.Add(go);
        }
        // The scroll view is moved back to its starting position before the grid lays out the new
        // rows.
        allTroopScrollview.ResetPosition();
        allTroopGrid.Reposition();


    }


    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {

        gameObject.SetActive(false);

    }

}
