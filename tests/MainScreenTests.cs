/*
 * Exercises the main screen end to end: each test starts the game against a GameServerStandIn,
 * drives buttons with UICamera clicks, and feeds server messages with Push or with replies queued
 * by Answer. It then checks windows, labels and global player data. Because the UI reacts over
 * frames, checks that wait on a change poll with EngineLoop.RunUntil under a step budget instead
 * of asserting at once. Tests that need their own data rows write tables first, and the finally
 * block closes windows, stops the game and writes those tables back without rows, so later tests
 * in the shared "game" collection start from the same state.
 */
using System.Linq;
using System.IO;
using Civil.Data;
using Net.Package;
using UnityEngine;
using Xunit;

// The main screen as a player uses it: its entries open their windows (the gated ones through their unlock),
// the resource bar follows the server's answers, check messages and confirms show, and functions open by level.
[Collection("game")]
public class MainScreenTests
{
    /// <summary>
    /// Writes the rows through StartTests, then unloads unused assets and resets DATA so the next
    /// lookup reads the new rows; calling it with no rows leaves the table empty.
    /// </summary>
    static void WriteTable(string table, params DataBase[] rows)
    {
        StartTests.WriteTable(table, rows);
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static MainUIPanel MainScreen() => Object.FindObjectOfType<MainUIPanel>();

    /// <summary>
    /// Finds the named child under the main screen's button bar, so the result is whatever object
    /// that name resolves to inside mainUIButton.
    /// </summary>
    static GameObject Entry(string name) => Part(MainScreen().mainUIButton, name).gameObject;

    /// <summary>
    /// Finds a tooltip or panel of type T among the scene's objects, returning null until one
    /// exists; the tests poll it for that reason.
    /// </summary>
    static T Tip<T>() where T : Component => Object.FindObjectOfType<T>();

    static Transform Part(Component root, string name) => MainUIButton.FindTransform(root.transform, name);

    static string Text(Component root, string name) => Part(root, name).GetComponent<UILabel>().text;

    [Fact]
    public void AnEntryOpensItsWindow()
    {
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartTests.StartGame(server));
            Assert.False(Entry("friendRedHint").activeSelf);
            Assert.True(UICamera.Click(Entry("BagPanel")));
            Assert.IsType<BagPanel>(WindowStack.Instance.GetWindow(WindowResId.BagPanel));
        }
        finally
        {
            // Closing in finally keeps the bag window from being left open for the next test when
            // an assert fails.
            WindowStack.Instance.CloseWindow(WindowResId.BagPanel);
            StartTests.StopGame();
        }
    }

    [Fact]
    public void TheServersAnswersChangeTheResourceBar()
    {
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartTests.StartGame(server));
            // The bar must be active in the hierarchy, or its labels would not follow the pushed
            // updates.
            MainUIProperty bar = MainScreen().mainUIProperty;
            Assert.True(bar.gameObject.activeInHierarchy);
            server.Push(new C2001_GC_UPDATE_GOLD { gold = 1234 });
            server.Push(new C2001_GC_UPDATE_DIAMOND { diamond = 500 });
            // Diamond is pushed last, so once its label reads 500 the earlier gold push has been
            // handled too; gold is then checked on both the label and PlayerVo.
            Assert.True(EngineLoop.RunUntil(() => Text(bar, "labelDiamond") == "500", 200));
            Assert.Equal("1234", Text(bar, "labelGold"));
            Assert.Equal(1234, GlobalData.PlayerVo.gold);

            // buying stamina: the confirm sends the request, its answer fills the bar
            server.Answer(20010126, r => new ProtocolBase[] { new C2001_GC_BUY_RATIONS { ration = 160, times = 4 } });
            // The reply for request key 20010126 is queued before the click, so it is ready when
            // the confirm sends that request. Clicking the buy entry only opens the confirm alert,
            // and the second button confirms it.
            UICamera.Click(Part(bar, "goBuyPower").gameObject);
            TipMessageAlert alert = ApplicationGlobal.alert.Alert;
            Assert.True(alert.gameObject.activeSelf);
            UICamera.Click(Part(alert, "SecondButton").gameObject);
            Assert.False(alert.gameObject.activeSelf);
            // The answer carries ration 160 and times 4, so the label and
            // RemainingPurchaseFatigueTime must show those values.
            Assert.True(EngineLoop.RunUntil(() => Text(bar, "labelPowerCur") == "160", 200));
            Assert.Equal(4, GlobalData.PlayerVo.RemainingPurchaseFatigueTime);

            // the stamina's tip counts down from the server's answer
            server.Push(new C2001_GC_UPDATE_RATION { ration = 50, max_ration = 100 });
            // The cd reply is queued before the tip is pressed, since showing the tip asks the
            // server for the remaining time.
            server.Answer(20010153, r => new ProtocolBase[] { new C2001_GC_GET_RATION_CD { cdTime = 125 } });
            Assert.True(EngineLoop.RunUntil(() => Text(bar, "labelPowerCur") == "50", 200));
            // OnPress true opens the tooltip and OnPress false closes it, like holding and
            // releasing the button.
            UICamera.Notify(Part(bar, "goShowPowerInfo").gameObject, "OnPress", true);
            var staminaTip = Tip<PropertyTooltip>();
            // The server sent 125 and the label is expected to show FormatTime(123), two below it.
            // This only matches after the tip has counted down from the answer, not at the moment
            // it is shown.
            Assert.True(EngineLoop.RunUntil(() => Text(staminaTip, "Label_Time") == TimeManager.FormatTime(123), 200));
            UICamera.Notify(Part(bar, "goShowPowerInfo").gameObject, "OnPress", false);

            // A level push with upgrade 1 must carry the bar's level label to 7.
            server.Push(new C2021_GC_LEVEL_GET_EXP { level = 7, exp = 30, currExp = 30, levelExp = 100, upgrade = 1 });
            Assert.True(EngineLoop.RunUntil(() => Text(bar, "playerLevelLabel") == "7", 200));

            // out of stamina (as a flag's march sends it): the ways out list, the buy among them
            Messenger.Broadcast(ResourceTipEvent.OPEN_NOPOWER_VIEW.ToString());
            // The broadcast opens the window synchronously, because it is looked up right after
            // with no frames run.
            var noPower = Assert.IsType<NoPowerTipPanel>(WindowStack.Instance.GetWindow(WindowResId.NoPowerTipPanel));
            // The tip items are counted only after three frames, because they are created after
            // the window opens.
            EngineLoop.Run(3);
            Assert.Equal(4, noPower.GetComponentsInChildren<NoPowerTipItem>().Length);
            UICamera.Click(Part(noPower, "btnClose").gameObject);
            Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.NoPowerTipPanel));
        }
        finally
        {
            StartTests.StopGame();
        }
    }

    [Fact]
    public void ALockedModuleShowsItsCheckMessageUntilTheLevelOpensIt()
    {
        // The check message is looked up by its localization name, so this row sets the text the
        // tip must show.
        WriteTable("localization", new LocalizationData { id = 1, name = "ex_sc_errorCode_tip_28", content = "Not open yet" });
        // The STORE row's condition "5" is what keeps the store closed at the starting level and
        // opens it at level 5.
        WriteTable("function_open", new Function_openData { id = (int)EFunctions.STORE, condition = "5", info = "", postType = 0, type = 0, index = 0 });
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartTests.StartGame(server));
            UICamera.Click(Entry("StorePanel"));
            // While the function is closed, the click shows the check message instead of opening
            // the store.
            Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.StorePanel));
            var tip = Tip<ErrorMessageTooltip>();
            Assert.NotNull(tip);
            Assert.Equal("Not open yet", Text(tip, "Label"));
            EngineLoop.Run(200);
            // After 200 steps the tip's background alpha has reached 0, so the message has faded
            // out.
            Assert.Equal(0f, Part(tip, "Background").GetComponent<UISprite>().alpha);

            // Pushing level 5 meets the condition of "5", and the next line waits until
            // FunctionOpenVO reports STORE open before clicking again.
            server.Push(new C2021_GC_LEVEL_GET_EXP { level = 5, upgrade = 1 });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.FunctionOpenVO.GetState(EFunctions.STORE), 200));
            UICamera.Click(Entry("StorePanel"));
            Assert.True(WindowStack.Instance.IsWindowExist(WindowResId.StorePanel));
        }
        finally
        {
            WindowStack.Instance.CloseWindow(WindowResId.StorePanel);
            StartTests.StopGame();
            // FunctionOpenVO is disposed so the open state of STORE does not carry into later
            // tests.
            GlobalData.FunctionOpenVO.Dispose();
            WriteTable("function_open");
            WriteTable("localization");
        }
    }

    [Fact]
    public void AnOutputGivesItsTableRowsAndARewardAnswerShowsItsSummary()
    {
        WriteTable("output",
            new OutputData { id = 1, outputId = 7, type = (int)OutputType.Item, itemId = 100015, __name = "", number = "2", quality = 3 },
            new OutputData { id = 2, outputId = 8, type = (int)OutputType.Card, itemId = 301, __name = "", number = "1", quality = 4 },
            new OutputData { id = 3, outputId = 7, type = (int)OutputType.Item, itemId = 900102, __name = "", number = "500", quality = 1 });
        WriteTable("item",
            new ItemData { id = 100015, __info = "", __name = "", sell = "False", use = "False", quality = 3 },
            new ItemData { id = 900102, __info = "", __name = "", sell = "False", use = "False", quality = 1 });
        using var server = new GameServerStandIn(0);
        try
        {
            // GetNewOutPut("7") gathers the table rows whose outputId is 7, rows 1 and 3, in table
            // order, so the list holds items 100015 and 900102 with the number of row 3 second.
            var chest = GlobalData.OutputDataMng.GetNewOutPut("7").NewOwnLists;
            Assert.Equal(new[] { 100015, 900102 }, chest.ConvertAll(e => e.outputid));
            Assert.Equal("500", chest[1].Number);
            // An output id with no rows gives an empty list rather than null.
            Assert.Empty(GlobalData.OutputDataMng.GetNewOutPut("9").NewOwnLists);

            Assert.True(StartTests.StartGame(server));
            server.Push(new C2001_GC_OUTPUT_REWARD
            {
                outputId = 7,
                rewardList = new[] { new RewardList { type = (byte)RewardType.ITEM, id = 100015, count = 2 }, new RewardList { type = (byte)RewardType.GOLD, id = 0, count = 500 } },
            });
            Assert.True(EngineLoop.RunUntil(() => Tip<UnifyAwardPanel>() != null, 200));
            UnifyAwardPanel summary = Tip<UnifyAwardPanel>();
            // The summary is built from output 7's table rows: it lists 900102 with count 500 even
            // though the reward list names only item 100015 and gold.
            Assert.Equal(new[] { "100015", "900102" }, summary.Awards.ConvertAll(a => a.IconSpriteName));
            Assert.Equal(new[] { "2", "500" }, summary.Awards.ConvertAll(a => a.Count));
            // OutputTotal.Gold takes the 500 from the GOLD entry of the reward list.
            Assert.Equal(500, GlobalData.OutputDataMng.OutputTotal.Gold);
            UICamera.Click(Part(summary, "Mask").gameObject);
            Assert.False(summary.gameObject.activeSelf);
        }
        finally
        {
            StartTests.StopGame();
            // The item table file is deleted instead of being rewritten empty; the output table is
            // written back with no rows.
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "item.bytes"));
            WriteTable("output");
        }
    }

    [Fact]
    public void TheLineupListsTheOwnedCardsAndStartsTheFightItsModeSetOnceTheSaveIsAccepted()
    {
        WriteTable("strategos", new StrategosData { id = 3, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        WriteTable("card", new CardData { id = 301, card_type = 1, max_count = 1, __name = "", skills = "", attributes = "" }, new CardData { id = 302, card_type = 1, max_count = 1, __name = "", skills = "", attributes = "" });
        WriteTable("strategos_level", new Strategos_levelData { id = 1, grid = 6 });
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartTests.StartGame(server));
            // Drains the requests sent during start-up, each wait up to 100, so later NextRequest
            // calls see only requests made by this test.
            while (server.NextRequest(100) != null) { }
            // the player's cards and strategos, 301 in his lineup, as the server sends them
            server.Push(new C2007_GC_CARD_INFO { cardList = new[] { 301, 302 }.Select(id => new listCard { cardModelId = id, cardAcquire = 1, equipList = new listEquip[0], attrList = new listAttr[0] }).ToArray() });
            // In this push, 301 is in strategos 3's cardList, which is the lineup. 302 is only
            // owned.
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 3, strategosList = new[] { new listStrategos { strategosId = 3, level = 1, attrList = new listAttr[0], equipList = new listStrategosEquip[0],
                skillList = new listStrategosSkill[0], cardList = new[] { new listEmbattleCard { cardModelId = 301 } }, holdCardList = new listEmbattleCard[0] } } });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.Strategosvo.IsInit, 100));
            Assert.Equal(3, GlobalData.Strategosvo.CurrentStrategos.StrategosId);
            // StartFightFun is what runs once a save is accepted; here it sends the colosseum
            // request so the fight start can be seen as a request.
            GlobalData.StartFightFun = () => ColosseumModel.Instance.CG_COLOSSEUM_DUN();
            var lineup = Assert.IsType<BattleLineupPanel>(WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel));
            // Both owned cards, 301 and 302, appear as cards to place, compared sorted because
            // their order in the panel is not fixed.
            Assert.True(EngineLoop.RunUntil(() => lineup.GetComponentsInChildren<BattleLineupCardControl>().Select(c => c.Cardvo.CardModelId).OrderBy(i => i).SequenceEqual(new[] { 301, 302 }), 20)); // the owned cards to place

            // a card held down shows its tip, let go hides it
            lineup.OnShowCard(new Civil.Data.Card.CardVO { CardModelId = 301, CardGrade = 4 }, true);
            // The tip is opened by OnShowCard with true, and its level label shows the card's
            // grade, 4.
            var cardTip = Tip<TooltipCardInfo>();
            Assert.Equal("4", Text(cardTip, "Label_Level"));
            lineup.OnShowCard(null, false);
            Assert.False(cardTip.gameObject.activeSelf);

            // a refused save starts no fight and shows its error
            server.Answer(20086019, r => new ProtocolBase[] { new C2008_GC_EMBATTLE_UPDATE { status = 21, strategosId = 3 } });
            UICamera.Click(Part(lineup, "Button_Start").gameObject);
            // The save request carries strategos 3 and its current lineup, the single card 301.
            var save = Assert.IsType<C2008_CG_EMBATTLE_UPDATE_6019>(server.NextRequest());
            Assert.Equal(3, save.strategosId);
            Assert.Equal(301, Assert.Single(save.cardList).cardModelId);
            EngineLoop.Run(20);
            // Status 21 refuses the save, so no fight request follows within the wait, the lineup
            // stays open and the error alert shows.
            Assert.Null(server.NextRequest(100));
            Assert.True(WindowStack.Instance.IsWindowExist(WindowResId.BattleLineupPanel));
            Assert.True(ApplicationGlobal.alert.Alert.gameObject.activeSelf);

            // 301 taken out of the first slot and 302 placed: it takes the emptied slot, and the save sends the placed card
            var first = lineup.GetComponentsInChildren<BattleLineupEquipedCardControl>().Single(s => s.name == "0");
            UICamera.Click(first.gameObject);
            Assert.Null(first.Cardvo);
            UICamera.Click(lineup.GetComponentsInChildren<BattleLineupCardControl>().Single(c => c.Cardvo.CardModelId == 302).gameObject);
            Assert.True(EngineLoop.RunUntil(() => first.Cardvo != null && first.Cardvo.CardModelId == 302, 20));
            server.Answer(20086019, r => new ProtocolBase[] { new C2008_GC_EMBATTLE_UPDATE { status = 0, strategosId = 3 } });
            UICamera.Click(Part(lineup, "Button_Start").gameObject);
            // With status 0 queued, the save now sends only 302. The accepted answer then calls
            // StartFightFun and closes the lineup.
            Assert.Equal(302, Assert.Single(Assert.IsType<C2008_CG_EMBATTLE_UPDATE_6019>(server.NextRequest()).cardList).cardModelId);
            ProtocolBase fight = null;
            // The fight request is polled with short waits inside RunUntil, so frames keep running
            // while the lineup handles the accepted save.
            Assert.True(EngineLoop.RunUntil(() => (fight = server.NextRequest(5)) != null, 100));
            Assert.IsType<C2060_CG_COLOSSEUM_DUN_1003>(fight);
            Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.BattleLineupPanel));
        }
        finally
        {
            // Resets the strategos data, the fight callback, the tables and, through ResetPlayer,
            // the owned cards, so later tests start without them.
            GlobalData.Strategosvo.Dispose();
            GlobalData.StartFightFun = null;
            StartTests.StopGame();
            WriteTable("strategos");
            WriteTable("card");
            WriteTable("strategos_level");
            GlobalData.ResetPlayer(); // its cards
        }
    }
}
