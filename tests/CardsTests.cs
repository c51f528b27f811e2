using System;
using System.IO;
using System.Linq;
using Civil.Data.Card;
using UnityEngine;
using Xunit;

// Cards, strategos and the stone matrix, each from the main screen.
[Collection("game")]
public class CardsTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public CardsTests()
    {
        StartTests.WriteTable("card",
            new CardData { id = 5101, card_type = 1, item_id = 6101, __name = "Spears", skills = "", attributes = "" },
            new CardData { id = 5201, card_type = 2, __name = "Fire", skills = "", attributes = "" });
        StartTests.WriteTable("function_open",
            new Function_openData { id = (int)Civil.Data.EFunctions.CARD, condition = "0", info = "", postType = 0, type = 0, index = 0 },
            new Function_openData { id = (int)Civil.Data.EFunctions.BAG, condition = "0", info = "", postType = 0, type = 0, index = 0 });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "card.bytes"));
        StartTests.WriteTable("function_open");
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.ItemDataMng.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    static int[] Listed() => UnityEngine.Object.FindObjectsOfType<CardItemControl>().Where(c => c.data != null).Select(c => ((CardVO)c.data).CardModelId).Distinct().OrderBy(i => i).ToArray();

    static listCard Card(int id, byte acquire, short pieces, short needed) =>
        new listCard { cardModelId = id, cardAcquire = acquire, cardItemNum = pieces, risingStarNum = needed, equipList = new listEquip[0], attrList = new listAttr[0] };

    [Fact]
    public void TheCardWindowListsThePushedCardsByTabAndLightsTheirDots()
    {
        Open("CardPanel");
        var cards = UnityEngine.Object.FindObjectOfType<CardPanel>();
        Assert.NotNull(cards);
        Assert.IsType<C2007_CG_CARD_INFO_6030>(server.NextRequest());
        server.Push(new C2007_GC_CARD_INFO { cardList = new[] { Card(5101, 1, 0, 5), Card(5201, 1, 0, 5) } });
        Assert.True(EngineLoop.RunUntil(() => Listed().Length > 0, 100));
        Assert.Equal(new[] { 5101 }, Listed());
        Assert.False(Part(cards, "toopNewHint").gameObject.activeSelf);

        // the pieces to raise the troop card light its tab's dot
        server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 1, itemModelId = 6101, numb = 6 } } });
        server.Push(new C2007_GC_CARD_INFO { cardList = new[] { Card(5101, 1, 0, 5), Card(5201, 1, 0, 5) } });
        Assert.True(EngineLoop.RunUntil(() => Part(cards, "toopNewHint").gameObject.activeSelf, 100));
        Assert.False(Part(cards, "skillNewHint").gameObject.activeSelf);

        UICamera.Click(Part(cards, "goSkill").gameObject);
        Assert.True(EngineLoop.RunUntil(() => Listed().SequenceEqual(new[] { 5201 }), 100));
    }

    [Fact]
    public void AFreeGoldDrawSendsItsPoolAndTheDrawnCardShows()
    {
        server.Push(new C2007_GC_CARD_INFO { cardList = new[] { Card(5101, 0, 0, 5) } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.PlayerVo.GetCardVoByModelId(5101) != null, 100));
        Open("CardBagPanel");
        var bag = UnityEngine.Object.FindObjectOfType<CardBagPanel>();
        Assert.NotNull(bag);
        Assert.IsType<C2007_CG_CARD_FREE_DEAL_6045>(server.NextRequest());
        server.Push(new C2007_GC_CARD_FREE_DEAL { diamondTime = 600, diamondCount = 1, goldTime = 0, goldCount = 2 });
        Assert.True(EngineLoop.RunUntil(() => Part(bag, "spriteGoldfree").gameObject.activeSelf, 100));
        Assert.False(Part(bag, "spriteFreeIcon").gameObject.activeSelf);

        UICamera.Click(Part(bag, "textureGold").gameObject);
        EngineLoop.Run(30); // a draw click waits 0.8 s after the last
        UICamera.Click(Part(bag, "btnBuyOne").gameObject);
        var draw = Assert.IsType<C2007_CG_CARD_DEAL_6047>(server.NextRequest());
        Assert.Equal(2, draw.buyType);
        Assert.Equal(1, draw.isFree);
        server.Push(new C2007_GC_CARD_DEAL { cardAddList = new[] { new listAddItemCard { type = 1, _new = 1, number = 1, cardModelId = 5101 } } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<CardBagItem>().Length > 0, 100));
        Assert.True(GlobalData.PlayerVo.GetCardVoByModelId(5101).IsNew);
        // the drawn card turns over to show itself
        Assert.True(EngineLoop.RunUntil(() => Part(bag, "panelCardObj").gameObject.activeSelf, 300));
        Assert.Contains("Spears", Part(bag, "panelCardObj").GetComponentsInChildren<UILabel>().First(l => l.name == "Label_Name").text);
    }
}
