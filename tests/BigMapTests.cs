using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The big map: missions and their dialogues.
[Collection("game")]
public class BigMapTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);
    /// <summary>
    /// These are the tables Dispose empties. A test that writes a table not in this list
    /// (sceneplot, output_goto) cleans it up in its own finally block.
    /// </summary>
    static readonly string[] Tables = { "task", "dialogue", "function_open", "channel_dun", "channel_buy_times_price", "output", "common" };

    public BigMapTests()
    {
        // The rows are written before DATA.Reset so that the reset reads them, and only the
        // homeland and big-sail functions get rows.
        StartTests.WriteTable("function_open", new[] { Civil.Data.EFunctions.OPEN_HOMELAND, Civil.Data.EFunctions.BIG_SAIL }
            .Select(f => new Function_openData { id = (int)f, condition = "0", info = "" }).ToArray());
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        // Requests sent while the game starts are drained here, so each test's NextRequest sees
        // only the requests that the test itself causes.
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        // Open windows are closed before the game stops, and the tables are emptied before
        // DATA.Reset so that the reset reads the empty tables.
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        foreach (var table in Tables)
            StartTests.WriteTable(table);
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.MissionDataMng.Dispose();
        GlobalData.MissionDataMng.Initialize();
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.BigSailVO.Dispose();
    }

    /// <summary>
    /// This looks up a descendant transform by name under root, through the game's own
    /// ScriptBehaviour.FindTransform.
    /// </summary>
    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    /// <summary>The window of that class that shows, with the part its mode shows.</summary>
    static T Shown<T>(string part) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(w => w.gameObject.activeInHierarchy && Part(w, part).gameObject.activeInHierarchy);

    [Fact]
    public void APushedMissionShowsOnTheMainScreenAndItsTalkIsToldAndSubmitted()
    {
        StartTests.WriteTable("task", new TaskData { id = 110001, type = 0, jumpEvent = MissionEvent.JUMP_DIALOGUE, talkId = 7, __name = "Find the well", __info = "", role_name = "" });
        StartTests.WriteTable("dialogue",
            new DialogueData { id = 1, talk_id = 7, dialogue_type = 1, __content = "Hello", resource_id = "" },
            new DialogueData { id = 2, talk_id = 7, dialogue_type = 1, __content = "Farewell", resource_id = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // The mission manager is initialized again after the reset so it picks up the task row
        // just written.
        GlobalData.MissionDataMng.Initialize();

        server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 110001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        // RunUntil steps the engine loop until the condition holds or the given limit runs out,
        // and returns whether the condition held.
        Assert.True(EngineLoop.RunUntil(() => Part(main, "currentMission").gameObject.activeSelf, 100));
        Assert.Equal("Find the well", Part(main, "currentMissionLabel").GetComponent<UILabel>().text);

        GeneralDialoguePanel talk = null;
        Assert.True(EngineLoop.RunUntil(() => (talk = UnityEngine.Object.FindObjectOfType<GeneralDialoguePanel>()) != null, 100));
        Assert.Equal("Hello", Part(talk, "Label_Content").GetComponent<UILabel>().text);
        // Each Mask click moves to the next line of talk 7. The click after the last line
        // ("Farewell") sends the talk request for talk 7 and mission 110001.
        UICamera.Click(Part(talk, "Mask").gameObject);
        Assert.Equal("Farewell", Part(talk, "Label_Content").GetComponent<UILabel>().text);
        UICamera.Click(Part(talk, "Mask").gameObject);
        var told = Assert.IsType<C2013_CG_MISSION_TALK_1009>(server.NextRequest());
        Assert.Equal((7, 110001), (told.talkId, told.missionId));

        server.Push(new C2013_GC_MISSION_UPDATE { missionList = new[] { new listMission { missionId = 110001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_WAIT_SUBMIT } } });
        // After the server moves the mission to WAIT_SUBMIT, the client sends the submit request
        // on its own. The test only answers it with status 0, after which the main screen hides
        // the mission.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.MissionDataMng.GCMissionVo.GetMissionById(110001).missionState == Civil.Data.Mission.GcMissionVo.MissionState_WAIT_SUBMIT, 100));
        Assert.Equal(110001, Assert.IsType<C2013_CG_SUBMIT_MISSION_1003>(server.NextRequest()).missionId);
        server.Push(new C2013_GC_SUBMIT_MISSION { status = 0, missionId = 110001 });
        Assert.True(EngineLoop.RunUntil(() => !Part(main, "currentMission").gameObject.activeSelf, 100));
    }

    [Fact]
    public void AMissionAsksTheHerosNameAndTheAnswerRenamesHim()
    {
        StartTests.WriteTable("task", new TaskData { id = 120001, type = 0, jumpEvent = MissionEvent.JUMP_INPUT_NAME, __name = "Your name", __info = "Who are you?", role_name = "" },
            new TaskData { id = 120002, type = 0, jumpEvent = MissionEvent.JUMP_DIALOGUE_WITH_REWARD, talkId = 8, __name = "Your reward", __info = "Well done", role_name = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 120001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
        NameDialogurePanel naming = null;
        // The naming mode of this window shows its trans_name part.
        Assert.True(EngineLoop.RunUntil(() => (naming = Shown<NameDialogurePanel>("trans_name")) != null, 100));
        Part(naming, "input_name").GetComponent<UIInput>().value = "Rex";
        UICamera.Click(Part(naming, "button_certain").gameObject);
        var named = Assert.IsType<C2013_CG_MISSION_PLAYER_NAME_1011>(server.NextRequest());
        Assert.Equal((120001, "Rex"), (named.missionId, named.playerName));
        server.Push(new C2013_GC_MISSION_PLAYER_NAME { status = 0, playerName = "Rex" });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        Assert.True(EngineLoop.RunUntil(() => Part(main, "playerNameLabel").GetComponent<UILabel>().text == "Rex", 100));

        // the window again, for a talk with a reward (none in the table): its confirm tells the talk once and closes it
        server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 120002, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
        // The same window class opens again in its reward mode (trans_awardParent). No reward rows
        // are written, so the reward list is empty.
        Assert.True(EngineLoop.RunUntil(() => (naming = Shown<NameDialogurePanel>("trans_awardParent")) != null, 100));
        UICamera.Click(Part(naming, "button_certain").gameObject);
        Assert.Equal(8, Assert.IsType<C2013_CG_MISSION_TALK_1009>(server.NextRequest()).talkId);
        // No second request comes within 200, which shows that the confirm sends the talk only
        // once.
        Assert.Null(server.NextRequest(200));
        Assert.True(EngineLoop.RunUntil(() => !WindowStack.Instance.IsWindowExist(WindowResId.NameDialogurePanel), 100));
        // The priority manager must not stay busy after the window closes, or the next queued
        // window would not show.
        Assert.False(SingletonMono<UIPriorityManager>.Instance.busy);
    }

    [Fact]
    public void TheOpeningMissionPlaysItsScenePlotAndTellsTheTalkDone()
    {
        StartTests.WriteTable("task", new TaskData { id = 110000, type = 0, jumpEvent = MissionEvent.JUMP_DIALOGUE, talkId = 20003, __name = "", __info = "", role_name = "" });
        StartTests.WriteTable("dialogue", new DialogueData { id = 1, talk_id = 20003, dialogue_type = 4, __content = "", resource_id = "" });
        // sceneplot is not one of the Tables, so the finally block deletes its file from the Data
        // folder under Resources.Root.
        StartTests.WriteTable("sceneplot", new SceneplotData { id = 101, __title = "The fall", __info = "The walls burned.", titleXY = "0,0", contentXY = "0,0", contentSize = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.MissionDataMng.Initialize();
        // The music setting is saved here and restored in finally, so turning it off does not leak
        // into later tests.
        bool music = GlobalData.SettingVo.IsOpenMusic;
        GlobalData.SettingVo.IsOpenMusic = false; // the city's music is read from a city row
        try
        {
            server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 110000, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
            ScenePlotPanel plot = null;
            Assert.True(EngineLoop.RunUntil(() => (plot = UnityEngine.Object.FindObjectOfType<ScenePlotPanel>()) != null, 100));
            // the plot's content, the last one put in
            UILabel Label(string name) => plot.GetComponentsInChildren<UILabel>().Last(l => l.name == name);
            Assert.True(EngineLoop.RunUntil(() => Label("Label_Title").text == "The fall", 200));
            // The BG_Label collider takes both clicks. The first one finishes the typed text at
            // once, and the second one ends the plot and sends the talk request.
            var body = plot.GetComponentsInChildren<BoxCollider>().Last(c => c.name == "BG_Label").gameObject;
            UICamera.Click(body); // skips the typing
            Assert.Equal("The walls burned.", Label("Label_Content").text);
            UICamera.Click(body);
            var told = Assert.IsType<C2013_CG_MISSION_TALK_1009>(server.NextRequest());
            Assert.Equal((20003, 110000), (told.talkId, told.missionId));
        }
        finally
        {
            GlobalData.SettingVo.IsOpenMusic = music;
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "sceneplot.bytes"));
        }
    }

    [Fact]
    public void TheHouseStoresPlaceLeadsToTheHomesteadAndItsBackButtonToTheMap()
    {
        // The way-to-get row for item 2003 names function 62, and the card window opened below for
        // a card with that item lists this row as an OutputGoToPlace.
        StartTests.WriteTable("output_goto", new Output_gotoData { id = 1, type = 1, function_id = 62, function_name = "House", item_id = 2003, target_name = "the house store", icon_id = 3 });
        DATA.Reset();
        try
        {
            // The card window is opened directly, not through a click, so no server request comes
            // before the click.
            var ways = (CardGetWayPanel)WindowStack.Instance.OpenWindow(WindowResId.CardGetWayPanel);
            ways.ShowGetWayPanel(new Civil.Data.Card.CardVO { FixedData = new Civil.Const.CardSkillDataVO { CardItemId = 2003 } }, true, false);
            UICamera.Click(UnityEngine.Object.FindObjectOfType<OutputGoToPlace>().gameObject);
            HouseUIModule house = null;
            Assert.True(EngineLoop.RunUntil(() => (house = UnityEngine.Object.FindObjectOfType<HouseUIModule>()) != null, 200));
            Assert.Equal(SceneDefinition.sdHomestead, ApplicationGlobal.gameController.sceneDefinition);
            UICamera.Click(Part(house, "Btn_Back").gameObject);
            // Going back needs a scene change, so this waits with a larger limit until the scene
            // is the big map and the main screen exists again.
            Assert.True(EngineLoop.RunUntil(() => ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBigMap && UnityEngine.Object.FindObjectOfType<MainUIPanel>() != null, 300));
        }
        finally { StartTests.WriteTable("output_goto"); }
    }

    /// <summary>Opens the big sail from the main screen's button, or from the map's entry.</summary>
    BigSailPanel OpenBigSail(int sweepOutput = 0, bool fromMap = false)
    {
        // The three channel_dun rows get ids 1 to 3, matching the three cities pushed below, and
        // each uses sweepOutput as its sweep output id.
        StartTests.WriteTable("channel_dun", Enumerable.Range(1, 3).Select(i => new Channel_dunData { id = i, __name = "", __description = "", sweep_out_put_id = sweepOutput }).ToArray());
        DATA.Reset();
        UICamera.Click(fromMap ? Part(UnityEngine.Object.FindObjectOfType<BigMapEnterBigSail>(), "BigSailLabel1").gameObject
            : Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, "BigSailPanel").gameObject);
        // The panel is expected right after the click; its content comes only from the two pushes
        // below.
        var sail = UnityEngine.Object.FindObjectOfType<BigSailPanel>();
        Assert.NotNull(sail);
        Assert.IsType<C2051_CG_CHANNEL_1001>(server.NextRequest());
        // Cities 1 and 2 have state 1, with scores 100 and 30 out of maxConquer 100, and city 3
        // has state 0. With 2 fights left out of 5, the count label ends in "2/5".
        server.Push(new C2051_GC_CHANNEL { maxConquer = 100, channelList = new[] { new listChannel { cityId = 1, state = 1, score = 100 }, new listChannel { cityId = 2, state = 1, score = 30 }, new listChannel { cityId = 3, state = 0 } } });
        server.Push(new C2051_GC_CHANNEL_DATA { leftCount = 2, maxCount = 5 });
        Assert.True(EngineLoop.RunUntil(() => sail.GetComponentsInChildren<BigSailCastle>().Length == 3 && Part(sail, "countTipLabel").GetComponent<UILabel>().text.EndsWith("2/5"), 100));
        return sail;
    }

    /// <summary>
    /// Single throws unless exactly one castle belongs to cityId, which also checks that no city is
    /// placed twice.
    /// </summary>
    static BigSailCastle Castle(BigSailPanel sail, int cityId) => sail.GetComponentsInChildren<BigSailCastle>().Single(c => c.city.locId == cityId);

    [Fact]
    public void TheBigSailPlacesItsCitiesCastlesAndACitysFightGoesThroughTheLineup()
    {
        var sail = OpenBigSail(fromMap: true);
        // City 3 was pushed with state 0, so its castle shows the lock.
        Assert.True(Part(Castle(sail, 3), "Sprite_Lock").gameObject.activeSelf); // not reached yet
        Assert.Equal(new Vector3(-1500, 150, 0), Castle(sail, 3).transform.localPosition); // where the shipped places put it

        EngineLoop.Run(2); // the castles take clicks once started
        UICamera.Click(Castle(sail, 2).gameObject);
        var city = UnityEngine.Object.FindObjectOfType<BigSailCityPanel>();
        // Here "30/100" is city 2's score 30 over maxConquer 100, and "2/5" is leftCount over
        // maxCount from the channel data.
        Assert.Equal("30/100", Part(city, "ConquerLabel").GetComponent<UILabel>().text);
        Assert.Equal("2/5", Part(city, "CishuLabel").GetComponent<UILabel>().text);
        UICamera.Click(Part(city, "button_fight").gameObject);
        // StartFromLineup goes through the lineup screen and returns the request sent at its end,
        // which must be the fight for city 2.
        var sent = StartTests.StartFromLineup(server);
        Assert.Equal(2, Assert.IsType<C2051_CG_CHANNEL_FIGHT_1003>(sent).cityId);

        // buying a fight: VIP 3 may buy two (the counts by VIP level a row of the common table), the first at its table's price
        StartTests.WriteTable("channel_buy_times_price", new Channel_buy_times_priceData { id = 1, price = 10 });
        StartTests.WriteTable("common", new CommonData { id = BigSailDataManager.BuyTimesRow, __val = "0,0,1,2" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // With VIP level 3 and 50 diamonds, the first buy at price 10 is affordable. The
        // SecondButton click below confirms the alert that asks for it.
        GlobalData.VipMng.CurrentVipLevel = 3;
        GlobalData.PlayerVo.diamond = 50;
        UICamera.Click(Part(sail, "addBtn").gameObject);
        UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
        Assert.IsType<C2051_CG_CHANNEL_BUY_1010>(server.NextRequest());
        // The reply raises the counts to 3 of 6, and the label must follow.
        server.Push(new C2051_GC_CHANNEL_BUY { leftCount = 3, maxCount = 6, buyCount = 1 });
        Assert.True(EngineLoop.RunUntil(() => Part(sail, "countTipLabel").GetComponent<UILabel>().text.EndsWith("3/6"), 100));
        // Dispose does not reset the VIP level, so the test sets it back here.
        GlobalData.VipMng.CurrentVipLevel = 0;
    }

    [Fact]
    public void AConqueredBigSailCitysSweepIsSentAndItsRunsShow()
    {
        // Both output rows carry outputId 78, the sweep output id that OpenBigSail(78) writes into
        // every city, so the sweep preview below shows exactly these two items.
        StartTests.WriteTable("output",
            new OutputData { id = 1, outputId = 78, type = (int)OutputType.Item, itemId = 2001, __name = "", number = "2", quality = 2 },
            new OutputData { id = 2, outputId = 78, type = (int)OutputType.Item, itemId = 2002, __name = "", number = "1", quality = 3 });
        var sail = OpenBigSail(78);
        EngineLoop.Run(2);
        // City 1 was pushed with score 100, equal to maxConquer, and it is the city whose sweep is
        // tested.
        UICamera.Click(Castle(sail, 1).gameObject);
        UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<BigSailCityPanel>(), "sweepBtn").gameObject);
        var sweepPanel = UnityEngine.Object.FindObjectOfType<BigSailSweepPanel>();
        Assert.Equal(2, sweepPanel.GetComponentsInChildren<OutputItemControl>().Length); // the sweep's reward preview
        UICamera.Click(Part(sweepPanel, "button_one").gameObject);
        var sweep = Assert.IsType<C2051_CG_CHANNEL_SWEEP_1007>(server.NextRequest());
        // The button_one click sends a single sweep, times 1, for city 1.
        Assert.Equal((1, 1), (sweep.cityId, sweep.times));
        server.Push(new C2051_GC_CHANNEL_SWEEP_DETAIL { sweepList = new[] { new listSweep { rewardList = new[] { new RewardList { type = 1, id = 900102, count = 7 } } } } });
        SweepResultPanel result = null;
        // The pushed reward has count 7, and the result panel must show it as "+7" on a Label_Gold
        // label.
        Assert.True(EngineLoop.RunUntil(() => (result = UnityEngine.Object.FindObjectOfType<SweepResultPanel>()) != null && result.GetComponentsInChildren<UILabel>().Any(l => l.name == "Label_Gold" && l.text == "+7"), 100));
    }
}
