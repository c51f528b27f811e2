/*
 * Drives the gang screens end to end: each test starts the game against a server object, pushes
 * server messages with server.Push, clicks NGUI widgets through UICamera.Click, and checks both
 * the requests the client sends (server.NextRequest) and what the windows show, polling EngineLoop
 * until a pushed message has been handled. The constructor writes a function_open row for the GANG
 * function with condition "0", reloads DATA, starts the game and drains the startup requests, so
 * each test begins with nothing queued; Dispose undoes these steps. Gang, HaveGang, OpenGang and
 * OpenWarMap chain the common steps: a gang message for gang 5, waiting until the player holds it,
 * opening the gang window from the main screen's button, and reaching the war map.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The gang, from the main screen's gang button.
[Collection("game")]
public class GangTests : IDisposable
{
    /// <summary>
    /// Built with 0; one server serves every request of a test and is disposed in Dispose.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public GangTests()
    {
        StartTests.WriteTable("function_open", new Function_openData { id = (int)Civil.Data.EFunctions.GANG, condition = "0", info = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        // NextRequest(100) returns null once no request comes within its limit; draining here
        // keeps each later NextRequest matched to the click that sends it.
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        // Windows are destroyed before the game stops; the function_open table is emptied before
        // DATA.Reset so the next test does not see this test's row.
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        StartTests.WriteTable("function_open");
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.GangDataMng.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    /// <summary>
    /// Finds a descendant by name under the component's transform.
    /// </summary>
    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    /// <summary>
    /// The gang button is the "GangPanel" transform under MainUIPanel.mainUIButton.
    /// </summary>
    static Transform GangButton => Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, "GangPanel");

    /// <summary>
    /// job and cont default to 0; cont becomes the gang's TotalContribute, as the sign-up test
    /// shows.
    /// </summary>
    C2035_GC_GET_GANG Gang(int job = 0, int cont = 0) => new C2035_GC_GET_GANG { gangId = 5, gangName = "Wolves", iconId = 2, gangLevel = 3, leaderName = "Ann", gangNum = 8, gangMaxNum = 20, cont = cont, gangNotice = "Meet at noon", job = job };

    void HaveGang(C2035_GC_GET_GANG gang)
    {
        server.Push(gang);
        // RunUntil returns false if the gang is not held within its limit of 100, failing the
        // assert.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.HasGang(), 100));
    }

    /// <summary>The war map, opened from the gang window while the war is fought; it asks to join.</summary>
    GangWar OpenWarMap()
    {
        HaveGang(Gang());
        UICamera.Click(Part(OpenGang(), "Button_War").gameObject);
        Assert.IsType<C2062_CG_GET_GANG_WAR_STATE_1035>(server.NextRequest());
        // State 2 with isApply 1 leads to the war map rather than the sign-up that state 0 opens,
        // and the map then asks to join the scene.
        server.Push(new C2062_GC_GET_GANG_WAR_STATE { state = 2, isApply = 1 });
        GangWar war = null;
        // FindObjectOfType is polled until the map window has been created, which happens only
        // after the state reply is handled.
        Assert.True(EngineLoop.RunUntil(() => (war = UnityEngine.Object.FindObjectOfType<GangWar>()) != null, 100));
        Assert.IsType<C2062_CG_JOIN_GANG_WAR_SECEN_1005>(server.NextRequest());
        return war;
    }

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
        HaveGang(Gang());
        var gang = OpenGang();
        Assert.Equal("Wolves", Part(gang, "LabelName").GetComponent<UILabel>().text);
        // Members show as current/max: gangNum 8 and gangMaxNum 20 give "8/20".
        Assert.Equal("8/20", Part(gang, "LabelCount").GetComponent<UILabel>().text);
        Assert.Equal("Meet at noon", Part(gang, "LabelNotice").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TheHallShowsItsLogAndAnIconPickedIsSentWithTheNoticeAndShown()
    {
        HaveGang(Gang());
        UICamera.Click(Part(OpenGang(), "Button_Hall").gameObject);
        var hall = UnityEngine.Object.FindObjectOfType<GangHall>();
        Assert.IsType<C2035_CG_GET_GANG_HALL_1051>(server.NextRequest());
        server.Push(new C2035_GC_GET_GANG_HALL { gangId = 5, gangName = "Wolves", iconId = 2, gangLevel = 3, leaderName = "Ann", gangNum = 8, gangMaxNum = 20, logList = new[] { new listGangLog { log = "Bo joined" }, new listGangLog { log = "Cy left" } } });
        // The log rows must appear in the same order as logList.
        Assert.True(EngineLoop.RunUntil(() => hall.GetComponentsInChildren<GangLogItem>().Select(l => l.GetComponentInChildren<UILabel>().text).SequenceEqual(new[] { "Bo joined", "Cy left" }), 100));

        UICamera.Click(Part(hall, "SpriteIcon").gameObject);
        EngineLoop.Run(2); // the icons bind when they first show
        // Icon choices are named by icon id; picking "4" sends the new icon together with the
        // notice taken from the gang message, unchanged.
        UICamera.Click(Part(hall, "4").gameObject);
        var sent = Assert.IsType<C2035_CG_SET_INFO_1017>(server.NextRequest());
        Assert.Equal((4, "Meet at noon"), (sent.iconId, sent.gangNotice));
        server.Push(new C2035_GC_SET_INFO { iconId = 4, gangNotice = "Meet at noon" });
        // The hall's sprite is checked after the reply is pushed, against the name the test
        // expects for icon 4.
        Assert.True(EngineLoop.RunUntil(() => Part(hall, "SpriteIcon").GetComponent<UISprite>().spriteName == "gonghui-4", 100));
    }

    [Fact]
    public void TheGangButtonsDotFollowsTheApplicationsForALeaderOnly()
    {
        var dot = Part(GangButton, "SpriteHint").gameObject;
        // Job 0 marks a plain member; both pushes are handled within the 10 steps run before the
        // check.
        server.Push(Gang(job: 0));
        server.Push(new C2035_GC_PUSH_NEW_APPLY());
        EngineLoop.Run(10);
        Assert.False(dot.activeSelf); // a plain member sees no applications

        // After the job changes to 10, a new application lights the dot.
        server.Push(new C2035_GC_PUSH_JOB { job = 10 });
        server.Push(new C2035_GC_PUSH_NEW_APPLY());
        Assert.True(EngineLoop.RunUntil(() => dot.activeSelf, 100));
        // Handling applications with an empty list clears the dot again.
        server.Push(new C2035_GC_HANDLE_APPLYES { applyList = new listApply[0] });
        Assert.True(EngineLoop.RunUntil(() => !dot.activeSelf, 100));
    }

    [Fact]
    public void TheWarsStateOpensTheSignUpWhichChecksTheGangsRealContribution()
    {
        HaveGang(Gang(cont: 900));
        UICamera.Click(Part(OpenGang(), "Button_War").gameObject);
        Assert.IsType<C2062_CG_GET_GANG_WAR_STATE_1035>(server.NextRequest());
        // State 0 opens the sign-up window.
        server.Push(new C2062_GC_GET_GANG_WAR_STATE { state = 0 });
        GangWarSignUp signUp = null;
        Assert.True(EngineLoop.RunUntil(() => (signUp = UnityEngine.Object.FindObjectOfType<GangWarSignUp>()) != null, 100));

        UICamera.Click(Part(signUp, "BtnSprite_SignUp").gameObject);
        Assert.Null(server.NextRequest(100)); // 900 is short of the 10000 it takes
        // Pushing the gang message again with cont 12000 raises TotalContribute, and the same
        // click then sends the apply request.
        server.Push(Gang(cont: 12000));
        Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.GetGangInfo().TotalContribute == 12000, 100));
        UICamera.Click(Part(signUp, "BtnSprite_SignUp").gameObject);
        Assert.IsType<C2062_CG_APPLY_GANG_WAR_1001>(server.NextRequest());
    }

    [Fact]
    public void AStationedCardIsSentAndFillsItsSlotAndTheGangsListShowsItsOwners()
    {
        // Two card rows: 5801 is a card the player is given below, 5802 shows up only in the
        // gang's list.
        StartTests.WriteTable("card", new CardData { id = 5801, card_type = 1, __name = "", skills = "", attributes = "" }, new CardData { id = 5802, card_type = 2, __name = "", skills = "", attributes = "" });
        DATA.Reset();
        try
        {
            server.Push(Gang());
            server.Push(new C2007_GC_CARD_INFO { cardList = new[] { new listCard { cardModelId = 5801, cardAcquire = 1, equipList = new listEquip[0], attrList = new listAttr[0] } } });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.GangDataMng.HasGang() && GlobalData.PlayerVo.GetCardVoByModelId(5801) != null, 100));
            // Requests set off by the two pushes are drained, so the next request checked is the
            // mercenary list's.
            while (server.NextRequest(100) != null) { }
            UICamera.Click(Part(OpenGang(), "Button_Mercenary").gameObject);
            var mercenaries = UnityEngine.Object.FindObjectOfType<GangMercenaryMoudle>();
            Assert.NotNull(mercenaries);
            Assert.IsType<C2035_CG_GANG_GET_MERCENARY_1069>(server.NextRequest());
            server.Push(new C2035_GC_GANG_GET_MERCENARY { mercenaryList = new listGangMercenary[0] });
            EngineLoop.Run(5);

            // _idex 0 is the slot whose index is sent as hold.index.
            var slot = mercenaries.GetComponentsInChildren<OwnMercenaryItem>().Single(o => o._idex == 0);
            UICamera.Click(Part(slot, "Sprite_add").gameObject);
            // The card list offers exactly one card, the owned 5801; picking it raises an alert
            // whose SecondButton confirms the stationing.
            UICamera.Click(mercenaries.GetComponentsInChildren<GangCardItem>().Single().gameObject);
            UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
            var hold = Assert.IsType<C2035_CG_GANG_HOLD_MERCENARY_1071>(server.NextRequest());
            Assert.Equal((0, 5801), (hold.index, hold.cardModelId));
            TimeManager.Instance.SetServerTime(1_000_000_000); // the server's clock, in ms
            server.Push(new C2035_GC_GANG_HOLD_MERCENARY { index = 0, cardModelId = 5801, holdTime = 1_000_000 - 4000 }); // seconds
            // Server time 1,000,000,000 ms is 1,000,000 s, so holdTime places the stationing 4000
            // s in the past, which the recall below depends on.
            Assert.True(EngineLoop.RunUntil(() => slot.mercenaryVo != null && Part(slot, "Sprite_icon").gameObject.activeSelf, 100));
            // The slot's icon sprite is named after the card model id.
            Assert.Equal("5801", Part(slot, "Sprite_icon").GetComponent<UISprite>().spriteName);

            UICamera.Click(Part(slot, "Button_Back").gameObject); // stationed long enough ago to be recalled
            Assert.Equal(0, Assert.IsType<C2035_CG_GANG_BACK_MERCENARY_1073>(server.NextRequest()).index);
            server.Push(new C2035_GC_GANG_BACK_MERCENARY { index = 0, coin = 40 });
            // The recall reply's coin appears in a tips panel; closing it with Button_true leaves
            // the slot's icon hidden.
            Assert.True(EngineLoop.RunUntil(() => Part(mercenaries, "Panel_Tips").gameObject.activeSelf, 100));
            Assert.Equal("40", Part(mercenaries, "Label_value").GetComponent<UILabel>().text);
            UICamera.Click(Part(mercenaries, "Button_true").gameObject);
            Assert.False(Part(slot, "Sprite_icon").gameObject.activeSelf);

            // AllTroop asks for the whole gang's mercenaries, a request of its own, and each row
            // shows its owner's playerName.
            UICamera.Click(Part(mercenaries, "AllTroop").gameObject);
            Assert.IsType<C2035_CG_GET_GANG_MERCENARY_1083>(server.NextRequest());
            server.Push(new C2035_GC_GET_GANG_MERCENARY { mercenaryList = new[] { new listGangMercenary { id = 1, cardModelId = 5802, star = 2, playerName = "Bo" } } });
            Assert.True(EngineLoop.RunUntil(() => mercenaries.GetComponentsInChildren<GangMercenaryItem>().Any(g => Part(g, "Label_name").GetComponent<UILabel>().text == "Bo"), 100));
        }
        finally
        {
            StartTests.WriteTable("card");
            DATA.Reset();
            GlobalData.ResetPlayer(); // its cards
        }
    }

    [Fact]
    public void TheWarMapJoinedShowsItsPointsWhichFollowTheirPushesAndAPointClickedMovesThere()
    {
        var war = OpenWarMap();
        // Point 5 is held by gang 5, the player's own gang from Gang().
        server.Push(new C2062_GC_JOIN_GANG_WAR_SECEN { attackPoint = 1, count = 3, gangScore = 50, score = 7, gangWarPointList = new[] { new listGangWarPoint { point = 5, gangId = 5, gangMemberCount = 2 } } });
        Transform Flag(string point) => Part(war.GetComponentsInChildren<GangWarPoint>().Single(p => p.name == point), "Sprite_Qizi");
        Assert.True(EngineLoop.RunUntil(() => war.GetComponentsInChildren<GangWarPoint>().Length == 35, 100)); // the shipped map's points
        Assert.Equal("icon-zhongjudian-lan", Flag("5").GetComponent<UISprite>().spriteName); // the gang's own

        // The change hands point 5 to gang 9, and its flag switches to the other sprite.
        server.Push(new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE { point = 5, gangId = 9 });
        Assert.True(EngineLoop.RunUntil(() => Flag("5").GetComponent<UISprite>().spriteName == "icon-zhongjudian-hong", 100));
        UICamera.Click(Flag("6").gameObject);
        Assert.Equal(6, Assert.IsType<C2062_CG_GANG_WAR_START_MOVE_1007>(server.NextRequest()).point); // the server's number of point 6
        var figure = war.GetComponentsInChildren<GangWarCharacterMove>().Single();
        // The figure starts moving on the click, before the server answers.
        Assert.True(figure.IsMoving);
        server.Push(new C2062_GC_GANG_WAR_START_MOVE { status = 6225, point = 6 }); // refused: a tip, and the figure stops
        Assert.True(EngineLoop.RunUntil(() => !figure.IsMoving, 100));
        // The tooltip's text is the one ErrorInfo gives for the refused status.
        Assert.Equal(ErrorInfo.GetInfo(6225), Part(UnityEngine.Object.FindObjectOfType<ErrorMessageTooltip>(), "Label").GetComponent<UILabel>().text);

        // the crowd in the player's own spawn area leaves his own figure out
        server.Push(new C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT { attackPoint = 1, count = 9 });
        // Count 9 in attack point 1 shows 8 active children under Mount1.
        Assert.True(EngineLoop.RunUntil(() => Part(war, "Mount1").Cast<Transform>().Count(t => t.gameObject.activeSelf) == 8, 100));
        // the player's own move makes no second figure; a gang mate's shows on the map, walks from point 5 to 6 and is taken off there
        server.Push(new C2062_GC_GANG_WAR_PUSH_JOIN_POINT { point = 6, movePoint = 5, playerId = GlobalData.PlayerVo.playerId, gangId = 5, isJoin = 1 });
        server.Push(new C2062_GC_GANG_WAR_PUSH_JOIN_POINT { point = 6, movePoint = 5, playerId = 77, gangId = 5, isJoin = 1 });
        GangWarMove mate = null;
        Assert.True(EngineLoop.RunUntil(() => (mate = war.GetComponentInChildren<GangWarMove>()) != null, 100));
        // Only the mate's push created a GangWarMove.
        Assert.Single(war.GetComponentsInChildren<GangWarMove>());
        Assert.True(mate.gameObject.activeInHierarchy);
        // The mate's figure is placed under the map's Whole transform.
        Assert.Equal(Part(war, "Whole"), mate.transform.parent);
        // The figure starts within 10 units of the map's points[8] entry, the place the test
        // expects for movePoint 5.
        var from = war.GetComponentInChildren<GangWarMap>().mapInfo.points[8];
        Assert.True(Vector3.Distance(new Vector3(from.x, from.y, 0), mate.transform.localPosition) < 10);
        // Arrival destroys the figure; Unity's overloaded == reports a destroyed object as null,
        // and the wait uses a longer limit of 300.
        Assert.True(EngineLoop.RunUntil(() => mate == null, 300));

        server.Push(new C2010_GC_CHAT_PUSH { sendId = 99, sendName = "Ann", msgContent = "hold five", msgType = 0 }); // the world channel
        // The world-channel message shows as one paragraph in the map's own Chat list.
        Assert.True(EngineLoop.RunUntil(() => Part(war, "Chat").GetComponent<UITextList>().paragraphCount == 1, 100));
    }

    [Fact]
    public void APointWhereTheFigureStandsShowsItsPlayersAndFightsAndTheTrophyShowsTheRanking()
    {
        var war = OpenWarMap();
        // Point 5 places the player's figure on the point clicked below.
        server.Push(new C2062_GC_JOIN_GANG_WAR_SECEN { point = 5, attackPoint = 1, count = 3, gangWarPointList = new listGangWarPoint[0] });
        Assert.True(EngineLoop.RunUntil(() => war.GetComponentsInChildren<GangWarPoint>().Length == 35, 100));
        // Requests sent while the map loads are drained, so the point-info request comes next.
        while (server.NextRequest(100) != null) { }

        UICamera.Click(Part(war.GetComponentsInChildren<GangWarPoint>().Single(p => p.name == "5"), "Sprite_Qizi").gameObject);
        var point = UnityEngine.Object.FindObjectOfType<GangWarPointPanel>();
        Assert.Equal(2, point.score); // a middle-sized point
        Assert.IsType<C2062_CG_GANG_WAR_GET_POINT_INFO_1019>(server.NextRequest());
        server.Push(new C2062_GC_GANG_WAR_GET_POINT_INFO { memberList = new[] { new ListGangWarMember { playerId = 3, playerName = "Bo" } }, enemyList = new ListGangWarMember[0], progressList = new listProgress[0] });
        // Member rows show playerName in Label_WJMZ.
        Assert.True(EngineLoop.RunUntil(() => point.GetComponentsInChildren<GangWarPlayerItem>().Any(r => Part(r, "Label_WJMZ").GetComponent<UILabel>().text == "Bo"), 100));
        UICamera.Click(Part(point, "Button_Fight").gameObject);
        Assert.IsType<C2062_CG_GANG_WAR_START_FIGHT_1011>(server.NextRequest());
        // The point panel is closed before the trophy button is clicked.
        point.Close();

        UICamera.Click(Part(war, "BtnSprite_Jiangbei").gameObject);
        var ranking = UnityEngine.Object.FindObjectOfType<GangWarScore>();
        Assert.NotNull(ranking);
        Assert.IsType<C2062_CG_GANG_WAR_GET_GANG_RANK_1015>(server.NextRequest());
        // Wolves, gang id 5, is ranked 2 among two gangs.
        server.Push(new C2062_GC_GANG_WAR_GET_GANG_RANK { gangWarGangRankList = new[] { new listGangWarGangRank { rank = 1, gangId = 8, gangName = "Bears" }, new listGangWarGangRank { rank = 2, gangId = 5, gangName = "Wolves" } } });
        Assert.True(EngineLoop.RunUntil(() => ranking.GetComponentsInChildren<GangWarScoreItem>().Count(r => Part(r, "Label_NameUp").GetComponent<UILabel>().text == "Wolves") == 2, 100)); // its row and the gang's own
    }
}
