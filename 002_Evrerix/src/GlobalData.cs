/*
 * The static constructor fills these fields by calling ResetPlayer, so any first use of GlobalData
 * already finds every model made. Make puts each model it builds into a private list and
 * initialises it, and the next ResetPlayer disposes everything on that list before building fresh
 * ones. ResetLogin runs ResetPlayer and then also replaces the login objects. The battle flags are
 * cleared together by ClearBattleData, and CheckBattleInit uses them to send the battle's start
 * event only once per battle.
 */
using System;
using System.Collections.Generic;
using Civil.Data.Conq;
using Civil.Data.Cruciata;
using Civil.Data.Scene;
using Civil.Data.Strategos;
using SimpleJson;
using Civil.Data.Vip;

/// <summary>
/// The static hub of the player's models and the game's data managers, made once (Init) and filled as the
/// server's messages come. ResetPlayer makes the player's models anew; ResetLogin also the login state.
/// </summary>
public static class GlobalData
{
    /// <summary>
    /// These two are set by field initialisers and only ResetLogin replaces them, so they survive a
    /// ResetPlayer.
    /// </summary>
    public static LoginVO LoginVo = new LoginVO();
    public static LoginGameVO LogingameVo = new LoginGameVO();
    /// <summary>
    /// Stays null until something assigns it, and ResetLogin sets it back to null.
    /// </summary>
    public static JsonArray NoticeJson;

    /// <summary>
    /// Each field gets a new instance on every ResetPlayer, so code that kept a reference from
    /// before a reset is left holding a model that has had Dispose(true) called on it.
    /// </summary>
    public static PlayerVO PlayerVo;
    public static SceneVO SceneVo;
    public static ItemDataManager ItemDataMng;
    public static FunctionOpenVO FunctionOpenVO;
    public static CitySystemVo CitySystemVo;
    public static ConquestData ConqMng;
    public static CruciataVO CruciataVO;
    public static ChatVO Chatvo;
    public static SettingVO SettingVo;
    public static ShopData ShopData;
    public static CommonValue CommonValue;
    public static ConsumDataManager ConsumeDataMng;
    public static CardBeginnerManager CardBeginnerMng;
    public static CardItemComposeManager CardItemComposeMng;
    public static CardStarQualityManager CardStarQualityMng;
    public static CityDiscoveryDataManager CityDiscoveryDataMng;
    public static ColosseumManager ColosseumManager;
    public static QualifyingDataManager QualifyingManager;
    public static ConquestCrossServerRankListVO ConquestCrossServerRankListVO;
    public static ScoopDiamondVO ScoopDiamondVo;
    public static BigSailDataManager BigSailDataManager;
    public static BigSailVO BigSailVO;
    public static DropVO DropVo;
    public static EmailManager EmailMng;
    public static EscortManager EscortManager;
    public static FriendManager FriendManager;
    public static FuBenCollectManager FuBenCollectManager;
    public static GangDataManager GangDataMng;
    public static GrowMissionManager GrowMissionMng;
    public static GuideNewData GuideNewData;
    public static HouseDataManager HouseDataMng;
    public static HouseVO HouseVO;
    public static LocalizationManager LocalizationMng;
    public static MissionDataManager MissionDataMng;
    public static OutPutDataManager OutputDataMng;
    public static OutputGoToManager OutputGoToMng;
    public static PyramidDataManager PyramidDataManager;
    public static RankVO RankVo;
    public static RechargeGiftVO RechargeGiftVo;
    public static StoneDataManager StoneDataMng;
    public static StoreBaseVO StoresBaseVO;
    public static StrategosVO Strategosvo;
    public static SysAttrVO SysAttr;
    public static TreasureDataManager TreasureDataManager;
    public static TroopDataManager TroopDataMng;
    public static VipManager VipMng;
    public static VipShopManager VipShopManager;

    /// <summary>The card models the player has holding cities.</summary>
    public static List<int> StrategosHoldCardList = new List<int>();
    /// <summary>The player's rank level of the fight ranking, as the ranking sent it.</summary>
    public static object FightRankLevel;
    /// <summary>What to run to start the battle a window prepared.</summary>
    public static Action StartFightFun;

    /// <summary>
    /// These flags drive CheckBattleInit. ClearBattleData sets all of them to false, and so does
    /// every ResetPlayer.
    /// </summary>
    public static bool IsServerInited;
    public static bool IsHandclasp;
    public static bool IsBattleLoaded;
    public static bool IsBattleReady;
    public static bool IsBattleStart;
    public static bool IsBattleEnd;

    /// <summary>
    /// Holds every model built by Make since the last reset, in the order they were built, so the
    /// next reset can dispose them. The list object is never replaced, only emptied.
    /// </summary>
    private static readonly List<IDispose> models = new List<IDispose>();

    /// <summary>
    /// Runs before any member of GlobalData is first used.
    /// </summary>
    static GlobalData()
    {
        ResetPlayer();
    }

