/*
 * List cell for one equipment suit. Given a suit id, it gathers that suit's base-level equipment
 * from the "item_equip" table into six slots. Pieces the player's Strategos data does not contain
 * are tinted black. The suit's bonus lines come from "strategos_suit" and are colored by how many
 * pieces are held. Clicking a slot icon finds that piece at the same index in suitDatas and asks
 * the owning panel to show where to obtain it, so slot order and list order must stay aligned.
 */
using Assets.Scripts.Common.UI;
using Assets.Scripts.Game.Item;
using Assets.Scripts.Game.WindowCtrl;
using Config;
using Assets.Scripts.utils;
using Assets.Scripts.Game.CopyScene.ManagedSingleton;
using Civil.Data.Strategos;
using Assets.Scripts.Game;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.General;
using Assets.Scripts.Game.Services.GameRequest;
using Assets.Scripts.Game.Services.Data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Description: 谋策套装控制器
/// </summary>
public class StrategosSuitItem : BaseCustomItem
{
    private UILabel labelTitle;
    List<UILabel> labels = new List<UILabel>();

    List<UISprite> spriteBgs = new List<UISprite>();
    List<UISprite> spriteIcons = new List<UISprite>();
    List<UILabel> labelNames = new List<UILabel>();
    List<Transform> spriteIconTrans = new List<Transform>();

    List<object> suitDatas;
    private UIPanel parentPanel;
    public StrategosEquipSuitPanel ParControl;


    /// <summary>
    /// UI
    /// </summary>
    public override void OnCreate()
    {
        base.OnCreate();
        labelTitle = transform.FindChild("LabelName").GetComponent<UILabel>();//套装名
        // Assumes the UIPanel sits exactly six ancestors above this cell.
        GameObject parent = transform.parent.parent.parent.parent.parent.parent.gameObject;
        parentPanel = parent.GetComponent<UIPanel>();
        //属性显示
        UILabel label;
        // There are three bonus description rows, Item0 to Item2.
        for (int i = 0; i < 3; i++)
        {
            label = transform.FindChild("DescContainer/Item" + i + "/LabelDesc").GetComponent<UILabel>();//描述
            labels.Add(label);
        }

        //单件装备显示
        UISprite spriteBg;
        UISprite spriteIcon;
        UILabel labelName;
        // Six equipment slots. Only the icons are clickable, and their transforms are kept so a
        // click can be mapped back to a slot index.
        for (int i = 0; i < 6; i++)
        {
            spriteBg = transform.FindChild("ItemContainer/Item" + i + "/SpriteIconBg").GetComponent<UISprite>();//背景
            spriteIcon = transform.FindChild("ItemContainer/Item" + i + "/SpriteIcon").GetComponent<UISprite>();//icon
            labelName = transform.FindChild("ItemContainer/Item" + i + "/LabelName").GetComponent<UILabel>();//name
            spriteBgs.Add(spriteBg);
            spriteIcons.Add(spriteIcon);
            spriteIconTrans.Add(spriteIcon.transform);
            labelNames.Add(labelName);
            UIEventListener.Get(spriteIcon.gameObject).onClick = clickHandler;
        }

    }


    //点击显示来源弹窗
    private void clickHandler(GameObject go)
    {
        // The slot index is also the index into suitDatas, which holds the table's values filtered
        // to this suit, in table order.
        int index = spriteIconTrans.IndexOf(go.transform);
        var itemData = (Item_equipData)suitDatas[index];
        int modleid = itemData.id;
        int num = GlobalData.ItemDataMng.GetItemNumByModelId(modleid);
        // Shows the owned count over one, for example "2/1" when two are held.
        string str = num + "/" + 1;

        // The owner must assign ParControl before any click.
        ParControl.ShowOutputGotoPanel(modleid, str);
    }

    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        int suitId = (int)obj;

        // A non-positive id leaves the cell's previous contents in place.
        if (suitId <= 0)
            return;

        //找出相应所需装备
        var Dic = (Dictionary<int, object>)DATA.GetItemsByFilename("item_equip");
        suitDatas = Dic.Values.ToList().Where(i =>
                                              {
                                                  // The level 0 filter keeps only the base piece of
                                                  // each equipment, excluding its enhanced levels.
                                                  return (((Item_equipData)i).suit == suitId && ((Item_equipData)i).level == 0);
                                              }).ToList();
        setItemEquipData(suitDatas);
        setDescData(suitId);
    }

    /// <summary>
    /// 设置显示装备数据
    /// </summary>
    /// <param name="items"></param>
    private void setItemEquipData(List<object> items)
    {
        UISprite spritebg, spriteIcon;
        UILabel labelName;

        Item_equipData equipVO;
        bool isHas;
        Color color;
        // The loop covers all six slots and reads items[i] for each, so the suit is expected to
        // yield at least six base pieces.
        int count = spriteBgs.Count;


        for (int i = 0; i < count; i++)
        {
            spritebg = spriteBgs[i];
            spriteIcon = spriteIcons[i];
            labelName = labelNames[i];

            equipVO = (Item_equipData)items[i];
            isHas = GlobalData.Strategosvo.StrategosContainEquip(equipVO.id);

            // Held pieces are white with plain names; missing ones are tinted black and have their
            // name wrapped in a color tag.
            if (isHas)
            {
                color = Color.white;
                labelName.text = equipVO.name;
            }
            else
            {
                color = Color.black;
                labelName.text = ("[dbcda0]" + equipVO.name + "[-]");//不可用添加颜色
            }
            //icon
            var itemData = GlobalData.ItemDataMng.GetItemData(equipVO.id);
            if (itemData != null)
            {
                SpriteProxy.SetSpriteProxy(spriteIcon, itemData.atlasType);
            }

            spritebg.color = color;
            spriteIcon.color = color;
            spriteIcon.spriteName = equipVO.id.ToString();
            spritebg.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)equipVO.quality);
            // The title is rewritten on every pass from the suit field, which is the same for
            // every piece.
            labelTitle.text = LS.Str("suit_title_" + equipVO.suit);

        }
    }

    /// <summary>
    /// 设置激活属性描述
    /// </summary>
    /// <param name="Id"></param>
    private void setDescData(int Id)
    {
        var Dic = (Dictionary<int, object>)DATA.GetItemsByFilename("strategos_suit");
        Strategos_suitData descData;
        List<object> datas = Dic.Values.ToList().Where(i =>
                                                       {
                                                           return ((Strategos_suitData)i).suit_id == Id;
                                                       }).ToList();
        UILabel label;
        string str;
        // The number of this suit's pieces the player holds, compared against each bonus
        // threshold.
        int num = GlobalData.Strategosvo.StrategosSuitNum(Id);

        // Rows fill the labels in table order, so the three labels bound how many bonus rows a
        // suit can have.
        for (int i = 0; i < datas.Count; i++)
        {
            descData = (Strategos_suitData)datas[i];
            label = labels[i];
            // For example, holding 3 pieces against a 4-piece bonus uses the first tag and shows
            // "info        (4/6)"; holding 4 or more switches to the second tag.
            if (num < descData.suit_num)
            {
                str = "[dbcda0]";
            }
            else
            {
                str = "[47d44a]";
            }
            label.text = (str + descData.info + "        (" + descData.suit_num + "/6)[-]");
        }
    }
}
