/*
 * Renders one item slot from NGUI child widgets: an icon sprite, a quality frame, a count label
 * and an optional level background. Each public SetItemData overload reaches the lazy
 * CommonItemInit lookup before touching a widget, may attach a tooltip component and box collider
 * to the icon, fills the icon and frame through OnSetWithItemVo, and then writes the count label.
 * The int overload first resolves an output id through the output table to its first entry.
 * SetNoItem resets the slot to an empty frame when there is no data to show.
 */
using UnityEngine;
using Config;
using Assets.Scripts.utils;
using Table;
using Assets.Scripts.model.mvc;

public class CommonItem : MonoBehaviour
{
    private UISprite CommonItem_Bg;    //道具背景框
    private UISprite CommonItem_IconSpr;//道具图片
    private UISprite CommonItem_Background;  //等级背景

    private UILabel CommonItem_NumLabel;//数量
    /// <summary>
    /// Guards CommonItemInit so the child lookups run once per instance; the widget fields stay
    /// null until then.
    /// </summary>
    private bool commonitem_init = false;

    /// <summary>
    /// Finds the four child widgets under the CommonItem node by path; the prefab must contain all
    /// four, since GetComponent on a missing child's null Transform throws.
    /// </summary>
    private void CommonItemInit()
    {
        if (commonitem_init) return;
        commonitem_init = true;
        CommonItem_IconSpr = transform.Find("CommonItem/Sprite_Icon").GetComponent<UISprite>();
        CommonItem_Bg = transform.FindChild("CommonItem/Sprite_IconBg").GetComponent<UISprite>();
        CommonItem_NumLabel = transform.Find("CommonItem/Label_Num").GetComponent<UILabel>();
        CommonItem_Background = transform.Find("CommonItem/Background").GetComponent<UISprite>();
    }

    /// <summary>
    /// Makes the icon clickable for tooltips by reusing or adding the tooltip component and a
    /// BoxCollider. Only a newly added collider is sized, to the widget's width and height with
    /// depth 1, so a collider already on the prefab keeps its size. An object without a UIWidget
    /// gets no tooltip at all.
    /// </summary>
    private void AddTipListener(GameObject itemobj, OutputDataBaseVO vo)
    {
        UIWidget widget = itemobj.GetComponent<UIWidget>();
        if (widget != null)
        {
            ItemToolTipsItemManager tip = itemobj.GetComponent<ItemToolTipsItemManager>();
            if (tip == null)
            {
                tip = itemobj.AddComponent<ItemToolTipsItemManager>();
            }
            BoxCollider boxComponent = itemobj.GetComponent<BoxCollider>();
            if (boxComponent == null)
            {
                boxComponent = itemobj.AddComponent<BoxCollider>();
                boxComponent.size = new Vector3(widget.width, widget.height, 1);
            }

            SetData(tip, vo);
        }
    }
    /// <summary>
    /// Same steps as the output overload, but the tooltip is keyed by the item's model id.
    /// </summary>
    private void AddTipListener(GameObject itemobj, ItemVo vo)
    {
        UIWidget widget = itemobj.GetComponent<UIWidget>();
        if (widget != null)
        {
            ItemToolTipsItemManager tip = itemobj.GetComponent<ItemToolTipsItemManager>();
            if (tip == null)
            {
                tip = itemobj.AddComponent<ItemToolTipsItemManager>();
            }
            BoxCollider boxComponent = itemobj.GetComponent<BoxCollider>();
            if (boxComponent == null)
            {
                boxComponent = itemobj.AddComponent<BoxCollider>();
                boxComponent.size = new Vector3(widget.width, widget.height, 1);
            }

            SetData(tip, vo);
        }
    }
    private void SetData(ItemToolTipsItemManager tip, ItemVo vo)
    {
        tip.SetItemModuleId(vo.itemModelId);
    }
    /// <summary>
    /// Maps the output type to the flag passed to the tooltip: heroes give 1, every other type
    /// gives 0. The quality is narrowed to a byte.
    /// </summary>
    private void SetData(ItemToolTipsItemManager tip, OutputDataBaseVO vo)
    {
        byte b = 0;
        int moduleid = vo.outputid;
        switch (vo.ItemType)
        {
            case OutputType.hero:
                {
                    b = 1;
                    break;
                }
            case OutputType.il://道具
                {
                    b = 0;
                    break;
                }
            case OutputType.eq:
                {
                    b = 0;
                    ItemVo temp = GlobalData.ItemDataMng.GetItemData(vo.outputid);
                }
                break;
            default:
                {
                    b = 0;
                    break;
                }
        }
        tip.SetItemModuleId(vo.outputid, b, (byte)vo.Quality);
    }

