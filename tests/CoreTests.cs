/*
 * Checks core game classes against their data files and events: tables under Resources/Data
 * written through StartTests.WriteTable and read again after Reload, the LS.Str and
 * ErrorInfo.GetInfo lookups built on them, a RedTipsGang component answering Messenger broadcasts,
 * and NoPowerVO's lighting rules. The second class checks BattleLineDataModel putting cards into
 * and taking them out of a strategos's two lineups. Both classes sit in the "game" collection, so
 * xUnit never runs them in parallel with each other or with other tests of that collection, which
 * share static state such as GlobalData and DATA.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The core classes as the game's files use them: tables and texts from Resources/Data, the Messenger events a
// red-dot script listens to (and stops listening to), and the rules of the no-energy ways out.
[Collection("game")]
public class CoreTests
{
    /// <summary>
    /// Forwards to StartTests.WriteTable; the cleanup below calls it with no rows for localization.
    /// </summary>
    static void WriteTable(string table, params DataBase[] rows) => StartTests.WriteTable(table, rows);

    /// <summary>
    /// Unloads cached assets and then resets DATA, so the next lookup reads the files just written
    /// and not tables loaded earlier.
    /// </summary>
    static void Reload()
    {
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    [Fact]
    public void TableRowsAndLocalisedTextsComeFromTheirFiles()
    {
        try
        {
            WriteTable("localization",
                new LocalizationData { id = 1, name = "err_gold", content = "Not enough gold" },
                new LocalizationData { id = 2, name = "hello", content = "Hi" });
            WriteTable("errorCode", new ErrorCodeData { id = 7, __tip = "err_gold" });
            Reload();

            Assert.Equal("Hi", LS.Str("hello"));
            // A key with no localization row comes back unchanged as the key itself.
            Assert.Equal("no_such_key", LS.Str("no_such_key"));
            var row = Assert.IsType<ErrorCodeData>(DATA.GetItemInFileById("errorCode", 7));
            // The errorCode row's tip resolves its __tip key through the localization table, so
            // both files must be written before Reload.
            Assert.Equal("Not enough gold", row.tip);
            Assert.Equal("Not enough gold", ErrorInfo.GetInfo(7));
            Assert.Null(DATA.GetItemInFileById("errorCode", 8));
            // With no row for code 8, GetInfo falls back to the code's number as text.
            Assert.Equal("8", ErrorInfo.GetInfo(8));
        }
        finally
        {
            WriteTable("localization");
            // errorCode is deleted outright rather than rewritten empty as localization is.
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "errorCode.bytes"));
            Reload();
        }
    }

    [Fact]
    public void RedDotFollowsGangEventsUntilItsObjectGoes()
    {
        // gangId 5, Job 1 and HasApply true are the conditions under which the test expects the
        // hint to light.
        GlobalData.GangDataMng.gangId = 5;
        var gang = GlobalData.GangDataMng.GetGangInfo();
        gang.Job = 1;
        gang.HasApply = true;
        var go = new GameObject("GangButton");
        var hint = new GameObject("SpriteHint");
        hint.transform.SetParent(go.transform, false);
        go.AddComponent<RedTipsGang>();
        // Adding the component does not light the hint by itself; the broadcast below does.
        Assert.False(hint.activeSelf);

        Messenger.Broadcast(GangEvent.GET_GANG_APPLY_INFO.ToString());
        Assert.True(hint.activeSelf);

        UnityEngine.Object.DestroyImmediate(go);
        gang.HasApply = false;
        Messenger.Broadcast(GangEvent.GET_GANG_APPLY_INFO.ToString());
        // Once the object is destroyed, clearing HasApply and broadcasting again leaves the hint
        // as it was, so no handler acted on it.
        Assert.True(hint.activeSelf);

        // Puts gangId back for the other tests in the collection.
        GlobalData.GangDataMng.gangId = 0;
    }

    [Fact]
    public void NoEnergyWaysOutLightByWhatThePlayerHas()
    {
        GlobalData.PlayerVo.RemainingPurchaseFatigueTime = 0;
        var vo = new NoPowerVO();
        // With no purchases left, way 1 is dark; with 2 left, ways 1 and 3 light but way 4 does
        // not.
        Assert.False(vo.GetPowerLight(1));
        GlobalData.PlayerVo.RemainingPurchaseFatigueTime = 2;
        Assert.True(vo.GetPowerLight(1));
        Assert.True(vo.GetPowerLight(3));
        Assert.False(vo.GetPowerLight(4));
        // Level way 1 is lit here with nothing set up for it.
        Assert.True(vo.GetLevelLight(1));
        // Level way 2 follows the function-open state of the city sweep button.
        Assert.Equal(GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.EFunctionCitySweepButton), vo.GetLevelLight(2));
    }
}

// The lineup: cards placed into and taken out of a strategos's lineup, and the mercenary rule of the city war.
[Collection("game")]
public class LineupTests
{
    [Fact]
    public void CardsGoIntoTheLineupAndRentedOnesStayOutOfTheCityWar()
    {
        // Id 3 is the strategos id passed to each Embattle call below.
        var strategos = new Civil.Data.Strategos.StrategosItemVO(new StrategosData { id = 3, attributes = "" });
        var card = new Civil.Data.Card.CardVO();
        var rented = new Civil.Data.Card.CardVO { IsRent = 1 };

        // The last argument true places the card and false takes it out; both cards go into the
        // normal lineup.
        BattleLineDataModel.Instance.EmbattleWithMercenary(3, card, strategos.GetCardList(), true);
        BattleLineDataModel.Instance.EmbattleWithMercenary(3, rented, strategos.GetCardList(), true);
        Assert.Equal(2, strategos.CardsNumber);

        // The hold lineup used for the city war refuses the card with IsRent 1, so its count stays
        // 0 until the plain card goes in.
        BattleLineDataModel.Instance.EmbattleWithOutMercenary(3, rented, strategos.GetHoldCardList(), true);
        Assert.Equal(0, strategos.HoldCardsNumber);
        BattleLineDataModel.Instance.EmbattleWithOutMercenary(3, card, strategos.GetHoldCardList(), true);
        Assert.Equal(1, strategos.HoldCardsNumber);

        BattleLineDataModel.Instance.EmbattleWithMercenary(3, card, strategos.GetCardList(), false);
        Assert.Equal(1, strategos.CardsNumber);
        // Taking the plain card out leaves the rented card alone at index 0.
        Assert.Same(rented, strategos.GetCardList()[0]);
    }
}
