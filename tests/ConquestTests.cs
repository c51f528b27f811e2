using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Ranked play and the boards, each from the main screen.
[Collection("game")]
public class ConquestTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public ConquestTests()
    {
        StartTests.WriteTable("function_open", new Function_openData { id = (int)Civil.Data.EFunctions.RANK, condition = "0", info = "" });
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
        StartTests.WriteTable("function_open");
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.RankVo.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    [Fact]
    public void ARankingBoardShowsThePushedRowsAndAnotherBoardIsAskedFor()
    {
        Open("RankPanel");
        var ranks = UnityEngine.Object.FindObjectOfType<RankPanel>();
        Assert.NotNull(ranks);
        var asked = Assert.IsType<C2017_CG_RANKLIST_LIST_1001>(server.NextRequest());
        Assert.Equal((1, (short)101), (asked.category, asked.page));
        server.Push(new C2017_GC_RANKLIST_LIST { category = 1, page = 101, currRanking = 4, rankList = new[] { new listRank { playerId = 8, playerName = "Ann", ranking = 1, score = 900 } } });
        Assert.True(EngineLoop.RunUntil(() => ranks.GetComponentsInChildren<RankSingleItem>().Any(r => Part(r, "NameLabel").GetComponent<UILabel>().text == "Ann"), 100));
        Assert.Equal("4", Part(ranks, "RankMyLabel").GetComponent<UILabel>().text);

        UICamera.Click(Part(ranks, "button103").gameObject);
        Assert.Equal((short)103, Assert.IsType<C2017_CG_RANKLIST_LIST_1001>(server.NextRequest()).page);
    }

    [Fact]
    public void TheColosseumShowsItsTriesLeftAndAFightGoesThroughTheLineup()
    {
        Open("ColosseumPanel");
        var colosseum = UnityEngine.Object.FindObjectOfType<ColosseumPanel>();
        Assert.NotNull(colosseum);
        Assert.IsType<C2060_CG_COLOSSEUM_SYSTEM_1001>(server.NextRequest());
        server.Push(new C2060_GC_COLOSSEUM_SYSTEM { times = 1, freeTimes = 5 });
        Assert.True(EngineLoop.RunUntil(() => Part(colosseum, "lblTimes").GetComponent<UILabel>().text.EndsWith("/5)"), 100));
        Assert.Contains("4", Part(colosseum, "lblTimes").GetComponent<UILabel>().text);

        EngineLoop.Run(25); // a fight click waits 0.8 s after the last
        UICamera.Click(Part(colosseum, "btnEnter").gameObject);
        UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<BattleLineupPanel>(), "Button_Start").gameObject);
        object sent;
        do sent = server.NextRequest(); while (sent is C2008_CG_EMBATTLE_UPDATE_6019);
        Assert.IsType<C2060_CG_COLOSSEUM_DUN_1003>(sent);
    }

    [Fact]
    public void DiamondDiggingShowsItsTriesLeftAndADigGoesThroughTheLineup()
    {
        Open("ScoopDiamondPanel");
        var dig = UnityEngine.Object.FindObjectOfType<ScoopDiamondPanel>();
        Assert.NotNull(dig);
        Assert.IsType<C2058_CG_BATTLE_DIGDIAMOND_SYSTEM_1001>(server.NextRequest());
        server.Push(new C2058_GC_BATTLE_DIGDIAMOND_SYSTEM { times = 2, freeTimes = 3 });
        Assert.True(EngineLoop.RunUntil(() => Part(dig, "lblTimes").GetComponent<UILabel>().text.EndsWith("/3)"), 100));

        EngineLoop.Run(20); // a dig click waits 0.5 s after the last
        UICamera.Click(Part(dig, "btnEnter").gameObject);
        UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<BattleLineupPanel>(), "Button_Start").gameObject);
        object sent;
        do sent = server.NextRequest(); while (sent is C2008_CG_EMBATTLE_UPDATE_6019);
        Assert.IsType<C2058_CG_BATTLE_DIGDIAMOND_1003>(sent);
        server.Push(new C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH { damage = 500, percentage = 0.25 }); // the share destroyed, a fraction
        Assert.True(EngineLoop.RunUntil(() => GlobalData.ScoopDiamondVo.Percentage == 25, 100));
    }
}