    /// <summary>
    /// Runs CommonItemInit itself, so it can be the first call on a fresh instance. Hides the icon
    /// and level background, clears the count, and swaps the frame to a fixed sprite name.
    /// </summary>
    private void SetNoItem()
    {
        CommonItemInit();
        CommonItem_IconSpr.gameObject.SetActive(false);
        this.CommonItem_NumLabel.text = string.Empty;
        CommonItem_Bg.spriteName = "Frame-box-bai";
        this.CommonItem_Background.gameObject.SetActive(false);
        return;
    }

    /// <summary>
    /// Takes object so null and non-ItemVo input can be told apart: null empties the slot, while
    /// any other non-ItemVo leaves the widgets unchanged. It relies on CommonItemInit having
    /// already run.
    /// </summary>
    private void OnSetWithItemVo(object obj)
    {
        if (obj == null)
        {
            SetNoItem();
            return;
        }
        ItemVo itemVo = obj as ItemVo;
        if (itemVo == null)
        {
            return;
        }
        CommonItem_IconSpr.gameObject.SetActive(true);
        CommonItem_IconSpr.spriteName = itemVo.icon.ToString();
        // The frame sprite depends on both the quality and the item type.
        CommonItem_Bg.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);

        // Only item types 5, 8, 11 and 12 show the level background; any other type hides it.
        if (itemVo.type == 5 || itemVo.type == 8 || itemVo.type == 11 || itemVo.type == 12)
        {
            this.CommonItem_Background.gameObject.SetActive(true);
        }
        else
        {
            this.CommonItem_Background.gameObject.SetActive(false);
        }
        // Binds the icon sprite to the atlas for the item's atlas type.
        SpriteProxy.SetSpriteProxy(CommonItem_IconSpr, itemVo.atlasType);
    }

    /// <summary>
    /// Looks up the output entry by its id as a string; an unknown id empties the slot. The tooltip
    /// is built from the output record, so its type and quality come from the output table.
    /// </summary>
    public void SetItemData(int OutputId)
    {
        CommonItemInit();
        OutputDataVO outputdatavo = GlobalData.OutputDataMng.GetNewOutPut(OutputId.ToString());
        if(outputdatavo == null)
        {
            SetNoItem();
            return;
        }
        // Only the first entry is shown, so NewOwnLists must hold at least one element.
        OutputDataBaseVO outputbaseVO = outputdatavo.NewOwnLists[0];
        ItemVo vo = GlobalData.ItemDataMng.GetItemData(outputbaseVO.outputid);
        AddTipListener(CommonItem_IconSpr.gameObject, outputbaseVO);
        OnSetWithItemVo(vo);
        // A count of exactly "1" is hidden; any other string is shown as is. For example, Number
        // "5" shows 5.
        CommonItem_NumLabel.text = outputbaseVO.Number == "1" ? string.Empty : outputbaseVO.Number;
    }

    /// <summary>
    /// Null empties the slot. The count comes from the item itself and shows only above 1: numb 3
    /// shows "3", and numb 1 or 0 shows nothing.
    /// </summary>
    public void SetItemData(ItemVo itemVo, bool showtip = true)
    {
        if (itemVo == null)
        {
            SetNoItem();
            return;
        }
        CommonItemInit();
        if (showtip == true) AddTipListener(CommonItem_IconSpr.gameObject, itemVo);
        OnSetWithItemVo(itemVo);

        // Cleared first so a reused slot does not keep a previous count.
        CommonItem_NumLabel.text = string.Empty;
        if (itemVo.numb > 1)
        {
            CommonItem_NumLabel.text = itemVo.numb.ToString();
        }
    }

    /// <summary>
    /// Shows an explicit count instead of itemVo.numb: number 2 shows "2", and 1 or less clears the
    /// label.
    /// </summary>
    public void SetItemData(ItemVo itemVo, int number, bool showtip = true)
    {
        CommonItemInit();
        if (showtip == true) AddTipListener(CommonItem_IconSpr.gameObject, itemVo);
        OnSetWithItemVo(itemVo);

        if (number > 1)
        {
            CommonItem_NumLabel.text = number.ToString();
        }
        else
        {
            CommonItem_NumLabel.text = string.Empty;
        }
    }
    /// <summary>
    /// 数量以字符串显示
    /// </summary>
    public void SetItemData(ItemVo itemVo, string numberStr, bool showtip = true)
    {
        // Writes numberStr unchanged with no threshold, so even "1" is shown.
        CommonItemInit();
        if (showtip == true) AddTipListener(CommonItem_IconSpr.gameObject, itemVo);
        OnSetWithItemVo(itemVo);

        CommonItem_NumLabel.text = numberStr;
    }
}
