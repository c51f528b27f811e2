/*
 * Drives the whole game inside the test process: StartGame points the network at a local
 * GameServerStandIn, creates GameMain and runs engine frames until the big map is built, and
 * StopGame tears scenes, queues and the connection down again. Each test writes whatever data
 * tables, configs or launch files it needs under Resources.Root and resets DATA so they are read.
 * It then starts, pushes server messages or clicks UI, and undoes its files and state in a finally
 * block. The window tests open panels through WindowStack directly, and WindowViewTests runs one
 * case per shipped window view while collecting logged errors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The start and the window framework: GameMain signs in through the native SDK stand-in, logs in against the
// server stand-in and reaches the big map; a window builds from its view, closes by its button; bad ids fail.
[Collection("game")]
public class StartTests
{
    /// <summary>Starts the game against the server stand-in and runs frames until the big map's main window exists.</summary>
    public static bool StartGame(GameServerStandIn server)
    {
        // The login answer is registered before GameMain exists, so the login request the start
        // sends already has a reply waiting.
        GameServerLogin.AnswerLogin(server);
        // The network service connects to whatever port the server was given, on the local
        // machine.
        NetService.Host = "127.0.0.1";
        NetService.Port = server.Port;
        NativeSdk.NativeBridge.Install();
        // A sleep between frames is set while the game runs; StopGame sets it back to 0.
        EngineLoop.SleepMs = 5;
        // A main panel left over from an earlier game must not count as this start's map, so the
        // wait below looks for a different one.
        var before = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        new GameObject("GameMain").AddComponent<GameMain>();
        return EngineLoop.RunUntil(() =>
        {
            var panel = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
            // the big map is whole once its last part, the dialogue manager, stands
            return panel != null && panel != before && (ApplicationGlobal.gameController.GetSceneInstance() as BigMapInstance)?.dialogueManager != null;
        }, 600);
    }

    public static void StopGame()
    {
        // This undoes StartGame's frame sleep and drops the connection before the scenes are torn
        // down.
        EngineLoop.SleepMs = 0;
        NetService.Close();
        // the scenes go as on leaving them, so their panels stop listening before the next game starts
        foreach (var scene in UnityEngine.Object.FindObjectsOfType<SceneInstance>())
        {
            // Each scene is torn down and disposed before its object is destroyed, in that order.
            scene.DestoryScene();
            scene.Dispose();
            UnityEngine.Object.DestroyImmediate(scene.gameObject); // its loading stops with it, before another frame builds more of it
        }
        SingletonMono<UIPriorityManager>.Instance.Reset(); // what the game left queued
        // The controller is null when no game was started, so the reset is skipped then.
        if (ApplicationGlobal.gameController != null)
            ApplicationGlobal.gameController.LastSceneWindow = null; // the window a fight would return to
    }

    [Fact]
    public void StartSignsInLogsInAndReachesTheBigMap()
    {
        // The server is built with port 0, and the test reads its port back from server.Port.
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartGame(server));
            Assert.Equal(SceneDefinition.sdBigMap, ApplicationGlobal.gameController.sceneDefinition);
            // The first request the client sent must be the login, and its userId must be the
            // native bridge's account, which also becomes the player's name.
            var login = Assert.IsType<C2001_CG_LOGIN_108>(server.NextRequest());
            Assert.Equal(NativeSdk.NativeBridge.Account, login.userId);
            Assert.Equal(NativeSdk.NativeBridge.Account, GlobalData.PlayerVo.playerName);
            // A built main button, a Lua state and battle Lua support show the start ran through
            // to its scripting parts.
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton);
            Assert.NotNull(SingletonMono<ScriptManager>.Instance.LuaState);
            Assert.NotNull(ApplicationGlobal.battleLuaSupport);
        }
        finally
        {
            StopGame();
        }
    }

    [Fact]
    public void ALostConnectionShowsTheReconnectDialogWhoseRetryLogsInAgain()
    {
        // No using here, because this server is disposed mid-test and replaced; the finally block
        // disposes whichever one is current.
        var server = new GameServerStandIn(0);
        // The port is kept so the replacement server listens where the client will reconnect.
        int port = server.Port;
        try
        {
            Assert.True(StartGame(server));
            var firstMap = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
            // Disposing the server drops the connection the game holds.
            server.Dispose();
            ReConnectDialog dialog = null;
            // The dialog may exist before it shows, so the wait also requires its "Conatiner"
            // child to be active.
            Assert.True(EngineLoop.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<ReConnectDialog>()) != null
                && ScriptBehaviour.FindTransform(dialog.transform, "Conatiner").gameObject.activeInHierarchy, 100));

            server = new GameServerStandIn(port);
            // The login answer is set up before the retry is clicked, so the renewed login is
            // answered.
            GameServerLogin.AnswerLogin(server);
            UICamera.Click(ScriptBehaviour.FindTransform(dialog.transform, "ReConnectBtn").gameObject);
            Net.Package.ProtocolBase login = null;
            // A short 5 per poll keeps frames running between reads while the retry's request is
            // awaited.
            Assert.True(EngineLoop.RunUntil(() => (login = server.NextRequest(5)) != null, 300));
            Assert.IsType<C2001_CG_LOGIN_108>(login);
            Assert.True(EngineLoop.RunUntil(() =>
            {
                var map = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
                return map != null && map != firstMap && (ApplicationGlobal.gameController.GetSceneInstance() as BigMapInstance)?.dialogueManager != null;
            }, 600));
            // After the new login reaches a fresh big map, the dialog's container is hidden again.
            Assert.False(ScriptBehaviour.FindTransform(dialog.transform, "Conatiner").gameObject.activeInHierarchy);
        }
        finally
        {
            StopGame();
            server.Dispose();
        }
    }

    [Fact]
    public void LaunchDataWithANoticeShowsItAfterLogin()
    {
        // A unique temp file keeps parallel or repeated runs from reading each other's launch
        // data.
        string file = Path.Combine(Path.GetTempPath(), "launch-" + Guid.NewGuid() + ".json");
        // The launch data holds one notice titled "Patch"; cdnurl and servers are empty.
        File.WriteAllText(file, "{\"cdnurl\":\"\",\"notice\":[{\"title\":\"Patch\",\"content\":\"New forts\"}],\"servers\":[]}");
        NativeSdk.NativeBridge.LaunchDataUrl = "file://" + file;
        SingletonMono<SDKClass>.Instance.Destroy(); // the SDK's object as a new start makes it, asking for the launch data
        EngineLoop.Run(1);
        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartGame(server));
            NoticePanel notice = null;
            Assert.True(EngineLoop.RunUntil(() => (notice = UnityEngine.Object.FindObjectOfType<NoticePanel>()) != null, 100));
            // The notice panel's title label must carry the notice's title from the launch file.
            Assert.Contains(notice.GetComponentsInChildren<UILabel>(), l => l.name == "Label_Title" && l.text == "Patch");
        }
        finally
        {
            // The URL is cleared so later starts do not load this launch data, and open windows
            // are closed before the game stops.
            NativeSdk.NativeBridge.LaunchDataUrl = null;
            WindowStack.Instance.DestoryAll();
            StopGame();
            File.Delete(file);
        }
    }

    [Fact]
    public void BattleTheServerStartsBuildsItsSceneAndUi()
    {
        string root = UnityEngine.Resources.Root;
        var table = new WriteData();
        // Battle 1's xy0 and xy1 end in 2 and 6, the troop directions the test expects for cameras
        // 0 and 1.
        new BattleData { id = 1, win = "win", xy0 = "3 5 2", xy1 = "3 5 6", enemies = 3 }.Write(table);
        File.WriteAllBytes(Path.Combine(root, "Data", "battle.bytes"), table.GetData());
        Directory.CreateDirectory(Path.Combine(root, "Config"));
        // The config's name 9001 matches the mapModelId the fight init sends; it names model
        // battle1 with cameras Camera0 and Camera1.
        using (var config = File.Create(Path.Combine(root, "Config", "9001.bytes")))
#pragma warning disable SYSLIB0011
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(config,
                new SceneInfo { model = "battle1", mask = "", cameras = { new CameraInfo { name = "Camera0" }, new CameraInfo { name = "Camera1" } } });
#pragma warning restore SYSLIB0011
        Directory.CreateDirectory(Path.Combine(root, "Scene", "Battle"));
        // The battle1 view declares both camera objects the scene config lists.
        File.WriteAllText(Path.Combine(root, "Scene", "Battle", "battle1.view"), "Cameras\n  Camera0 : Camera\n  Camera1 : Camera\n");
        // Cached assets are unloaded and DATA reset so the new battle table and config files are
        // read.
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();

        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartGame(server));
            long me = GlobalData.PlayerVo.playerId;
            server.Push(new C2004_GC_FIGHT_INIT
            {
                fightType = FightType.NormalBattle, mapId = 1, mapModelId = 9001,
                controlInitList = new[] { new listControlInit { playerId = me, campId = 2, controlId = 7, vidiconId = 0 } },
            });
            // The battle is ready once the scene manager has picked its camera.
            Assert.True(EngineLoop.RunUntil(() => SceneManager.Instance != null && SceneManager.Instance.SceneCamera != null, 300));
            Assert.Equal(SceneDefinition.sdBattle, ApplicationGlobal.gameController.sceneDefinition);
            // With vidiconId 0 only Camera0 is kept and Camera1 is gone; the player's campId 2 and
            // controlId 7 land in the scene and player data.
            Assert.Equal("Camera0", SceneManager.Instance.SceneCamera.name);
            Assert.Null(GameObject.Find("Camera1"));
            Assert.Equal(1, GlobalData.SceneVo.BattleId);
            Assert.Equal(2, GlobalData.SceneVo.TroopDirection);
            Assert.Equal(7, GlobalData.PlayerVo.controlId);
            var battleUi = UnityEngine.Object.FindObjectOfType<MainUIBattlePanel>();
            Assert.NotNull(battleUi);

            // surrendering: the button's confirm sends the request
            while (server.NextRequest(100) != null) { }
            UICamera.Click(ScriptBehaviour.FindTransform(battleUi.transform, "Button_Surrender").gameObject);
            // The surrender button opens the alert, whose second button confirms.
            UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
            Assert.IsType<C2004_CG_SURRENDER_1024>(server.NextRequest());
            // The battle is left by entering the big map, and the test waits until the scene
            // manager is gone before the next fight.
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
            Assert.True(EngineLoop.RunUntil(() => SceneManager.Instance == null, 300));

            // the next battle puts the player on the other camera: his troops face as that camera's side says
            server.Push(new C2004_GC_FIGHT_INIT
            {
                fightType = FightType.NormalBattle, mapId = 1, mapModelId = 9001,
                controlInitList = new[] { new listControlInit { playerId = me, campId = 2, controlId = 7, vidiconId = 1 } },
            });
            // With vidiconId 1 the scene keeps Camera1, and the direction becomes 6, the last
            // number of xy1.
            Assert.True(EngineLoop.RunUntil(() => SceneManager.Instance != null && SceneManager.Instance.SceneCamera != null, 300));
            Assert.Equal("Camera1", SceneManager.Instance.SceneCamera.name);
            Assert.Equal(6, GlobalData.SceneVo.TroopDirection);
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
            Assert.True(EngineLoop.RunUntil(() => SceneManager.Instance == null, 300));
        }
        finally
        {
            StopGame();
            File.Delete(Path.Combine(root, "Data", "battle.bytes"));
            UnityEngine.Resources.UnloadUnusedAssets();
            DATA.Reset();
        }
    }

    /// <summary>Clicks the open lineup's start as the player does, the server accepting its save; gives the first request after the save (the fight's).</summary>
    public static Net.Package.ProtocolBase StartFromLineup(GameServerStandIn server)
    {
        // Request 20086019 is answered with status 0, echoing the lineup save's strategosId.
        server.Answer(20086019, r => new Net.Package.ProtocolBase[] { new C2008_GC_EMBATTLE_UPDATE { status = 0, strategosId = ((C2008_CG_EMBATTLE_UPDATE_6019)r).strategosId } });
        UICamera.Click(ScriptBehaviour.FindTransform(UnityEngine.Object.FindObjectOfType<BattleLineupPanel>().transform, "Button_Start").gameObject);
        Net.Package.ProtocolBase sent = null;
        // The save's own request is skipped, so the first other request is returned.
        EngineLoop.RunUntil(() => (sent = server.NextRequest(5)) != null && !(sent is C2008_CG_EMBATTLE_UPDATE_6019), 300);
        return sent;
    }

    /// <summary>Writes a data table's file from its rows (none: an empty table); callers reset DATA to read it.</summary>
    public static void WriteTable(string table, params DataBase[] rows)
    {
        var wd = new WriteData();
        foreach (var row in rows) row.Write(wd);
        // The file goes to Data/<table>.bytes under Resources.Root; called with no rows, it writes
        // an empty table.
        File.WriteAllBytes(Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"), wd.GetData());
    }

    [Fact]
    public void CityListFillsTheCitySystemAndTheMapPlacesItsCities()
    {
        WriteTable("city_group", new City_groupData { id = 1 });
        WriteTable("city",
            new CityData { id = 101, group = 1, coordinate_id = 7, city_background = "", __name = "c101" },
            new CityData { id = 102, group = 1, coordinate_id = 8, city_background = "", __name = "c102" });
        WriteTable("city_dungeon", new City_dungeonData { id = 1001, city = 101, enemies = "", icon = "", __info = "", __name = "d" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // The city system is initialized again after the reset so it reads the new tables.
        GlobalData.CitySystemVo.Initialize();
        // Coordinate ids 7 and 8 are given positions: city 102 uses id 8, so it must stand at
        // (300, 200, 0).
        BigMapCoordinate.Map[7] = new Vector3(100, 200, 0);
        BigMapCoordinate.Map[8] = new Vector3(300, 200, 0);

        using var server = new GameServerStandIn(0);
        try
        {
            Assert.True(StartGame(server));
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SceneCityEntity>().Length > 0, 100));
            var cities = UnityEngine.Object.FindObjectsOfType<SceneCityEntity>();
            // City entities are named by their ids, so both rows of the city table appear.
            Assert.Equal(new[] { "101", "102" }, cities.Select(c => c.name).OrderBy(n => n));
            Assert.Equal(new Vector3(300, 200, 0), cities.Single(c => c.name == "102").transform.localPosition);

            // The pushed list makes 101 the current city and lists group 1, which must then count
            // as open.
            server.Push(new C3036_GC_GET_CITY
            {
                currentCity = 101,
                citysList = new[] { new listCity { id = 101, castellanName = "" } },
                cityGroupList = new[] { new listCityGroup { group = 1 } },
                cityDungeonList = new[] { new listCityDungeon { id = 1001, star = 3 } },
                cityChestList = new cityChestList[0],
            });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CurrentCity == 101, 200));
            Assert.True(GlobalData.CitySystemVo.CityGroupDictionary[1].IsOpen);
        }
        finally
        {
            StopGame();
            // The tables are rewritten empty rather than deleted, then read again, so later tests
            // see no cities.
            foreach (var table in new[] { "city_group", "city", "city_dungeon" })
                WriteTable(table);
            UnityEngine.Resources.UnloadUnusedAssets();
            DATA.Reset();
            GlobalData.CitySystemVo.Initialize();
        }
    }

    [Fact]
    public void WindowBuildsFromItsViewAndClosesByItsButton()
    {
        var window = Assert.IsType<RankHelpPanel>(WindowStack.Instance.OpenWindow(WindowResId.RankHelpPanel));
        Assert.IsType<UILabel>((object)window.Find("Label1"));
        Assert.IsType<UIButton>((object)window.Find("Button_Back"));
        // The title label's text comes from the "ranking_playing_instrution" string.
        Assert.Equal(LS.Str("ranking_playing_instrution"), ((UILabel)window.Find("titleLabel")).text);
        Assert.True(WindowStack.Instance.IsWindowExist(WindowResId.RankHelpPanel));

        // Sending OnClick to the back button alone closes the window and removes it from the
        // stack.
        UICamera.Notify(((UIButton)window.Find("Button_Back")).gameObject, "OnClick", null);
        Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.RankHelpPanel));
    }

    [Fact]
    public void BadWindowIdsFailAsTheStackSays()
    {
        // A null id throws, while an id naming no panel makes OpenWindow return null.
        Assert.Throws<ArgumentNullException>(() => WindowStack.Instance.OpenWindow(null));
        Assert.Null(WindowStack.Instance.OpenWindow(new WindowRes(999, "NoSuchPanel")));
    }
}

// Every window whose view ships opens through the stack from its view, runs, and closes, logging no error.
[Collection("game")]
public class WindowViewTests
{
    static void WriteTable(string table, params DataBase[] rows) => StartTests.WriteTable(table, rows);

    /// <summary>
    /// One case is made per .view file in UI/Window, named by the file name without extension.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<object[]> Views() =>
        System.IO.Directory.GetFiles(System.IO.Path.Combine(UnityEngine.Resources.Root, "UI", "Window"), "*.view")
            .Select(f => new object[] { System.IO.Path.GetFileNameWithoutExtension(f) });

    [Theory]
    [MemberData(nameof(Views))]
    public void OpensFromItsViewAndCloses(string name)
    {
        // The window's WindowRes is the static field of WindowResId that has the view's name.
        var res = (WindowRes)typeof(WindowResId).GetField(name).GetValue(null);
        if (name == "VipPanel") // the VIP window shows a level of the vip_level table
        {
            WriteTable("vip_level", new Vip_levelData { id = 1, diamond = 100 });
            WriteTable("vip_goods");
            DATA.Reset();
            // The player data is reset after the tables are written.
            GlobalData.ResetPlayer();
        }
        if (name == "StoneMatrixHechengPanel" || name == "CityWarSiegePanel") // the powder's rate, the siege's bundle: common values
        {
            // Both common values get "5", and CommonValue is initialized again to read them.
            WriteTable("common", new CommonData { id = 2064001, __val = "5" }, new CommonData { id = 2, __val = "5" });
            DATA.Reset();
            GlobalData.CommonValue.Initialize();
        }
        var errors = new System.Collections.Generic.List<string>();
        // Only errors and exceptions are collected; the list is checked after the handler is
        // removed.
        Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
        Application.logMessageReceived += onLog;
        try
        {
            var window = WindowStack.Instance.OpenWindow(res);
            // Three frames let the window run before it is checked and closed.
            EngineLoop.Run(3);
            Assert.NotNull(window);
            Assert.True(window.IsShowing);
            if (window is PlayerInformationPanel) // it lets its part go only when its close button closes it
                UICamera.Click(ScriptBehaviour.FindTransform(window.transform, "Button_Back").gameObject);
            else
                window.Close();
            // One more frame lets the close finish before the stack is asked.
            EngineLoop.Run(1);
            Assert.False(WindowStack.Instance.IsWindowExist(res));
        }
        finally
        {
            Application.logMessageReceived -= onLog;
            // File.Delete does not throw for a missing file, so every table is deleted, whichever
            // ones this case wrote.
            foreach (var table in new[] { "vip_level", "vip_goods", "common" })
                System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
            DATA.Reset();
            GlobalData.CommonValue.Initialize();
        }
        Assert.Empty(errors);
    }
}
