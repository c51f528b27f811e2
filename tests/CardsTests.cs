/*
 * Opens the card, card-draw, strategos and stone-matrix windows from the main screen's buttons,
 * pushes the server messages each window waits for, and checks both the labels shown and the
 * requests the client sends. The constructor writes the card, function_open and consume tables,
 * resets the data and the player models, starts the game and drains every request sent at
 * start-up. After that, each test's server.NextRequest() returns a request that the test's own
 * clicks caused. The strategos tests write and delete their tables through WriteStrategosTables
 * and DeleteStrategosTables inside try/finally, and the stone test manages its tables the same
 * way.
 */
using System;
using System.IO;
using System.Linq;
using Civil.Data.Card;
using UnityEngine;
using Xunit;

// Cards, strategos and the stone matrix, each from the main screen.
[Collection("game")]
public class CardsTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own server, as in BattleTests.
    /// </summary>
    readonly GameServerStandIn server = new GameServerStandIn(0);

    public CardsTests()
    {
        // There are three troop cards (type 1) and one skill card (type 2). Card 5101's item 6101
        // is the piece pushed in the tab test. Card 5103 is never pushed, and the lists asserted
        // leave it out.
        StartTests.WriteTable("card",
            new CardData { id = 5101, card_type = 1, item_id = 6101, __name = "Spears", skills = "", attributes = "" },
            new CardData { id = 5201, card_type = 2, __name = "Fire", skills = "", attributes = "" },
            new CardData { id = 5102, card_type = 1, __name = "Bows", skills = "", attributes = "" },
            new CardData { id = 5103, card_type = 1, __name = "Horse", skills = "", attributes = "" });
        // The card, bag, strategos-equip strengthening and stone-matrix functions all get
        // condition "0", so their main-screen entries can be clicked.
        StartTests.WriteTable("function_open",
            new Function_openData { id = (int)Civil.Data.EFunctions.CARD, condition = "0", info = "", postType = 0, type = 0, index = 0 },
            new Function_openData { id = (int)Civil.Data.EFunctions.BAG, condition = "0", info = "", postType = 0, type = 0, index = 0 },
            new Function_openData { id = (int)Civil.Data.EFunctions.STRATEGOS_EQUIP_STRENGTHEN, condition = "0", info = "", postType = 0, type = 0, index = 0 },
            new Function_openData { id = (int)Civil.Data.EFunctions.JIUGONG, condition = "0", info = "", postType = 0, type = 0, index = 0 });
        StartTests.WriteTable("consume", new ConsumeData { id = 77, consume_gold = 500, consume_item = "0", __info = "" }); // a stone compose's cost
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        GlobalData.ResetPlayer(); // the consume table is read when the player's models are made
        Assert.True(StartTests.StartGame(server));
        // The loop drains requests until none has come within NextRequest(100), so tests start
        // from an empty queue.
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        // Open windows are destroyed before the game stops.
        WindowStack.Instance.DestoryAll();
        StartTests.StopGame();
        server.Dispose();
        File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "card.bytes"));
        StartTests.WriteTable("function_open");
        StartTests.WriteTable("consume");
        GlobalData.FunctionOpenVO.Dispose();
        GlobalData.ItemDataMng.Dispose();
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    /// <summary>
    /// Clicks the named child under the main panel's button area. Each test opens its window this
    /// way.
    /// </summary>
    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    /// <summary>
    /// Model ids of the active card items that hold data, sorted so that comparisons do not depend
    /// on display order.
    /// </summary>
    static int[] Listed() => UnityEngine.Object.FindObjectsOfType<CardItemControl>().Where(c => c.data != null).Select(c => ((CardVO)c.data).CardModelId).OrderBy(i => i).ToArray();

    /// <summary>
    /// Builds a card with empty equip and attribute lists. `pieces` held and `needed` to raise it
    /// feed the tab dot.
    /// </summary>
    static listCard Card(int id, byte acquire, short pieces, short needed) =>
        new listCard { cardModelId = id, cardAcquire = acquire, cardItemNum = pieces, risingStarNum = needed, equipList = new listEquip[0], attrList = new listAttr[0] };

    [Fact]
    public void TheCardWindowListsThePushedCardsByTabAndLightsTheirDots()
    {
        Open("CardPanel");
        var cards = UnityEngine.Object.FindObjectOfType<CardPanel>();
        Assert.NotNull(cards);
        // Opening the window must make the next request a card-info request.
        Assert.IsType<C2007_CG_CARD_INFO_6030>(server.NextRequest());
        var owned = new[] { Card(5101, 1, 0, 5), Card(5102, 1, 0, 5), Card(5201, 1, 0, 5) }; // two troop cards, one skill card
        server.Push(new C2007_GC_CARD_INFO { cardList = owned });
        Assert.True(EngineLoop.RunUntil(() => Listed().Length > 0, 100));
        // Only the owned troop cards are shown on the troop tab: 5101 and 5102, with neither 5201
        // nor 5103.
        Assert.Equal(new[] { 5101, 5102 }, Listed());
        // With 0 pieces held against 5 needed, the troop dot is off.
        Assert.False(Part(cards, "toopNewHint").gameObject.activeSelf);

        // the pieces to raise the troop card light its tab's dot; the list refreshed keeps each card once
        server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 1, itemModelId = 6101, numb = 6 } } });
        server.Push(new C2007_GC_CARD_INFO { cardList = owned });
        Assert.True(EngineLoop.RunUntil(() => Part(cards, "toopNewHint").gameObject.activeSelf, 100));
        Assert.False(Part(cards, "skillNewHint").gameObject.activeSelf);
        EngineLoop.Run(2);
        Assert.Equal(new[] { 5101, 5102 }, Listed());

        // Switching tabs changes the list to the skill card and back. The quick switch afterwards
        // must end on the troop list without duplicates after 10 frames.
        UICamera.Click(Part(cards, "goSkill").gameObject);
        Assert.True(EngineLoop.RunUntil(() => Listed().SequenceEqual(new[] { 5201 }), 100));
        UICamera.Click(Part(cards, "goTroop").gameObject);
        Assert.True(EngineLoop.RunUntil(() => Listed().SequenceEqual(new[] { 5101, 5102 }), 100));
        UICamera.Click(Part(cards, "goSkill").gameObject);
        UICamera.Click(Part(cards, "goTroop").gameObject);
        EngineLoop.Run(10);
        Assert.Equal(new[] { 5101, 5102 }, Listed());
    }

    [Fact]
    public void AnAdvancedARaisedAndAConvertedCardEachShowTheirResult()
    {
        var owned = Card(5101, 1, 0, 5);
        // The card is first owned at quality 1, so the ADD_CARD at quality 2 below counts as an
        // advance.
        owned.cardQuality = 1;
        server.Push(new C2007_GC_CARD_INFO { cardList = new[] { owned } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.PlayerVo.GetCardVoByModelId(5101) != null, 100));
        var advanced = Card(5101, 1, 0, 5);
        advanced.cardQuality = 2;
        server.Push(new C2007_GC_ADD_CARD { cardList = new[] { advanced } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<CardAdvanceSuccessPanel>() != null, 100));
        var result = UnityEngine.Object.FindObjectOfType<CardAdvanceSuccessPanel>();
        // The advance panel's old and new labels must differ, and the card keeps 1 as its last
        // quality.
        Assert.NotEqual(((UILabel)result.Find("Label_Original_Advance")).text, ((UILabel)result.Find("Label_New_Advance")).text);
        Assert.Equal(1, GlobalData.PlayerVo.GetCardVoByModelId(5101).CardlastQuality);

        var raised = Card(5101, 1, 0, 5);
        // Star 2 in a star-level answer opens the raise panel and sets the card's star.
        raised.cardStar = 2;
        server.Push(new C2007_GC_CARD_STAR_LEVEL { status = 0, cardList = new[] { raised } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<CardUpStartPanel>() != null, 100));
        Assert.Equal(2, GlobalData.PlayerVo.GetCardVoByModelId(5101).CardStar);
        // The convert answer opens its own panel.
        server.Push(new C2007_GC_CARD_CONVERT { status = 0, cardList = new[] { raised } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<CardConvertPanel>() != null, 100));
    }

    [Fact]
    public void AFreeGoldDrawSendsItsPoolAndTheDrawnCardShows()
    {
        // acquire 0 here. The draw below then marks the card as new.
        server.Push(new C2007_GC_CARD_INFO { cardList = new[] { Card(5101, 0, 0, 5) } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.PlayerVo.GetCardVoByModelId(5101) != null, 100));
        Open("CardBagPanel");
        var bag = UnityEngine.Object.FindObjectOfType<CardBagPanel>();
        Assert.NotNull(bag);
        Assert.IsType<C2007_CG_CARD_FREE_DEAL_6045>(server.NextRequest());
        // Gold time 0 with 2 draws left shows the gold-free sprite. Diamond time 600 hides the
        // diamond-free icon.
        server.Push(new C2007_GC_CARD_FREE_DEAL { diamondTime = 600, diamondCount = 1, goldTime = 0, goldCount = 2 });
        Assert.True(EngineLoop.RunUntil(() => Part(bag, "spriteGoldfree").gameObject.activeSelf, 100));
        Assert.False(Part(bag, "spriteFreeIcon").gameObject.activeSelf);
        // the diamond's free draws used up: its countdown stops at zero
        server.Push(new C2007_GC_CARD_FREE_DEAL { diamondTime = 2000, diamondCount = 0, goldTime = 0, goldCount = 2 });
        EngineLoop.Run(150);
        Assert.StartsWith("00:00:00", Part(bag, "lblDiamondFree").GetComponent<UILabel>().text);

        UICamera.Click(Part(bag, "textureGold").gameObject);
        EngineLoop.Run(30); // a draw click waits 0.8 s after the last
        UICamera.Click(Part(bag, "btnBuyOne").gameObject);
        // Picking gold and buying one must send buyType 2 with isFree 1.
        var draw = Assert.IsType<C2007_CG_CARD_DEAL_6047>(server.NextRequest());
        Assert.Equal(2, draw.buyType);
        Assert.Equal(1, draw.isFree);
        server.Push(new C2007_GC_CARD_DEAL { cardAddList = new[] { new listAddItemCard { type = 1, _new = 1, number = 1, cardModelId = 5101 } } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<CardBagItem>().Length > 0, 100));
        Assert.True(GlobalData.PlayerVo.GetCardVoByModelId(5101).IsNew);
        // the drawn card turns over to show itself
        Assert.True(EngineLoop.RunUntil(() => Part(bag, "panelCardObj").gameObject.activeSelf, 300));
        // The turned card shows the name of card 5101 from the card table.
        Assert.Contains("Spears", Part(bag, "panelCardObj").GetComponentsInChildren<UILabel>().First(l => l.name == "Label_Name").text);
        Assert.True(EngineLoop.RunUntil(() => Part(bag, "lblConvert").gameObject.activeInHierarchy, 300)); // a troop card drawn again: its converted note
    }

    static listStrategos Strategos(int id, byte star, int sword, params listStrategosSkill[] skills) =>
        new listStrategos { strategosId = id, level = 3, star = star, sword = sword, attrList = new listAttr[0], equipList = new listStrategosEquip[0], skillList = skills, cardList = new listEmbattleCard[0], holdCardList = new listEmbattleCard[0] };

    /// <summary>
    /// The tables DeleteStrategosTables removes, including item and player_level, which
    /// WriteStrategosTables also writes.
    /// </summary>
    static readonly string[] StrategosTables = { "strategos", "strategos_star", "strategos_skill_level", "strategos_skill", "item_equip", "item", "player_level" };

    static void WriteStrategosTables()
    {
        // Strategos 11 is pushed as owned by the tests. Strategos 12 exists only in the table.
        StartTests.WriteTable("strategos",
            new StrategosData { id = 11, consume_id = 7011, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" },
            new StrategosData { id = 12, consume_id = 7012, __name = "Wu", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        // Strategos 11 needs 40 shards for star 3. That 40 is the total on the shard label.
        StartTests.WriteTable("strategos_star", new Strategos_starData { id = 1, strategos_id = 11, star = 3, need_strategos_numb = 40, __info = "" });
        // Skill 41 opens at star 1 and skill 42 at star 4. A two-star strategos therefore has only
        // the first active.
        StartTests.WriteTable("strategos_skill_level",
            new Strategos_skill_levelData { id = 1, skill_id = 41, level = 1, need_strategos_star = 1, __name = "Fire", __info = "", __tips = "" },
            new Strategos_skill_levelData { id = 2, skill_id = 42, level = 1, need_strategos_star = 4, __name = "Wind", __info = "", __tips = "" });
        StartTests.WriteTable("strategos_skill", new Strategos_skillData { id = 41, iconid = 5, __name = "" }, new Strategos_skillData { id = 42, iconid = 6, __name = "" });
        // upgrade_exp 100 is the denominator of the strengthen progress label.
        StartTests.WriteTable("item_equip", new Item_equipData { id = 8001, type = 0, level = 1, upgrade_exp = 100, base_model_id = 8001, attributes = "", attack_growth = "0", defense_growth = "0", __name = "Helm" });
        // Stone 8100 gives 30 exp for each one chosen, so two chosen reads "60/100".
        StartTests.WriteTable("item", new ItemData { id = 8001, type = 7, icon = 81, __name = "Helm", __info = "", sell = "", use = "" },
            new ItemData { id = 8100, type = 10, icon = 82, use_effect_num = 30, __name = "Stone", __info = "", sell = "", use = "" });
        // The row is keyed by the player's current level so that a strengthen limit exists for
        // that level.
        StartTests.WriteTable("player_level", new Player_levelData { id = GlobalData.PlayerVo.Level, max_strengthen_level = 10 });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static void DeleteStrategosTables()
    {
        foreach (var table in StrategosTables)
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
        // The strategos model is disposed after its tables are deleted.
        GlobalData.Strategosvo.Dispose();
    }

    [Fact]
    public void TheStrategosWindowShowsThePushedStrategosAndTheOneSelected()
    {
        WriteStrategosTables();
        try
        {
            Open("StrategosPanel");
            var window = UnityEngine.Object.FindObjectOfType<StrategosPanel>();
            Assert.NotNull(window);
            Assert.IsType<C2008_CG_STRATEGOS_6001>(server.NextRequest());
            // Strategos 11 is pushed at star 2 with sword 1234. The power label shows the sword
            // value.
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 11, strategosList = new[] { Strategos(11, 2, 1234, new listStrategosSkill { skillId = 41, level = 1 }, new listStrategosSkill { skillId = 42, level = 1 }) } });
            Assert.True(EngineLoop.RunUntil(() => ((UILabel)window.Find("Name_Label")).text == "Sun", 100));
            Assert.Equal("1234", ((UILabel)window.Find("LabelPower")).text);
            // Star sprites up to the strategos' star are white, and the ones above are black.
            Assert.Equal(Color.white, ((UISprite)window.Find("Star_2")).color);
            Assert.Equal(Color.black, ((UISprite)window.Find("Star_3")).color);
            // The held count 0 sits inside a color tag, against the 40 from strategos_star.
            Assert.Equal("[f2100a]0[-]/40", ((UILabel)window.Find("ContainerUp_Label")).text); // shards held for the next star
            // The skill items are ordered by their index so that skills[0] is skill 41.
            var skills = UnityEngine.Object.FindObjectsOfType<StrategosSkillItemControl>().Where(c => c.data != null).OrderBy(c => c.itemIndex).ToArray();
            Assert.Equal(2, skills.Length);
            Assert.True(Part(skills[0], "ActiveContainer").gameObject.activeSelf);  // open at two stars
            Assert.False(Part(skills[1], "ActiveContainer").gameObject.activeSelf); // opens at four
            UICamera.Notify(Part(skills[1], "Background").gameObject, "OnPress", true); // held down: its tip
            Assert.True(((GameObject)window.Find("StrategosSkillTip")).activeSelf);
            Assert.Equal("Wind", ((UILabel)window.Find("NameLabel")).text);

            // the strategos not yet owned: selecting him shows him with the craft button
            var other = UnityEngine.Object.FindObjectsOfType<StrategosItemControl>().First(c => c.Strategosvo != null && c.Strategosvo.StrategosId == 12);
            UICamera.Click(other.gameObject);
            Assert.Equal("Wu", ((UILabel)window.Find("Name_Label")).text);
            Assert.False(((UIButton)window.Find("UpdateButton")).gameObject.activeSelf);

            // a star raised by the server shows on the strategos shown
            UICamera.Click(UnityEngine.Object.FindObjectsOfType<StrategosItemControl>().First(c => c.Strategosvo != null && c.Strategosvo.StrategosId == 11).gameObject);
            server.Push(new C2008_GC_ADD_STAR { status = 0, strategosList = new[] { Strategos(11, 3, 1500) } });
            Assert.True(EngineLoop.RunUntil(() => ((UISprite)window.Find("Star_3")).color == Color.white, 100));
        }
        finally { DeleteStrategosTables(); }
    }

    [Fact]
    public void StrengtheningAPieceSendsTheChosenItemsAndShowsTheNewExp()
    {
        WriteStrategosTables();
        try
        {
            // The bag holds the helm (item 1, model 8001) and three stones (item 2, model 8100).
            server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 1, itemModelId = 8001, numb = 1 }, new listItem { itemId = 2, itemModelId = 8100, numb = 3 } } });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.ItemDataMng.GetItemNumByModelId(8100) == 3, 100));
            Open("StrategosPanel");
            Assert.IsType<C2008_CG_STRATEGOS_6001>(server.NextRequest());
            var helm = Strategos(11, 2, 1234);
            // The helm is worn in slot type 0 and refers to bag item 1.
            helm.equipList = new[] { new listStrategosEquip { equipType = 0, itemId = 1, itemModelId = 8001 } };
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 11, strategosList = new[] { helm } });
            var window = UnityEngine.Object.FindObjectOfType<StrategosPanel>();
            Assert.True(EngineLoop.RunUntil(() => ((UILabel)window.Find("Name_Label")).text == "Sun", 100));

            UICamera.Click(((UIButton)window.Find("StrengthenButton")).gameObject);
            var panel = UnityEngine.Object.FindObjectOfType<StrategosStrengthenPanel>();
            Assert.NotNull(panel);
            Assert.Equal("0/100", ((UILabel)panel.Find("ProgressBar_Label")).text);
            var stone = UnityEngine.Object.FindObjectsOfType<StrengthenItemControl>().First(c => c.data != null && ((ItemVo)c.data).itemModelId == 8100);
            // Each click chooses one more stone, so two clicks make 2 x 30 = 60 exp against 100.
            UICamera.Click(Part(stone, "Sprite_Bg").gameObject);
            UICamera.Click(Part(stone, "Sprite_Bg").gameObject);
            Assert.Equal("60/100", ((UILabel)panel.Find("ProgressBar_Label")).text);

            UICamera.Click(((UIButton)panel.Find("Button_Strengthen")).gameObject);
            // The request names the helm's item id and the two stones chosen.
            var sent = Assert.IsType<C2008_CG_EQUIP_ADVANCED_6023>(server.NextRequest());
            Assert.Equal(1, sent.itemId);
            Assert.Equal(2, sent.items.Single(i => i.itemModelId == 8100).num);
            // The answer's exp of 60 puts the bar at 60 / 100 = 0.6.
            server.Push(new C2008_GC_EQUIP_ADVANCED { status = 0, equipType = 0, exp = 60, strategosList = new[] { helm } });
            Assert.True(EngineLoop.RunUntil(() => ((UIProgressBar)panel.Find("ProgressBar")).value == 0.6f, 100));
        }
        finally { DeleteStrategosTables(); }
    }

    [Fact]
    public void TheSuitWindowListsTheWornSuitsBonusesAndCloses()
    {
        WriteStrategosTables();
        // This rewrites item_equip with six pieces, 8200 to 8205, of slot types 0 to 5, all in
        // suit 3.
        StartTests.WriteTable("item_equip", Enumerable.Range(0, 6).Select(i => new Item_equipData { id = 8200 + i, type = i, suit = 3, base_model_id = 8200 + i, attributes = "", attack_growth = "0", defense_growth = "0", __name = "Piece" + i }).ToArray());
        // Suit 3 has bonuses at two and at four pieces.
        StartTests.WriteTable("strategos_suit", new Strategos_suitData { id = 1, suit_id = 3, suit_num = 2, __info = "Two", attributes = "" }, new Strategos_suitData { id = 2, suit_id = 3, suit_num = 4, __info = "Four", attributes = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        try
        {
            Open("StrategosPanel");
            var worn = Strategos(11, 2, 1234);
            // Two pieces are worn, so the two-piece bonus and the four-piece bonus are shown in
            // different color tags.
            worn.equipList = new[] { new listStrategosEquip { equipType = 0, itemId = 1, itemModelId = 8200 }, new listStrategosEquip { equipType = 1, itemId = 2, itemModelId = 8201 } };
            server.Push(new C2008_GC_STRATEGOS { mainStrategosId = 11, strategosList = new[] { worn } });
            var window = UnityEngine.Object.FindObjectOfType<StrategosPanel>();
            Assert.True(EngineLoop.RunUntil(() => Part(window, "SuitButton").gameObject.activeSelf, 100));

            UICamera.Click(Part(window, "SuitButton").gameObject);
            var suits = UnityEngine.Object.FindObjectOfType<StrategosEquipSuitPanel>();
            var item = UnityEngine.Object.FindObjectsOfType<StrategosSuitItem>().Single(c => c.data != null);
            var bonuses = item.GetComponentsInChildren<UILabel>().Where(l => l.name == "LabelDesc").Select(l => l.text).ToArray();
            Assert.Equal(new[] { "[47d44a]Two        (2/6)[-]", "[dbcda0]Four        (4/6)[-]", "" }, bonuses); // two pieces worn

            UICamera.Click(Part(suits, "Button_Back").gameObject);
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<StrategosEquipSuitPanel>() == null, 100));
        }
        finally
        {
            // strategos_suit is not in the shared table list, so it is deleted here. item_equip
            // goes with the shared list.
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "strategos_suit.bytes"));
            DeleteStrategosTables();
        }
    }

    /// <summary>
    /// Each id becomes one slot entry in the rune. The test asserts that an entry of 0 shows as an
    /// open slot, and that a slot with no entry shows as locked.
    /// </summary>
    static listRune Rune(int type, params int[] stones) => new listRune { runeType = type, equipList = stones.Select(id => new listEquip { itemId = id }).ToArray() };

    [Fact]
    public void TheStoneMatrixShowsThePushedRunesEquipsComposesAndBreaksUpBagStones()
    {
        // Only 3001 is marked isShow, which is why the catalogue lists one "Edge". 3001 adds 0.05
        // and 3002 adds 0.03.
        StartTests.WriteTable("law_stone_attr",
            new Law_stone_attrData { id = 3001, runeType = 0, level = 2, isShow = 1, attributes = "atk_basept_0.05", __name = "Edge" },
            new Law_stone_attrData { id = 3002, runeType = 0, level = 1, attributes = "atk_basept_0.03", __name = "Edge" });
        // the powder's rate and long-press rate; the essence slots open at levels 0, 0 and 60; composing essence (type 0) to level 2: 30 a stone, 90 at most, consume 77
        StartTests.WriteTable("common", new CommonData { id = 2064001, __val = "5" }, new CommonData { id = 2064002, __val = "4" }, new CommonData { id = StoneDataManager.SlotOpenLevels, __val = "0,0,60" },
            new CommonData { id = 2064102, __val = "30,90,77" });
        // The {0} placeholder is filled with the slot's opening level, 60.
        StartTests.WriteTable("localization", new LocalizationData { id = 1, name = "stonematrix_KaiFangDengji", content = "opens at level {0}" });
        StartTests.WriteTable("item", new ItemData { id = 3001, type = 13, icon = 31, __name = "Edge I", __info = "", sell = "", use = "" },
            new ItemData { id = 3002, type = 13, icon = 32, __name = "Edge II", __info = "", sell = "", use = "" });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        // Both models are re-initialised after the reset so that they read these tables. The
        // finally block does the same on the restored tables.
        GlobalData.StoneDataMng.Initialize();
        GlobalData.CommonValue.Initialize();
        try
        {
            // 1000 gold covers the compose cost of 500.
            server.Push(new C2001_GC_UPDATE_GOLD { gold = 1000 });
            // The bag holds three stones of 3002 under item id 5.
            server.Push(new C2023_GC_CONTAINER { itemList = new[] { new listItem { itemId = 5, itemModelId = 3002, numb = 3 } } });
            Assert.True(EngineLoop.RunUntil(() => GlobalData.ItemDataMng.GetItemNumByModelId(3002) == 3, 100));
            Open("StoneMatrixPanel");
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoneMatrixZhenfa>() != null, 100));
            var matrix = UnityEngine.Object.FindObjectOfType<StoneMatrixZhenfa>();
            // Opening the matrix must send the law-system request.
            Assert.IsType<C2064_CG_LAW_SYSTEM_1001>(server.NextRequest());
            server.Push(new C2064_GC_LAW_SYSTEM { lawList = new[] { new listLaw { runeList = new[] { Rune(0, 3001, 0), Rune(1), Rune(2) } } } });
            Assert.True(EngineLoop.RunUntil(() => matrix.GetState(0) == StoneMatrixEntity.Filled, 100));
            Assert.Equal(StoneMatrixEntity.Open, matrix.GetState(1));
            Assert.Equal(StoneMatrixEntity.Locked, matrix.GetState(2)); // the server opened two essence slots
            UICamera.Click(Part(matrix, "BtnSprite_jinghuacao3").gameObject);
            Assert.Equal("opens at level 60", Part(UnityEngine.Object.FindObjectOfType<ErrorMessageTooltip>(), "Label").GetComponent<UILabel>().text); // the level it opens at
            // Only stone 3001 sits in the matrix, so its 0.05 shows as "+ 5%".
            Assert.Equal("+ 5%", Part(matrix, "Mount").GetComponentsInChildren<UILabel>().Single(l => l.name == "Label_shuxingzhi").text);

            // the bag's stone goes into the first open slot of its kind
            var stone = UnityEngine.Object.FindObjectsOfType<StoneMatrixBagItem>().Single(b => b.gameObject.activeSelf);
            UICamera.Click(stone.gameObject);
            var equip = Assert.IsType<C2064_CG_LAW_EQUIP_1003>(server.NextRequest());
            // The stone goes to rune 0 at index 1, which is the first slot the state check above
            // found open.
            Assert.Equal((3002, 0, 1), (equip.modelId, (int)equip.rune, (int)equip.index));
            server.Push(new C2064_GC_LAW_EQUIP { status = 0 });
            Assert.True(EngineLoop.RunUntil(() => matrix.GetState(1) == StoneMatrixEntity.Filled, 100));
            // With 3001 and 3002 mounted, 5% + 3% shows as "+ 8%".
            Assert.Equal("+ 8%", Part(matrix, "Mount").GetComponentsInChildren<UILabel>().Single(l => l.name == "Label_shuxingzhi").text);

            // composing: the bag's three stones go into the slots, and the answer's stone shows
            UICamera.Click(Part(matrix, "BtnSprite_ZhengfaHecheng").gameObject);
            var compose = UnityEngine.Object.FindObjectOfType<StoneMatrixHecheng>();
            Assert.NotNull(Part(compose, "BtnSprite_ZhenshifenCao").GetComponent<StoneMatrixFenClick>()); // the powder's long press
            UICamera.Click(UnityEngine.Object.FindObjectsOfType<StoneMatrixBagItem>().Single(b => b.gameObject.activeSelf).gameObject);
            Assert.Equal(LS.StrFormat("stonematrix_chenggonglv", 90f), Part(compose, "Label_jinduzhi").GetComponent<UILabel>().text); // 3 x 30, held to 90
            // The cost comes from consume row 77, named last in the common row 2064102.
            Assert.Equal("500", Part(compose, "Label_xiaohaozhi").GetComponent<UILabel>().text);
            UICamera.Click(Part(compose, "BtnSprite_hecheng").gameObject);
            var sent = Assert.IsType<C2064_CG_LAW_COMPOSE_1007>(server.NextRequest());
            // All three bag stones of 3002 must be in the compose request.
            Assert.Equal(3, sent.stoneList.Count(st => st.modelId == 3002));
            server.Push(new C2064_GC_LAW_COMPOSE { status = 0, modelId = 3001 });
            Assert.True(EngineLoop.RunUntil(() => Part(compose, "GObj_hecheng").GetComponentInChildren<StoneMatrixEntity>()?.ItemModelId == 3001, 100));

            // the catalogue lists the shown stones; breaking up sends the bag stone put in
            UICamera.Click(Part(compose, "BtnSprite_fanhui").gameObject);
            Assert.IsType<C2064_CG_LAW_SYSTEM_1001>(server.NextRequest());
            matrix = UnityEngine.Object.FindObjectOfType<StoneMatrixZhenfa>();
            UICamera.Click(Part(matrix, "BtnSprite_ZhengfaTujian").gameObject);
            var catalogue = UnityEngine.Object.FindObjectOfType<StoneMatrixTujian>();
            Assert.Equal("Edge", UnityEngine.Object.FindObjectsOfType<StoneMatrixTujianItem>().Single(i => i.data != null).GetComponentsInChildren<UILabel>().First(l => l.name == "Label_mingcheng ").text);
            UICamera.Click(Part(catalogue, "Button_Back").gameObject);
            UICamera.Click(Part(matrix, "BtnSprite_ZhenfaFenjie").gameObject);
            var breakUp = UnityEngine.Object.FindObjectOfType<StoneMatrixFenjie>();
            for (int i = 0; i < 3; i++) // each stone put in leaves the bag, so no more can be put in than are held
                UICamera.Click(UnityEngine.Object.FindObjectsOfType<StoneMatrixBagItem>().Single(b => b.gameObject.activeSelf).gameObject);
            EngineLoop.Run(1); // the emptied row goes at the frame's end
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<StoneMatrixBagItem>(), b => b.gameObject.activeSelf);
            UICamera.Click(Part(breakUp, "BtnSprite_Fenjie").gameObject);
            // The request lists each stone put in, one entry per stone.
            Assert.Equal(new[] { 3002, 3002, 3002 }, Assert.IsType<C2064_CG_LAW_RESOLVE_1009>(server.NextRequest()).stoneList.Select(st => st.modelId));
            server.Push(new C2064_GC_LAW_RESOLVE { status = 0 });
            // After the answer, the break-up window's list of model ids is empty.
            Assert.True(EngineLoop.RunUntil(() => StoneMatrixFenjie.GetModelIds().Length == 0, 100));
        }
        finally
        {
            foreach (var table in new[] { "law_stone_attr", "item", "common" })
                File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
            // localization is rewritten empty rather than deleted.
            StartTests.WriteTable("localization");
            DATA.Reset();
            GlobalData.CommonValue.Initialize();
            GlobalData.StoneDataMng.Initialize();
        }
    }
}
