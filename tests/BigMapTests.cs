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
    static readonly string[] Tables = { "task", "dialogue", "function_open" };

    public BigMapTests()
    {
        StartTests.WriteTable("function_open", new Function_openData { id = (int)Civil.Data.EFunctions.OPEN_HOMELAND, condition = "0", info = "" });
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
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
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    [Fact]
    public void APushedMissionShowsOnTheMainScreenAndItsTalkIsToldAndSubmitted()
    {
        StartTests.WriteTable("task", new TaskData { id = 110001, type = 0, jumpEvent = MissionEvent.JUMP_DIALOGUE, talkId = 7, __name = "Find the well", __info = "", role_name = "" });
        StartTests.WriteTable("dialogue",
            new DialogueData { id = 1, talk_id = 7, dialogue_type = 1, __content = "Hello", resource_id = "" },
            new DialogueData { id = 2, talk_id = 7, dialogue_type = 1, __content = "Farewell", resource_id = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.MissionDataMng.Initialize();

        server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 110001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        Assert.True(EngineLoop.RunUntil(() => Part(main, "currentMission").gameObject.activeSelf, 100));
        Assert.Equal("Find the well", Part(main, "currentMissionLabel").GetComponent<UILabel>().text);

        GeneralDialoguePanel talk = null;
        Assert.True(EngineLoop.RunUntil(() => (talk = UnityEngine.Object.FindObjectOfType<GeneralDialoguePanel>()) != null, 100));
        Assert.Equal("Hello", Part(talk, "Label_Content").GetComponent<UILabel>().text);
        UICamera.Click(Part(talk, "Mask").gameObject);
        Assert.Equal("Farewell", Part(talk, "Label_Content").GetComponent<UILabel>().text);
        UICamera.Click(Part(talk, "Mask").gameObject);
        var told = Assert.IsType<C2013_CG_MISSION_TALK_1009>(server.NextRequest());
        Assert.Equal((7, 110001), (told.talkId, told.missionId));

        server.Push(new C2013_GC_MISSION_UPDATE { missionList = new[] { new listMission { missionId = 110001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_WAIT_SUBMIT } } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.MissionDataMng.GCMissionVo.GetMissionById(110001).missionState == Civil.Data.Mission.GcMissionVo.MissionState_WAIT_SUBMIT, 100));
        Assert.Equal(110001, Assert.IsType<C2013_CG_SUBMIT_MISSION_1003>(server.NextRequest()).missionId);
        server.Push(new C2013_GC_SUBMIT_MISSION { status = 0, missionId = 110001 });
        Assert.True(EngineLoop.RunUntil(() => !Part(main, "currentMission").gameObject.activeSelf, 100));
    }

    [Fact]
    public void AMissionAsksTheHerosNameAndTheAnswerRenamesHim()
    {
        StartTests.WriteTable("task", new TaskData { id = 120001, type = 0, jumpEvent = MissionEvent.JUMP_INPUT_NAME, __name = "Your name", __info = "Who are you?", role_name = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 120001, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
        NameDialogurePanel naming = null;
        Assert.True(EngineLoop.RunUntil(() => (naming = UnityEngine.Object.FindObjectOfType<NameDialogurePanel>()) != null, 100));
        Part(naming, "input_name").GetComponent<UIInput>().value = "Rex";
        UICamera.Click(Part(naming, "button_certain").gameObject);
        var named = Assert.IsType<C2013_CG_MISSION_PLAYER_NAME_1011>(server.NextRequest());
        Assert.Equal((120001, "Rex"), (named.missionId, named.playerName));
        server.Push(new C2013_GC_MISSION_PLAYER_NAME { status = 0, playerName = "Rex" });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        Assert.True(EngineLoop.RunUntil(() => Part(main, "playerNameLabel").GetComponent<UILabel>().text == "Rex", 100));
    }

    [Fact]
    public void TheOpeningMissionPlaysItsScenePlotAndTellsTheTalkDone()
    {
        StartTests.WriteTable("task", new TaskData { id = 110000, type = 0, jumpEvent = MissionEvent.JUMP_DIALOGUE, talkId = 20003, __name = "", __info = "", role_name = "" });
        StartTests.WriteTable("dialogue", new DialogueData { id = 1, talk_id = 20003, dialogue_type = 4, __content = "", resource_id = "" });
        StartTests.WriteTable("sceneplot", new SceneplotData { id = 101, __title = "The fall", __info = "The walls burned.", titleXY = "0,0", contentXY = "0,0", contentSize = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.MissionDataMng.Initialize();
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
        StartTests.WriteTable("output_goto", new Output_gotoData { id = 1, type = 1, function_id = 62, function_name = "House", target_id = 2003, target_name = "the house store", icon_id = 3 });
        DATA.Reset();
        try
        {
            var ways = (CardGetWayPanel)WindowStack.Instance.OpenWindow(WindowResId.CardGetWayPanel);
            ways.ShowGetWayPanel(new Civil.Data.Card.CardVO { FixedData = new Civil.Const.CardSkillDataVO { CardItemId = 2003 } }, true, false);
            UICamera.Click(UnityEngine.Object.FindObjectOfType<OutputGoToPlace>().gameObject);
            HouseUIModule house = null;
            Assert.True(EngineLoop.RunUntil(() => (house = UnityEngine.Object.FindObjectOfType<HouseUIModule>()) != null, 200));
            Assert.Equal(SceneDefinition.sdHomestead, ApplicationGlobal.gameController.sceneDefinition);
            UICamera.Click(Part(house, "Btn_Back").gameObject);
            Assert.True(EngineLoop.RunUntil(() => ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBigMap && UnityEngine.Object.FindObjectOfType<MainUIPanel>() != null, 300));
        }
        finally { StartTests.WriteTable("output_goto"); }
    }
}
