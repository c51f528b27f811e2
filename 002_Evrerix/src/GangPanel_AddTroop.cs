/*
 * Builds a scrollable list of the player's acquired cards for the defence panel. Awake finds the
 * child widgets, makes a click on the mask close the panel, and hides the object. Each Show call
 * destroys the rows from the previous call, then filters and sorts the current cards. It clones
 * the template row once per card, and each row gets a reference back to this panel plus the index
 * passed to Show.
 */
using System.Linq;
using Config;
using System.Collections.Generic;
using UnityEngine;
using Civil.Data.Card;

public class GangPanel_AddTroop : MonoBehaviour
{
    UILabel labelTitle;
    UIGrid cardGrid;
    GameObject cardItem;
    UISprite spriteMask;
    UIScrollView addTroopScrollview;
    List<GameObject> gangCardList;
    Dictionary<int, GangCardItem> mapGangCardItem;
    void Awake()
    {
        this.InitUI();
        this.gameObject.SetActive(false);
    }

    void InitUI()
    {
        labelTitle = base.transform.Find("Label_Title").GetComponent<UILabel>();
        labelTitle.text = LS.Str("gang_defend");
        addTroopScrollview = base.transform.Find("Panel_Card").GetComponent<UIScrollView>();
        cardGrid = base.transform.Find("Panel_Card/Card_Grid").GetComponent<UIGrid>();
        cardItem = base.transform.Find("Panel_Card/Card_Grid/CardItem").gameObject;
        spriteMask = base.transform.Find("Sprite_Mask").GetComponent<UISprite>();
        UIEventListener.Get(spriteMask.gameObject).onClick += OnClose;
    }

    /// <summary>
    /// 展示
    /// </summary>
    public void Show(int dex)
    {
        this.gameObject.SetActive(true);

        //第一次加载
        if (null == mapGangCardItem)
        {
            mapGangCardItem = new Dictionary<int, GangCardItem>();
            gangCardList = new List<GameObject>();
        }
        else //已经加载完成，有数据
        {
            // After the first call, the rows built by the previous Show are destroyed first, so
            // every Show starts from an empty grid.
            for (int i = 0, len = gangCardList.Count; i < len; i++)
            {
                GameObject go = gangCardList[i];
                GameObjectUtility.DestoryGameObject(go, true);
            }

            gangCardList.Clear();
            mapGangCardItem.Clear();
        }

        // Only cards with CardAcquire equal to 1 are kept. Each OrderByDescending re-sorts the
        // whole sequence, and LINQ sorting is stable, so the last key wins. The final order is
        // CardQuality, then CardlastQuality, then CardStar, then CardModelId, all descending. For
        // example, of two quality-3 cards, the one with CardlastQuality 2 comes before the one
        // with 1.
        List<CardVO> list = GlobalData.PlayerVo.GetCardsList().Where((CardVO v1) =>
        {
            return v1.CardAcquire == 1;
        }).OrderByDescending((CardVO v2) =>
        {
            return v2.CardModelId;
        }).OrderByDescending((CardVO v3) =>
        {
            return v3.CardStar;
        }).OrderByDescending((CardVO v4) =>
        {
            return v4.CardlastQuality;
        }).OrderByDescending((CardVO v5) =>
        {
            return v5.CardQuality;
        }).ToList<CardVO>();


        // The template is switched on only while cloning, so the copies come out active. It is
        // switched off afterwards so it does not show up as a row itself.
        cardItem.gameObject.SetActive(true);
        for (int i = 0, len = list.Count; i < len; i++)
        {
            GameObject go = null;
            GangCardItem _item = null;

            go = NGUITools.AddChild(cardGrid.gameObject, cardItem);
            _item = NGUITools.AddMissingComponent<GangCardItem>(go);
            _item.allTroopPanel = this;
            UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
            drag.scrollView = addTroopScrollview;

            _item.UpdateInfo(list[i], dex);

            // Rows are keyed by CardModelId, so two listed cards with the same id would make
            // Dictionary.Add throw.
            mapGangCardItem.Add(list[i].CardModelId, _item);
            gangCardList.Add(go);
        }
        cardItem.gameObject.SetActive(false);

        // The grid lays out the new rows only after they have all been added.
        cardGrid.Reposition();





    }

    void OnClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {

        gameObject.SetActive(false);

    }

}
