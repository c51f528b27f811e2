/*
 * Drives the ranked, board and dungeon modes end to end from the main screen against a scripted
 * server. Each test clicks an entry, asserts the request the panel sends, pushes answers, then
 * pumps the engine loop until the panel shows them. The constructor writes the shared tables,
 * resets data and the player, starts the game and drains the requests sent at start. Dispose stops
 * the game and server and writes those tables back with no rows. Tests that need extra tables
 * write them, reset DATA, and clear them again in a finally block so the next test starts from the
 * constructor's state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Ranked play and the boards, each from the main screen.
[Collection("game")]
public class ConquestTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of this class for every fact, so each test gets its own server
    /// and its own game start from the constructor.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);

    /// <summary>
    /// Every table is written before DATA.Reset and GlobalData.ResetPlayer, and the game starts
    /// only after both, so the player's models are built from these rows.
    /// </summary>
    public ConquestTests()
    {
        // Writes one function_open row with condition "0" for each of the five function ids these
        // tests reach through the main screen.
        StartTests.WriteTable("function_open", new[] { Civil.Data.EFunctions.RANK, Civil.Data.EFunctions.TASK, Civil.Data.EFunctions.Chaos, Civil.Data.EFunctions.CONQUEST, Civil.Data.EFunctions.STORY }
            .Select(f => new Function_openData { id = (int)f, condition = "0", info = "" }).ToArray());
        // The single rank row uses id 3, the same value ConquestInfo sends as both rank and
        // maxRankId.
        StartTests.WriteTable("rank", new RankData { id = 3, min_rank = 0, max_rank = 999, distance_id = 1, star = 2, __info = "Bronze", __description = "" });
        // the rewards the modes preview: output 78, two items
        StartTests.WriteTable("item", new ItemData { id = 2001, type = 1, icon = 21, __name = "", __info = "", sell = "", use = "" }, new ItemData { id = 2002, type = 1, icon = 22, __name = "", __info = "", sell = "", use = "" });
        // Output 78 holds two item rows: item 2001 with number "2" and item 2002 with number "1".
        // Their icons are 21 and 22 from the item table, which is why the colosseum preview is
        // expected to show the sprites "21" and "22".
        StartTests.WriteTable("output",
            new OutputData { id = 11, outputId = 78, type = (int)OutputType.Item, itemId = 2001, __name = "", number = "2", quality = 2 },
            new OutputData { id = 12, outputId = 78, type = (int)OutputType.Item, itemId = 2002, __name = "", number = "1", quality = 3 });
        // treasure_id 8003 is the item that the chest test writes as "Gold chest" with
        // use_effect_num 78.
        StartTests.WriteTable("qualifying_treasure", new Qualifying_treasureData { id = 1, treasure_type = 1, treasure_id = 8003, con_win_treasure_id = "0" }); // the rank's gold chest
        UnityEngine.Resources.UnloadUnusedAssets();
        // DATA.Reset follows the table writes here, the same order every test that adds its own
        // tables keeps.
        DATA.Reset();
        GlobalData.ResetPlayer(); // the rank and chest tables are read when the player's models are made
        // The whole fixture depends on a started game, so a failed start fails the test here
        // instead of in a later lookup.
        Assert.True(StartTests.StartGame(server));
        // Reads requests with a 100 timeout until none is left. This discards whatever the game
        // sent while starting, so each test's first NextRequest sees only what its own clicks
        // caused.
        while (server.NextRequest(100) != null) { }
    }

    /// <summary>
    /// Teardown runs in a fixed order: windows are destroyed before the game stops, and the game
    /// stops before the server is disposed. Then each shared table is written with no rows, and the
    /// two value objects read from those tables are disposed.
    /// </summary>
    public void Dispose()
    {
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        StartTests.WriteTable("function_open");
        StartTests.WriteTable("rank");
        StartTests.WriteTable("qualifying_treasure");
        StartTests.WriteTable("item");
        StartTests.WriteTable("output");
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.RankVo.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    /// <summary>
    /// Looks up a descendant of root by name through ScriptBehaviour.FindTransform. Nearly every
    /// label and sprite these tests read is reached this way.
    /// </summary>
    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    /// <summary>The conquest's info: rank 3 with 120 points, holding the wood chests given.</summary>
    static C2006_GC_CONQUEST_INFO ConquestInfo(params listWood[] wood) =>
        new C2006_GC_CONQUEST_INFO { rank = 3, score = 120, maxRankId = 3, woodList = wood, goldList = new listGold[0], cwtbList = new listCwtb[0], cbResetList = new listCbReset[0] };

    /// <summary>The text of the error tip last shown, or null.</summary>
    static string Tip() => UnityEngine.Object.FindObjectOfType<ErrorMessageTooltip>() is ErrorMessageTooltip tip ? Part(tip, "Label").GetComponent<UILabel>().text : null;

    /// <summary>
    /// Clicks the child of the main panel's mainUIButton that carries the given entry name. Each
    /// test opens its mode with this.
    /// </summary>
    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    /// <summary>
    /// The ranking board asks for category 1, page 101 as soon as it opens. Clicking the button
    /// named button103 then asks for page 103.
    /// </summary>
    [Fact]
    public void ARankingBoardShowsThePushedRowsAndAnotherBoardIsAskedFor()
    {
        Open("RankPanel");
        var ranks = UnityEngine.Object.FindObjectOfType<RankPanel>();
        Assert.NotNull(ranks);
        var asked = Assert.IsType<C2017_CG_RANKLIST_LIST_1001>(server.NextRequest());
        Assert.Equal((1, (short)101), (asked.category, asked.page));
        // One pushed row plus currRanking 4. The row's name must appear in a RankSingleItem, and
        // the 4 must appear in RankMyLabel.
        server.Push(new C2017_GC_RANKLIST_LIST { category = 1, page = 101, currRanking = 4, rankList = new[] { new listRank { playerId = 8, playerName = "Ann", ranking = 1, score = 900 } } });
        // RunUntil reports whether the condition came true within the 100 given. Wrapping it in
        // Assert.True fails the test if the label never updates.
        Assert.True(EngineLoop.RunUntil(() => ranks.GetComponentsInChildren<RankSingleItem>().Any(r => Part(r, "NameLabel").GetComponent<UILabel>().text == "Ann"), 100));
        Assert.Equal("4", Part(ranks, "RankMyLabel").GetComponent<UILabel>().text);

        UICamera.Click(Part(ranks, "button103").gameObject);
        Assert.Equal((short)103, Assert.IsType<C2017_CG_RANKLIST_LIST_1001>(server.NextRequest()).page);
    }

    /// <summary>
    /// The colosseum's label shows tries left out of the free tries. With times 1 and freeTimes 5,
    /// 5 − 1 = 4, so the label contains "4" and ends "/5)".
    /// </summary>
    [Fact]
    public void TheColosseumShowsItsTriesLeftAndAFightGoesThroughTheLineup()
    {
        Open("ColosseumPanel");
        var colosseum = UnityEngine.Object.FindObjectOfType<ColosseumPanel>();
        Assert.NotNull(colosseum);
        Assert.IsType<C2060_CG_COLOSSEUM_SYSTEM_1001>(server.NextRequest());
        // outputId 78 points at the two constructor rows, so the reward preview gets one
        // OutputItemControl per item.
        server.Push(new C2060_GC_COLOSSEUM_SYSTEM { times = 1, freeTimes = 5, outputId = 78 });
        Assert.True(EngineLoop.RunUntil(() => Part(colosseum, "lblTimes").GetComponent<UILabel>().text.EndsWith("/5)"), 100));
        Assert.Contains("4", Part(colosseum, "lblTimes").GetComponent<UILabel>().text);
        // OrderBy makes the check independent of the order in which the preview lays out its
        // items.
        Assert.Equal(new[] { "21", "22" }, colosseum.GetComponentsInChildren<OutputItemControl>().Select(c => Part(c, "Sprite_Icon").GetComponent<UISprite>().spriteName).OrderBy(n => n)); // the reward's preview: its items' icons

        EngineLoop.Run(25); // a fight click waits 0.8 s after the last
        UICamera.Click(Part(colosseum, "btnEnter").gameObject);
        // StartFromLineup carries the click through the lineup screen and returns the request sent
        // when the fight starts.
        var sent = StartTests.StartFromLineup(server);
        Assert.IsType<C2060_CG_COLOSSEUM_DUN_1003>(sent);
    }

    /// <summary>
    /// Digging follows the colosseum's pattern. With times 2 and freeTimes 3, the label ends "/3)".
    /// </summary>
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
        var sent = StartTests.StartFromLineup(server);
        Assert.IsType<C2058_CG_BATTLE_DIGDIAMOND_1003>(sent);
        // The pushed percentage 0.25 is read back from ScoopDiamondVo as 25, so the value object
        // keeps the share as a whole percent.
        server.Push(new C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH { damage = 500, percentage = 0.25 }); // the share destroyed, a fraction
        Assert.True(EngineLoop.RunUntil(() => GlobalData.ScoopDiamondVo.Percentage == 25, 100));
    }

    [Fact]
    public void TheCruciataShowsItsZonesAndAZonesFortsAndASweepShowsItsRuns()
    {
        // Three forts, ids 101 to 103, all in section 1 named "Dawn", with names Fort1 to Fort3.
        // ZoneItem 1 and the flag labels both come from these rows.
        StartTests.WriteTable("chaos_dun", Enumerable.Range(1, 3).Select(i => new Chaos_dunData { id = 100 + i, section_id = 1, section_name = "Dawn", __name = "Fort" + i }).ToArray());
        DATA.Reset();
        // CruciataVO is initialized again after the reset so that it is built from the three rows
        // just written. The finally block repeats this after the rows are removed.
        GlobalData.CruciataVO.Initialize();
        try
        {
            Open("CruciataPanel");
            var cruciata = UnityEngine.Object.FindObjectOfType<CruciataPanel>();
            Assert.NotNull(cruciata);
            Assert.IsType<C2019_CG_CHAOS_SYSTEM_INFO_1001>(server.NextRequest());
            // A non-zero status is answered with the error tip text ErrorInfo.GetInfo gives for
            // that status, before any real answer arrives.
            server.Push(new C2019_GC_CHAOS_SYSTEM_INFO { status = 61 }); // a refused info answer shows its refusal
            Assert.True(EngineLoop.RunUntil(() => Tip() == ErrorInfo.GetInfo(61), 100));
            // Stars are 3, 0 and 0 across the three forts, and fort 103 has state 0. The zone's
            // count of "3/9" is the stars earned against three stars for each of three forts.
            server.Push(new C2019_GC_CHAOS_SYSTEM_INFO { chaosList = Enumerable.Range(1, 3).Select(i => new listChaos { chaos_id = 100 + i, section_id = 1, star = i == 1 ? 3 : 0, state = i == 3 ? 0 : 1 }).ToArray(), chestSectionList = new listChestSection[0] });
            ZoneItem zone = null;
            Assert.True(EngineLoop.RunUntil(() => (zone = cruciata.GetComponentsInChildren<ZoneItem>().FirstOrDefault(z => z.Id == 1)) != null && Part(zone, "LabelNum").GetComponent<UILabel>().text == "3/9", 100));
            Assert.Equal("Dawn", Part(zone, "LabelTitle").GetComponent<UILabel>().text);

            // Clicking the zone lists its forts as Flag items, each labelled with its fort name
            // under Sprite_Bg3.
            UICamera.Click(zone.gameObject);
            Assert.True(EngineLoop.RunUntil(() => cruciata.GetComponentsInChildren<Flag>().Select(f => Part(f, "Sprite_Bg3").GetComponentInChildren<UILabel>().text).Contains("Fort1"), 100));

            // a fort not opened yet (state 0) refuses a fight
            var closed = cruciata.GetComponentsInChildren<Flag>().Single(f => Part(f, "Sprite_Bg3").GetComponentInChildren<UILabel>().text == "Fort3");
            // Clears pending requests so that any request the refused click might send would not
            // be confused with earlier ones.
            while (server.NextRequest(100) != null) { }
            UICamera.Click(Part(closed, "Button_Fight").gameObject);
            // The closed fort answers with the localized tip, and no lineup panel opens.
            Assert.Equal(LS.Str("file_cs_CruciataModule_3"), Tip());
            Assert.Null(UnityEngine.Object.FindObjectOfType<BattleLineupPanel>());

            // A sweep result is pushed with no prior request. Its single reward has count 9, which
            // the result panel shows as "+9" under Label_Gold once Button_Once_Again is active.
            server.Push(new C2019_GC_UPDATE_SWEEP { status = 0, sweepList = new[] { new listSweep { rewardList = new[] { new RewardList { type = 1, id = 900102, count = 9 } } } } });
            SweepResultPanel result = null;
            Assert.True(EngineLoop.RunUntil(() => (result = UnityEngine.Object.FindObjectOfType<SweepResultPanel>()) != null && Part(result, "Button_Once_Again").gameObject.activeSelf, 100));
            Assert.Equal("+9", result.GetComponentsInChildren<UILabel>().Single(l => l.name == "Label_Gold").text);
        }
        finally
        {
            // Removing the rows and reinitializing leaves CruciataVO empty for later tests.
            StartTests.WriteTable("chaos_dun");
            DATA.Reset();
            GlobalData.CruciataVO.Initialize();
        }
    }

    [Fact]
    public void RankedConquestShowsThePushedRankAndScoreAndAMatchStartsThroughTheLineup()
    {
        // Strategos 3 and card 301 give the lineup pushed below the model rows it needs.
        StartTests.WriteTable("strategos", new StrategosData { id = 3, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        StartTests.WriteTable("card", new CardData { id = 301, card_type = 1, __name = "", skills = "", attributes = "" });
        DATA.Reset();
        try
        {
            Open("ConquestPanel");
            var conquest = UnityEngine.Object.FindObjectOfType<ConquestPanel>();
            Assert.NotNull(conquest);
            // Opening ranked conquest sends the info request first and the state request second.
            Assert.IsType<C2006_CG_CONQUEST_INFO_1001>(server.NextRequest());
            Assert.IsType<C2006_CG_CONQUEST_STATE_1003>(server.NextRequest());
            server.Push(ConquestInfo());
            server.Push(new C2006_GC_CONQUEST_STATE { status = 0, state = 0 });
            // The points label must show the pushed score of 120, and ConqMng.isStart must become
            // true after the state answer.
            Assert.True(EngineLoop.RunUntil(() => Part(conquest, "lblIntergal").GetComponent<UILabel>().text.Contains("120") && GlobalData.ConqMng.isStart, 100));

            // the player's strategos and his lineup, as the server sends them at login
            server.Push(new C2007_GC_CARD_INFO { cardList = new[] { new listCard { cardModelId = 301, cardAcquire = 1, equipList = new listEquip[0], attrList = new listAttr[0] } } });
            // Strategos 3 is both the main strategos and the holder of card 301 in its lineup.
            // RunUntil waits for Strategosvo.IsInit before the match click.
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 3, strategosList = new[] { new listStrategos { strategosId = 3, level = 1, attrList = new listAttr[0], equipList = new listStrategosEquip[0],
                skillList = new listStrategosSkill[0], cardList = new[] { new listEmbattleCard { cardModelId = 301 } }, holdCardList = new listEmbattleCard[0] } } });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.Strategosvo.IsInit, 100));
            EngineLoop.Run(20); // a match click waits 0.5 s after the last
            UICamera.Click(Part(conquest, "btnMatch").gameObject);
            Assert.IsType<C2006_CG_CONQUEST_MATCH_1005>(StartTests.StartFromLineup(server)); // the search asks for its match on its third second
        }
        finally
        {
            // ResetPlayer and the disposes drop the card, strategos and conquest state that this
            // test's pushes left behind.
            StartTests.WriteTable("strategos");
            StartTests.WriteTable("card");
            DATA.Reset();
            GlobalData.ResetPlayer(); // its cards
            GlobalData.Strategosvo.Dispose();
            GlobalData.ConqMng.Dispose();
        }
    }

    [Fact]
    public void AConquestChestClickedAsksToOpenItAndTheAnswerRevealsItsReward()
    {
        // the gold chest of the rank: item 8003, whose output is 78 (item 2001 x2)
        StartTests.WriteTable("item", new ItemData { id = 8002, type = 1, icon = 82, __name = "", __info = "", sell = "", use = "" },
            new ItemData { id = 8003, type = 1, use_effect_num = 78, __name = "Gold chest", __info = "", sell = "", use = "" }, new ItemData { id = 2001, type = 1, icon = 21, __name = "", __info = "", sell = "", use = "" });
        // This item table replaces the constructor's item rows. Item 8003 leads to output 78,
        // whose first row is item 2001 with icon 21.
        DATA.Reset();
        try
        {
            Open("ConquestPanel");
            var conquest = UnityEngine.Object.FindObjectOfType<ConquestPanel>();
            // One wood chest with treasureId 41. RunUntil waits until ConqMng lists it.
            server.Push(ConquestInfo(new listWood { treasureId = 41 }));
            Assert.True(EngineLoop.RunUntil(() => GlobalData.ConqMng.woodTreasureList.curList.Count == 1, 100));
            // Drains the info and state requests sent on opening, so the wood chest click below is
            // the next request read.
            while (server.NextRequest(100) != null) { }

            // no gold chest held: its tips show the chest and its reward
            UICamera.Click(Part(conquest, "globTreasureObj").gameObject);
            // The tips show the chest's name from item 8003. They also show the reward through
            // output 78, which is icon 21 from item 2001 and number "2" from the output row.
            var tips = UnityEngine.Object.FindObjectOfType<ConquestTreasureTipsPanel>();
            Assert.Equal("Gold chest", Part(tips, "lblName").GetComponent<UILabel>().text);
            Assert.Equal("21", Part(tips, "Sprite_Icon").GetComponent<UISprite>().spriteName);
            Assert.Equal("2", Part(tips, "Label_Num").GetComponent<UILabel>().text);
            // The tips window is closed so that it does not cover the chest clicks that follow.
            WindowStack.Instance.CloseWindow(WindowResId.ConquestTreasureTipsPanel);

            // a refused countdown chest shows its refusal and opens nothing
            server.Push(new C2006_GC_RECEIVE_COUNTDOWN_TREASURE { status = 78, rewardList = new RewardList[0] });
            // A countdown chest answer with a non-zero status only raises ErrorInfo's text for
            // that status; no ConquestOpenTreasurePanel appears.
            Assert.True(EngineLoop.RunUntil(() => Tip() == ErrorInfo.GetInfo(78), 100));
            Assert.Null(UnityEngine.Object.FindObjectOfType<ConquestOpenTreasurePanel>());

            // Clicking the wood chest sends its treasureId, 41, back to the server.
            UICamera.Click(Part(conquest, "woodTreasureObj").gameObject);
            Assert.Equal(41, Assert.IsType<C2006_CG_RECEIVE_WOOD_TREASURE_1011>(server.NextRequest()).treasureId);
            // The reward is 6 of item 8002. The opened panel shows the count as " *6", and the
            // chest list becomes empty once the answer is handled.
            server.Push(new C2006_GC_RECEIVE_WOOD_TREASURE { treasureId = 41, rewardList = new[] { new RewardList { type = 1, id = 8002, count = 6 } } });
            ConquestOpenTreasurePanel opened = null;
            Assert.True(EngineLoop.RunUntil(() => (opened = UnityEngine.Object.FindObjectOfType<ConquestOpenTreasurePanel>()) != null && Part(opened, "itemObj").gameObject.activeSelf, 200));
            Assert.Equal(" *6", Part(opened, "ItemNum").GetComponent<UILabel>().text);
            // The child named 900109 is the one expected to be active for a wood chest.
            Assert.True(Part(opened, "900109").gameObject.activeSelf); // the wooden box
            Assert.Empty(GlobalData.ConqMng.woodTreasureList.curList);
        }
        finally
        {
            StartTests.WriteTable("item");
            DATA.Reset();
            GlobalData.ConqMng.Dispose();
        }
    }

    [Fact]
    public void TheCrossServerRankingShowsThePushedRowsAndTheGradeCardsShowTheGradesCards()
    {
        // Cards 5701 and 5702 have card_type 1 and 2. The grade's cards string lists 5701, 0 and
        // 5702.
        StartTests.WriteTable("card", new CardData { id = 5701, card_type = 1, __name = "", skills = "", attributes = "" }, new CardData { id = 5702, card_type = 2, __name = "", skills = "", attributes = "" });
        StartTests.WriteTable("conquest_grade", new Conquest_gradeData { id = 1, cards = "5701:0:5702", icon_id = 1 });
        DATA.Reset();
        try
        {
            Open("ConquestPanel");
            var conquest = UnityEngine.Object.FindObjectOfType<ConquestPanel>();
            // The cards are pushed as owned so that GetCardVoByModelId finds 5702 before the
            // panels are used.
            server.Push(new C2007_GC_CARD_INFO { cardList = new[] { 5701, 5702 }.Select(id => new listCard { cardModelId = id, cardAcquire = 1, equipList = new listEquip[0], attrList = new listAttr[0] }).ToArray() });
            server.Push(ConquestInfo());
            // Waits for both the first conquest answer and the card list. The drain that follows
            // removes the requests they caused.
            Assert.True(EngineLoop.RunUntil(() => GlobalData.ConqMng.isFirstRequest && GlobalData.PlayerVo.GetCardVoByModelId(5702) != null, 100));
            while (server.NextRequest(100) != null) { }

            UICamera.Click(Part(conquest, "btnRank").gameObject);
            var ranking = UnityEngine.Object.FindObjectOfType<ConquestRankPanel>();
            Assert.IsType<C2001_CG_CROSS_SERVER_RANKLIST_LIST_141>(server.NextRequest());
            // position 7 fills lblRank. Each row's name is shown as "name ( serverName )".
            server.Push(new C2001_GC_CROSS_SERVER_RANKLIST_LIST { position = 7, crossServerRanklistList = new[] { new listCrossServerRanklist { playerId = 9, name = "Ann", ranking = 1, integral = 300, serverName = "S1" } } });
            Assert.True(EngineLoop.RunUntil(() => ranking.GetComponentsInChildren<ConquestRankItem>().Any(r => Part(r, "LabelName").GetComponent<UILabel>().text == "Ann ( S1 )"), 100));
            Assert.Equal("7", Part(ranking, "lblRank").GetComponent<UILabel>().text);

            // The grade's card list gets one ConquestCardPrefab per non-zero id, each named by its
            // id, so the 0 in "5701:0:5702" leaves two.
            UICamera.Click(Part(conquest, "btnCards").gameObject);
            var cards = UnityEngine.Object.FindObjectOfType<ConquestCardsPanel>();
            Assert.Equal(new[] { "5701", "5702" }, cards.GetComponentsInChildren<ConquestCardPrefab>().Select(c => c.name).ToArray()); // the skipped id takes no card's item
        }
        finally
        {
            // ResetPlayer drops the two owned cards, and the disposes clear the conquest and
            // cross-server ranking data.
            StartTests.WriteTable("card");
            StartTests.WriteTable("conquest_grade");
            DATA.Reset();
            GlobalData.ConqMng.Dispose();
            GlobalData.ConquestCrossServerRankListVO.Dispose();
            GlobalData.ResetPlayer(); // its cards
        }
    }

    [Fact]
    public void TheEscortShowsItsRoutesAndTriesAndAnEscortGoesThroughTheLineup()
    {
        Open("EscortPanel");
        var escort = UnityEngine.Object.FindObjectOfType<EscortPanel>();
        Assert.NotNull(escort);
        Assert.IsType<C2061_CG_ESCORT_SYSTEM_1001>(server.NextRequest());
        // Four routes: routes 1 and 2 have openLevel 0, and routes 3 and 4 have openLevel 99. With
        // times 1 and freeTimes 3, the label contains "2" and ends "/3)".
        server.Push(new C2061_GC_ESCORT_SYSTEM { times = 1, freeTimes = 3, escortList = Enumerable.Range(1, 4).Select(i => new listEscort { index = i, battleModelId = 10 + i, openLevel = i < 3 ? 0 : 99, outputId = 78 }).ToArray() });
        Assert.True(EngineLoop.RunUntil(() => Part(escort, "LabelTimes").GetComponent<UILabel>().text.EndsWith("/3)"), 100));
        Assert.Contains("2", Part(escort, "LabelTimes").GetComponent<UILabel>().text);
        // Items are numbered from 0, so Item3 is route 4 and Item0 is route 1.
        Assert.True(Part(Part(escort, "Item3"), "Sprite_Lock").gameObject.activeSelf); // opens at level 99
        Assert.False(Part(Part(escort, "Item0"), "Sprite_Lock").gameObject.activeSelf);
        // The reward preview shows two items, matching output 78's two rows.
        Assert.True(EngineLoop.RunUntil(() => escort.GetComponentsInChildren<OutputItemControl>().Length == 2, 20)); // the chosen route's reward

        EngineLoop.Run(25); // an escort click waits 0.8 s after the last
        UICamera.Click(Part(escort, "Button_Escort").gameObject);
        var sent = StartTests.StartFromLineup(server);
        // The escort is sent for index 1, the first route, without any route being clicked.
        Assert.Equal(1, Assert.IsType<C2061_CG_ESCORT_DUN_1003>(sent).index);
    }

    [Fact]
    public void ThePyramidShowsItsPyramidsAndChestsAChestOpensAndALockedChestShowsItsRewards()
    {
        // Writes one output row, output 77 with item 2001 and number "4". Only chest 41 points at
        // it.
        StartTests.WriteTable("output", new OutputData { id = 1, outputId = 77, type = (int)OutputType.Item, itemId = 2001, __name = "", number = "4", quality = 2 });
        DATA.Reset();
        try
        {
            Open("PyramidMapPanel");
            var pyramid = UnityEngine.Object.FindObjectOfType<PyramidMapPanel>();
            Assert.NotNull(pyramid);
            Assert.IsType<C2059_CG_PYRAMID_SYSTEM_1001>(server.NextRequest());
            // Pyramids 31 to 33 have states 1, 0 and 2. Chests 41 to 43 have states 0, 1 and 2.
            server.Push(new C2059_GC_PYRAMID_SYSTEM
            {
                pyramidList = new[] { new listPyramid { modelId = 31, state = 1, rations = 5 }, new listPyramid { modelId = 32, state = 0 }, new listPyramid { modelId = 33, state = 2 } },
                chestList = new[] { new listPyramidChest { modelId = 41, state = 0, outputId = 77 }, new listPyramidChest { modelId = 42, state = 1 }, new listPyramidChest { modelId = 43, state = 2 } },
            });
            // Item1 is pyramid 32 with state 0, and its background sprite is tinted black.
            Assert.True(EngineLoop.RunUntil(() => Part(Part(pyramid, "Item1"), "Sprite_Bg").GetComponent<UISprite>().color == Color.black, 100)); // still locked
            // Box1 is chest 42 with state 1, and its Select_Bg is shown.
            Assert.True(Part(Part(pyramid, "Box1"), "Select_Bg").gameObject.activeSelf);

            UICamera.Click(Part(pyramid, "Box1").gameObject);
            // Clicking Box1 sends boxId 2, its position counted from 1. The answer with state 2
            // switches its Box_Bg to the "icon-baoxiang-a" sprite.
            Assert.Equal(2, Assert.IsType<C2059_CG_PYRAMID_CHEST_1005>(server.NextRequest()).boxId);
            server.Push(new C2059_GC_PYRAMID_CHEST { boxId = 2, state = 2 });
            Assert.True(EngineLoop.RunUntil(() => Part(Part(pyramid, "Box1"), "Box_Bg").GetComponent<UISprite>().spriteName == "icon-baoxiang-a", 100));

            // Box0 is chest 41 with state 0. Clicking it opens PyramidRewardPanel with output 77's
            // single item, whose name label ends "*4".
            UICamera.Click(Part(pyramid, "Box0").gameObject);
            var rewards = UnityEngine.Object.FindObjectOfType<PyramidRewardPanel>();
            Assert.True(EngineLoop.RunUntil(() => rewards.GetComponentsInChildren<PyRewardItem>().Length == 1, 100));
            Assert.EndsWith("*4", Part(rewards.GetComponentInChildren<PyRewardItem>(), "Icon_Name").GetComponent<UILabel>().text);
        }
        finally
        {
            StartTests.WriteTable("output");
            DATA.Reset();
            // The dispose clears the pyramid and chest states pushed in this test.
            GlobalData.PyramidDataManager.Dispose();
        }
    }

    [Fact]
    public void TheDungeonHubShowsItsEntriesTriesAndAnOpenEntryOpensItsMode()
    {
        Open("FuBenCollectPanel");
        var hub = UnityEngine.Object.FindObjectOfType<FuBenCollectPanel>();
        Assert.NotNull(hub);
        Assert.IsType<C2067_CG_GET_FUBEN_INFO_1001>(server.NextRequest());
        // Eight entries are pushed, each with leftCount 2 and maxCount 5. Entry names do not come
        // from this answer, yet Item0 must read "Maze".
        server.Push(new C2067_GC_GET_FUBEN_INFO { fuBenList = Enumerable.Range(1, 8).Select(i => new listFuBen { fuBenId = i, leftCount = 2, maxCount = 5 }).ToArray() });
        Assert.True(EngineLoop.RunUntil(() => Part(Part(hub, "Item0"), "FuBenName").GetComponent<UILabel>().text == "Maze", 100)); // the shipped entries
        Assert.EndsWith("/5)", Part(Part(hub, "Item0"), "FuBenHint").GetComponent<UILabel>().text);
        // The third entry's icon is tinted black.
        Assert.Equal(Color.black, Part(Part(hub, "Item2"), "FuBenIcon").GetComponent<UISprite>().color); // diamond digging is not open here

        // Clicking the first entry opens the Cruciata panel, which sends its own info request as
        // when it is opened from the main screen.
        UICamera.Click(Part(hub, "Item0").gameObject);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<CruciataPanel>());
        Assert.IsType<C2019_CG_CHAOS_SYSTEM_INFO_1001>(server.NextRequest());
    }
}
