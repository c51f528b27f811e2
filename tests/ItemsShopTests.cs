/*
 * Drives the item and shop windows end to end through the real client. Each test opens a window
 * from the main screen, pushes server messages and checks both the labels shown and the requests
 * the client sends back. The constructor writes the data tables, resets cached data and the
 * player, starts the game and drains startup requests, so each test's NextRequest sees only its
 * own traffic. Dispose closes the windows, stops the game and empties or deletes the tables, so
 * the next test in the "game" collection starts from nothing. Small static helpers find children
 * by name and read their labels, sprites or bag cells.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Items and shops, each from the main screen: the bag, selling, the store, the VIP window, the banana exchange.
[Collection("game")]
public class ItemsShopTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own server object,
    /// and Dispose releases it.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);

    /// <summary>
    /// The order matters: tables are written first, then caches are reset so the new tables are
    /// read, and only then does the game start.
    /// </summary>
    public ItemsShopTests()
    {
        // Two items. Item 2001 is type 0, sells for 25 and is usable; 2002 is type 1, sells for 90
        // and is not usable. OpenBag hands out 3 of 2001, so selling the whole stack shows 3 × 25
        // = 75.
        StartTests.WriteTable("item",
            new ItemData { id = 2001, type = 0, sell_price = 25, __name = "bread", __info = "", sell = "True", use = "True" },
            new ItemData { id = 2002, type = 1, sell_price = 90, __name = "", __info = "", sell = "True", use = "False" });
        StartTests.WriteTable("function_open",
            new Function_openData { id = (int)Civil.Data.EFunctions.JianBao, condition = "0", info = "", postType = 0, type = 0, index = 0 },
            new Function_openData { id = (int)Civil.Data.EFunctions.STORE, condition = "0", info = "", postType = 0, type = 0, index = 0 });
        // Store 1 refreshes at most twice, and a refresh costs consume row 5.
        StartTests.WriteTable("store_model", new Store_modelData { id = 1, __title = "", __info = "", refreshLimitCount = 2, refreshConsumeIds = "5", refreshTime = "9:00" });
        // Goods 31 costs consume 5, which is 100 gold, and yields output 7, which is 2 of item
        // 2001. These are the "100" and "2" on the store cell.
        StartTests.WriteTable("store_goods", new Store_goodsData { id = 31, consumeId = 5, outputId = 7, storeType = 1 });
        // Output 7 gives 2 of item 2001, output 8 gives 5 of it, and output 9 gives 1 of item
        // 2002. Output 8 backs the VIP gift, the VIP shop goods, the recharge reward and banana
        // Box1 ("bread x5"). Output 9 backs the " x1" in Box2.
        StartTests.WriteTable("output",
            new OutputData { id = 1, outputId = 7, type = (int)OutputType.Item, itemId = 2001, __name = "", number = "2", quality = 2 },
            new OutputData { id = 2, outputId = 8, type = (int)OutputType.Item, itemId = 2001, __name = "bread", number = "5", quality = 2 },
            new OutputData { id = 3, outputId = 9, type = (int)OutputType.Item, itemId = 2002, __name = "", number = "1", quality = 3 });
        StartTests.WriteTable("vip_level", new Vip_levelData { id = 1, diamond = 100 }, new Vip_levelData { id = 2, diamond = 300 });
        // Level 1's perk text holds a newline, and the VIP window shows each line as its own
        // label: "Perk A" and "Perk B".
        StartTests.WriteTable("vip_goods", new Vip_goodsData { id = 1, outputId = 8, __info = "Perk A\nPerk B" }, new Vip_goodsData { id = 2, outputId = 8, __info = "Perk C" });
        // Two talks, so the storekeeper test can check that a tap switches to the one not shown.
        StartTests.WriteTable("store_talk", new Store_talkData { id = 1, __talk = "hello" }, new Store_talkData { id = 2, __talk = "welcome" });
        // VIP shop goods 41 costs consume 5, so its cells show "100".
        StartTests.WriteTable("vip_shop", new Vip_shopData { id = 41, output_id = 8, consume_id = 5 });
        StartTests.WriteTable("vip_shop_refresh", new Vip_shop_refreshData { id = 1, times = 1, consume_id = 5 });
        // Item 2001 can be got from the function named "Store", whose place row reads "the store".
        StartTests.WriteTable("output_goto", new Output_gotoData { id = 1, type = 1, function_id = 50, function_name = "Store", item_id = 2001, target_name = "the store", icon_id = 3 });
        // Recharge 1 is named "60 diamonds", and its purchase reward is output 8.
        StartTests.WriteTable("recharge", new RechargeData { id = 1, platform = 1, product = "p1", currency = "6", __info = "", __name = "60 diamonds", type = 1, buyRewardId = 8 });
        // Both gifts point to recharge 1, so gift 1 ("Big gift", icon g1) shows output 8's " *5"
        // on its buy grid.
        StartTests.WriteTable("recharge_gift", new Recharge_giftData { id = 1, goodsId = 1, giftName = "Big gift", giftInfo = "", giftDesc = "left {0}@more", font_site = "0,0,20|0,-20,20", icon = "g1", panelType = 1 }, new Recharge_giftData { id = 2, goodsId = 1, giftName = "Small gift", giftInfo = "", giftDesc = "", font_site = "", icon = "g2", panelType = 1 });
        // Consume 5 costs 100 gold, and it sets the price of store goods 31, VIP shop goods 41 and
        // the store refresh.
        StartTests.WriteTable("consume", new ConsumeData { id = 5, consume_gold = 100, __info = "", consume_item = "0" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.ResetPlayer(); // the consume table is read when the player's models are made
        // Every test below relies on a running game, so a failed start stops the test here.
        Assert.True(StartTests.StartGame(server));
        // Reads requests until a call with 100 returns null. Startup traffic is consumed, so each
        // test's first NextRequest is the request its own action caused.
        while (server.NextRequest(100) != null) { }
    }

    /// <summary>
    /// Windows are closed while the game still runs, then the game and server stop, and only then
    /// are the tables cleared.
    /// </summary>
    public void Dispose()
    {
        WindowStack.Instance.CloseWindow(WindowResId.BagSellPanel);
        WindowStack.Instance.CloseWindow(WindowResId.BagPanel);
        WindowStack.Instance.CloseWindow(WindowResId.BuyItemPanel);
        WindowStack.Instance.CloseWindow(WindowResId.StorePanel);
        WindowStack.Instance.CloseWindow(WindowResId.VipPanel);
        WindowStack.Instance.CloseWindow(WindowResId.BananaExchangePanel);
        WindowStack.Instance.CloseWindow(WindowResId.ShopPanel);
        WindowStack.Instance.CloseWindow(WindowResId.VipShopPanel);
        WindowStack.Instance.CloseWindow(WindowResId.GoldenTouchPanel);
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        // Clears function-open and item state kept in GlobalData, so the next test does not start
        // with this test's items.
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.ItemDataMng.Dispose();
        // These tables are written again with no rows. The remaining tables, listed below, have
        // their .bytes files deleted under Resources.Root/Data instead.
        StartTests.WriteTable("function_open");
        StartTests.WriteTable("output");
        StartTests.WriteTable("consume");
        StartTests.WriteTable("store_talk");
        StartTests.WriteTable("recharge");
        StartTests.WriteTable("vip_shop");
        StartTests.WriteTable("vip_shop_refresh");
        foreach (var table in new[] { "item", "store_model", "store_goods", "vip_level", "vip_goods", "output_goto", "recharge_gift" })
            System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
        // Drops cached assets and parsed tables, so the next test reads whatever it writes itself.
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    /// <summary>
    /// Finds a child transform by name anywhere under the given component's transform.
    /// </summary>
    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    /// <summary>
    /// Reads the UILabel on the named child. Tests compare these strings exactly, for example "25"
    /// or " *5".
    /// </summary>
    static string Text(Component root, string name) => Part(root, name).GetComponent<UILabel>().text;

    /// <summary>
    /// Clicks the main-screen button named by entry, such as "BagPanel" or "StorePanel", under
    /// MainUIPanel's button root.
    /// </summary>
    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    /// <summary>
    /// Collects the instance ids (not the model ids) of bag cells that hold data, then dedupes and
    /// sorts them. For example, after OpenBag it returns {11, 12}.
    /// </summary>
    static int[] Shown() => UnityEngine.Object.FindObjectsOfType<BagItem>().Where(i => i.data != null).Select(i => ((ItemVo)i.data).itemId).Distinct().OrderBy(i => i).ToArray();

    /// <summary>
    /// Fills the bag first (instance 11: 3 of 2001; instance 12: 1 of 2002), then waits until item
    /// 12 is known and checks the main-screen dot. After that it opens the bag and runs two frames
    /// so the cells are filled.
    /// </summary>
    BagPanel OpenBag()
    {
        server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 11, itemModelId = 2001, numb = 3 }, new listItem { itemId = 12, itemModelId = 2002, numb = 1 } } });
        // RunUntil returns false if the condition never holds within its limit, and the assert
        // then fails the test.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.ItemDataMng.GetItemById(12) != null, 200));
        Assert.True(Part(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, "BagPanel"), "SpriteHint").gameObject.activeSelf); // the bag's dot: new items
        Open("BagPanel");
        var bag = UnityEngine.Object.FindObjectOfType<BagPanel>();
        Assert.NotNull(bag);
        EngineLoop.Run(2);
        return bag;
    }

    [Fact]
    public void TheBagShowsTheServersItemsAndATabFiltersThem()
    {
        var bag = OpenBag();
        Assert.Equal(new[] { 11, 12 }, Shown());
        // "25" is item 2001's sell price, shown for instance 11.
        Assert.Equal("25", Text(bag, "lblPrice"));

        Assert.True(Part(bag, "goTip2").gameObject.activeSelf); // the tabs' dots: new items of kinds 0 and 1
        Assert.True(Part(bag, "goTip4").gameObject.activeSelf);

        // Tab 4 lists only type-1 items, so only instance 12 (model 2002) stays shown.
        UICamera.Click(Part(bag, "tabBtn4").gameObject);
        EngineLoop.Run(2);
        Assert.Equal(new[] { 12 }, Shown());

        // an item that comes later shows without a reopen
        UICamera.Click(Part(bag, "tabBtn1").gameObject);
        // Pushed while tab 1 shows every kind; the new instance 13 must join 11 and 12 in the open
        // bag.
        server.Push(new C2023_GC_ADD_ITEM { itemList = new[] { new listItem { itemId = 13, itemModelId = 2001, numb = 1 } } });
        Assert.True(EngineLoop.RunUntil(() => Shown().Length == 3, 100));
        Assert.Equal(new[] { 11, 12, 13 }, Shown());
        Assert.True(Part(bag, "goTip2").gameObject.activeSelf);
    }

    [Fact]
    public void SellingTheWholeStackSendsItAndTheAnswerTakesItOut()
    {
        var bag = OpenBag();
        UICamera.Click(Part(bag, "btnSell").gameObject);
        var sell = UnityEngine.Object.FindObjectOfType<BagSellPanel>();
        Assert.NotNull(sell);
        // goMax sets the sell count to the whole stack of instance 11: 3 of 3, and 3 × 25 gives
        // the "75" shown.
        UICamera.Click(Part(sell, "goMax").gameObject);
        Assert.Equal("3/3", Text(sell, "lblSellNum"));
        Assert.Equal("75", Text(sell, "lblGetMoney"));
        UICamera.Click(Part(sell, "btnSell").gameObject);
        // The sell request carries the instance id 11 and the count 3, not the model id 2001.
        var request = Assert.IsType<C2023_CG_SELL_1008>(server.NextRequest());
        Assert.Equal(11, request.itemId);
        Assert.Equal(3, request.num);
        EngineLoop.Run(5);
        // The client drops the item only when the remove message arrives. The sell answer comes
        // first, and then the remove takes instance 11 out of both the bag and ItemDataMng.
        server.Push(new C2023_GC_SELL { status = 0 });
        server.Push(new C2023_GC_REMOVE_ITEM { itemId = 11 });
        Assert.True(EngineLoop.RunUntil(() => Shown().SequenceEqual(new[] { 12 }), 200));
        Assert.Null(GlobalData.ItemDataMng.GetItemById(11));
    }

    [Fact]
    public void TheStoreShowsItsGoodsAndABuySendsItsSlot()
    {
        // Gives the player 1000 gold before the store opens, which is more than the 100 the goods
        // cost.
        server.Push(new C2001_GC_UPDATE_GOLD { gold = 1000 });
        Open("StorePanel");
        var store = UnityEngine.Object.FindObjectOfType<StorePanel>();
        Assert.NotNull(store);
        // Opening the store asks for store type 1's goods before anything is shown.
        var get = Assert.IsType<C2046_CG_STORE_GET_GOODS_1001>(server.NextRequest());
        Assert.Equal(1, get.storeType);
        // no refresh before the store's goods come
        Assert.False(UICamera.Click(Part(store, "RefreshBtn").gameObject));

        // Two slots of goods 31. Slot 1 is already bought (isBuy 1), and slot 0 is free to buy.
        server.Push(new C2046_GC_STORE_GET_GOODS { storeType = 1, times = 2, goodsList = new[] { new listStoreGoods { index = 0, goodsId = 31 }, new listStoreGoods { index = 1, goodsId = 31, isBuy = 1 } } });
        StoreItemControl cell = null;
        Assert.True(EngineLoop.RunUntil(() => (cell = UnityEngine.Object.FindObjectsOfType<StoreItemControl>().FirstOrDefault(c => c.data != null && c.itemIndex == 0)) != null, 100));
        // "2" comes from output 7's number, and "100" from consume 5's gold.
        Assert.Equal("2", Text(cell, "Label_Num"));
        Assert.Equal("100", Text(cell, "Label"));
        // the storekeeper says one of his two talks; once it fades, a tap on him says the other
        string talk = Text(store, "TalkLbl");
        Assert.Contains(talk, new[] { "hello", "welcome" });
        EngineLoop.Run(100);
        UICamera.Click(Part(store, "StorerTex").gameObject);
        Assert.Equal(talk == "hello" ? "welcome" : "hello", Text(store, "TalkLbl"));
        // the goods again: still two cells
        server.Push(new C2046_GC_STORE_GET_GOODS { storeType = 1, times = 2, goodsList = new[] { new listStoreGoods { index = 0, goodsId = 31 }, new listStoreGoods { index = 1, goodsId = 31, isBuy = 1 } } });
        // The same list again must reuse the two cells rather than add two more.
        EngineLoop.Run(30);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<StoreItemControl>().Length);
        cell = UnityEngine.Object.FindObjectsOfType<StoreItemControl>().Single(c => c.data != null && c.itemIndex == 0);

        // Clicking a free slot opens the buy window for its goods. The compound button then sends
        // the goods id and the slot index.
        UICamera.Click(cell.gameObject);
        var buy = UnityEngine.Object.FindObjectOfType<BuyItemPanel>();
        Assert.NotNull(buy);
        Assert.Contains("bread", Text(buy, "NameLabel")); // an item row's name
        UICamera.Click(Part(buy, "CompoundButton").gameObject);
        var request = Assert.IsType<C2046_CG_STORE_BUY_GOODS_1003>(server.NextRequest());
        Assert.Equal(31, request.goodsId);
        Assert.Equal(0, request.index);
        // A successful answer for slot 0 shows that cell's Sprite_Mask, the bought mark.
        server.Push(new C2046_GC_STORE_BUY_GOODS { status = 0, index = 0 });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<StoreItemControl>().Any(c => c.data != null && c.itemIndex == 0 && Part(c, "Sprite_Mask").gameObject.activeSelf), 100));
    }

    [Fact]
    public void TheVipWindowShowsALevelsPerksAndGiftAndFollowsTheUpgradePush()
    {
        // Level 1 with a matching goods entry makes exactly one level reward claimable before the
        // window opens.
        server.Push(new C2024_GC_VIP_UPGRADE_PUSH { vipLevel = 1, rechargeDiamond = 150 });
        server.Push(new C2024_GC_VIP_GOODS_LIST { vipGoodsList = new[] { new listVipGoods { vipLevel = 1 } } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.VipMng.CanGetRewardVips.Count == 1, 100));
        Open("VipPanel");
        var vip = UnityEngine.Object.FindObjectOfType<VipPanel>();
        Assert.NotNull(vip);
        EngineLoop.Run(3);
        var perks = Part(vip, "GridInfo").GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
        Assert.Equal(new[] { "Perk A", "Perk B" }, perks);
        var gift = Part(vip, "GridGoods").GetComponentsInChildren<UILabel>().Single(l => l.name == "Label_Num");
        // Output 8's count 5 is shown as " *5" on the gift cell.
        Assert.Equal(" *5", gift.text);

        // the gift held down shows its tip: on a full HD screen, held near its right edge, the tip stays inside the
        // screen's layout; an item without equipment shows no attributes
        ApplicationGlobal.tooltip.CloseAllTipsPanel(); // the tip is built for the screen it shows on
        // The tip is laid out for a 1920×1080 screen with the press at x=1900. The finally block
        // restores 1280×720, clears the touch and closes tips, so later tests see the usual screen
        // even if an assert fails.
        Screen.SetResolution(1920, 1080, false);
        try
        {
            // The press needs a touch position for the tip's placement, and the touch is cleared
            // right after so no later input reuses it.
            UICamera.currentTouch = new UICamera.MouseOrTouch { pos = new Vector2(1900, 540) };
            UICamera.Notify(gift.transform.parent.gameObject, "OnPress", true);
            UICamera.currentTouch = null;
            var tip = UnityEngine.Object.FindObjectOfType<ItemToolTipsPanel>();
            Assert.NotNull(tip);
            Assert.Contains("bread", Text(tip, "Label_Name_Item"));
            var at = Part(tip, "ItemGo").localPosition;
            // ItemGo's expected local position for this screen and press point.
            Assert.Equal((224f, -30f), (at.x, at.y));
            Assert.False(Part(tip, "AtkGrid").gameObject.activeSelf);
            Assert.False(Part(tip, "Label_Power").gameObject.activeSelf);
            UICamera.Notify(gift.transform.parent.gameObject, "OnPress", false);
        }
        finally
        {
            UICamera.currentTouch = null;
            Screen.SetResolution(1280, 720, false);
            ApplicationGlobal.tooltip.CloseAllTipsPanel();
        }

        // Claiming sends the level being claimed, and a successful answer disables the button's
        // collider so it can't be claimed again.
        UICamera.Click(Part(vip, "BtnGetReward").gameObject);
        Assert.Equal(1, Assert.IsType<C2024_CG_VIP_RECEIVE_GOODS_8009>(server.NextRequest()).vipLevel);
        server.Push(new C2024_GC_VIP_RECEIVE_GOODS { status = 0, vipLevel = 1 });
        Assert.True(EngineLoop.RunUntil(() => !Part(vip, "BtnGetReward").GetComponent<Collider>().enabled, 100));

        // the upgrade reaches the window and the main screen
        server.Push(new C2024_GC_VIP_UPGRADE_PUSH { vipLevel = 2, rechargeDiamond = 300 });
        Assert.True(EngineLoop.RunUntil(() => Text(vip, "LevelNow") == "2", 100));
        Assert.Equal("2", Text(UnityEngine.Object.FindObjectOfType<MainUIPanel>(), "playerVipLabel"));
    }

    [Fact]
    public void ABananaExchangeOffersThreeBoxesAndThePickedOneShowsItsReward()
    {
        Open("BananaExchangePanel");
        var exchange = UnityEngine.Object.FindObjectOfType<ExchangeGiftPanel>();
        Assert.NotNull(exchange);
        EngineLoop.Run(2);
        // The three outputs fill the boxes in order: Box1 gets output 8 (bread x5), Box2 gets
        // output 9 (x1) and Box3 gets output 7.
        server.Push(new C2055_GC_CONVERT_BANANA { status = 0, outputList = new[] { new listOutput { outputId = 8 }, new listOutput { outputId = 9 }, new listOutput { outputId = 7 } } });
        var box2 = Part(exchange, "Box2");
        Assert.True(EngineLoop.RunUntil(() => Text(box2, "Label").Contains(" x1"), 100));
        EngineLoop.Run(100);

        UICamera.Click(box2.gameObject);
        // Boxes are named from 1 but sent from 0, so clicking Box2 sends index 1.
        Assert.Equal(1, Assert.IsType<C2055_CG_CONVERT_BANANA_ONE_1005>(server.NextRequest()).index);
        server.Push(new C2055_GC_CONVERT_BANANA_ONE { status = 0, index = 1 });
        Assert.True(EngineLoop.RunUntil(() => Part(box2, "AlreadyGet").gameObject.activeInHierarchy, 100));
        // Once picked, the box shows AlreadyGet and its count label is emptied.
        Assert.Equal("", Text(box2, "Label_Num"));
        Assert.Contains("bread x5", Text(Part(exchange, "Box1"), "Label"));
    }

    [Fact]
    public void TheDiamondShopListsTheServersGoodsAndARechargeGoesToTheSdkUnpaid()
    {
        int paid = 0;
        // Counts success events so the test can show that a purchase not yet paid raises none.
        Callback onPaid = () => paid++;
        Messenger.AddListener(ShopEvent.SHOP_BUY_GOODS_SUCCEED.ToString(), onPaid);
        Open("ShopPanel");
        var shop = UnityEngine.Object.FindObjectOfType<ShopPanel>();
        Assert.NotNull(shop);
        // Opening the diamond shop sends a join request first, and its answer lists the goods.
        Assert.IsType<C2018_CG_SHOP_JOIN_1099>(server.NextRequest());
        // Goods 1 is recharge row 1, which the cell shows as "60 diamonds".
        server.Push(new C2018_GC_GET_GOODS { diamond = 50, shopGoodsList = new System.Collections.Generic.List<listShopGoods> { new listShopGoods { goodsId = 1 } } });
        ShopItem goods = null;
        Assert.True(EngineLoop.RunUntil(() => (goods = UnityEngine.Object.FindObjectsOfType<ShopItem>().FirstOrDefault(i => i.data != null)) != null, 100));
        Assert.Equal("60 diamonds", Text(goods, "Label_GoodsName"));

        int unpaid = NativeSdk.NativeBridge.UnpaidPurchases;
        UICamera.Click(goods.gameObject);
        // A click hands the purchase to NativeBridge, raising its unpaid count by exactly one.
        Assert.Equal(unpaid + 1, NativeSdk.NativeBridge.UnpaidPurchases);
        EngineLoop.Run(10);
        // Ten frames pass with no payment, so no success event may have fired.
        Assert.Equal(0, paid);
        Messenger.RemoveListener(ShopEvent.SHOP_BUY_GOODS_SUCCEED.ToString(), onPaid);
    }

    [Fact]
    public void TheVipShopShowsItsGoodsOnceOpenAndABuyMarksTheSlot()
    {
        server.Push(new C2001_GC_UPDATE_GOLD { gold = 1000 });
        Open("VipShopPanel");
        var shop = UnityEngine.Object.FindObjectOfType<VipShopPanel>();
        Assert.NotNull(shop);
        Assert.IsType<C2063_CG_VIP_SHOP_INFO_1001>(server.NextRequest());
        // isBuy 1 keeps the shop's Mask hidden. Slot 1 has state 1, so its cell starts marked
        // bought.
        server.Push(new C2063_GC_VIP_SHOP_INFO { isBuy = 1, leftRefreshTime = 2, itemList = new[] { new listVipShopItem { index = 0, itemId = 41 }, new listVipShopItem { index = 1, itemId = 41, state = 1 } } });
        VipShopItemControl[] cells = null;
        Assert.True(EngineLoop.RunUntil(() => (cells = UnityEngine.Object.FindObjectsOfType<VipShopItemControl>()).Length == 2, 100));
        // Goods 41 costs consume 5, so the cost reads "100".
        Assert.Equal("100", Text(cells[0], "Label_Cost"));
        Assert.False(Part(shop, "Mask").gameObject.activeSelf);
        Assert.True(Part(cells[1], "Sprite_Buyed").gameObject.activeSelf);

        UICamera.Click(cells[0].gameObject);
        UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<BuyItemPanel>(), "CompoundButton").gameObject);
        // The VIP shop buy sends only the slot index, 0 here.
        Assert.Equal(0, Assert.IsType<C2063_CG_VIP_SHOP_BUY_1003>(server.NextRequest()).index);
        server.Push(new C2063_GC_VIP_SHOP_BUY { status = 0, index = 0 });
        Assert.True(EngineLoop.RunUntil(() => Part(cells[0], "Sprite_Buyed").gameObject.activeSelf, 100));
    }

    [Fact]
    public void WhereToGetAnItemListsItsPlacesAndAPlaceOpensIt()
    {
        var ways = (CardGetWayPanel)WindowStack.Instance.OpenWindow(WindowResId.CardGetWayPanel);
        // A card whose item is 2001 opens the places list built from output_goto rows for that
        // item.
        ways.ShowGetWayPanel(new Civil.Data.Card.CardVO { FixedData = new Civil.Const.CardSkillDataVO { CardItemId = 2001 } }, true, false);
        var places = UnityEngine.Object.FindObjectOfType<OutputGotoPanel>();
        Assert.NotNull(places);
        var row = UnityEngine.Object.FindObjectOfType<OutputGoToItem>();
        Assert.Equal("Store", Text(row, "Label_Name"));
        var place = UnityEngine.Object.FindObjectOfType<OutputGoToPlace>();
        Assert.Equal("the store", Text(place, "Label_Name"));

        // Clicking the place opens the store window and closes the places window.
        UICamera.Click(place.gameObject);
        Assert.True(WindowStack.Instance.IsWindowExist(WindowResId.StorePanel));
        Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.OutputGotoPanel));
    }

    [Fact]
    public void ARechargeGiftOnOfferOpensItsWindowAndABuyTakesItOffTheList()
    {
        // Gift 1 ends 3600000 after the server's current time, so it is still on offer when the
        // check runs.
        server.Push(new C2066_GC_GET_RECHARGE_GIFTS { giftList = new[] { new listRechargeGift { giftId = 1, endTime = TimeManager.Instance.serverTimeNow + 3600000 } } });
        RechargeGiftSmallItem offer = null;
        Assert.True(EngineLoop.RunUntil(() => (offer = UnityEngine.Object.FindObjectOfType<RechargeGiftSmallItem>()) != null, 100));
        Assert.Equal("g1", Sprite(offer, "SpriteIcon"));

        UICamera.Click(Part(offer, "Button").gameObject);
        var gift = UnityEngine.Object.FindObjectOfType<RechargeGiftPanel>();
        Assert.NotNull(gift);
        Assert.Equal("Big gift", Text(gift, "Label_Title"));
        // Gift 1's goods is recharge 1, whose reward output 8 shows " *5".
        Assert.Equal(" *5", Text(Part(gift, "GridGoods"), "LabelBuy"));
        UICamera.Click(Part(gift, "ButtonBuy").gameObject);
        Assert.Equal(1, Assert.IsType<C2066_CG_BUY_RECHARGE_GIFT_1003>(server.NextRequest()).giftId);
        // A successful buy answer removes the gift from the list, and its small offer item goes
        // away.
        server.Push(new C2066_GC_BUY_RECHARGE_GIFT { status = 0, giftId = 1 });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<RechargeGiftSmallItem>() == null, 100));

        // a later new gift does not bring the bought one back
        server.Push(new C2066_GC_ADD_RECHARGE_GIFT { giftId = 2, endTime = TimeManager.Instance.serverTimeNow + 3600000 });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<RechargeGiftSmallItem>() != null, 100));
        Assert.Equal(new[] { 2 }, UnityEngine.Object.FindObjectsOfType<RechargeGiftSmallItem>().Select(i => i.giftId));
    }

    [Fact]
    public void ANewRechargeGiftOpensItsWindowByItselfOnTheBigMap()
    {
        // Task 110005 is given to the player as accepted. With it, a newly added gift opens its
        // window without a click.
        StartTests.WriteTable("task", new TaskData { id = 110005, type = 0, __name = "March", __info = "", role_name = "" });
        // Resets cached tables so the task table just written is read.
        DATA.Reset();
        try
        {
            server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 110005, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
            server.Push(new C2066_GC_ADD_RECHARGE_GIFT { giftId = 1, endTime = TimeManager.Instance.serverTimeNow + 3600000 });
            RechargeGiftPanel gift = null;
            Assert.True(EngineLoop.RunUntil(() => (gift = UnityEngine.Object.FindObjectOfType<RechargeGiftPanel>()) != null, 200));
            Assert.Equal("Big gift", Text(gift, "Label_Title"));
        }
        finally
        {
            StartTests.WriteTable("task");
            GlobalData.MissionDataMng.Dispose();
            GlobalData.RechargeGiftVo.Dispose();
            GameCommonValue.CanOpenRechargeGift = true;
        }
    }

    /// <summary>
    /// Reads the sprite name on the named child's UISprite, for example "g1" for gift 1's icon.
    /// </summary>
    static string Sprite(Component root, string name) => Part(root, name).GetComponent<UISprite>().spriteName;

    [Fact]
    public void TheGoldenTouchShowsTodaysOfferAndAUseShowsTheNext()
    {
        Open("GoldenTouchPanel");
        var touch = UnityEngine.Object.FindObjectOfType<GoldenTouchEntity>();
        Assert.NotNull(touch);
        // Opening the golden touch asks the server for today's offer, and the answer fills the
        // labels.
        Assert.IsType<C2034_CG_GOLDENTOUCH_MAIN_6570>(server.NextRequest());
        server.Push(new C2034_GC_GOLDENTOUCH_MAIN { diamond = 10, gold = 5000, multiple = 1 });
        Assert.True(EngineLoop.RunUntil(() => Text(touch, "lblGold") == "5000", 100));
        // A multiple of 1 hides the multiple label.
        Assert.False(Part(touch, "lblMultiple").gameObject.activeSelf);

        UICamera.Click(Part(touch, "btnUse").gameObject);
        Assert.IsType<C2034_CG_GOLDENTOUCH_USE_6572>(server.NextRequest());
        // The use answer carries the next offer, 6000 gold for 20 diamonds at multiple 2, and a
        // multiple above 1 shows its label.
        server.Push(new C2034_GC_GOLDENTOUCH_USE { status = 0, diamond = 20, gold = 6000, multiple = 2 });
        Assert.True(EngineLoop.RunUntil(() => Text(touch, "lblGold") == "6000", 100));
        Assert.Equal("20", Text(touch, "lblDiamond"));
        Assert.True(Part(touch, "lblMultiple").gameObject.activeSelf);
    }
}
