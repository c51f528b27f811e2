using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The gang, from the main screen's gang button.
[Collection("game")]
public class GangTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public GangTests()
    {
        StartTests.WriteTable("function_open", new Function_openData { id = (int)Civil.Data.EFunctions.GANG, condition = "0", info = "" });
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
        GlobalData.GangDataMng.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    static Transform GangButton => Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, "GangPanel");

    C2035_GC_GET_GANG Gang(int job = 0, int cont = 0) => new C2035_GC_GET_GANG { gangId = 5, gangName = "Wolves", iconId = 2, gangLevel = 3, leaderName = "Ann", gangNum = 8, gangMaxNum = 20, cont = cont, gangNotice = "Meet at noon", job = job };

    GangPanel OpenGang()
    {
        UICamera.Click(GangButton.gameObject);
        var gang = UnityEngine.Object.FindObjectOfType<GangPanel>();
        Assert.NotNull(gang);
        return gang;
    }

    [Fact]
    public void TheGangWindowShowsThePushedGang()
    {
        server.Push(Gang());
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.HasGang(), 100));
        var gang = OpenGang();
        Assert.Equal("Wolves", Part(gang, "LabelName").GetComponent<UILabel>().text);
        Assert.Equal("8/20", Part(gang, "LabelCount").GetComponent<UILabel>().text);
        Assert.Equal("Meet at noon", Part(gang, "LabelNotice").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TheHallShowsItsLogAndAnIconPickedIsSentWithTheNoticeAndShown()
    {
        server.Push(Gang());
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.HasGang(), 100));
        UICamera.Click(Part(OpenGang(), "Button_Hall").gameObject);
        var hall = UnityEngine.Object.FindObjectOfType<GangHall>();
        Assert.IsType<C2035_CG_GET_GANG_HALL_1051>(server.NextRequest());
        server.Push(new C2035_GC_GET_GANG_HALL { gangId = 5, gangName = "Wolves", iconId = 2, gangLevel = 3, leaderName = "Ann", gangNum = 8, gangMaxNum = 20, logList = new[] { new listGangLog { log = "Bo joined" }, new listGangLog { log = "Cy left" } } });
        Assert.True(EngineLoop.RunUntil(() => hall.GetComponentsInChildren<GangLogItem>().Select(l => l.GetComponentInChildren<UILabel>().text).SequenceEqual(new[] { "Bo joined", "Cy left" }), 100));

        UICamera.Click(Part(hall, "SpriteIcon").gameObject);
        EngineLoop.Run(2); // the icons bind when they first show
        UICamera.Click(Part(hall, "4").gameObject);
        var sent = Assert.IsType<C2035_CG_SET_INFO_1017>(server.NextRequest());
        Assert.Equal((4, "Meet at noon"), (sent.iconId, sent.gangNotice));
        server.Push(new C2035_GC_SET_INFO { iconId = 4, gangNotice = "Meet at noon" });
        Assert.True(EngineLoop.RunUntil(() => Part(hall, "SpriteIcon").GetComponent<UISprite>().spriteName == "gonghui-4", 100));
    }

    [Fact]
    public void TheGangButtonsDotFollowsTheApplicationsForALeaderOnly()
    {
        var dot = Part(GangButton, "SpriteHint").gameObject;
        server.Push(Gang(job: 0));
        server.Push(new C2035_GC_PUSH_NEW_APPLY());
        EngineLoop.Run(10);
        Assert.False(dot.activeSelf); // a plain member sees no applications

        server.Push(new C2035_GC_PUSH_JOB { job = 10 });
        server.Push(new C2035_GC_PUSH_NEW_APPLY());
        Assert.True(EngineLoop.RunUntil(() => dot.activeSelf, 100));
        server.Push(new C2035_GC_HANDLE_APPLYES { applyList = new listApply[0] });
        Assert.True(EngineLoop.RunUntil(() => !dot.activeSelf, 100));
    }

    [Fact]
    public void TheWarsStateOpensTheSignUpWhichChecksTheGangsRealContribution()
    {
        server.Push(Gang(cont: 900));
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.HasGang(), 100));
        UICamera.Click(Part(OpenGang(), "Button_War").gameObject);
        Assert.IsType<C2062_CG_GET_GANG_WAR_STATE_1035>(server.NextRequest());
        server.Push(new C2062_GC_GET_GANG_WAR_STATE { state = 0 });
        GangWarSignUp signUp = null;
        Assert.True(EngineLoop.RunUntil(() => (signUp = UnityEngine.Object.FindObjectOfType<GangWarSignUp>()) != null, 100));

        UICamera.Click(Part(signUp, "BtnSprite_SignUp").gameObject);
        Assert.Null(server.NextRequest(100)); // 900 is short of the 10000 it takes
        server.Push(Gang(cont: 12000));
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.GetGangInfo().TotalContribute == 12000, 100));
        UICamera.Click(Part(signUp, "BtnSprite_SignUp").gameObject);
        Assert.IsType<C2062_CG_APPLY_GANG_WAR_1001>(server.NextRequest());
    }
}
