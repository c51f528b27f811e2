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
}
