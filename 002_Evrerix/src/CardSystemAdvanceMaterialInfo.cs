/*
 * Popup showing details of one upgrade material. Awake resolves its child widgets by name,
 * OpenView shows the panel and fills it, and the close button hides it again. UpdateInfo writes
 * the material's sprite, name and owned count, then rebuilds the scrolling row of get-way entries
 * under the grid. The material's ItemModuleId is used both as the icon sprite name and, parsed as
 * an integer, as the item model id for lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Civil.Data.Card;

public class CardSystemAdvanceMaterialInfo : MonoBehaviour
{
    private UIButton closeBtn;
    private UIButton leftBtn;
    private UIButton rightBtn;
    private UISprite icon;
    private UILabel titleText;
    private UILabel materialNameLabel;
    private UILabel materialOwnText;
    private UILabel materialOwnCountLabel;
    private UILabel getWayText;
    private UIScrollView itemScrollView;
    private Transform itemParenTransform;
    private List<CardSystemAdvanceGetWayItem> getWayItemList;
    private int cellWidth = 160;

    /// <summary>
    /// Each of these paths must exist in the prefab; a missing child makes Find return null, and
    /// the chained GetComponent call then throws.
    /// </summary>
    private void Awake()
    {
        this.icon = this.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        this.titleText = this.transform.Find("Label_Title").GetComponent<UILabel>();
        this.materialNameLabel = this.transform.Find("Label_MaterialName").GetComponent<UILabel>();
        this.materialOwnText = this.transform.Find("Label_OwnTip").GetComponent<UILabel>();
        this.materialOwnCountLabel = this.transform.Find("Label_OwnCount").GetComponent<UILabel>();
        this.getWayText = this.transform.Find("Label_GetWayTip").GetComponent<UILabel>();
        this.closeBtn = this.transform.Find("Btn_Close").GetComponent<UIButton>();
        this.leftBtn = this.transform.Find("Btn_Left").GetComponent<UIButton>();
        this.rightBtn = this.transform.Find("Btn_Right").GetComponent<UIButton>();
        this.itemScrollView = this.transform.Find("14_Panel_GetWay").GetComponent<UIScrollView>();
        this.itemParenTransform = this.itemScrollView.transform.Find("Grid");
        this.getWayItemList = new List<CardSystemAdvanceGetWayItem>();
        UIEventListener.Get(this.closeBtn.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickCloseBtn);
    }

    public void OpenView(CardUpGradeMaterialVO.MaterialVO materialVo)
    {
        base.gameObject.SetActive(true);
        this.UpdateInfo(materialVo);
    }

    public void UpdateInfo(CardUpGradeMaterialVO.MaterialVO materialVo)
    {
        this.icon.spriteName = materialVo.ItemModuleId;
        // int.Parse throws FormatException if ItemModuleId is not numeric, which leaves the icon
        // already set but the name and count unchanged.
        this.materialNameLabel.text = GlobalData.ItemDataMng.getItemNameByModelId(int.Parse(materialVo.ItemModuleId));
        int num = GlobalData.ItemDataMng.GetItemNumByModelId(int.Parse(materialVo.ItemModuleId));
        this.materialOwnCountLabel.text = num.ToString();
        this.UpdateGetWayItem(materialVo);
    }

    private void UpdateGetWayItem(CardUpGradeMaterialVO.MaterialVO materialModelId)
    {
        // childCount is read once. Object.Destroy is deferred to the end of the frame, so the
        // children keep their indices while this loop runs.
        for (int i = 0, n = this.itemParenTransform.childCount; i < n; i++)
        {
            UnityEngine.Object.Destroy(this.itemParenTransform.GetChild(i).gameObject);
        }

        // Five entries are instantiated from the prefab on each call. Each gets a get-way
        // component and a drag forwarder, so dragging on an entry scrolls the view.
        for (int i = 0; i < 5; i++)
        {
            GameObject getWayItem = ResourceLoader.Instantiate("Prefabs/Card/GetWayItem");
            getWayItem.transform.parent = this.itemParenTransform;
            getWayItem.transform.localPosition = Vector3.zero;
            getWayItem.transform.localScale = Vector3.one;
            getWayItem.AddComponent<CardSystemAdvanceGetWayItem>();
            getWayItem.AddComponent<UIDragScrollView>().scrollView = this.itemScrollView;
        }
        // Asks the UIGrid to lay its children out again on its next update.
        this.itemParenTransform.GetComponent<UIGrid>().repositionNow = true;
    }

    private void OnClickCloseBtn(GameObject go)
    {
        base.gameObject.SetActive(false);
    }
}
