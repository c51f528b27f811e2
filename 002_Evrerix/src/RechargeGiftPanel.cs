/*
 * Shows one recharge gift offer. SetData stores the gift id and end time, then UpdateUI reads the
 * gift row, its linked recharge row and that row's reward list. From these it fills the title, the
 * texts, the price button and a grid of reward icons. The gift's description is split across up to
 * five positioned labels. The first label is a countdown that a looping timer task refreshes until
 * the end time passes. Buying sends the purchase request and closes the panel; closing, expiry and
 * destruction all clear the UIPriorityManager busy flag and unregister the timer.
 */
using System;
using UnityEngine;
using Civil.CommonItem;
public class RechargeGiftPanel : JallavanDialogBase {

    protected override void Initialize()
    {
        base.Initialize();
        objBg           = transform.Find("BG").gameObject;
        lblTitle        = transform.Find("CommonWindow/Label_Title").GetComponent<UILabel>();
        btnClose        = transform.Find("CommonWindow/Button_Back").GetComponent<UIButton>();
        lblInfo         = transform.Find("LabelInfo").GetComponent<UILabel>();
        btnBuy          = transform.Find("ButtonBuy").GetComponent<UIButton>();
        lblButton       = transform.Find("ButtonBuy/LabelBuy").GetComponent<UILabel>();
        // There are exactly five labels, named ItemInfoLabel0 to ItemInfoLabel4. UpdateUI indexes
        // them by description segment, so a gift can describe at most five segments.
        itemInfoLabels  = new UILabel[5];
        for (int i = 0, iMax = itemInfoLabels.Length; i < iMax; i++)
        {
            itemInfoLabels[i] = transform.Find("ItemInfoLabel" + i).GetComponent<UILabel>();
        }
        objItemGoods    = transform.Find("GridGoods").gameObject;
        objItemGo       = transform.Find("Item").gameObject;

        UIEventListener.Get(btnBuy.gameObject).onClick += OnButtonBuy;
        UIEventListener.Get(btnClose.gameObject).onClick += OnButtonClose;
    }

    void OnButtonBuy(GameObject go)
    {
        // giftId stays -1 until SetData runs, so a click before that sends nothing.
        if (giftId < 0)
        {
            return;
        }
        RechargeGiftController.Instance.CG_BUY_RECHARGE_GIFT(giftId);
        // Closes right after sending the request, without waiting for any reply.
        OnButtonClose(btnClose.gameObject);
    }

    void OnButtonClose(GameObject go)
    {
        SingletonMono<UIPriorityManager>.Instance.busy = false;
        TimerTaskManager.Instance.UnRegister(timerTask);
        base.Close();
    }

