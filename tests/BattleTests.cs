/*
 * Drives the client through battles by pushing server messages through the `server` object and
 * reading back the requests the client sends, stepping the engine loop between them. The
 * constructor writes the data tables, a scene config and a scene view file under the resources
 * root, resets the data cache and starts the game. Dispose leaves any live battle scene for the
 * big map, stops the game and removes or empties those tables. The helpers fix the order each test
 * relies on: EnterBattle pushes the fight's init and waits for the scene, the panel and the ready
 * request, Begin pushes the start, and Next scans outgoing requests for one type. The class
 * belongs to the "game" collection, so xUnit never runs it alongside other tests in that
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Civil.Const;
using UnityEngine;
using Xunit;

// The battle, from the server's fight start to its result: ready and start, troops, the hand of cards, a card
// played, the general's skill, troops fighting, drops, the result and the way back to the big map.
[Collection("game")]
public class BattleTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each fact, so every test gets its own server and a
    /// fresh run of the constructor's set-up.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);
    /// <summary>
    /// The player's id, read once the game has started. EnterBattle puts this player's control in
    /// camp 2, and the chat test echoes it back as the sender.
    /// </summary>
    long me;
    /// <summary>
    /// Set only by EnterBattle. Part searches below it, so Part can only be used after a battle has
    /// been entered.
    /// </summary>
    MainUIBattlePanel ui;

    public BattleTests()
    {
        string root = UnityEngine.Resources.Root;
        // Row id 1 matches the mapId that EnterBattle sends and the battle_id of the win messages.
        // The "win" text is what the start banner must show.
        StartTests.WriteTable("battle", new BattleData { id = 1, win = "win", xy0 = "3 5 2", xy1 = "3 5 6", enemies = 2 });
        // Troop 501 gets a non-zero ai and 502 gets none. The AI test expects the troop built from
        // 501 to attack on its own.
        StartTests.WriteTable("troop",
            new TroopData { id = 501, ai = 10001, troop_type = 1, skill_id = "", skill_code = "", effects = "", card_id = "", __name = "own" },
            new TroopData { id = 502, ai = 0, troop_type = 1, skill_id = "", skill_code = "", effects = "", card_id = "", __name = "foe" });
        // Row id 1 is the attrId that AddTroop sends for every troop.
        StartTests.WriteTable("attr", new AttrData { id = 1, wd = 2000, vi = 2000, attributes = "", effects = "" });
        // Card model 3917 is the model that the hand test deals.
        StartTests.WriteTable("card", new CardData { id = 3917, provision = 1, card_type = 1, __name = "c", skills = "", attributes = "" });
        // Skill level 4917 points at skill 41. The general test expects a button named "4917", the
        // sprite "7" taken from skill 41's iconid, and the banner name "s".
        StartTests.WriteTable("strategos_skill_level", new Strategos_skill_levelData { id = 4917, skill_id = 41, __tips = "", __info = "", __name = "s" });
        // Face 101 is the one the chat test picks. Dispose rewrites this table empty rather than
        // deleting it.
        StartTests.WriteTable("fast_chat", new Fast_chatData { id = 101, contentSelect = "", __content = "grr", btnContent = "", iconName = "face_" });
        StartTests.WriteTable("strategos_skill", new Strategos_skillData { id = 41, iconid = 7, __name = "s" });
        Directory.CreateDirectory(Path.Combine(root, "Config"));
        // Forty rows of forty '0' characters, joined by newlines, serve as the scene's mask.
        string mask = string.Join("\n", Enumerable.Repeat(new string('0', 40), 40));
        // The file is named after the mapModelId 9001 that EnterBattle pushes. Its model "battle1"
        // and camera "Camera0" match the view file written below it.
        using (var config = File.Create(Path.Combine(root, "Config", "9001.bytes")))
#pragma warning disable SYSLIB0011
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(config,
                new SceneInfo { model = "battle1", mask = mask, cameras = { new CameraInfo { name = "Camera0" } } });
#pragma warning restore SYSLIB0011
        Directory.CreateDirectory(Path.Combine(root, "Scene", "Battle"));
        // This view file declares the camera that the scene config names.
        File.WriteAllText(Path.Combine(root, "Scene", "Battle", "battle1.view"), "Cameras\n  Camera0 : Camera\n");
        // The same unload and DATA.Reset pair follows every table change here, in Dispose and in
        // the tests, before the game reads data again.
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // The game must have started before the player id can be read.
        Assert.True(StartTests.StartGame(server));
        me = GlobalData.PlayerVo.playerId;
    }

    public void Dispose()
    {
        // A test that ends inside a battle leaves the scene manager alive. Entering the big map
        // and waiting up to 300 frames for it to go away closes the battle before the game stops.
        if (SceneManager.Instance != null)
        {
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
            EngineLoop.RunUntil(() => SceneManager.Instance == null, 300);
        }
        StartTests.StopGame();
        server.Dispose();
        // fast_chat is rewritten with no rows, while the tables in the loop below have their files
        // deleted.
        StartTests.WriteTable("fast_chat");
        foreach (var table in new[] { "battle", "troop", "attr", "card", "strategos_skill_level", "strategos_skill" })
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    /// <summary>The next request of that kind the client sends within 60 frames (others skipped), or null.</summary>
    T Next<T>() where T : class
    {
        // A frame is counted only when no request came. Requests of other types are dropped
        // without using the budget, so when A, B and then a T arrive, T is returned with the count
        // still at 0.
        for (int frame = 0; frame < 60;)
        {
            var request = server.NextRequest(5);
            if (request is T wanted)
                return wanted;
            if (request == null)
            {
                EngineLoop.Run(1);
                frame++;
            }
        }
        // This is reached only after 60 polls in a row that returned nothing. Tests use the null
        // result to prove a request was not sent.
        return null;
    }

    /// <summary>The server starts a fight (the player's control 7 in camp 2, the enemy's 8 in camp 1) and ends its set-up.</summary>
    void EnterBattle(int fightType = FightType.NormalBattle)
    {
        // Control 7 (this player, camp 2) and control 8 (player 99, camp 1) are what AddTroop's
        // controlId refers to. The win messages use win_camp 2 for a win and 1 for a loss.
        server.Push(new C2004_GC_FIGHT_INIT
        {
            fightType = fightType, mapId = 1, mapModelId = 9001,
            controlInitList = new[]
            {
                new listControlInit { playerId = me, campId = 2, controlId = 7 },
                new listControlInit { playerId = 99, campId = 1, controlId = 8 },
            },
        });
        // The panel is searched for only after the scene has finished loading.
        Assert.True(EngineLoop.RunUntil(() => SceneManager.IsFinish(), 300), "the battle's scene");
        ui = UnityEngine.Object.FindObjectOfType<MainUIBattlePanel>();
        // The ready request is expected only after the init-end message. The first test checks
        // that it does not go out a second time for the same battle.
        server.Push(new C2004_GC_FIGHT_INIT_END());
        Assert.NotNull(Next<C2004_CG_STAND_TO_1027>());
    }

    void Begin()
    {
        server.Push(new C2004_GC_BEGIN_FIGHT { time = 180000 });
        // Begin returns once the controls are unlocked, which the first test checks were locked
        // before the start.
        Assert.True(EngineLoop.RunUntil(() => !SceneManager.LockedOP, 100));
    }

    void AddTroop(int visualId, int controlId, int troopId, int x, int y, params listAttr[] attrs)
    {
        // Every troop is level 3 with 100 of 100 hp and uses attr row 1. Callers may add extra
        // attributes.
        server.Push(new C2002_GC_ADD_TROOP
        {
            visualId = visualId, controlId = controlId, troopId = troopId, attrId = 1, level = 3, x = x, y = y,
            hp = 100, maxHp = 100, troopAttrList = attrs,
        });
    }

    /// <summary>
    /// This returns null once the puppet is gone, which the tests use to see that a troop was
    /// removed.
    /// </summary>
    Puppet Troop(int id) => SceneManager.Instance.DO.FirstOrDefault(p => p.Id == id);

    Transform Part(string name) => ScriptBehaviour.FindTransform(ui.transform, name);

    [Fact]
    public void ReadyGoesOutOncePerBattleAndTheStartUnlocksTheControlsAndTheClock()
    {
        EnterBattle();
        // Between the ready request and the start, the controls stay locked.
        Assert.True(SceneManager.LockedOP);
        Begin();
        Assert.False(SceneManager.Pause);
        // The clock label fills in only after the start.
        Assert.True(EngineLoop.RunUntil(() => Part("timer_txt").GetComponent<UILabel>().text != "", 50));
        // the start banner shows the battle's win condition
        Assert.True(EngineLoop.RunUntil(() => Part("LabelContent") != null, 400));
        Assert.Equal("win", Part("LabelContent").GetComponent<UILabel>().text);
        // Next returns null after 60 empty frames, which shows that no second ready request was
        // sent for this battle.
        Assert.Null(Next<C2004_CG_STAND_TO_1027>());

        // the next battle gets its own ready request
        ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
        // The test waits for both the battle scene to close and the main screen to return before
        // entering the next battle.
        Assert.True(EngineLoop.RunUntil(() => SceneManager.Instance == null && UnityEngine.Object.FindObjectOfType<MainUIPanel>() != null, 300));
        // EnterBattle asserts that the new battle sends its own ready request.
        EnterBattle();
    }

    [Fact]
    public void TroopsThePlayerAndTheEnemyHaveArePlacedMovedAndRemoved()
    {
        // a troop sent before the scene is in waits for it
        server.Push(new C2004_GC_FIGHT_INIT
        {
            fightType = FightType.NormalBattle, mapId = 1, mapModelId = 9001,
            controlInitList = new[] { new listControlInit { playerId = me, campId = 2, controlId = 7 }, new listControlInit { playerId = 99, campId = 1, controlId = 8 } },
        });
        // This troop is pushed while the scene is still loading, and the test expects it to appear
        // once the scene is in.
        AddTroop(11, 7, 501, 4, 6);
        Assert.True(EngineLoop.RunUntil(() => SceneManager.IsFinish(), 300));
        server.Push(new C2004_GC_FIGHT_INIT_END());
        // The enemy troop is pushed after the set-up has ended.
        AddTroop(12, 8, 502, 10, 6);
        Assert.True(EngineLoop.RunUntil(() => Troop(11) != null && Troop(12) != null, 100));
        var own = Troop(11);
        Assert.IsType<NewAi>(own);
        Assert.Equal(Force.Mine, own.VO.BelongForce);
        // The exact local position asserted for a troop pushed at cell (4, 6).
        Assert.Equal(new Vector3(3, 0.2f, 2), own.Trans.localPosition);
        Assert.Equal(Force.Enemy, Troop(12).VO.BelongForce);
        Assert.Equal(3, Troop(12).VO.Level);

        // STOP places troop 12 at cell (20, 2). The check below allows 0.01 of distance because
        // the position is reached over several frames.
        server.Push(new C2002_GC_STOP { visualId = 12, x = 20, y = 2 });
        Assert.True(EngineLoop.RunUntil(() => Vector3.Distance(Troop(12).Position, new Vector3(1, 0.2f, 10)) < 0.01f, 50));
        server.Push(new C2002_GC_DELETE_VISUAL { visualId = 12 });
        // DELETE_VISUAL removes the puppet, so Troop(12) becomes null.
        Assert.True(EngineLoop.RunUntil(() => Troop(12) == null, 50));
    }

    [Fact]
    public void TheHandTakesTheDealtCardsAndAPlayedCardGoesToTheServer()
    {
        EnterBattle();
        Begin();
        var card = new listFightCard { cardId = 1, cardModelId = 3917, cardQuality = 2, level = 1, hp = 50, att = 5 };
        // The hand must reach two cards: one from the initial deal and one added afterwards.
        server.Push(new C2004_GC_INIT_CARDS { fightCardList = new[] { card } });
        server.Push(new C2004_GC_ADD_CARDS { fightCardList = new[] { new listFightCard { cardId = 2, cardModelId = 3917 } } });
        var hand = Part("MainUIButtomCardListPanel");
        Assert.True(EngineLoop.RunUntil(() => hand.GetComponentsInChildren<MainUIButtomCard>().Length == 2, 50));

        // dragged up and let go over the field: the card and its place go out, the answer plays it
        var played = hand.GetComponentsInChildren<MainUIButtomCard>().Single(c => c.CardVO.FightCardId == 1);
        // The press goes to the card's quality sprite, and between press and release the card is
        // moved 300 units up so that the release counts as a drop over the field.
        var press = ScriptBehaviour.FindTransform(played.transform, "Sprite_Quality").gameObject;
        UICamera.Notify(press, "OnPress", true);
        played.transform.localPosition += new Vector3(0, 300, 0);
        UICamera.Notify(press, "OnPress", false);
        // The card's id goes out with the play request.
        var request = Next<C2004_CG_CASE_CARD_1006>();
        Assert.Equal(1, request.cardId);
        // A status of 0 accepts the play. `played == null` relies on Unity's overloaded equality,
        // which is true once the object has been destroyed.
        server.Push(new C2004_GC_CASE_CARD { status = 0, cardId = 1 });
        Assert.True(EngineLoop.RunUntil(() => played == null, 50));
        Assert.Single(hand.GetComponentsInChildren<MainUIButtomCard>());
    }

    [Fact]
    public void TheGeneralsSkillIsCastAndCoolsDown()
    {
        EnterBattle();
        Begin();
        // The general's skill 4917 sits at position 0 and is open.
        server.Push(new C2004_GC_INIT_GENERAL { generalId = 5, fightGeneralList = new[] { new listFightGeneral { position = 0, skillId = 4917, isOpen = 1 } } });
        var button = Part("GeneralSkillPrefab0");
        // The skill button takes the skill-level id as its name.
        Assert.True(EngineLoop.RunUntil(() => button.name == "4917", 50));
        Assert.Equal("7", Part("Sprite_Icon").GetComponent<UISprite>().spriteName);

        var icon = ScriptBehaviour.FindTransform(button, "Sprite_Icon").gameObject;
        // The mouse moves between press and release, with two frames in between, before the
        // release is sent.
        Input.mousePosition = new Vector3(400, 300, 0);
        UICamera.Notify(icon, "OnPress", true);
        Input.mousePosition = new Vector3(10, 10, 0);
        EngineLoop.Run(2);
        UICamera.Notify(icon, "OnPress", false);
        Assert.Equal(4917, Next<C2004_CG_CASE_GENERAL_1008>().generalSkillId);
        // nextTime is set 20000 ahead of the server clock, and the cooldown label is expected to
        // read "20".
        server.Push(new C2004_GC_CASE_GENERAL { status = 0, generalSkillId = 4917, nextTime = TimeManager.Instance.serverTimeNow + 20000 });
        var skill = UnityEngine.Object.FindObjectOfType<MainUIActiveSkill>();
        Assert.True(EngineLoop.RunUntil(() => skill.IsUse, 50));
        var seconds = ScriptBehaviour.FindTransform(button, "Label_Time").GetComponent<UILabel>();
        Assert.True(EngineLoop.RunUntil(() => seconds.text == "20", 50));
        // the skill plays: its banner names it
        Assert.Equal("s", GameObject.Find("UiGeneralSkill").transform.Find("SkillName").GetComponent<UILabel>().text);

        // the enemy's general uses his: the mirrored banner shows his model, not the player's
        server.Push(new C2004_GC_ENEMY_GENERAL { status = 0, generalId = 12, star = 1 });
        server.Push(new C2004_GC_ENEMY_SKILL { status = 0, skillId = 4917 });
        Transform banner = null;
        // Two "UiGeneralSkill" banners can exist at once, so the search runs over every transform
        // and keeps the one with a negative x scale, which is the mirrored banner.
        Assert.True(EngineLoop.RunUntil(() => (banner = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == "UiGeneralSkill" && t.localScale.x < 0)) != null, 100));
        // The first child under the banner's model is expected to be named after enemy general 12.
        Assert.Equal("12", banner.Find("Sprite/GeneralModel").GetChild(0).name);
        Assert.Equal("7", Part("EnemyActionItem1").Find("Sprite").GetComponent<UISprite>().spriteName); // the enemy's action feed
    }

    [Fact]
    public void OwnTroopsAttackByTheirAiAndDeathsCountTheDrops()
    {
        EnterBattle();
        // Two drop entries are pushed before any troop exists. After one death, the box count is
        // expected to read "1".
        server.Push(new C2001_GC_FIGHT_DROPS { rewardList = new[] { new RewardList { type = 1, id = 9, count = 5 }, new RewardList { type = 1, id = 9, count = 5 } } });
        var reach = new listAttr { attrId = 5, attrValue = 3000 };
        // The own troop gets two extra attributes, including the one held as `reach`.
        AddTroop(11, 7, 501, 4, 6, reach, new listAttr { attrId = 3, attrValue = 100 });
        AddTroop(12, 8, 502, 10, 6);
        Assert.True(EngineLoop.RunUntil(() => Troop(12) != null, 100));
        Begin();
        // With no card played, the start alone must make the own troop's AI send an attack from
        // troop 11 on troop 12.
        var attack = Next<C2004_CG_CASE_ATTACK_1004>();
        Assert.NotNull(attack);
        Assert.Equal(11, attack.attackId);
        Assert.Equal(12, attack.targetId);

        server.Push(new C2004_GC_UPDATE_HP { visualId = 12, hp = 40, maxHp = 100 });
        Assert.True(EngineLoop.RunUntil(() => Troop(12).VO.CurHP == 40, 50));
        // The puppet is kept in a variable so that IsLive can be read after the death message.
        var foe = Troop(12);
        server.Push(new C2004_GC_TROOP_DIE { visualId = 12 });
        Assert.True(EngineLoop.RunUntil(() => !foe.IsLive, 50));
        Assert.Equal("1", Part("box_num").GetComponent<UILabel>().text);
    }

    [Fact]
    public void AWinShowsTheResultWithItsRewardsAndLeadsBackToTheBigMap()
    {
        EnterBattle();
        Begin();
        // The gold total is set before the win so that the result window shows 120.
        GlobalData.OutputDataMng.OutputTotal.Gold = 120;
        // win_camp 2 is the player's camp, so this battle is a win.
        server.Push(new C2004_GC_WIN { status = 0, battle_id = 1, win_camp = 2 });
        SimplyResult result = null;
        Assert.True(EngineLoop.RunUntil(() => (result = UnityEngine.Object.FindObjectOfType<SimplyResult>()) != null, 300));
        // The test waits one frame after the window exists, then waits for it to become active.
        EngineLoop.Run(1);
        Assert.True(EngineLoop.RunUntil(() => result.gameObject.activeSelf, 300));
        Assert.True(ScriptBehaviour.FindTransform(result.transform, "Win_Layer").gameObject.activeSelf);
        Assert.Equal("120", result.GoldText.text);

        var bg = ScriptBehaviour.FindTransform(result.transform, "bg").gameObject;
        // Two clicks with 80 frames between them take the player from the result back to the big
        // map.
        UICamera.Click(bg);
        EngineLoop.Run(80);
        UICamera.Click(bg);
        Assert.True(EngineLoop.RunUntil(() => ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBigMap && SceneManager.Instance == null, 300));
    }

    [Fact]
    public void ADigsResultShowsTheDamageTheServerCounted()
    {
        // A dig fight gets its own result window, ScoopDiamondResult.
        EnterBattle(FightType.ScoopDiamondBattle);
        Begin();
        // The 12 gems pushed here are expected on the result's Label_num.
        server.Push(new C2001_GC_OUTPUT { rewardList = new[] { new RewardList { type = 1, id = 2001, count = 12 } } }); // the dug gems
        server.Push(new C2004_GC_WIN { status = 0, battle_id = 1, win_camp = 2 });
        ScoopDiamondResult result = null;
        Assert.True(EngineLoop.RunUntil(() => (result = UnityEngine.Object.FindObjectOfType<ScoopDiamondResult>()) != null, 300));
        // The finish message arrives after the window is already shown. A damage of 500 and a
        // percentage of 0.25 must appear as "500" and "25%".
        server.Push(new C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH { damage = 500, percentage = 0.25 });
        Assert.True(EngineLoop.RunUntil(() => ScriptBehaviour.FindTransform(result.transform, "Label_harm_value").GetComponent<UILabel>().text == "500", 100));
        Assert.Equal("25%", ScriptBehaviour.FindTransform(result.transform, "Label_blood_value").GetComponent<UILabel>().text);
        Assert.Equal("12", ScriptBehaviour.FindTransform(result.transform, "Label_num").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TwoBigSailFightsInARowEachShowTheirOwnResultAndItems()
    {
        // Item 2001 with icon 21 gives the drop's row its sprite. The finally block deletes this
        // table and disposes the big-sail data.
        StartTests.WriteTable("item", new ItemData { id = 2001, type = 1, icon = 21, quality = 3, __name = "Sail", __info = "", sell = "", use = "" });
        DATA.Reset();
        try
        {
            // Each fight enters, starts, pushes the drop and then the win, and returns the result
            // window.
            BigSailResult Fight(int count)
            {
                EnterBattle(FightType.BigSailSctBattle);
                Begin();
                server.Push(new C2001_GC_OUTPUT { rewardList = new[] { new RewardList { type = 1, id = 2001, count = count } } }); // the fight's drop
                server.Push(new C2004_GC_WIN { status = 0, battle_id = 1, win_camp = 2 });
                BigSailResult shown = null;
                Assert.True(EngineLoop.RunUntil(() => (shown = UnityEngine.Object.FindObjectOfType<BigSailResult>()) != null, 300));
                return shown;
            }
            Transform Grid(BigSailResult r) => ScriptBehaviour.FindTransform(r.transform, "Grid");

            var result = Fight(3);
            // Score 60 for city 2 belongs to the first fight. The grid must then hold one item.
            server.Push(new C2051_GC_CHANNEL_FIGHT_RESULT { cityId = 2, state = 1, score = 60 });
            Assert.True(EngineLoop.RunUntil(() => Grid(result).GetComponentsInChildren<CommonItem>(true).Length == 1, 100));
            var bg = ScriptBehaviour.FindTransform(result.transform, "bg").gameObject;
            // Two clicks leave this result for the big map.
            UICamera.Click(bg);
            UICamera.Click(bg);
            Assert.True(EngineLoop.RunUntil(() => ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBigMap && SceneManager.Instance == null, 300));

            // the next fight, as the city's fight button sends it: its result window waits for its own result
            BigSailModel.Instance.CG_CHANNEL_FIGHT(2);
            Assert.Equal(2, Next<C2051_CG_CHANNEL_FIGHT_1003>().cityId);
            result = Fight(2);
            // Before the second fight's own result arrives, the label must not still show the
            // first fight's 60.
            Assert.NotEqual("60", ScriptBehaviour.FindTransform(result.transform, "ConquarLabel").GetComponent<UILabel>().text);
            server.Push(new C2051_GC_CHANNEL_FIGHT_RESULT { cityId = 2, state = 1, score = 40 });
            Assert.True(EngineLoop.RunUntil(() => ScriptBehaviour.FindTransform(result.transform, "ConquarLabel").GetComponent<UILabel>().text == "40", 100));
            var item = Assert.Single(Grid(result).GetComponentsInChildren<CommonItem>(true));
            // The single item shows the second fight's count of 2 and item 2001's icon 21.
            Assert.Equal("2", ScriptBehaviour.FindTransform(item.transform, "Label_Num").GetComponent<UILabel>().text);
            Assert.Equal("21", ScriptBehaviour.FindTransform(item.transform, "Sprite_Icon").GetComponent<UISprite>().spriteName); // the item's row
        }
        finally
        {
            GlobalData.BigSailVO.Dispose();
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "item.bytes"));
            DATA.Reset();
        }
    }

    [Fact]
    public void TheBattleGuideRunsItsDialogueStepAndReportsItDone()
    {
        string guide = Path.Combine(UnityEngine.Resources.Root, "Config", "guide.xml.txt");
        // Guide 6 has one dialogue step whose single line reads "hold the gate".
        File.WriteAllText(guide, "<guides><guide id=\"6\">[{\"action\":\"dialogue\",\"timer\":\"0\",\"data\":"
            + "[{\"icon\":\"1\",\"name\":\"n\",\"content\":\"hold the gate\",\"audio\":\"0\",\"side\":\"0\"}]}]</guide></guides>");
        try
        {
            EnterBattle();
            Begin();
            server.Push(new C2004_GC_GUIDANCE_START { guidanceId = 6 });
            IntroDialoguePanel dialogue = null;
            Assert.True(EngineLoop.RunUntil(() => (dialogue = UnityEngine.Object.FindObjectOfType<IntroDialoguePanel>()) != null, 100));
            var content = ScriptBehaviour.FindTransform(dialogue.transform, "Label_Content").GetComponent<UILabel>();
            Assert.True(EngineLoop.RunUntil(() => content.text == "hold the gate", 200));

            // read through: the step ends and the server hears the guide is done
            var mask = ScriptBehaviour.FindTransform(dialogue.transform, "Mask").gameObject;
            C2004_CG_END_GUIDANCE_1045 done = null;
            // At most five clicks on the mask are made. After each one, Next waits up to 60 empty
            // frames for the end-of-guide request.
            for (int i = 0; i < 5 && done == null; i++)
            {
                UICamera.Click(mask);
                done = Next<C2004_CG_END_GUIDANCE_1045>();
            }
            Assert.Equal(6, done.guidanceId);
        }
        finally
        {
            File.Delete(guide);
        }
    }

    [Fact]
    public void ALossAfterTheSixthCityShowsTheLossGuideAndLeavingByItSavesTheStep()
    {
        string guide = Path.Combine(UnityEngine.Resources.Root, "Config", "guide.xml.txt");
        // Guide 9001 carries a text and a rect. The result window's Button_2 is expected to save
        // it.
        File.WriteAllText(guide, "<guides><guide id=\"9001\" text=\"guide_lose\" rects=\"120_80\" audio=\"0\"/></guides>");
        StartTests.WriteTable("city_group", new City_groupData { id = 1 });
        // City 6 in group 1 is set up so that the sixth city counts as passed.
        StartTests.WriteTable("city", new CityData { id = 6, group = 1, city_background = "", __name = "c6" }); // no dungeons: passed
        DATA.Reset();
        // Both models are re-initialised after the reset so that they read the new tables. The
        // finally block repeats this on the emptied tables.
        GlobalData.CitySystemVo.Initialize();
        GlobalData.GuideNewData.Initialize();
        try
        {
            // Guide 9002 is reported done before the battle. The check at 374 shows the loss does
            // not clear it.
            server.Push(new C2022_GC_NEWGUID_REQUEST { guideList = new[] { new listNewGuide { guideId = 9002 } } }); // another step done
            EnterBattle();
            Begin();
            // win_camp 1 is the enemy's camp, so the player loses.
            server.Push(new C2004_GC_WIN { status = 0, battle_id = 1, win_camp = 1 });
            SelectRectEffect shown = null;
            Assert.True(EngineLoop.RunUntil(() => (shown = UnityEngine.Object.FindObjectOfType<SelectRectEffect>()) != null && shown.gameObject.activeInHierarchy, 300));
            Assert.True(GlobalData.GuideNewData.IsFinishStep(9002));

            var result = UnityEngine.Object.FindObjectOfType<SimplyResult>();
            EngineLoop.Run(80); // the result takes clicks after a moment
            // Leaving by this button must send a save for step 9001.
            UICamera.Click(ScriptBehaviour.FindTransform(result.transform, "Button_2").gameObject);
            Assert.Equal(9001, Next<C2022_CG_NEWGUID_SAVE_8020>().guideId);
            // a refused save leaves the step to be done; an accepted one marks it done
            server.Push(new C2022_GC_NEWGUID_SAVE { status = 31, guideId = 9001 });
            EngineLoop.Run(5);
            Assert.False(GlobalData.GuideNewData.IsFinishStep(9001));
            server.Push(new C2022_GC_NEWGUID_SAVE { status = 0, guideId = 9001 });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.GuideNewData.IsFinishStep(9001), 100));
        }
        finally
        {
            File.Delete(guide);
            StartTests.WriteTable("city_group");
            StartTests.WriteTable("city");
            DATA.Reset();
            GlobalData.CitySystemVo.Initialize();
            GlobalData.GuideNewData.Initialize();
            // After the emptied tables are read back in, the guide data is disposed.
            GlobalData.GuideNewData.Dispose();
        }
    }

    [Fact]
    public void QuickChatFacesArePickedSentAndShownAsBubbles()
    {
        EnterBattle();
        Begin();
        var face = Part("faceBtn").gameObject;
        Assert.True(face.activeSelf);
        // Clicking the face button opens the list of faces, in which each face is a child named
        // after its fast_chat id.
        UICamera.Click(face);
        Transform grr = null;
        Assert.True(EngineLoop.RunUntil(() => (grr = Part("101")) != null, 10));
        UICamera.Click(grr.gameObject);
        Assert.Equal(101, Next<C2010_CG_SEND_FAST_CHAT_6311>().modelId);
        // The server echoes the face back with this player as the sender, and a bubble is then
        // expected.
        server.Push(new C2010_GC_SEND_FAST_CHAT { status = 0, playerId = me, playerName = "me", modelId = 101, fastChatParamList = new listFastChatParam[0] });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainUIQuickChatItem>() != null, 50));
    }
}
