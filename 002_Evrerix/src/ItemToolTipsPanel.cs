/*
 * A single shared tip window for items, skills and cards, opened and closed through Messenger
 * events. Initialize caches child widgets, builds a card prefab and a common item icon, computes
 * scale factors against a 1280x720 layout, hides the panel and subscribes three handlers, which
 * Dispose removes. OpenAwardTips shows either the card view or the item view. For the item view,
 * it fills the item or skill section through ShowItem or ShowSkill and then places the view near
 * the tapped point with GetPos. OpenEnemyTips fills the item view directly from AwardVo fields,
 * and the hide event closes everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civil.Data;
using Civil;
using Model.Common;
using GameFramework;
using Civil.Common;
using Civil.UI.Skill;

using Civil.Data.Card;
using Civil.Data.Item;
using Civil.Data.Skill;
using Civil.Data.Stone;
using Civil.CommonItem;
/// <summary>
/// 单件物品详情
/// </summary>
public class ItemToolTipsPanel : WindowLayerBase
{
    /// <summary>
    /// Root of the item and skill views. GetPos positions it, while the card view keeps its own
    /// position.
    /// </summary>
    Transform item;

    /// <summary>
    /// Parent for the card prefab that Initialize instantiates. It is shown instead of item for
    /// card awards.
    /// </summary>
    Transform card;
    /// <summary>
    /// Created in Initialize from Util.Instance.cardPrefabPath under card. OpenAwardTips fills it
    /// through UpdateInfo for card awards.
    /// </summary>
    CardPrefabInfoManager cardManager;

    /// <summary> 显示物品详情界面的 X 轴比例系数  </summary>
    private float widthScale; 

    /// <summary> 显示物品详情界面的 Y 轴比例系数  </summary>
    private float heightScale; 

    /// <summary> 物品tips 的 X 轴偏移值</summary>
    private float itemX;

    /// <summary> 物品tips 的 Y 轴偏移值 </summary>
    private float itemY;

    /// <summary> 详情Tips 偏移坐标 </summary>
    private Vector3 offset;

    /// <summary>
    /// The panel's own transform. Activating it shows the whole tip, and CloseAwardTips hides it
    /// last.
    /// </summary>
    Transform tipsTrans;
    /// <summary>
    /// Item section inside the item view. ShowItem and OpenEnemyTips show it and hide transSkill,
    /// while ShowSkill does the reverse.
    /// </summary>
    Transform transItem;

    /// <summary>
    /// Pool of attribute row labels cloned from lblArrTip. UpdateItemArr grows or shrinks it to
    /// match the item's attribute count, and it is reused across tips.
    /// </summary>
    List<UILabel> listArr = new List<UILabel>();

    #region ItemTips 物品详情

    /// <summary>
    /// 物品名称
    /// </summary>
    UILabel lblItemName;
    /// <summary>
    /// 物品拥有数量
    /// </summary>
    UILabel lblItemOwn;
    /// <summary>
    /// 物品简介
    /// </summary>
    UILabel lblItemInfo;
    /// <summary>
    /// 物品等级
    /// </summary>
    UILabel lblItemLevel;
    /// <summary>
    /// 物品市场价格
    /// </summary>
    UILabel lblItemPrice;
    /// <summary>
    /// 物品市场价格类型
    /// </summary>
    UISprite itemConsumeType;
    /// <summary>
    /// 物品资源
    /// </summary>
    UISprite itemIcon;
    /// <summary>
    /// 石头
    /// </summary>
    UISprite spriteFuwen;

    /// <summary>
    /// 物品图标品质
    /// </summary>
    UISprite spriteQuality;
    /// <summary>
    /// 物品图标底图
    /// </summary>
    UISprite spriteFrame0;
    /// <summary>
    /// 物品战斗力标签
    /// </summary>
    UILabel lblPowerTip;
    /// <summary>
    /// 物品战斗力
    /// </summary>
    UILabel lblPower;
    /// <summary>
    /// Template row that UpdateItemArr clones into gridArr. Each clone must have a Label_ArrVal
    /// child to hold the value.
    /// </summary>
    UILabel lblArrTip;
    UIGrid gridArr;
    /// <summary>
    /// Shared icon widget created in Initialize. Its Sprite_Icon, Sprite_FuwenIcon and
    /// Sprite_Quality children are cached as itemIcon, spriteFuwen and spriteQuality.
    /// </summary>
    GameObject CommonItem;
    #endregion ItemTips 物品详情

    #region SkillInfo 技能详情

    /// <summary>
    /// 物品技能底图0
    /// </summary>
    UISprite spriteBg0;
    /// <summary>
    /// 物品技能底图1
    /// </summary>
    UISprite spriteBg1;
    /// <summary>
    /// 技能框
    /// </summary>
    Transform transSkill;
    /// <summary>
    /// 物品技能名称
    /// </summary>
    UILabel lblSkillName;
    /// <summary>
    /// 物品技能简介
    /// </summary>
    UILabel lblSkillInfo;
    /// <summary>
    /// 技能类型(需放过时使用)
    /// </summary>
    UILabel lblSkillType;
    /// <summary>
    /// 技能使用条件
    /// </summary>
    UILabel lblSkillCondition;
    /// <summary>
    /// 技能技能，已激活，显示绿字，否则红字
    /// </summary>
    UILabel lblSkillActive;
    /// <summary>
    /// 未激活状态下的显示  技能属性
    /// </summary>
    UILabel lblSkillTip0;
    /// <summary>
    /// Its text is set once in Initialize and is not changed by any handler here.
    /// </summary>
    UILabel lblTips2;
    #endregion SkillInfo 技能详情

    /// <summary>
    /// 装备类5偏移值
    /// </summary>
    Vector3 itemOffest = new Vector3(0, 120, -2000);

    /// <summary>
    /// 物品类4偏移值
    /// </summary>
    Vector3 skillOffset = new Vector3(0, 100, -1000);

	/// <summary>
	/// Find results are cast with as. A wrong name or type leaves a widget field null, and for the
	/// GameObject lookups the chained .transform throws at once.
	/// </summary>
	public override void Initialize()
    {   
        tipsTrans = transform;
        item = (Find("ItemGo") as GameObject).transform;
        card = (Find("CardGo") as GameObject).transform;

        transItem = (Find("Item") as GameObject).transform;

        // The common item is placed at a fixed local position inside the item section.
        CommonItem = CivilCommonItem.AddCommonItem(transItem.gameObject, new Vector2(-188, 88));
        itemIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        spriteFuwen = CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        spriteQuality = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        
        lblItemName = Find("Label_Name_Item") as UILabel;
        lblItemOwn = Find("Label_Own_Item") as UILabel;
        lblItemInfo = Find("Label_Info_Item") as UILabel;
        lblItemLevel = Find("Label_Level_Item") as UILabel;
        lblItemPrice = Find("Label_Price_Item") as UILabel;
        itemConsumeType = Find("Sprite_Item") as UISprite;
        spriteFrame0 = Find("Sprite_Frame0") as UISprite;
        lblPowerTip = Find("Label_Power") as UILabel;
        lblPower = Find("Label_PowerVal") as UILabel;
        gridArr = Find("AtkGrid") as UIGrid;
        lblArrTip = Find("Label_Arr") as UILabel;

        transSkill = (Find("Skill") as GameObject).transform;
        spriteBg0 = Find("Sprite_BG0") as UISprite;
        spriteBg1 = Find("Sprite_BG1") as UISprite;
        lblSkillName = Find("Label_Name") as UILabel;
        lblSkillInfo = Find("Label_Info") as UILabel;
        lblSkillType = Find("Label_Type") as UILabel;
        lblSkillCondition = Find("Label_Condition") as UILabel;
        lblSkillActive = Find("Label_Active") as UILabel;
        lblSkillTip0 = Find("Label_Tips0") as UILabel;
        lblTips2 = Find("Label_Tips2") as UILabel;
        lblTips2.text = LS.Str("troop_skill_type");

        cardManager = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, card.gameObject).GetComponent<CardPrefabInfoManager>();

        // Both factors compare the current screen with a 1280x720 layout, so in GetPos
        // Screen.width / widthScale is 1280 and Screen.height / heightScale is 720. They are read
        // only here, so a later resolution change is not picked up.
        widthScale = Screen.width / 1280f;
        heightScale = Screen.height / 720f;

        // Margins used by GetPos when clamping: the tip position stays within ±(640 - 416) on x
        // and ±(360 - 330) on y.
        itemX = 416;
        itemY = 330;

        // The panel starts hidden and only becomes visible through one of the events below.
        NGUITools.SetActive(gameObject, false);

        //打开道具详情Tip
        Messenger.AddListener<AwardVo>(AwardEvent.AWAED_ITEM_INFORMATION.ToString(), OpenAwardTips);

        //打开道具详情Tip（侦探）
		Messenger.AddListener<AwardVo>(AwardEvent.OPEN_ENEMYWORD_TIPS.ToString(), OpenEnemyTips);

        //拖动或其他事件触发,关闭详情
        Messenger.AddListener(AwardEvent.AWAED_ITEM_INFORMATION_HIDE.ToString(), CloseAwardTips);
    }


    public override void Dispose()
    {
        // Removes the same three handlers, with the same event names, that Initialize added.
        Messenger.RemoveListener<AwardVo>(AwardEvent.AWAED_ITEM_INFORMATION.ToString(), OpenAwardTips);
		Messenger.RemoveListener<AwardVo>(AwardEvent.OPEN_ENEMYWORD_TIPS.ToString(), OpenEnemyTips);
        Messenger.RemoveListener(AwardEvent.AWAED_ITEM_INFORMATION_HIDE.ToString(), CloseAwardTips);
    }
   
    private void OpenAwardTips(AwardVo vo)
    {
        
        // The panel root is activated first so the tip is visible whichever branch runs. The
        // owned-count label is re-enabled because OpenEnemyTips hides it.
        NGUITools.SetActive(tipsTrans.gameObject, true);
        lblItemOwn.gameObject.SetActive(true);

        if (vo.AwardType == OutputType.Card)
        {
            CardVO cardVo = new CardVO();
            // For card awards, the Id is the card skill id, and int.Parse throws if it is not a
            // number. The model id and star come from that skill row, and the quality from the
            // AwardVo.
            cardVo.FixedData = SkillDataManager.GetCardSkill(int.Parse(vo.Id));
            cardVo.CardModelId = cardVo.FixedData.CardId;

            cardVo.CardQuality = vo.Quality;
            cardVo.CardStar = (short)cardVo.FixedData.Star;

            cardManager.UpdateInfo(cardVo, 1, 2);
            NGUITools.SetActive(card.gameObject, true);
            // The card view is shown without calling GetPos, so it is not moved to the tapped
            // point.
            NGUITools.SetActive(item.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(card.gameObject, false);
            NGUITools.SetActive(item.gameObject, true);

            // Money and Crystal keep a zero offset. Items and skills take the preset offsets,
            // whose z of -2000 or -1000 passes through GetPos unchanged because the clamps only
            // touch x and y.
            offset = Vector3.zero;

            switch (vo.AwardType)
            {
                case OutputType.Card:
                    break;
                case OutputType.Money:
                    lblItemOwn.text = string.Empty;
                    SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.UI_Consume);

                    break;
                case OutputType.Crystal:
                    lblItemOwn.text = string.Empty;
                    SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.UI_Consume2);
                    break;
                case OutputType.Item:
                    offset = itemOffest;
                    ShowItem(vo);
                    break;
                case OutputType.Skill:
                    offset = skillOffset;
                    ShowSkill(vo);
                    break;

            }

            // Placed after the switch so GetPos adds the offset chosen above.
            item.localPosition = GetPos(vo.ScreenPos);
        }

    }

	private void OpenEnemyTips(AwardVo vo){
        // offset is a field that GetPos adds, so it is cleared here. Otherwise the offset left by
        // the last item or skill tip would shift this one.
        offset = Vector3.zero;
        NGUITools.SetActive(tipsTrans.gameObject, true);
        NGUITools.SetActive(card.gameObject, false);
        NGUITools.SetActive(item.gameObject, true);
		
        item.localPosition = GetPos(vo.ScreenPos);
		
        lblItemName.text = vo.Name;

        // The info text is wrapped in an NGUI color tag pair.
        lblItemInfo.text = "[d7d758]" + vo.Info + "[-]";
        NGUITools.SetActive(lblItemInfo.gameObject, !string.IsNullOrEmpty(lblItemInfo.text));

        lblItemPrice.gameObject.SetActive(false);
        spriteFrame0.gameObject.SetActive(true);
        lblItemOwn.gameObject.SetActive(false);

        // An empty level stays empty and the label is hidden below. Otherwise the localized suffix
        // is appended after the level.
        if (string.IsNullOrEmpty(vo.Level))
        {
            lblItemLevel.text = vo.Level;
        }
        else
        {
            lblItemLevel.text = vo.Level + LS.Str("tongyidengjixianshi_1");
        }
        NGUITools.SetActive(lblItemLevel.gameObject, !string.IsNullOrEmpty(lblItemLevel.text));
   		
        SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.Rendering);
        // The Id is used directly as the sprite name in the Rendering atlas, without an item table
        // lookup.
        itemIcon.spriteName = vo.Id;
        spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(vo.Quality);
        NGUITools.SetActive(transItem.gameObject, true);
        NGUITools.SetActive(transSkill.gameObject, false);
	}

    private void CloseAwardTips()
    {
        // Both child views and the root are deactivated, so the next open event decides again
        // which view shows.
        NGUITools.SetActive(item.gameObject, false);
        NGUITools.SetActive(card.gameObject, false);
        NGUITools.SetActive(tipsTrans.gameObject, false);
    }

    /// <summary>
    /// 计算详情Tips 位置
    /// </summary>
    /// <param name="screenPos"></param>
    /// <returns></returns>
    Vector3 GetPos(Vector3 screenPos)
    {
        // Converts screen pixels to 1280x720 layout units centred on the screen, then adds offset.
        // Example: on a 1920x1080 screen (both scales 1.5) with the item offset, a tap at (1500,
        // 900) gives x = 1000 - 640 = 360, y = 600 - 360 + 120 = 360 and z = -2000.
        Vector3 pos = new Vector3(screenPos.x / widthScale - Screen.width / widthScale / 2, screenPos.y / heightScale - Screen.height / heightScale / 2, 0) + offset;

        // Every branch shifts x by 360: left when x >= 0, right when x < 0. Then y moves down 360
        // when y > 0. It moves up 360 on the positive x axis and up 120 everywhere else. In the
        // example, (360, 360) lands in this branch and becomes (0, 0).
        if (pos.x > 0 && pos.y >= 0)
        {
            if (pos.x > 0 && pos.y == 0)
            {
                pos.x = pos.x - 360;
                pos.y = pos.y + 360;
            }
            else
            {
                pos.x = pos.x - 360;
                pos.y = pos.y - 360;
            }
        }
        else if (pos.x <= 0 && pos.y > 0)
        {
            if (pos.x == 0 && pos.y > 0)
            {
                pos.x = pos.x - 360;
                pos.y = pos.y - 360;
            }
            else
            {
                pos.x = pos.x + 360;
                pos.y = pos.y - 360;
            }
        }
        else if (pos.x < 0 && pos.y <= 0)
        {
            pos.x = pos.x + 360;
            pos.y = pos.y + 120;
        }
        else if (pos.x >= 0 && pos.y < 0)
        {
            pos.x = pos.x - 360;
            pos.y = pos.y + 120;
        }
        else
        {
            pos.x = pos.x - 360;
            pos.y = pos.y + 120;
        }

        // Clamp limits are the screen's half size in layout units, as pos is.
        pos.x = Mathf.Clamp(pos.x, -(Screen.width / widthScale / 2 - itemX), Screen.width / widthScale / 2 - itemX);
        // With the 1280x720 layout the limits are ±224 on x and ±30 on y, so the example's (0, 0)
        // is returned unchanged and any other result is pulled into that box.
        pos.y = Mathf.Clamp(pos.y, -(Screen.height / heightScale / 2 - itemY), Screen.height / heightScale / 2 - itemY);
        return pos;
    }

    void ShowItem(AwardVo vo)
    {
        // The name is tinted by the award quality through Util.
        lblItemName.text = Util.Instance.GetColorByQuality(vo.Name, vo.Quality);

        int itemModelId = int.Parse(vo.Id);

        // Model ids 210001 to 240011 get the equipment attribute text, joined onto one line and
        // colored green, above the description.
        if (itemModelId > 210000 && itemModelId < 240012)
        {
            string itemEquitById = GlobalData.ItemDataMng.GetItemEquitById(int.Parse(vo.Id)).GetStrDate();
            string itemEquitByIdNoBR = itemEquitById.Replace("\n", " ");
            itemEquitByIdNoBR = Util.Instance.GetStringColor(itemEquitByIdNoBR, ColorType.Green);
            lblItemInfo.text = itemEquitByIdNoBR + "\n" + vo.Info;
        }
        else
        {
            lblItemInfo.text = vo.Info;
        }

        // Same empty-level rule as the enemy tip, but here the localized text is a prefix and the
        // label stays active even when empty.
        if (string.IsNullOrEmpty(vo.Level))
        {
            lblItemLevel.text = vo.Level;
        }
        else
        {
            lblItemLevel.text = LS.Str("tongyidengjixianshi") + vo.Level;
        }
        lblItemLevel.gameObject.SetActive(true);

        spriteFrame0.gameObject.SetActive(true);
        lblItemPrice.gameObject.SetActive(true);
        // A non-empty price gets the localized prefix. An empty one stays empty.
        if (!string.IsNullOrEmpty(vo.Price))
        {
            lblItemPrice.text = LS.Str("file_cs_TipsModule_0") + vo.Price;
        }
        else
        {
            lblItemPrice.text = vo.Price;
        }

        // An empty SellType hides the price and clears the currency sprite. "0" and "1" pick the
        // gold or diamond sprite at its native size, and any other value leaves the sprite from
        // the previous tip.
        if (string.IsNullOrEmpty(vo.SellType))
        {
            itemConsumeType.spriteName = "empty";
            spriteFrame0.gameObject.SetActive(true);
            lblItemPrice.gameObject.SetActive(false);
        }
        else
            if (vo.SellType.Equals("0"))
            {
                itemConsumeType.spriteName = "gold coin";
                itemConsumeType.MakePixelPerfect();
            }
            else
                if (vo.SellType.Equals("1"))
                {
                    itemConsumeType.spriteName = "diamond";
                    itemConsumeType.MakePixelPerfect();
                }
        string itemIconName = vo.Id;
        switch (vo.AwardType)
        {
            case OutputType.Money:
                lblItemOwn.text = string.Empty;
                SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.UI_Consume);
                break;
            case OutputType.Crystal:
                lblItemOwn.text = string.Empty;
                SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.UI_Consume2);
                break;
            case OutputType.Item:
                // This id shows the player's current experience instead of an owned count.
                if (vo.Id == "900106")
                {
                    lblItemOwn.text = LS.Str("file_cs_TipsModule_3") + GlobalData.PlayerVo.Experience + ")[-]";
                }
                else
                {
                    lblItemOwn.text = LS.Str("file_cs_TipsModule_1") + vo.Count + LS.Str("file_cs_TipsModule_2");
                }

				// Item tips take the atlas and icon name from the item table instead of using the
				// Id as the sprite name, and they hide the rune mark until the stone branch below.
				ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(int.Parse(vo.Id));
                SpriteProxy.SetSpriteProxy(itemIcon, itemVo.atlasType);
                spriteFuwen.gameObject.SetActive(false);
                itemIconName = itemVo.icon.ToString();
                break;
        }

        // An empty Count overrides the owned text set above with that empty value, so the line
        // shows nothing.
        if (string.IsNullOrEmpty(vo.Count))
        {
            lblItemOwn.text = vo.Count;
        }

        ItemVo iVo = GlobalData.ItemDataMng.GetItemData(int.Parse(vo.Id));
        itemIcon.spriteName = itemIconName;
		// The frame depends on both the award quality and the item type from the table.
		spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType(vo.Quality,iVo.type);
        
        NGUITools.SetActive(transItem.gameObject, true);
        NGUITools.SetActive(transSkill.gameObject, false);

        //属性数组更新
        ItemVo itemEquip = GlobalData.ItemDataMng.GetItemById(Convert.ToInt32(vo.Id));

        // Only items that GetItemById finds get attribute rows and power. Otherwise both are
        // hidden.
        if (itemEquip != null)
        {
            UpdateItemArr(itemEquip.itemId);
        }
        else
        {
            NGUITools.SetActive(gridArr.gameObject, false);
            NGUITools.SetActive(lblPowerTip.gameObject, false);
        }
        ItemData idItem = (ItemData)DATA.GetItemInFileById("item", itemModelId);
        // Stone items replace the icon set above with a background chosen from quality and rune
        // type. BgSprite must run before RemarkSprite because it fills runeType, and the mark uses
        // the first '_'-separated part of the attributes.
        if (idItem.type == (int)ItemType.TYPE_STONE)
        {
            ItemData iDataItem = (ItemData)DATA.GetItemInFileById("item", itemModelId);
            byte quality = (byte)iDataItem.quality;
            string nameF = iDataItem.name;
            nameF = Util.Instance.GetColorByQuality(nameF, quality);
            Law_stone_attrData stone = GlobalData.StoneDataMng.GetData(itemModelId);

            string runeType = string.Empty;

            SpriteProxy.SetSpriteProxy(itemIcon, iDataItem.altasType);
            itemIcon.spriteName = StoneMatrixBagItem.BgSprite(quality, stone.runeType, out runeType);

            string[] str = stone.attributes.Split(new char[] { '_' });
            string spStr = str[0];
            SpriteProxy.SetSpriteProxy(spriteFuwen, iDataItem.altasType);
            spriteFuwen.spriteName = StoneMatrixBagItem.RemarkSprite(runeType, spStr);

            spriteFuwen.gameObject.SetActive(true);
        }

    }

    void ShowSkill(AwardVo vo)
    {
        lblSkillType.text = Util.Instance.GetStringColor(LS.Str("file_cs_TipsModule_6"), ColorType.Green);
        lblSkillName.text = Util.Instance.GetStringColor(vo.Name, ColorType.Yellow);

        lblSkillInfo.text = vo.Info;
        // Extra carries the active flag as text. bool.Parse accepts only "True" or "False" (any
        // case) and throws otherwise.
        bool isStrike = bool.Parse(vo.Extra);

        NGUITools.SetActive(transItem.gameObject, false);
        NGUITools.SetActive(transSkill.gameObject, true);

        // Active skills clear the condition and tip lines, so both backgrounds shrink (302/310
        // instead of 365/380) and the frame shifts to fit. The else branch restores the taller
        // layout and zero positions.
        if (isStrike)
        {
            lblSkillActive.text = LS.Str("file_cs_TipsModule_7");
            lblSkillActive.effectColor = Color.green;
            lblSkillCondition.text = string.Empty;
            lblSkillTip0.text = string.Empty;
            spriteBg0.height = 302;
            spriteBg1.height = 310;
            spriteBg0.transform.localPosition = Vector3.zero;
            spriteBg0.transform.localPosition = new Vector3(0.0f, 35f, 0.0f);
            transSkill.localPosition = new Vector3(0.0f, -20f, 0.0f);
        }
        else
        {
            lblSkillActive.text = LS.Str("file_cs_TipsModule_8");
            lblSkillActive.effectColor = Color.red;
            lblSkillCondition.text = LS.Str("file_cs_TipsModule_9")+Util.Instance.GetNameByQuality(vo.Quality) + LS.Str("file_cs_TipsModule_10");
            lblSkillTip0.text = LS.Str("file_cs_TipsModule_11");
            spriteBg0.height = 365;
            spriteBg1.height = 380;
            transSkill.localPosition = Vector3.zero;
            spriteBg0.transform.localPosition = Vector3.zero;
        }
    }

    private void UpdateItemArr(int itemId)
    {
        ItemVo vo = GlobalData.ItemDataMng.GetItemById(itemId);

        // The pool is resized to the attribute count. With 2 pooled labels and 4 attributes,
        // clones named "2" and "3" are added. With 5 pooled labels and 3 attributes, labels 3 and
        // 4 are destroyed and RemoveRange(3, 2) drops them.
        int newVoLen = vo.AttrDic.Count;
        int arrLen = listArr.Count;
        //数组长度低于“备选数组长度”则补充游戏物体
        if (newVoLen > arrLen)
        {
            GameObject temp = null;
            UILabel templ = null;
            for (int i = arrLen; i < newVoLen; i++)
            {
                // AddChild parents each clone under the grid so Reposition includes it in the
                // layout.
                temp = NGUITools.AddChild(gridArr.gameObject, lblArrTip.gameObject);
                temp.name = i.ToString();
                NGUITools.SetActive(temp, true);
                templ = temp.GetComponent<UILabel>();
                listArr.Add(templ);
            }
        }
        else
        {
            //移除listArr[newVoLen,arrLen)的数组游戏物体
            for (int i = newVoLen; i < arrLen; i++)
            {
                Destroy(listArr[i].gameObject);
            }
            // Also runs when the counts are equal, removing zero entries.
            listArr.RemoveRange(newVoLen, arrLen - newVoLen);
        }

        //重置一级属性
        if (newVoLen > 0)
        {
            NGUITools.SetActive(gridArr.gameObject, true);
            gridArr.Reposition();
            int i = 0;
            UILabel templl;
            string str = string.Empty;
            // Rows are filled in the dictionary's enumeration order, one pooled label per entry.
            // Keys 0 to 3 choose the localized attribute name.
            foreach (var item in vo.AttrDic)
            {
                templl = listArr[i].transform.Find("Label_ArrVal").GetComponent<UILabel>();
                switch (item.Key)
                {
                    case 0:
                        str = LS.Str("file_cs_TipsModule_12");
                        break;
                    case 1:
                        str = LS.Str("file_cs_TipsModule_13");
                        break;
                    case 2:
                        str = LS.Str("file_cs_TipsModule_14");
                        break;
                    case 3:
                        str = LS.Str("file_cs_TipsModule_15");
                        break;
                }
                listArr[i].text = str;
                // The value gets a plus sign and no decimals, so 35 becomes "+35" and a fractional
                // value is rounded.
                templl.text = "+" + item.Value.ToString("F0");
                i += 1;
            }
        }
        else
        {
            NGUITools.SetActive(gridArr.gameObject, false);
        }

        int power = vo.Power;
        // Power shows only when it is positive. Zero or negative hides its label.
        if (power > 0)
        {
            NGUITools.SetActive(lblPowerTip.gameObject, true);
            lblPower.text = power.ToString();
        }
        else
        {
            NGUITools.SetActive(lblPowerTip.gameObject, false);
        }
    }
}
