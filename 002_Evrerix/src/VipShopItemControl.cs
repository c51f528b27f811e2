/*
 * Fills one cell of the VIP shop grid and forwards taps on it. The owning panel calls
 * UpdateItemData with a server entry. That method looks up the shop configuration by ItemId, then
 * UpdateConsume draws the price and SetOutPut draws the reward icon, frame, name and count. Awake
 * must run first, because it builds the common item widget and caches the sprites and labels these
 * methods write to. The consume id and item model id saved along the way are broadcast on a tap,
 * together with the entry index, so the panel can open the buy dialog.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Common.Flow;
using Assets.Scripts.utils;
using com.game.data;
using DataTable;

using UnityEngine;

using XEngineActor.Impl;

public class VipShopItemControl : MonoBehaviour
{
    #region Unity Function

    /// <summary>
    /// Lookups under CommonItem depend on the hierarchy of the widget created just above.
    /// Label_ItemName, Label_Cost, Sprite_Buyed and the price Sprite_Icon come from this cell's own
    /// prefab.
    /// </summary>
    void Awake()
    {
        myTransform = transform;

        CommonItem = Civil.CommonItem.CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(0, 30));

        itemName = myTransform.Find("Label_ItemName").GetComponent<UILabel>();
        labelCost = myTransform.Find("Label_Cost").GetComponent<UILabel>();
        itemQuality = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        itemIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        itemNum = CommonItem.transform.Find("Label_Num").GetComponent<UILabel>();
        spriteMask = myTransform.Find("Sprite_Buyed").GetComponent<UISprite>();
        spriteitemBg = CommonItem.transform.Find("Sprite_IconBg").GetComponent<UISprite>();
        consumeIcon = myTransform.Find("Sprite_Icon").GetComponent<UISprite>();

        spriteFuwenIcon = CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        spriteFuwenIconBg = CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon/Sprite_FuwenIconBg").GetComponent<UISprite>();

        // Drawing order from back to front: both backgrounds 25, icon 26, frame 28, count 30, rune
        // marker 31. The count therefore sits over the frame, and the rune marker sits over
        // everything.
        itemQuality.depth = 28;
        itemNum.depth = 30;
        itemIcon.depth = 26;
        spriteitemBg.depth = 25;
        spriteFuwenIcon.depth = 31;
        spriteFuwenIconBg.depth = 25;

        itemNum.gameObject.SetActive(true);
        spriteMask.gameObject.SetActive(false);

        UIEventListener.Get(CommonItem.gameObject).onClick += OnClickItem;
        UIEventListener.Get(gameObject).onClick += OnClickItem;

    }

    private void OnClickItem(GameObject go)
    {
        // State 1 marks an entry as bought, the same value that shows the Sprite_Buyed mask. Taps
        // on a bought entry, and taps before any data arrive, are ignored. Only state 0
        // broadcasts; any other state does nothing.
        if (vipItem == null || vipItem.state == 1)
        {
            return;
        }
        if (vipItem.state == 0)
        {
            Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_PANEL.ToString(), vipItem.index, itemModelid, consumeId);
        }
    }

    #endregion

    public void UpdateItemData(VipShopItem obj)
    {
        if (obj == null)
            return;

        vipItem = obj;
        // The mask is set before the configuration lookup, so a bought entry still shows as bought
        // when its ItemId has no VipShop row. In that case the price, reward and saved ids keep
        // whatever an earlier call left.
        spriteMask.gameObject.SetActive(vipItem.state == 1);

        Dictionary<int, VipShop> dictionary = GlobalData.VipShopManager.VipShopDic;

        if (!dictionary.ContainsKey(vipItem.ItemId))
        {
            return;
        }

        VipShop vipShop = dictionary[vipItem.ItemId];

        consumeId = vipShop.consume_id;

        UpdateConsume(consumeId);

        SetOutPut(vipShop.output_id);
    }

    void UpdateConsume(int id)
    {
        ConsumeStruct consume = GlobalData.ConsumeDataMng.GetConsumeById(id);

        if (consume == null)
            return;

        // Gold is written first and diamond after it. A price with both set therefore shows the
        // diamond icon and cost: gold 500 with diamond 20 shows "20". With neither above zero, the
        // icon and label keep their previous values.
        if (consume.consume_gold > 0)
        {
            consumeIcon.spriteName = "icon-gold coin";
            labelCost.text = consume.consume_gold.ToString();
        }
        if (consume.consume_diamond > 0)
        {
            consumeIcon.spriteName = "icon-diamond";
            labelCost.text = consume.consume_diamond.ToString();
        }

        consumeIcon.MakePixelPerfect();
    }

    public void SetOutPut(int outPutId)
    {
        OutputDataVO newOut = GlobalData.OutputDataMng.GetNewOutPut(outPutId.ToString());
        if (newOut == null)
            return;

        // Only the first reward of the output is displayed.
        OutputDataBaseVO outputDatabBaseVO = newOut.NewOwnLists[0];
        if (outputDatabBaseVO == null)
            return;

        ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(outputDatabBaseVO.outputid);
        if (itemVo == null)
            return;

        // The name is wrapped in NGUI color tags, [color]name[-], with the color picked from the
        // item quality.
        itemName.text = "[" + GameColorUtils.GetColorByQuality((byte)itemVo.quality) + "]" + itemVo.name + "[-]";

        switch (outputDatabBaseVO.ItemType)
        {
            //道具
            case OutputType.DJ:
                {
                    // Only this branch sets itemModelid. For other reward types it keeps its
                    // previous value, which is 0 on a fresh cell.
                    itemModelid = itemVo.itemModelId;

                    SpriteProxy.SetSpriteProxy(itemIcon, itemVo.atlasType);
                    itemIcon.spriteName = itemVo.icon.ToString();
                    itemQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);

                    if (itemVo.type == (int)ItemEffectType.InMyBag || itemVo.type == (int)ItemEffectType.UseType || itemVo.type == (int)ItemEffectType.BoxType || itemVo.type == (int)ItemEffectType.AuctionType)
                    {
                        spriteitemBg.gameObject.SetActive(true);
                    }
                    else
                    {
                        spriteitemBg.gameObject.SetActive(false);
                    }

                    spriteFuwenIcon.gameObject.SetActive(false);

                    //符文类型...
                    if (itemVo.type == (int)ItemTypeEnum.RuneType)
                    {
                        // Rune items replace the icon with a background sprite chosen by stone
                        // level and rune type. BgSprite also returns a remark sprite name, which
                        // is combined with the first '_'-separated part of attributes to pick the
                        // overlay marker. For example, attributes "3_x" gives perfectness "3".
                        ItemData itemData = (ItemData)DATA.GetItemInFileById("item", outputDatabBaseVO.Id);
                        Law_stone_attrData data = GlobalData.StoneDataMng.GetData(itemData.id);

                        string remarkSprite = string.Empty;
                        SpriteProxy.SetSpriteProxy(itemIcon, itemData.altasType);
                        itemIcon.spriteName = StoneMatrixBagItem.BgSprite(data.level, data.runeType, out remarkSprite);

                        string[] arr = data.attributes.Split('_');
                        string perfectness = arr[0];

                        SpriteProxy.SetSpriteProxy(spriteFuwenIcon, itemData.altasType);
                        spriteFuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(remarkSprite, perfectness);
                        spriteFuwenIcon.gameObject.SetActive(true);
                    }
                    break;
                }
            default:
                {
                    // Non-item rewards always show the background, use the output's own id as the
                    // icon sprite name and use its own quality for the frame.
                    spriteitemBg.gameObject.SetActive(true);
                    itemQuality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)outputDatabBaseVO.Quality);
                    spriteFuwenIcon.gameObject.SetActive(false);
                    itemIcon.spriteName = outputDatabBaseVO.Id.ToString();
                    break;
                }
        }

        // A count of exactly "1" is hidden; "5" is shown as 5.
        if (outputDatabBaseVO.Number.Equals("1"))
        {
            itemNum.text = string.Empty;
        }
        else
        {
            itemNum.text = outputDatabBaseVO.Number;
        }
    }

    private UnityEngine.Transform myTransform;

    private UILabel itemName;
    private UILabel labelCost;
    private UILabel itemNum;

    private UISprite itemIcon;
    private UISprite itemQuality;
    private UISprite spriteMask;
    private UISprite spriteitemBg;
    private UISprite consumeIcon;

    private UISprite spriteFuwenIcon;
    private UISprite spriteFuwenIconBg;

    private VipShopItem vipItem;
    private GameObject CommonItem;

    private int itemModelid;
    private int consumeId;
}