    /// <summary>
    /// The model goes on the list before Initialize runs, so a model whose Initialize throws is
    /// still disposed at the next reset. Returning the same instance lets each field be assigned in
    /// one line.
    /// </summary>
    private static T Make<T>(T model) where T : IDispose
    {
        models.Add(model);
        model.Initialize();
        return model;
    }

    /// <summary>Makes the player's models and the data managers anew, each initialised.</summary>
    public static void ResetPlayer()
    {
        // On the first call, from the static constructor, the list is empty and nothing is
        // disposed.
        foreach (IDispose model in models)
            model.Dispose(true);
        // Emptied after disposing, so the old models are not disposed a second time by a later
        // reset.
        models.Clear();
        // Each Make adds to the list, so the next reset disposes the models in the same order they
        // are built here.
        PlayerVo = Make(new PlayerVO());
        SceneVo = Make(new SceneVO());
        ItemDataMng = Make(new ItemDataManager());
        FunctionOpenVO = Make(new FunctionOpenVO());
        CitySystemVo = Make(new CitySystemVo());
        ConqMng = Make(new ConquestData());
        CruciataVO = Make(new CruciataVO());
        Chatvo = Make(new ChatVO());
        SettingVo = Make(new SettingVO());
        ShopData = Make(new ShopData());
        CommonValue = Make(new CommonValue());
        ConsumeDataMng = Make(new ConsumDataManager());
        CardBeginnerMng = Make(new CardBeginnerManager());
        CardItemComposeMng = Make(new CardItemComposeManager());
        CardStarQualityMng = Make(new CardStarQualityManager());
        CityDiscoveryDataMng = Make(new CityDiscoveryDataManager());
        ColosseumManager = Make(new ColosseumManager());
        QualifyingManager = Make(new QualifyingDataManager());
        ConquestCrossServerRankListVO = Make(new ConquestCrossServerRankListVO());
        ScoopDiamondVo = Make(new ScoopDiamondVO());
        BigSailDataManager = Make(new BigSailDataManager());
        BigSailVO = Make(new BigSailVO());
        DropVo = Make(new DropVO());
        EmailMng = Make(new EmailManager());
        EscortManager = Make(new EscortManager());
        FriendManager = Make(new FriendManager());
        FuBenCollectManager = Make(new FuBenCollectManager());
        GangDataMng = Make(new GangDataManager());
        GrowMissionMng = Make(new GrowMissionManager());
        GuideNewData = Make(new GuideNewData());
        HouseDataMng = Make(new HouseDataManager());
        HouseVO = Make(new HouseVO());
        LocalizationMng = Make(new LocalizationManager());
        MissionDataMng = Make(new MissionDataManager());
        OutputDataMng = Make(new OutPutDataManager());
        OutputGoToMng = Make(new OutputGoToManager());
        PyramidDataManager = Make(new PyramidDataManager());
        RankVo = Make(new RankVO());
        RechargeGiftVo = Make(new RechargeGiftVO());
        StoneDataMng = Make(new StoneDataManager());
        StoresBaseVO = Make(new StoreBaseVO());
        Strategosvo = Make(new StrategosVO());
        SysAttr = Make(new SysAttrVO());
        TreasureDataManager = Make(new TreasureDataManager());
        TroopDataMng = Make(new TroopDataManager());
        VipMng = Make(new VipManager());
        VipShopManager = Make(new VipShopManager());
        // The same list object is emptied rather than replaced, so anyone holding a reference to
        // it sees it empty.
        StrategosHoldCardList.Clear();
        FightRankLevel = null;
        // Runs after PlayerVo and SceneVo have been assigned, so their null checks pass and the
        // fresh models have their battle data cleared as well.
        ClearBattleData();
    }

    /// <summary>Back to before the login: the player's models anew and the login state forgotten.</summary>
    public static void ResetLogin()
    {
        ResetPlayer();
        LoginVo = new LoginVO();
        LogingameVo = new LoginGameVO();
        NoticeJson = null;
        IsServerInited = false;
        IsHandclasp = false;
    }

    /// <summary>Forgets the last battle's state.</summary>
    public static void ClearBattleData()
    {
        // Clearing these also cancels a half-finished CheckBattleInit: both preconditions have to
        // be set again before the start event can fire.
        IsServerInited = false;
        IsHandclasp = false;
        IsBattleLoaded = false;
        IsBattleReady = false;
        IsBattleStart = false;
        IsBattleEnd = false;
        StartFightFun = null;
        if (PlayerVo != null)
            PlayerVo.ClearBattleData();
        if (SceneVo != null)
            SceneVo.Clear();
    }

    /// <summary>Tells the battle it may start once the scene has loaded and the server has sent its set-up.</summary>
    public static void CheckBattleInit()
    {
        // Whichever of the two flags is set second triggers the event. With IsBattleLoaded true
        // and IsServerInited false, a call does nothing. After IsServerInited becomes true, the
        // next call sets IsBattleReady and broadcasts. Any further call does nothing until
        // ClearBattleData resets IsBattleReady.
        if (IsBattleLoaded && IsServerInited && !IsBattleReady)
        {
            IsBattleReady = true;
            Messenger.Broadcast(BattleEvent.be_battle_init.ToString());
        }
    }
}
