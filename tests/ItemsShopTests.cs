using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Items and shops, each from the main screen: the bag, selling, the store, the VIP window, the banana exchange.
[Collection("game")]
public class ItemsShopTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public ItemsShopTests()
    {
        StartTests.WriteTable("item",
            new ItemData { id = 2001, type = 0, sell_price = 25, __name = "", __info = "", sell = "True", use = "True" },
            new ItemData { id = 2002, type = 6, sell_price = 90, __name = "", __info = "", sell = "True", use = "False" });
        StartTests.WriteTable("function_open", new Function_openData { id = (int)Civil.Data.EFunctions.JianBao, condition = "0", info = "", postType = 0, type = 0, index = 0 });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        WindowStack.Instance.CloseWindow(WindowResId.BagSellPanel);
        WindowStack.Instance.CloseWindow(WindowResId.BagPanel);
        StartTests.StopGame();
        server.Dispose();
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.ItemDataMng.Dispose();
        StartTests.WriteTable("function_open");
        System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", "item.bytes"));
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    static string Text(Component root, string name) => Part(root, name).GetComponent<UILabel>().text;

    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    static int[] Shown() => UnityEngine.Object.FindObjectsOfType<BagItem>().Where(i => i.data != null).Select(i => ((ItemVo)i.data).itemId).Distinct().OrderBy(i => i).ToArray();

    BagPanel OpenBag()
    {
        server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 11, itemModelId = 2001, numb = 3 }, new listItem { itemId = 12, itemModelId = 2002, numb = 1 } } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.ItemDataMng.GetItemById(12) != null, 200));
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
        Assert.Equal("25", Text(bag, "lblPrice"));

        UICamera.Click(Part(bag, "tabBtn5").gameObject);
        EngineLoop.Run(2);
        Assert.Equal(new[] { 12 }, Shown());

        // an item that comes later shows without a reopen
        UICamera.Click(Part(bag, "tabBtn1").gameObject);
        server.Push(new C2023_GC_ADD_ITEM { itemList = new[] { new listItem { itemId = 13, itemModelId = 2001, numb = 1 } } });
        Assert.True(EngineLoop.RunUntil(() => Shown().Length == 3, 100));
        Assert.Equal(new[] { 11, 12, 13 }, Shown());
    }

    [Fact]
    public void SellingTheWholeStackSendsItAndTheAnswerTakesItOut()
    {
        var bag = OpenBag();
        UICamera.Click(Part(bag, "btnSell").gameObject);
        var sell = UnityEngine.Object.FindObjectOfType<BagSellPanel>();
        Assert.NotNull(sell);
        UICamera.Click(Part(sell, "goMax").gameObject);
        Assert.Equal("3/3", Text(sell, "lblSellNum"));
        Assert.Equal("75", Text(sell, "lblGetMoney"));
        UICamera.Click(Part(sell, "btnSell").gameObject);
        var request = Assert.IsType<C2023_CG_SELL_1008>(server.NextRequest());
        Assert.Equal(11, request.itemId);
        Assert.Equal(3, request.num);
        EngineLoop.Run(5);
        server.Push(new C2023_GC_SELL { status = 0 });
        server.Push(new C2023_GC_REMOVE_ITEM { itemId = 11 });
        Assert.True(EngineLoop.RunUntil(() => Shown().SequenceEqual(new[] { 12 }), 200));
        Assert.Null(GlobalData.ItemDataMng.GetItemById(11));
    }
}
