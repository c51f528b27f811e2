/*
 * Drives the game's big-map city features end to end through xUnit facts that push server
 * messages, click UI objects and read back the requests the game sends. Each fact gets a fresh
 * instance, so the constructor and Dispose run around every test: the constructor writes the city
 * tables, starts the game, pushes a starting city list and drains the start-up requests, and
 * Dispose closes windows, stops the game, empties the tables and resets the static global state.
 * Tests share the static GlobalData state, and the "game" collection keeps xUnit from running them
 * in parallel. A typical fact pushes a message, waits with EngineLoop.RunUntil for the state or UI
 * to change, clicks, and asserts the next request read with server.NextRequest.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Assets.Scripts.Game;

// Cities on the big map, from a city list the server pushes (ids below 52, as the map's camera takes them).
[Collection("game")]
public class CityTests : IDisposable
{
    /// <summary>
    /// The server the game connects to here: tests push server-to-client messages into it with Push
    /// and read client requests with NextRequest, whose optional argument bounds the wait and which
    /// yields null when nothing arrives.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);
    /// <summary>
    /// The tables the constructor and some tests write; Dispose writes each back with no rows.
    /// Tables that a single test adds beyond these (task, CruciataEnemy, city_build_postion,
    /// strategos and the like) are removed in that test's own finally block.
    /// </summary>
    static readonly string[] Tables = { "city_group", "city", "city_dungeon", "city_banner_color", "city_waypoint", "city_award", "function_open", "output_goto", "consume", "consume_item", "city_chest", "output" };

    public CityTests()
    {
        // Group 1 holds cities 31 and 32, and group 2 holds city 41, so exploring group 2 is what
        // opens 41 in the tests below.
        StartTests.WriteTable("city_group", new City_groupData { id = 1 }, new City_groupData { id = 2 });
        // The coordinate_id values 7, 8 and 9 index BigMapCoordinate. City 32 alone has
        // att_consume_id 9, which leads to consume row 9, then consume_item 3, then one of item
        // 4001: the cost shown on its siege panel.
        StartTests.WriteTable("city",
            new CityData { id = 31, group = 1, coordinate_id = 7, city_background = "", __name = "c31" },
            new CityData { id = 32, group = 1, coordinate_id = 8, city_background = "", __name = "c32", att_consume_id = 9 },
            new CityData { id = 41, group = 2, coordinate_id = 9, city_background = "", __name = "c41" });
        // One dungeon per city. Only 1002 (city 32) lists enemies, "7", which matches the
        // CruciataEnemy row the dungeon test writes, so that fight panel shows a single enemy
        // card.
        StartTests.WriteTable("city_dungeon",
            new City_dungeonData { id = 1001, city = 31, enemies = "", icon = "", __info = "", __name = "d1" },
            new City_dungeonData { id = 1002, city = 32, enemies = "7", icon = "", __info = "", __name = "d2" },
            new City_dungeonData { id = 1003, city = 41, enemies = "", icon = "", __info = "", __name = "d3" });
        // Colour 1001 is the swatch the castellan's-page test expects to be selected for a city
        // whose cityIconId is 1001.
        StartTests.WriteTable("city_banner_color", new City_banner_colorData { id = 1001, r = 1 });
        StartTests.WriteTable("consume", new ConsumeData { id = 9, consume_item = "3", __info = "" }); // a siege's entry cost
        StartTests.WriteTable("consume_item", new Consume_itemData { id = 3, item_model_id = 4001, number = 1 });
        // One row per function that the popups and panels check, for the sweep button, the
        // homeland, the city war and discovery, each with condition "0".
        StartTests.WriteTable("function_open", new[] { Civil.Data.EFunctions.EFunctionCitySweepButton, Civil.Data.EFunctions.OPEN_HOMELAND, Civil.Data.EFunctions.EFunctionCityWar, Civil.Data.EFunctions.CityDiscovery }
            .Select(f => new Function_openData { id = (int)f, condition = "0", info = "" }).ToArray());
        // A reward entry for city 32.
        StartTests.WriteTable("city_award", new City_awardData { id = 1, cityid = 32, awards = "3001" });
        // The walkable path from 31 to 32. The dungeon test writes this row again, plus a second
        // row from 32 to 41, so the role can also walk on to 41.
        StartTests.WriteTable("city_waypoint", new City_waypointData { id = 1, from = 31, to = 32, distance = 1, way_points = "7" });
        // This unload-then-DATA.Reset pair follows table writes throughout the file, so the game
        // reads the rows just written rather than what it loaded before.
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // It comes after DATA.Reset so the player's models are built from the consume rows written
        // above.
        GlobalData.ResetPlayer(); // the consume table is read when the player's models are made
        // Puts coordinates 7, 8 and 9 at x = 700, 800 and 900 with y = 200. For example, city 32
        // (coordinate_id 8) sits at (800, 200, 0), the camera position the salary test waits for.
        for (int i = 7; i <= 9; i++)
            BigMapCoordinate.Map[i] = new Vector3(100 * i, 200, 0);
        // The game must start against this server, or every test in the class fails here.
        Assert.True(StartTests.StartGame(server));
        // RunUntil steps the engine until the condition holds or the step limit runs out, and
        // returns whether it held. Here it waits for the map's city entities to exist before any
        // city message is pushed.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SceneCityEntity>().Length > 0, 100));
        // The starting city list: the player stands in 31, cities 31 and 32 are listed, group 1 is
        // open, and dungeon 1001 has 3 stars. This is why 31 offers a sweep in later tests while
        // 32 is open but unpassed and 41 is not listed at all.
        server.Push(new C3036_GC_GET_CITY
        {
            currentCity = 31,
            citysList = new[] { new listCity { id = 31, castellanName = "" }, new listCity { id = 32, castellanName = "" } },
            cityGroupList = new[] { new listCityGroup { group = 1 } },
            cityDungeonList = new[] { new listCityDungeon { id = 1001, star = 3 } },
            cityChestList = new cityChestList[0],
        });
        // The list is applied only once city 31 reports open, so no test starts before that.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[31].IsOpen, 200));
        // Drains every request sent during start-up, stopping at the first 100-step wait that
        // yields nothing, so each test's NextRequest sees only its own requests.
        while (server.NextRequest(100) != null) { }
    }

    /// <summary>
    /// Tears down in order: the UI first, then the game and the server, then the tables and the
    /// static city and function-open state that would otherwise carry into the next test.
    /// </summary>
    public void Dispose()
    {
        // Closes the windows the test opened through WindowStack.
        WindowStack.Instance.DestoryAll();
        foreach (var popup in UnityEngine.Object.FindObjectsOfType<CityPanelControl>())
            UnityEngine.Object.Destroy(popup.gameObject); // it stays on its layer, not the map's
        // The game stops before the server is disposed.
        StartTests.StopGame();
        server.Dispose();
        // Writes each shared table back with no rows.
        foreach (var table in Tables)
            StartTests.WriteTable(table);
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // CitySystemVo lives in static GlobalData, so it is reinitialised here; otherwise holders,
        // states and chests from this test would remain for the next one.
        GlobalData.CitySystemVo.Initialize();
        GlobalData.FunctionOpenVO.Dispose();
    }

    /// <summary>
    /// Finds the map entity whose GameObject name is the city id in text, such as "32".
    /// Enumerable.Last takes the last match if several share the name and throws
    /// InvalidOperationException if none does.
    /// </summary>
    static SceneCityEntity City(int id) => UnityEngine.Object.FindObjectsOfType<SceneCityEntity>().Last(c => c.name == id.ToString());

    /// <summary>
    /// Looks up a descendant by name under root's transform through ScriptBehaviour.FindTransform;
    /// every test uses it to reach labels, sprites and buttons by their names.
    /// </summary>
    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    [Fact]
    public void TheMapFollowsACitysNewHolderAnExploredGroupAndAWar()
    {
        server.Push(new C3036_GC_UPDATE_CITY_INFO { id = 32, castellanId = 9, castellanName = "Zed", gangName = "" });
        // A holder named "Zed" is shown as "Z" on the flag label of 32.
        Assert.True(EngineLoop.RunUntil(() => Part(City(32), "Label_Flag").GetComponent<UILabel>().text == "Z", 100));
        Assert.True(Part(City(32), "Sprite_Flag").gameObject.activeSelf);

        // Exploring group 2 is what opens that group, and through it city 41.
        server.Push(new C3036_GC_EXPLORE { id = 2 });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityGroupDictionary[2].IsOpen, 100));

        // State 1 marks a war at 32. Only its direct children are searched (Cast<Transform>) for
        // an active effect whose name starts with the given prefix.
        server.Push(new C3036_GC_PUSH_CITY_STATE { cityId = 32, state = 1 });
        Assert.True(EngineLoop.RunUntil(() => City(32).transform.Cast<Transform>().Any(t => t.name.StartsWith("Effect_UIdtjiaozhan") && t.gameObject.activeSelf), 100));
    }

    /// <summary>
    /// Unity's FindObjectOfType returns null when no city popup exists, which the waits below check
    /// first.
    /// </summary>
    static CityPanelControl Popup() => UnityEngine.Object.FindObjectOfType<CityPanelControl>();

    /// <summary>
    /// Uses activeSelf, so it reports the button's own flag even when a parent is hidden. Some
    /// waits therefore also check the popup's activeInHierarchy. It throws if no popup exists,
    /// which is why callers test Popup() != null first.
    /// </summary>
    static bool Shown(string button) => ScriptBehaviour.FindTransform(Popup().transform, button).gameObject.activeSelf;

    [Fact]
    public void ACitysPopupShowsTheButtonsItsStateGivesAndAHeldCityIsGivenUp()
    {
        // City 31 is current and passed (1001 has 3 stars) and has no holder: sweep, enter and the
        // first war button are offered, but going there and the second war button are not.
        UICamera.Click(City(31).gameObject);
        Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_Sweep"), 100));
        Assert.True(Shown("Button_Enter")); // the city he stands in
        Assert.False(Shown("Button_Goto"));
        Assert.True(Shown("Button_CityWar1"));
        Assert.False(Shown("Button_CityWar2"));

        // a city he holds offers its lineup and giving it up
        server.Push(new C3036_GC_UPDATE_CITY_INFO { id = 31, castellanId = GlobalData.PlayerVo.playerId, castellanName = "Me", gangName = "" });
        // The holder id is the player's own, so 31 becomes held by him.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[31].isHold, 100));
        // The popup is clicked open again so its buttons are rebuilt from the held state.
        UICamera.Click(City(31).gameObject);
        Assert.True(EngineLoop.RunUntil(() => Shown("Button_CityWar2"), 100));
        Assert.True(Shown("Button_CityWar0"));
        Assert.False(Shown("Button_CityWar1"));

        // giving it up: confirmed, sent, and the answer leaves it unheld
        UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_CityWar2").gameObject);
        // Giving the city up needs the alert's second button. The give-up request for 31 is read
        // only after that confirmation.
        UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
        Assert.Equal(31, Assert.IsType<C3036_CG_GIVE_UP_CITY_1055>(server.NextRequest()).cityId);
        // Status 0 with the same city id is the answer that clears the hold, which hides the flag
        // at 31.
        server.Push(new C3036_GC_GIVE_UP_CITY { status = 0, cityId = 31 });
        Assert.True(EngineLoop.RunUntil(() => !Part(City(31), "Sprite_Flag").gameObject.activeSelf, 100));
        Assert.False(GlobalData.CitySystemVo.CityDictionary[31].isHold);
    }

    [Fact]
    public void GoingToAPassedCityWalksThereAndTellsTheServer()
    {
        // Three stars on 32's dungeon (1002) mark 32 as passed, so its popup offers Button_Goto
        // because he stands in 31.
        server.Push(new C3036_GC_UPDATE_CITY_DUN_STAR { cityDungeon = 1002, star = 3 });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[32].IsPassed, 100));
        UICamera.Click(City(32).gameObject);
        Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_Goto"), 100));
        UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_Goto").gameObject);
        // The 600-step limit allows for the walk along waypoint 31 to 32. The current city
        // changes, then the update-current-city request for 32 is expected.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CurrentCity == 32, 600));
        Assert.Equal(32, Assert.IsType<C3036_CG_UPDATE_CURRENT_CITY_1099>(server.NextRequest()).cityId);
    }

    [Fact]
    public void ACitysDungeonIsFoughtThroughTheLineupAndItsResultPassesTheCity()
    {
        // An accepted task row is needed for the dungeon flow that follows; the mission list
        // pushed below refers to task 9.
        StartTests.WriteTable("task", new TaskData { id = 9, type = 1, __name = "", __info = "", role_name = "" });
        // Adds the leg from 32 to 41 so the role can walk on to 41 after 32 is passed.
        StartTests.WriteTable("city_waypoint", new City_waypointData { id = 1, from = 31, to = 32, distance = 1, way_points = "7" }, new City_waypointData { id = 2, from = 32, to = 41, distance = 1, way_points = "8" });
        // Enemy 7 is the one named in dungeon 1002's enemies field.
        StartTests.WriteTable("CruciataEnemy", new CruciataEnemyData { id = 7, iconId = 70, star = 2, __name = "Brute", __info = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        try
        {
            server.Push(new C2013_GC_GET_MISSIONS { missionList = new[] { new listMission { missionId = 9, missionState = Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT } } });
            // Waits until the mission list has been taken in before the city is clicked.
            Assert.True(EngineLoop.RunUntil(() => GlobalData.MissionDataMng.GCMissionVo != null, 100));
            UICamera.Click(City(32).gameObject);
            // City 32 is open but unpassed, so its popup offers Button_Fight1.
            Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_Fight1"), 100));
            UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_Fight1").gameObject);
            CityFightPanel fight = null;
            Assert.True(EngineLoop.RunUntil(() => (fight = UnityEngine.Object.FindObjectOfType<CityFightPanel>()) != null, 600)); // after the walk there
            // Exactly one enemy card, built from enemy 7.
            Assert.Single(fight.GetComponentsInChildren<EnemyCardControl>());
            // The fight button leads to the battle lineup, whose start button sends the dungeon
            // request.
            UICamera.Click(Part(fight, "Button_Fight").gameObject);
            var lineup = UnityEngine.Object.FindObjectOfType<BattleLineupPanel>();
            UICamera.Click(Part(lineup, "Button_Start").gameObject);
            object sent;
            do sent = server.NextRequest(); while (sent is C2008_CG_EMBATTLE_UPDATE_6019 || sent is C3036_CG_UPDATE_CURRENT_CITY_1099); // after the walk and the lineup's save
            // The fight request carries dungeon 1002, the one belonging to city 32.
            Assert.Equal(1002, Assert.IsType<C3036_CG_CITY_DUNGEON_1005>(sent).dungeonId);
            server.Push(new C3036_GC_EXPLORE { id = 2 }); // the next group explored: its first city opens with 1002's result
            server.Push(new C3036_GC_CITY_DUNGEON_RESULT { dungeonId = 1002, star = 3 });
            // The 3-star result passes 32, records it as PassCity (the same object as in
            // CityDictionary), and with group 2 explored, 41 is open.
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[32].IsPassed, 100));
            Assert.Same(GlobalData.CitySystemVo.CityDictionary[32], GlobalData.CitySystemVo.PassCity);
            Assert.True(GlobalData.CitySystemVo.CityDictionary[41].IsOpen);

            // the opened city is walked to for its dungeon
            WindowStack.Instance.DestoryAll();
            // Clicking 41 shows its popup, which is checked with activeInHierarchy because a popup
            // can exist while hidden.
            UICamera.Click(City(41).gameObject);
            Assert.True(EngineLoop.RunUntil(() => Popup() != null && Popup().gameObject.activeInHierarchy && Shown("Button_Fight1"), 100));
            UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_Fight1").gameObject);
            C3036_CG_UPDATE_CURRENT_CITY_1099 moved = null;
            // Polls with a 5-step wait each time. The ?? keeps the last update-current-city
            // request seen, so other request types do not clear it, and the wait ends when one for
            // 41 has arrived after the walk.
            Assert.True(EngineLoop.RunUntil(() => (moved = server.NextRequest(5) as C3036_CG_UPDATE_CURRENT_CITY_1099 ?? moved) != null && moved.cityId == 41, 600));

            // the map's city list comes back: the pass plays, then the map takes clicks again
            WindowStack.Instance.DestoryAll();
            // The new list has him in 41, with both groups open and both dungeons at 3 stars. Its
            // arrival plays the pass effect recorded for 32.
            server.Push(new C3036_GC_GET_CITY
            {
                currentCity = 41,
                citysList = new[] { new listCity { id = 31, castellanName = "" }, new listCity { id = 32, castellanName = "" }, new listCity { id = 41, castellanName = "" } },
                cityGroupList = new[] { new listCityGroup { group = 1 }, new listCityGroup { group = 2 } },
                cityDungeonList = new[] { new listCityDungeon { id = 1001, star = 3 }, new listCityDungeon { id = 1002, star = 3 } },
                cityChestList = new cityChestList[0],
            });
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<CityPassEffect>() != null, 200));
            // Clicks on the map are tested only after UIPriorityManager stops being busy, which
            // follows the pass effect.
            Assert.True(EngineLoop.RunUntil(() => !SingletonMono<UIPriorityManager>.Instance.busy, 200));
            UICamera.Click(City(31).gameObject);
            // A click on 31 opening a sweep popup shows the map takes input again.
            Assert.True(EngineLoop.RunUntil(() => Popup() != null && Popup().gameObject.activeInHierarchy && Shown("Button_Sweep"), 100));
        }
        finally
        {
            // These two tables are not in Tables, so their files are deleted here.
            foreach (var table in new[] { "task", "CruciataEnemy" })
                System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
            // The mission list pushed above is static, so it is disposed for the next test.
            GlobalData.MissionDataMng.Dispose();
        }
    }

    [Fact]
    public void SweepingAPassedCitySendsItsRunsAndShowsEachRunsRewards()
    {
        // City 31 is passed from the start, so its popup offers a sweep.
        UICamera.Click(City(31).gameObject);
        Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_Sweep"), 100));
        UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_Sweep").gameObject);
        var sweep = UnityEngine.Object.FindObjectOfType<CitySweepPanel>();
        EngineLoop.Run(31); // a sweep click waits 1 s after the last
        // The ten-run button sends one sweep request for city 31 with times 10.
        UICamera.Click(Part(sweep, "Button_Ten").gameObject);
        var sent = Assert.IsType<C3036_CG_CITY_SWEEP_1008>(server.NextRequest());
        Assert.Equal((31, 10), (sent.cityId, sent.times));

        // One reward of type 1, id 900102, with a count of n.
        RewardList[] Gold(int n) => new[] { new RewardList { type = 1, id = 900102, count = n } }; // gold, an item
        // The answer reports two runs with their own rewards, 5 and then 7, so the result panel
        // lists one row per run in the order given.
        server.Push(new C3036_GC_CITY_SWEEP { city = 31, times = 2, citySweepList = new[] { new listCitySweep { times = 1, rewardList = Gold(5) }, new listCitySweep { times = 2, rewardList = Gold(7) } } });
        SweepResultPanel result = null;
        // Waits until the result panel is up and its repeat-ten button is shown.
        Assert.True(EngineLoop.RunUntil(() => (result = UnityEngine.Object.FindObjectOfType<SweepResultPanel>()) != null && Part(result, "Button_Ten_Again").gameObject.activeSelf, 100));
        // The gold labels read "+5" then "+7", one per run, in the order of citySweepList.
        Assert.Equal(new[] { "+5", "+7" }, result.GetComponentsInChildren<UILabel>().Where(l => l.name == "Label_Gold").Select(l => l.text));
    }

    /// <summary>The city he stands in, entered from its popup: its inner city.</summary>
    CityInnerPanel EnterCity31()
    {
        // Button_Enter appears only for the city he stands in, so this helper works while the
        // current city is still 31. It fails the test's assertion if the popup or the inner panel
        // never appears.
        UICamera.Click(City(31).gameObject);
        Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_Enter"), 100));
        UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_Enter").gameObject);
        CityInnerPanel inner = null;
        Assert.True(EngineLoop.RunUntil(() => (inner = UnityEngine.Object.FindObjectOfType<CityInnerPanel>()) != null, 100));
        return inner;
    }

    [Fact]
    public void EnteringTheCityHeStandsInOpensItsInnerCityLaidOutForItsBackground()
    {
        // Layout row 1: the castellan's "10,20" becomes local position (10, 20, 0), and market
        // "30,40" is given for the market button used elsewhere.
        StartTests.WriteTable("city_build_postion", new City_build_postionData { id = 1, city_background = "", castellan = "10,20", market = "30,40" });
        DATA.Reset();
        try
        {
            CityInnerPanel inner = EnterCity31();
            // The title is city 31's __name, "c31".
            Assert.Equal("c31", Part(inner, "LabelTitle").GetComponent<UILabel>().text);
            // The layout string "10,20" gives the castellan's position with z = 0.
            Assert.Equal(new Vector3(10, 20, 0), Part(inner, "Castellan").localPosition);
        }
        finally { System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", "city_build_postion.bytes")); }
    }

    /// <summary>
    /// An owned strategos at level 3 (the level row that the lineup tests write with grid 4), with
    /// empty attribute, equipment, skill and card lists.
    /// </summary>
    static listStrategos Owned(int id) => new listStrategos { strategosId = id, level = 3, attrList = new listAttr[0], equipList = new listStrategosEquip[0], skillList = new listStrategosSkill[0], cardList = new listEmbattleCard[0], holdCardList = new listEmbattleCard[0] };

    [Fact]
    public void AHeldCitysLineupTakesTheStrategosPickedForItAndIsCommitted()
    {
        // Strategos 11 is named "Sun" and 12 is named "Wu". These are the names the lineup's label
        // shows before and after the change.
        StartTests.WriteTable("strategos",
            new StrategosData { id = 11, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" },
            new StrategosData { id = 12, __name = "Wu", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        StartTests.WriteTable("strategos_level", new Strategos_levelData { id = 3, grid = 4 });
        StartTests.WriteTable("card", new CardData { id = 301, card_type = 1, __name = "", skills = "", attributes = "" }, new CardData { id = 302, card_type = 1, __name = "", skills = "", attributes = "" });
        DATA.Reset();
        try
        {
            // He owns cards 301 and 302, each acquired once.
            server.Push(new C2007_GC_CARD_INFO { cardList = new[] { 301, 302 }.Select(id => new listCard { cardModelId = id, cardAcquire = 1, equipList = new listEquip[0], attrList = new listAttr[0] }).ToArray() });
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 11, strategosList = new[] { Owned(11), Owned(12) } });
            server.Push(new C3036_GC_UPDATE_CITY_INFO { id = 31, castellanId = GlobalData.PlayerVo.playerId, castellanName = "Me", gangName = "" });
            // The city must be held and the strategos list loaded before the lineup button can
            // work with them.
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[31].isHold && GlobalData.Strategosvo.IsInit, 100));
            UICamera.Click(City(31).gameObject);
            Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_CityWar0"), 100));
            // Button_CityWar0 is the held city's lineup. Opening it sends the get-hold-strategos
            // request for 31 first.
            UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_CityWar0").gameObject);
            var lineup = UnityEngine.Object.FindObjectOfType<CityWarLineupPanel>();
            Assert.Equal(31, Assert.IsType<C3036_CG_GET_HOLD_STRATEGOS_1017>(server.NextRequest()).cityId);
            // Defender 11 with card 301 in the lineup and 302 held back.
            server.Push(new C3036_GC_GET_HOLD_STRATEGOS { cityId = 31, strategosId = 11, name = "", strategosList = new[] { new CityListStrategos { strategosId = 11 }, new CityListStrategos { strategosId = 12 } },
                cardList = new[] { new CityListCard { cardId = 301 } }, HoldCardList = new[] { new CityListCard { cardId = 302 } }, rewardList = new RewardList[0] });
            Assert.True(EngineLoop.RunUntil(() => Part(lineup, "Label_Name").GetComponent<UILabel>().text == "Sun", 100));
            // the lineup shows its card; dragged out onto the list's collider, it leaves the lineup
            Transform slots = Part(lineup, "LineupCardList"), first = slots.Find("0");
            // Slot "0" shows card 301 by its sprite name.
            Assert.Equal("301", Part(first, "Sprite_Icon").GetComponent<UISprite>().spriteName);
            // A drag is simulated with NGUI events: start on the slot, then the last child named
            // "0" under the slots (the one being dragged) is dropped while the list's Collider is
            // hovered.
            UICamera.Notify(first.gameObject, "OnDragStart", null);
            var dragged = slots.Cast<Transform>().Last(t => t.name == "0").gameObject;
            UICamera.hoveredObject = Part(lineup, "Collider").gameObject;
            UICamera.Notify(dragged, "OnDragEnd", null);
            // hoveredObject is cleared so later clicks are not routed to the collider.
            UICamera.hoveredObject = null;
            // Dropped on the list, the card leaves slot 0, whose icon is hidden.
            Assert.False(Part(first, "Sprite_Icon").gameObject.activeSelf);

            UICamera.Click(Part(lineup, "Button_Change").gameObject);
            // Single throws unless exactly one item shows strategos 12.
            var pick = UnityEngine.Object.FindObjectsOfType<BattleLineupStrategosItemControl>().Single(c => c.Strategosvo.StrategosId == 12);
            UICamera.Click(pick.gameObject);
            Assert.Equal("Wu", Part(lineup, "Label_Name").GetComponent<UILabel>().text);
            // Committing sends city 31 with the strategos now picked, 12.
            UICamera.Click(Part(lineup, "Button_Commit").gameObject);
            var sent = Assert.IsType<C3036_CG_SET_HOLD_STRATEGOS_1021>(server.NextRequest());
            Assert.Equal((31, 12), (sent.cityId, sent.strategosId));
        }
        finally
        {
            foreach (var table in new[] { "strategos", "strategos_level", "card" })
                System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
            GlobalData.Strategosvo.Dispose();
            // ResetPlayer is called here so the cards pushed above do not carry into other tests.
            GlobalData.ResetPlayer(); // its cards
        }
    }

    [Fact]
    public void ACityWarsResultShowsWhenTheMapComesBackAndAWonCityTakesItsBanner()
    {
        // A go-to row for item 2003 leading to function 62, the homestead, so the get-way panel
        // offers a place that opens HouseUIModule.
        StartTests.WriteTable("output_goto", new Output_gotoData { id = 1, type = 1, function_id = 62, function_name = "House", item_id = 2003, target_name = "", icon_id = 3 });
        DATA.Reset();
        // A won attack on 32. It is kept in GC_PUSH_CITY_ATTACK until the map shows its result.
        server.Push(new C3036_GC_PUSH_CITY_ATTACK { cityId = 32, isWin = 1 });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK != null, 100));

        // away to the homestead and back to the map
        ((CardGetWayPanel)WindowStack.Instance.OpenWindow(WindowResId.CardGetWayPanel)).ShowGetWayPanel(new Civil.Data.Card.CardVO { FixedData = new Civil.Const.CardSkillDataVO { CardItemId = 2003 } }, true, false);
        // Leaving the map for the homestead and coming back with Btn_Back is what brings the
        // stored result up.
        UICamera.Click(UnityEngine.Object.FindObjectOfType<OutputGoToPlace>().gameObject);
        HouseUIModule house = null;
        Assert.True(EngineLoop.RunUntil(() => (house = UnityEngine.Object.FindObjectOfType<HouseUIModule>()) != null, 200));
        UICamera.Click(Part(house, "Btn_Back").gameObject);
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<CityWarResultPanel>() != null, 300));
        // The won city gets its banner effect, and the stored attack is cleared once shown.
        Assert.True(EngineLoop.RunUntil(() => City(32).transform.Cast<Transform>().Any(t => t.name.StartsWith("Effect_UIdtgxchengchi02")), 100));
        Assert.Null(GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK);
    }

    [Fact]
    public void AttackingAnotherHoldersCityShowsHisDefenceAndTheFightGoesThroughTheLineup()
    {
        string[] tables = { "common", "city_tax", "player_icon", "strategos", "strategos_level" };
        // Setting rows for the siege flow: common 2, a tax row for city 32, an icon for iconId 1,
        // and strategos 11 at level 3.
        StartTests.WriteTable("common", new CommonData { id = 2, __val = "5" });
        StartTests.WriteTable("city_tax", new City_taxData { id = 32, itemId = 5, quality = 2 });
        StartTests.WriteTable("player_icon", new Player_iconData { id = 1, icon_id = 5 });
        StartTests.WriteTable("strategos", new StrategosData { id = 11, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        StartTests.WriteTable("strategos_level", new Strategos_levelData { id = 3, grid = 4 });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        try
        {
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 11, strategosList = new[] { Owned(11) } });
            // An empty container, so the siege's entry item (one of 4001) is missing.
            server.Push(new C2023_GC_CONTAINER { itemList = new listItem[0] }); // no entry item yet
            // City 32 is passed, held by someone else (77), and under attack from a third party.
            server.Push(new C3036_GC_UPDATE_CITY_DUN_STAR { cityDungeon = 1002, star = 3 });
            server.Push(new C3036_GC_UPDATE_CITY_INFO { id = 32, castellanId = 77, castellanName = "Zed", gangName = "" });
            server.Push(new C3036_GC_PUSH_CITY_STATE { cityId = 32, state = 1 }); // someone else attacks it
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[32].isHold && GlobalData.Strategosvo.IsInit && GlobalData.CitySystemVo.CityDictionary[32].IsAttack, 100));
            UICamera.Click(City(32).gameObject);
            Assert.True(EngineLoop.RunUntil(() => Popup() != null && Shown("Button_CityWar1"), 100));
            UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_CityWar1").gameObject);
            // While 32 is under attack, the first war button only shows the tooltip with that
            // localized text.
            Assert.Equal(LS.Str("file_cs_CityPanelControl_0"), ScriptBehaviour.FindTransform(UnityEngine.Object.FindObjectOfType<ErrorMessageTooltip>().transform, "Label").GetComponent<UILabel>().text);
            // No request follows within 30 steps and then a 100-step wait.
            EngineLoop.Run(30);
            Assert.Null(server.NextRequest(100));

            server.Push(new C3036_GC_PUSH_CITY_STATE { cityId = 32, state = 0 }); // that siege is over
            Assert.True(EngineLoop.RunUntil(() => !GlobalData.CitySystemVo.CityDictionary[32].IsAttack, 100));
            // The same popup is still open, so its button is clicked again once the state is back
            // to 0.
            UICamera.Click(ScriptBehaviour.FindTransform(Popup().transform, "Button_CityWar1").gameObject);
            CityWarSiegePanel siege = null;
            Assert.True(EngineLoop.RunUntil(() => (siege = UnityEngine.Object.FindObjectOfType<CityWarSiegePanel>()) != null, 600)); // after the walk there
            object sent;
            // Skips the move request from the walk to 32; the next request is the defence lookup
            // for 32.
            do sent = server.NextRequest(); while (sent is C3036_CG_UPDATE_CURRENT_CITY_1099);
            Assert.Equal(32, Assert.IsType<C3036_CG_GET_HOLD_STRATEGOS_1017>(sent).cityId);
            // Defender "Zed" with icon 1, power 700 and strategos 11.
            server.Push(new C3036_GC_GET_HOLD_STRATEGOS { cityId = 32, strategosId = 11, name = "Zed", iconId = 1, sword = 700, strategosList = new[] { new CityListStrategos { strategosId = 11 } },
                cardList = new CityListCard[0], HoldCardList = new CityListCard[0], rewardList = new RewardList[0] });
            Assert.True(EngineLoop.RunUntil(() => Part(siege, "Label_Power").GetComponent<UILabel>().text == "700", 100));
            // The defending strategos's name comes from the strategos table, row 11 "Sun".
            Assert.Equal("Sun", Part(siege, "Sprite_Icon_Label_Name").GetComponent<UILabel>().text);

            // the entry item is missing: buying it
            Assert.Equal("[ff0000]1[-]", Part(siege, "Label_Cost").GetComponent<UILabel>().text);
            UICamera.Click(Part(siege, "Button_Fight").gameObject);
            // Fighting without the item offers a purchase; the alert's second button accepts it
            // and the buy request asks for 5.
            UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
            Assert.Equal(5, Assert.IsType<C3036_CG_FIGHT_CONSUME_BUY_1061>(server.NextRequest()).num);
            // Five of item 4001 arrive and the buy answer has status 0, so the cost of 1 is shown
            // in green.
            server.Push(new C2023_GC_ADD_ITEM { itemList = new[] { new listItem { itemId = 1, itemModelId = 4001, numb = 5 } } });
            server.Push(new C3036_GC_FIGHT_CONSUME_BUY { status = 0 });
            Assert.True(EngineLoop.RunUntil(() => Part(siege, "Label_Cost").GetComponent<UILabel>().text == "[00ff00]1[-]", 100));

            UICamera.Click(Part(siege, "Button_Fight").gameObject);
            // StartTests.StartFromLineup starts the fight from the lineup and returns the request
            // sent, which is the attack on 32.
            sent = StartTests.StartFromLineup(server);
            Assert.Equal(32, Assert.IsType<C3036_CG_ATTACK_CITY_1019>(sent).cityId);
        }
        finally
        {
            // Writes each table this test used back with no rows.
            foreach (var table in tables)
                StartTests.WriteTable(table);
            UnityEngine.Resources.UnloadUnusedAssets();
            DATA.Reset();
            // The strategos list pushed above is static, so it is disposed.
            GlobalData.Strategosvo.Dispose();
        }
    }

    [Fact]
    public void TheCastellansPageOfAHeldCityShowsHimAndAPraiseIsSent()
    {
        StartTests.WriteTable("player_icon", new Player_iconData { id = 1, icon_id = 5 });
        // Six revenue-time rows of 3600 each, read by the castellan's page.
        StartTests.WriteTable("city_revenue_time", Enumerable.Range(1, 6).Select(i => new City_revenue_timeData { id = i, time = 3600 }).ToArray());
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        try
        {
            // Held by another player, 77.
            server.Push(new C3036_GC_UPDATE_CITY_INFO { id = 31, castellanId = 77, castellanName = "Zed", gangName = "" });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[31].isHold, 100));
            CityInnerPanel inner = EnterCity31();
            // The castellan button of the inner city opens the page, which requests the show data
            // for city 31.
            UICamera.Click(Part(inner, "Castellan_Button").gameObject);
            var page = UnityEngine.Object.FindObjectOfType<CityWarCastellanPanel>();
            Assert.NotNull(page);
            Assert.Equal(31, Assert.IsType<C3036_CG_GET_CITY_SHOW_1023>(server.NextRequest()).cityId);
            // praiseVal 12 becomes the reputation label, and isCanPraise 1 lets him praise.
            server.Push(new C3036_GC_GET_CITY_SHOW { cityId = 31, playerId = 77, name = "Zed", iconId = 1, isCanPraise = 1, praiseCount = 3, praiseVal = 12, praiseList = new ListPraise[0], revenueList = new ListRevenue[0] });
            Assert.True(EngineLoop.RunUntil(() => Part(page, "Label_Reputation").GetComponent<UILabel>().text == "12", 100));
            UICamera.Click(Part(page, "Button_Praise").gameObject);
            object sent;
            do sent = server.NextRequest(); while (sent is C3036_CG_UPDATE_REVENUE_TIME_1043); // the revenue's wait, over at 0
            var praise = Assert.IsType<C3036_CG_CITY_PRAISE_1025>(sent);
            // The praise is sent for city 31 with type 1.
            Assert.Equal((31, 1), (praise.cityId, praise.type));
        }
        finally
        {
            StartTests.WriteTable("player_icon");
            StartTests.WriteTable("city_revenue_time");
        }
    }

    [Fact]
    public void TheCastellansOwnPageShowsItsOpenedBoxesItsPraisesItsSalariesAndItsBannerColours()
    {
        StartTests.WriteTable("player_icon", new Player_iconData { id = 1, icon_id = 5 });
        StartTests.WriteTable("city_revenue_time", Enumerable.Range(1, 6).Select(i => new City_revenue_timeData { id = i, time = 3600 }).ToArray());
        // The salary at revenue count 4 for city 31: 3 of item 2001.
        StartTests.WriteTable("city_revenue_reward", new City_revenue_rewardData { id = 1, cityId = 31, revenueCount = 4, rewards = "[{'id':2001,'count':3,'quality':2}]" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        try
        {
            long me = GlobalData.PlayerVo.playerId;
            // A fresh list where he holds 31 with banner colour 1001, which is used for the swatch
            // check at the end.
            server.Push(new C3036_GC_GET_CITY
            {
                currentCity = 31,
                citysList = new[] { new listCity { id = 31, castellanId = me, castellanName = "Me", cityIconId = 1001 }, new listCity { id = 32, castellanName = "" } },
                cityGroupList = new[] { new listCityGroup { group = 1 } },
                cityDungeonList = new[] { new listCityDungeon { id = 1001, star = 3 } },
                cityChestList = new cityChestList[0],
            });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityDictionary[31].isHold, 100));
            UICamera.Click(Part(EnterCity31(), "Castellan_Button").gameObject);
            var page = UnityEngine.Object.FindObjectOfType<CityWarCastellanPanel>();
            // The page answer: 3 revenues collected, the next in 600 s, box 2 already opened, and
            // one praise from "Ann" worth 4.
            server.Push(new C3036_GC_GET_CITY_SHOW { cityId = 31, playerId = me, name = "Me", iconId = 1, revenueCount = 3, nextRevenueTime = 600,
                praiseList = new[] { new ListPraise { playerName = "Ann", diamond = 4, isPraise = 1, time = 60 } }, revenueList = new[] { new ListRevenue { index = 2 } } });
            string Box(int i) => Part(page, "Sprite_Box" + i).GetComponent<UISprite>().spriteName;
            // Box 2 is in revenueList and shows the opened sprite. Box 1 is not, so it shows the
            // other one.
            Assert.True(EngineLoop.RunUntil(() => Box(2) == "icon-baoxiang-a", 100)); // opened before
            Assert.Equal("icon-baoxiang-b", Box(1));
            // the page answered again twice: one countdown, a second a second
            for (int i = 0; i < 2; i++)
                server.Push(new C3036_GC_GET_CITY_SHOW { cityId = 31, playerId = me, name = "Me", iconId = 1, revenueCount = 3, nextRevenueTime = 600,
                    praiseList = new[] { new ListPraise { playerName = "Ann", diamond = 4, isPraise = 1, time = 60 } }, revenueList = new[] { new ListRevenue { index = 2 } } });
            // 600 s less one second is 599000 ms. The label reading exactly that shows the
            // repeated answers did not start extra countdowns that tick it faster.
            Assert.True(EngineLoop.RunUntil(() => Part(page, "Label_RevenueTime").GetComponent<UILabel>().text == Util.Instance.GetStringColor(Util.Instance.GetTime(599000), ColorType.Red), 100));
            EngineLoop.Run(35);
            // After 35 more steps it has ticked one more second, to 598000 ms.
            Assert.Equal(Util.Instance.GetStringColor(Util.Instance.GetTime(598000), ColorType.Red), Part(page, "Label_RevenueTime").GetComponent<UILabel>().text);
            // Box 4 is past the 3 revenues collected, so it opens the salary preview for revenue
            // count 4.
            UICamera.Click(Part(page, "Sprite_Box4").gameObject); // not reached yet: its salary's preview
            var salary = UnityEngine.Object.FindObjectOfType<CityWarSalaryPanel>();
            // The preview's one label shows the reward count, 3.
            Assert.Equal(" *3", Assert.Single(salary.GetComponentsInChildren<UILabel>(), l => l.name == "Label").text);
            salary.Close();

            UICamera.Click(Part(page, "Button_Reputation").gameObject);
            var praises = UnityEngine.Object.FindObjectOfType<CityWarCastellanListPanel>();
            // The praise line is the localized format filled with "Ann" and 4, coloured green.
            Assert.Equal(Util.Instance.GetStringColor(string.Format(LS.Str("file_cs_CityWarCastellan_1"), "Ann", 4), ColorType.Green),
                Assert.Single(praises.GetComponentsInChildren<UILabel>(), l => l.name == "Label_Content").text);
            praises.Close();

            UICamera.Click(Part(page, "BannerButton").gameObject);
            var colours = UnityEngine.Object.FindObjectOfType<CityWarBannerColorPanel>();
            var swatch = Part(Part(colours, "Grid_Color"), "1001");
            // The swatch named 1001, the city's cityIconId, starts selected.
            Assert.True(Part(swatch, "Sprite_OnSelect").gameObject.activeSelf); // the city's colour
        }
        finally
        {
            StartTests.WriteTable("player_icon");
            StartTests.WriteTable("city_revenue_time");
            StartTests.WriteTable("city_revenue_reward");
        }
    }

    [Fact]
    public void TheSalaryButtonFollowsTheCitiesWhoseRevenueWaitsAndListsThem()
    {
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        var salary = Part(main, "ItemButtonSalary");
        // An empty revenue list hides the salary button on the main UI.
        server.Push(new C3036_GC_GET_REVENUES { cityIdList = new listCityId[0] });
        Assert.True(EngineLoop.RunUntil(() => !salary.gameObject.activeSelf, 100));
        // One waiting revenue at 32 shows the button again.
        server.Push(new C3036_GC_PUSH_ADD_REVENUE { cityId = 32 });
        Assert.True(EngineLoop.RunUntil(() => salary.gameObject.activeSelf, 100));
        UICamera.Click(salary.gameObject);
        var remind = UnityEngine.Object.FindObjectOfType<CityWarSalaryRemindPanel>();
        Assert.NotNull(remind);
        // Only one remind item is bound to data, for city 32.
        var waiting = Assert.Single(remind.GetComponentsInChildren<CitySalaryRemindItem>(), i => i.data != null);
        UICamera.Click(Part(waiting, "Button").gameObject); // its go-to: the camera goes there, then the role walks there
        var camera = UnityEngine.Object.FindObjectOfType<BackgroundPanel>().DraggableCamera.transform;
        // The camera goes to city 32's coordinate 8, x = 100 × 8 = 800 and y = 200. Then the role
        // walks, and the move request for 32 is awaited as in the dungeon test.
        Assert.True(EngineLoop.RunUntil(() => camera.localPosition == new Vector3(800, 200, 0), 100));
        C3036_CG_UPDATE_CURRENT_CITY_1099 moved = null;
        Assert.True(EngineLoop.RunUntil(() => (moved = server.NextRequest(5) as C3036_CG_UPDATE_CURRENT_CITY_1099 ?? moved) != null && moved.cityId == 32, 600));
    }

    [Fact]
    public void TheMapsTreasureOpensTheChestWhoseRewardWaitsAndItsClaimIsSent()
    {
        // Chest 5 points at output 77, whose row gives 3 of item 2001.
        StartTests.WriteTable("city_chest", new City_chestData { id = 5, __cityName = "Ashford", __name = "", outputId = 77, role_id = 1 });
        StartTests.WriteTable("output", new OutputData { id = 1, outputId = 77, type = (int)OutputType.Item, itemId = 2001, __name = "", number = "3", quality = 2 });
        DATA.Reset();
        // The city state is reinitialised before the new list, so the chest dictionary is built
        // from this list.
        GlobalData.CitySystemVo.Initialize();
        server.Push(new C3036_GC_GET_CITY
        {
            currentCity = 31,
            citysList = new[] { new listCity { id = 31, castellanName = "" }, new listCity { id = 32, castellanName = "" } },
            cityGroupList = new[] { new listCityGroup { group = 1 } },
            cityDungeonList = new[] { new listCityDungeon { id = 1001, star = 3 } },
            cityChestList = new[] { new cityChestList { id = 5, isReceive = 1 } },
        });
        // isReceive 1 marks chest 5's reward as waiting.
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityChsetDictionary[5].isReceive == 1, 100));

        UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<SceneTreasurePanel>(), "Treasure").gameObject);
        var treasure = UnityEngine.Object.FindObjectOfType<AreaTreasurePanel>();
        // The treasure panel lists the output's count, "3".
        Assert.True(EngineLoop.RunUntil(() => treasure.GetComponentsInChildren<UILabel>().Any(l => l.name == "Label_Count" && l.text == "3"), 100));
        Assert.Contains("[47d44a]Ashford[-]", Part(treasure, "lblHint").GetComponent<UILabel>().text); // the chest's city by name
        UICamera.Click(Part(treasure, "btnGetObj").gameObject);
        // Claiming sends chest 5, and the answer sets its isReceive back to 0.
        Assert.Equal(5, Assert.IsType<C3036_CG_RECEIVE_CITY_CHEST_1035>(server.NextRequest()).chestId);
        server.Push(new C3036_GC_RECEIVE_CITY_CHEST { chestId = 5 });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.CitySystemVo.CityChsetDictionary[5].isReceive == 0, 100));
    }

    [Fact]
    public void ACitysMarketShowsItsExploresAndARunOfExploresShowsItsFinds()
    {
        StartTests.WriteTable("city_build_postion", new City_build_postionData { id = 1, city_background = "", castellan = "10,20", market = "30,40" });
        DATA.Reset();
        try
        {
            CityInnerPanel inner = EnterCity31();
            // Drains the requests sent on entering, so the market's request comes next.
            while (server.NextRequest(100) != null) { }

            UICamera.Click(Part(inner, "Button_Market").gameObject);
            // The market button asks for city 31's explore info.
            Assert.Equal(31, Assert.IsType<C3036_CG_GET_EXPLORE_INFO_1047>(server.NextRequest()).cityId);
            var discovery = UnityEngine.Object.FindObjectOfType<CityDiscoveryPanel>();
            server.Push(new C3036_GC_GET_EXPLORE_INFO { cityId = 31, exploreCount = 4, buyCount = 1 });
            // The answer's exploreCount, 4, fills the count label.
            Assert.True(EngineLoop.RunUntil(() => Part(discovery, "Label_Count").GetComponent<UILabel>().text == "4", 100));

            UICamera.Click(Part(discovery, "Btn_ManyExplore").gameObject);
            // The many-explore button sends one request for city 31.
            Assert.Equal(31, Assert.IsType<C3036_CG_MANY_EXPLORE_CITY_1015>(server.NextRequest()).cityId);
            server.Push(new C3036_GC_MANY_EXPLORE_CITY { cityId = 31, exploreCount = 9, exploreList = new[] { new ExploreList { rewardList = new[] { new RewardList { type = 1, id = 2001, count = 3 } } } } });
            // The answer brings up the total-finds panel and updates the count to 9.
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<DiscoveryTotalAwardPanel>() != null && Part(discovery, "Label_Count").GetComponent<UILabel>().text == "9", 100));
            // The totals sum to the single find, 3 of item 2001.
            Assert.Equal(3, GlobalData.CityDiscoveryDataMng.TotalSweepVo.TotalGoodItemVos.Values.Sum(g => g.GoodNum));
        }
        finally { System.IO.File.Delete(System.IO.Path.Combine(UnityEngine.Resources.Root, "Data", "city_build_postion.bytes")); }
    }
}