    /// <summary>
    /// Performs the same cleanup as OnButtonClose, so a loop registered by AddTimeLabel stops
    /// calling UpdateTime once the panel is destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        SingletonMono<UIPriorityManager>.Instance.busy = false;
        TimerTaskManager.Instance.UnRegister(timerTask);
        base.Close();
    }

    public void SetData(int id_, long endTime_)
    {
        giftId = id_;
        endTime = endTime_;
        UpdateUI();
    }

    void UpdateUI()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop. Every reward icon left from an earlier SetData is removed.
        for (int i = 0; i < objItemGoods.transform.childCount; i++)
        {
            GameObject obj = objItemGoods.transform.GetChild(i).gameObject;
            Destroy(obj);
        }
        if (giftId < 0)
        {
            OnButtonClose(btnClose.gameObject);
            return;
        }
        // Two table lookups: the recharge_gift row's goodsId selects the recharge row, and that
        // row's buyRewardId, as a string, selects the reward output list. The price on the button
        // also comes from the recharge row.
        Recharge_giftData rechargeGiftData = DATA.GetItemInFileById("recharge_gift", giftId) as Recharge_giftData;
        RechargeData rechargeData = DATA.GetItemInFileById("recharge", rechargeGiftData.goodsId) as RechargeData;
        OutputDataVO items = GlobalData.OutputDataMng.GetNewOutPut(rechargeData.buyRewardId.ToString());

        TextureProxy.SetProxyTexture(objBg, "Texture/v7bigtex/" + rechargeGiftData.bgName);
        lblTitle.text = LS.Str(rechargeGiftData.giftName);
        lblInfo.text = LS.Str(rechargeGiftData.giftInfo);
        lblButton.text = LS.Str("file_cs_ShopItem_1") + rechargeData.currency;

        int pantelType = rechargeGiftData.panelType;

        // Segments of giftDesc split on '@' pair by index with segments of font_site split on '|',
        // so font_site needs at least as many segments. Example: giftDesc "tpl@a@b" with font_site
        // "0,120,24|0,80,20|0,40,20" fills labels 0 to 2, and label 0 sits at (0,120) with size
        // 24.
        string[] str = rechargeGiftData.giftDesc.Split('@');
        string[] site = rechargeGiftData.font_site.Split('|');
        for (int i = 0, iMax = str.Length; i < iMax; i++)
        {
            // Segment 0 is kept in timeColorString because UpdateTime re-formats it on each tick.
            if (i == 0)//时间描述
            {
                timeColorString = str[i];
                AddTimeLabel(i, timeColorString, site[i], pantelType);
            }
            else
            {
                AddInfoLabel(i, str[i], site[i], pantelType);
            }
        }
        for (int i = 0, iMax = items.NewOwnLists.Count; i < iMax; i++)
        {
            // Number arrives as a string and is parsed to an int here; a non-numeric value throws.
            AddItem(items.NewOwnLists[i].outputid, int.Parse(items.NewOwnLists[i].Number), items.NewOwnLists[i].ItemType);
        }
        objItemGoods.GetComponent<UIGrid>().repositionNow = true;
    }

    void AddTimeLabel(int i, string str, string fontSite, int type = 1)
    {
        // Remaining time is the end time minus server time, in the same units. It is narrowed to
        // int for GetGiftDayTime with format mode 1.
        long time = endTime - TimeManager.Instance.serverTimeNow;
        string strTime = Util.Instance.GetGiftDayTime((int)time, 1);
        // Unregistering first means a second SetData call replaces the countdown loop instead of
        // adding another one.
        TimerTaskManager.Instance.UnRegister(timerTask);
        timerTask = TimerTaskManager.Instance.RegisterLoop(UpdateTime, 1);

        string[] site = fontSite.Split(',');
        // Panel type 2 anchors the label at its bottom edge; any other type keeps the prefab's
        // pivot.
        if (type == 2)
        {
            itemInfoLabels[i].pivot = UIWidget.Pivot.Bottom;
        }
        // The localized template must hold a {0} placeholder for the formatted time.
        itemInfoLabels[i].text = string.Format(LS.StrWithCharp(str), strTime);
        // fontSite has the form "x,y,size". x and y set the local position, and size sets the font
        // size.
        itemInfoLabels[i].transform.localPosition = new Vector2(float.Parse(site[0]), float.Parse(site[1]));
        itemInfoLabels[i].fontSize = int.Parse(site[2]);
    }

    void AddInfoLabel(int i, string str, string fontSite, int type = 1)
    {
        if (type == 2)
        {
            itemInfoLabels[i].pivot = UIWidget.Pivot.Bottom;
        }
        string[] site = fontSite.Split(',');
        itemInfoLabels[i].text = LS.Str(str);
        itemInfoLabels[i].transform.localPosition = new Vector2(float.Parse(site[0]), float.Parse(site[1]));
        itemInfoLabels[i].fontSize = int.Parse(site[2]);
    }

    void UpdateTime()
    {
        long time = endTime - TimeManager.Instance.serverTimeNow;
        // Once the end time is reached, the recharge_gift_delete broadcast lets
        // RechargeGiftSmallPanel remove the matching icon, and this panel closes itself.
        if (time <= 0)
        {
            Messenger.Broadcast("recharge_gift_delete", giftId);
            TimerTaskManager.Instance.UnRegister(timerTask);
            OnButtonClose(btnClose.gameObject);
            return;
        }

        string strTime = Util.Instance.GetGiftDayTime((int)time, 1);
        itemInfoLabels[0].text = string.Format(LS.StrWithCharp(timeColorString), strTime);
    }

    void AddItem(int id, int num, OutputType itemType)
    {
        // Clones the hidden Item template under the grid, then builds a common item frame inside
        // the clone.
        GameObject goodsItem = NGUITools.AddChild(objItemGoods, objItemGo);
        goodsItem.SetActive(true);
        //边框
        GameObject item = CivilCommonItem.AddCommonItem(goodsItem.gameObject, new Vector2(0, 0));
        //icon
        var sprite_icon = item.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        //符文icon
        var sprite_fuwenicon = item.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        
        // Reuses the tooltip component when the common item already has one; otherwise adds it.
        ItemToolTipsItemManager itemCom = item.gameObject.GetComponent<ItemToolTipsItemManager>();
        if (itemCom == null)
        {
            itemCom = item.gameObject.AddComponent<ItemToolTipsItemManager>();
        }
        //价格
        UILabel lbl_cost = goodsItem.transform.Find("LabelBuy").GetComponent<UILabel>();

        UISprite sprite_Quality = item.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        
        lbl_cost.gameObject.SetActive(true);
        //文本的值
        lbl_cost.text = " *" + num;
        ItemVo itemInfo = null;
        switch (itemType)
        {
            // Cards take their icon and frame from the card table and use the card id as the
            // sprite name. Equip and item read the player's item data instead.
            case OutputType.cards:
                CardData data = (CardData)DATA.GetItemInFileById("card", id);
                SpriteProxy.SetSpriteProxy(sprite_icon, AtlasType.ItemV6Atlas);
                sprite_Quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)data.quality_level);
                itemCom.SetItemModuleId(id, 1, 1);
                sprite_icon.spriteName = id.ToString();
                break;
            case OutputType.equip:
                itemInfo = GlobalData.ItemDataMng.GetItemData(id);
                sprite_Quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemInfo.quality, itemInfo.type);
                SpriteProxy.SetSpriteProxy(sprite_icon, itemInfo.atlasType);
                itemCom.SetItemModuleId(id, 0, 1);
                var dataEquip = DATA.GetItemInFileById("item", itemInfo.itemModelId) as ItemData;
                // Equipment whose item row has type 13 gets its icon through setMatrixStoneIcon,
                // which also receives the second sprite. Other equipment uses the item's icon id.
                if (dataEquip.type == 13)
                {
                    CivilCommonItem.setMatrixStoneIcon(itemInfo.itemModelId, sprite_icon, sprite_fuwenicon);
                }
                else
                {
                    sprite_icon.spriteName = itemInfo.icon.ToString();
                }
                break;
            case OutputType.item:
                itemInfo = GlobalData.ItemDataMng.GetItemData(id);
                SpriteProxy.SetSpriteProxy(sprite_icon, itemInfo.atlasType);
                sprite_Quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemInfo.quality);
                itemCom.SetItemModuleId(id, 0, 1);
                sprite_icon.spriteName = itemInfo.icon.ToString();
                // Any other OutputType leaves the icon and frame as the template set them and only
                // shows the count.
                break;
        }
    }

    GameObject objBg;
    GameObject objItemGoods;
    GameObject objItemGo;
    UIButton btnClose;
    UIButton btnBuy;
    UILabel lblTitle;
    UILabel lblInfo;
    UILabel lblButton;
    UILabel[] itemInfoLabels;

    TimerTask timerTask;

    /// <summary>
    /// -1 means no gift; OnButtonBuy and UpdateUI both check for a negative id.
    /// </summary>
    int giftId = -1;
    long endTime;
    string timeColorString;
}
