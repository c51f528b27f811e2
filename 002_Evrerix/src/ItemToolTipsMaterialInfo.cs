/*
 * Fills an item tip from the item table and hides itself when its background is tapped. UpdateInfo
 * activates the tip and loads the ItemVo for the model id. It then sets the icon, frame, name,
 * owned count, description and attribute text, and stores an optional callback. The compound
 * button hides the tip and then runs that callback. Stone items get their icon replaced by a stone
 * background plus a small rune mark, which other items keep hidden. InitUi runs in Awake, so the
 * child lookups exist before UpdateInfo uses them.
 */
using System;
using UnityEngine;
using Civil.Data;
using Civil;
using DG.Tweening;
using DestMath;
using Model.Common;
using Game.Logic;
using Civil.Common;
using GameFramework;
using Civil.UI.Skill;

using Civil.Data.Card;
using Civil.Data.Skill;
using Civil.Data.Item;
using Civil.Data.Stone;
/// <summary>
/// 道具Tip
/// </summary>
public class ItemToolTipsMaterialInfo : MonoBehaviour
{
    //物品底图
    private GameObject sprite_bg;
    //物品图标
    private UISprite sprite_icon;
    //物品图标品质图标
    private UISprite sprite_quality;
    //物品图标_符文(石头小图标)
    private UISprite spriteFuwenIcon;
    //物品名称
    private UILabel label_name;
    //物品拥有数量
    private UILabel label_own;
    //物品简介
    private UILabel label_info;
    //物品
    private UILabel label_arr;
    //合成按钮
    private UIButton btn_compound;
    //合成
    private UILabel label_compound;
    //物品图标品质底图
    private UISprite Sprite_Icon_BG;

    //当前物品id
    private ItemVo itemVo;
    //判断物品状态(3图1—合成按钮)
    private int itemState;
    /// <summary>
    /// Replaced on each UpdateInfo call and run by the compound button. When it is null, the button
    /// only hides the tip.
    /// </summary>
    private Action callAction;

    void Awake()
    {
        InitUi();
    }

    void InitUi()
    {
        // Each lookup is by exact child path. A missing child makes Find return null and the
        // chained call throws.
        sprite_bg = transform.Find("Sprite_MaterialInfo_BG").gameObject;
        sprite_icon = transform.Find("Sprite_MaterialInfo_Icon").GetComponent<UISprite>();
        sprite_quality = transform.Find("Sprite_MaterialInfo_Frame0").GetComponent<UISprite>();
        label_name = transform.Find("Label_MaterialInfo_Name").GetComponent<UILabel>();
        label_own = transform.Find("Label_MaterialInfo_Own").GetComponent<UILabel>();
        label_info = transform.Find("Label_MaterialInfo_Info").GetComponent<UILabel>();
        label_arr = transform.Find("Label_MaterialInfo_Arr").GetComponent<UILabel>();

        btn_compound = transform.Find("Button_MaterialInfo_Compound").GetComponent<UIButton>();
        // The button label is a child of the button, not of this tip.
        label_compound = btn_compound.transform.Find("Label").GetComponent<UILabel>();
        Sprite_Icon_BG = transform.FindChild("Sprite_Icon_BG").GetComponent<UISprite>();
        // The rune mark sits under the icon, so it moves and layers with it.
        spriteFuwenIcon = transform.FindChild("Sprite_MaterialInfo_Icon/Sprite_Fuwen_Icon").GetComponent<UISprite>();

        // Tapping the background sprite closes the tip.
        UIEventListener.Get(sprite_bg).onClick += OnHide;
        UIEventListener.Get(btn_compound.gameObject).onClick += OnClickBtnCompound;
    }

    private void OnHide(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 合成按钮
    /// </summary>
    /// <param name="obj"></param>
    void OnClickBtnCompound(GameObject obj)
    {
        // Hides before invoking. A callback that calls UpdateInfo again re-activates the tip and
        // is not undone by this hide.
        OnHide(null);
        if (callAction != null)
        {
            callAction();
        }
    }

    /// <summary>
    /// 更新信息
    /// </summary>
    /// <param name="itemModelId"></param>
    /// <param name="itemState"></param>
    /// <param name="callAction"></param>
    public void UpdateInfo(int itemModelId, int itemState, Action callAction = null)
    {
        this.itemState = itemState;
        this.callAction = callAction;

        NGUITools.SetActive(gameObject, true);
        // Reset on every call, so a rune mark left from an earlier stone item does not show on a
        // non-stone item. The stone branch below turns it back on.
        spriteFuwenIcon.gameObject.SetActive(false);


        itemVo = GlobalData.ItemDataMng.GetItemData(itemModelId);
        SpriteProxy.SetSpriteProxy(sprite_icon, itemVo.atlasType);
        sprite_icon.spriteName = itemVo.icon.ToString();
        sprite_quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);

        // These four item types show the extra icon background. Every other type hides it, which
        // also clears it after a previous call.
        if (itemVo.type == (int)ItemType.TYPE_STONEBUSH
            || itemVo.type == (int)ItemType.TYPE_EQUIPINSCRIPTION
            || itemVo.type == (int)ItemType.TYPE_LORDSKIN_BG
            || itemVo.type == (int)ItemType.TYPE_LORDSKIN_CHARACTER)
        {
            Sprite_Icon_BG.gameObject.SetActive(true);
        }
        else
        {
            Sprite_Icon_BG.gameObject.SetActive(false);
        }

        if (itemVo.type == (int)ItemType.TYPE_STONE)
        {
            // Reads the raw item row to get its atlas type, and the stone table keyed by the same
            // id to get level and rune type.
            ItemData itemsd = (ItemData)DATA.GetItemInFileById("item", itemModelId);
            Law_stone_attrData stone = GlobalData.StoneDataMng.GetData(itemsd.id);
            string runeType = string.Empty;

            SpriteProxy.SetSpriteProxy(sprite_icon, itemsd.altasType);
            // BgSprite picks the background from the stone's level and rune type and fills
            // runeType through out. RemarkSprite needs that value next, so this call must come
            // first.
            sprite_icon.spriteName = StoneMatrixBagItem.BgSprite(stone.level, stone.runeType, out runeType);

            // Only the first '_'-separated part of the attribute string chooses the mark. A string
            // without '_' is used whole.
            string[] str = stone.attributes.Split(new char[] { '_' });
            string spStr = str[0];
            SpriteProxy.SetSpriteProxy(spriteFuwenIcon, itemsd.altasType);
            spriteFuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(runeType, spStr);

            spriteFuwenIcon.gameObject.SetActive(true);
        }

        label_name.text = Util.Instance.GetColorByQuality(itemVo.name, (byte)itemVo.quality);
        // The owned count is colored red and inserted into the localized format string.
        label_own.text = string.Format(LS.Str("file_cs_TipsMaterialInfo_0"), Util.Instance.GetStringColor(GlobalData.ItemDataMng.GetItemNumByModelId(itemVo.itemModelId).ToString(), ColorType.Red));
        label_info.text = itemVo.info;

        // Shows the item's equipment attribute text as returned by GetStrDate.
        label_arr.text = GlobalData.ItemDataMng.GetItemEquitById(itemVo.itemModelId).GetStrDate();
        
        UpdateBtnState();
    }


    public void UpdateBtnState()
    {
        // Always sets the same localized caption, whatever itemState holds.
        label_compound.text = LS.Str("file_cs_TipsMaterialInfo_1");
    }
}
