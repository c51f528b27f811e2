/// <summary>
/// Global, namespace-less vocabulary for the game: event enums naming messages passed between
/// modules, type enums for items, rewards, guides, forts and scenes, one delegate and a window
/// listener interface. Unvalued members number by position, from 0 or from the previous member's
/// value plus one, so inserting or reordering a name shifts every later number. Many enums end with
/// aliases set equal to earlier members, letting several names share one value. EnemyActionType
/// itself is positional: Use_Skill 0, Use_Card 1, Card 2, Skill 3.
/// </summary>
public enum EnemyActionType
{
    Use_Skill,
    Use_Card,
    Card,
    Skill,
}
public enum EquipType
{
    weapon,
    fujia,
    mount,
    helm,
    necklace,
    shuaiying,
    exp,
}
public enum EscortEvent
{
    es_GC_ESCORT_SYSTEM,
    es_GC_ESCORT_DUN,
    es_GC_ESCORT_DUN_RESULT,
    OPEN_ESCORT,
    UPDATA_DATA,
}
public enum OutputType
{
    CARD,
    GENERAL,
    GENERAL_SKILL,
    ITEM,
    TROOP_SKILL,
    ARM,
    CardItem,
    Crystal,
    DJ,
    EQUIP,
    Equipment,
    EquipmentDebris,
    KNotVirtual,
    Magic,
    Money,
    /// <summary>
    /// NONE gets 15 by position rather than 0, so the zero default of an OutputType field is CARD,
    /// not NONE.
    /// </summary>
    NONE,
    PetVouchers,
    Resource,
    SkillBook,
    Treasure,
    /// <summary>
    /// eq, equip and equipment (20 to 22) are separate values from EQUIP (9) and Equipment (10);
    /// names differing only in case never share a number unless one is assigned the other.
    /// </summary>
    eq,
    equip,
    equipment,
    hero,
    il,
    /// <summary>
    /// These aliases reuse earlier numbers: Item and item are 3 like ITEM, Card and cards 0 like
    /// CARD, Skill 2 and TroopSkill 4; two names with one value cannot both be case labels in the
    /// same switch.
    /// </summary>
    Item = ITEM,
    item = ITEM,
    Card = CARD,
    cards = CARD,
    Skill = GENERAL_SKILL,
    TroopSkill = TROOP_SKILL,
}
public enum ScoopDiamondEvent
{
    sd_BATTLE_DIGDIAMOND_SYSTEM,
    sd_GC_BATTLE_DIGDIAMOND,
    sd_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH,
    SCOOP_SINGLE_RESULT,
    UPDATE_DIAMOND_INFO,
}
public enum RelicEvent
{
    GC_GET_FUBEN_INFO,
    UPDATE_FUBEN_INFO,
}
public enum PyramidMapEvent
{
    pm_PYRAMID_SYSTEM,
    pm_PYRAMID_DUN,
    pm_PYRAMID_CHEST,
    pm_PYRAMID_DUN_RESULT,
    /// <summary>
    /// Event1 is 0 and Event3 is 2, the same numbers as the system and chest events.
    /// </summary>
    Event1 = pm_PYRAMID_SYSTEM,
    Event3 = pm_PYRAMID_CHEST,
}
public enum TouchStatus
{
    /// <summary>
    /// tsNormal, at 0, is what a new TouchStatus field holds.
    /// </summary>
    tsNormal,
    tsUp,
    tsDown,
    tsPress,
}
public enum TreasureEnum
{
    TreasureWood,
    TreasureGlod,
    TreasureTimer,
    TreasureConWin,
    /// <summary>
    /// Each alias takes its partner's value, 0 to 3, so either spelling compares equal.
    /// </summary>
    WOOD_TREASURE = TreasureWood,
    GLOD_TREASURE = TreasureGlod,
    COUNTDOWN_TREASURE = TreasureTimer,
    CWIN_TREASURE = TreasureConWin,
}
public enum GangEvent
{
    gang_event_get_gang_info,
    gang_event_dismiss,
    gang_event_kick_me,
    gang_event_kick_other,
    gang_event_new_member,
    gang_event_changeJob,
    gang_event_member_online,
    gang_event_new_gang,
    gang_event_member_name,
    gang_event_other_gang_dismiss,
    gang_event_someone_apply_ourgang,
    gang_event_press_dissmiss_button,
    gang_event_own_mercenary,
    gang_event_hold_mercenary,
    gang_event_back_mercenary,
    gang_event_all_mercenary,
    GC_GANG_RENT_MERCENARY,
    gang_event_mercenary,
    gang_event_update_apply_ourgang,
    GANG_I_APPLY,
    GET_GANG_APPLY_INFO,
    LevelUpMercenaryUpdate,
    Mercenary_List_Update,
    OwnMercenaryUpdate,
    Reward,
}
public enum GangJob
{
    /// <summary>
    /// Values are 10, 5 and 0 rather than positional, so numeric comparison ranks gang_huizhang
    /// above gang_fuhuizhagn above gang_huiyuan, which is also the zero default.
    /// </summary>
    gang_huizhang = 10,
    gang_fuhuizhagn = 5,
    gang_huiyuan = 0,
}
public enum ExperienceEvent
{
    ee_GC_BATTLE_ACTIVITY_INFO,
    ee_select_experience,
    ee_GC_BATTLE_ACTIVITY_RANKLIST,
    ee_GC_REQUEST_START_BATTLE,
    ee_show_change_strategos_view,
    ee_selected_strategos,
    ee_GC_MASTER_BATTLE_RESULT,
    ee_show_tower_result,
    ee_start_new_wave,
    GC_ADD_MONERY_REWARD,
    GC_CHANGE_STRATEGOS,
    GC_TOWER_UPGRADE,
    //筹招
    ee_change_strategos,
    ROUND_RESULT,
}

public enum GoldenTouchEvent
{
    GC_GOLDENTOUCH_MAIN,
    GC_GOLDENTOUCH_USE,
    GC_ErroCode
}

[CustomLuaClass]
public enum GameEvent
{
    ge_req_config,
    ge_config_loaded,
    ge_check_config,
    ge_scene_loaded,
    ge_effects_gc,
    ge_battle_start,
    ge_battle_end,
    ge_heart,
    ge_sys_props_notify,
    ge_sys_props_remote,
    ge_error_info_status,
    ge_error_info_string,
    /// <summary>
    /// BATTLE_END is 12 and BATTLE_START 13, counted after the twelve ge_ names; they are different
    /// values from ge_battle_end (6) and ge_battle_start (5).
    /// </summary>
    BATTLE_END,
    BATTLE_START,
    END_EFFECT,
    GameReset,
    INSTANCE_RESULT_CLOSE,
    SCENE_BEFORE_HIDE,
    UI_BROADCAST_NOTICE,
    WC_CLOSE,
    WM_CLOSE_WINDOW,
    // the battle's start (GC_BEGIN_FIGHT) and end under the names their listeners take
    GE_BATTLE_START = BATTLE_START,
    READ_till_BATTLE_END = BATTLE_START,
    GE_BATTLE_END = BATTLE_END,
}
public enum NewGuideEvent
{
    GC_NEWGUID_REQUEST,

    /// <summary>
    /// newguide_finish is 1 and each later name adds one, so inserting a member here renumbers
    /// everything after it, including what the aliases at the end resolve to.
    /// </summary>
    newguide_finish,
    newguide_battle_finish,
    newguide_finish_mission,
    //获取奖励后开始新手教程
    newguide_mission_finish_to_start_guide,
    //玩家放弃新手任务时
    newguide_not_finish_mission,
    //滑动成就完毕之后
    newguide_achievement_drag_end,
    //大地图移动镜头后
    newguide_bigmap_move_camera_end,
    //封装移动镜头结束响应
    newguide_bigmap_move_camera_to,
    //编遣完成更新按钮动画
    newguide_embattle_update,
    //开启了功能
    newguide_unlock,
    //完成新手教程
    newguide_finish_newguide,
    //开启某个建筑按钮
    newguide_open_some_button,
    //检测某个按钮是否开启
    newguide_check_button_open,
    //跳转到引导的关卡
    newguide_jumpto_next_stage,
    //跳转到武将符文界面
    newfuid_jumpto_card,

    //触发执行下一步
    play_next_step,
    //打开某个界面
    newguide_open_view,

    /// <summary>
    /// hide_guide is 18, MOVE_TO_CITY 20 and OnCameraArrive 23; the aliases below reuse those last
    /// two numbers.
    /// </summary>
    hide_guide,
    show_guide,
    MOVE_TO_CITY,
    MOVIECLIPDIALOGUEPANEL_OPEN,
    NewerGuideFind,
    OnCameraArrive,

    // the city map's camera moves and arrivals, under the names the background and the city map take
    OnMoveToTargetCoordinate = MOVE_TO_CITY,
    MOVE_TO_CITY_COMPLETE = OnCameraArrive,
}
public enum FirstRechargeEvent
{
    fre_gc_first_recharge_check,
    fre_gc_first_recharge_push,
    fre_gc_first_recharge_receive,
    mainUI_gc_first_recharge_check,
    FIRST_RECHARGE_PUSH,
    FIRST_RECHARGE_RECEIVE_OK,
}
public enum GuideType
{
    TALK = 0,  //聊天
    PICTURE = 1, //插图
    GUIDE = 2, //引导
    OPEN = 3,//请开启
    FIGHT = 4, //前往战斗
    AWARD = 5, //领取奖励
    MOVE_CAMERA = 6,
}
public enum GuideActionType
{
    CLICK_OBJECT = 0,  //点击物体
    DRAG_OBJECT = 1,   //长按物体
    MOVE_CAMERA = 2,    //移动镜头到指定位置  没有事件 （只是向上一步 结束步骤）

}
public enum GuideConditionType
{
    NOW = 0,  //到达该条件  直接执行
    TASK = 1,  //前往指定任务
    LEVEL = 2, //前往指定副本
    GUIDE = 3,   //前往新手教程

    /// <summary>
    /// This BATTLE_END is GuideConditionType 4, a different type from GameEvent.BATTLE_END, so the
    /// two cannot be compared without a cast.
    /// </summary>
    BATTLE_END = 4,  //战斗结束
}

public enum GuideStageendType
{
    NONE = 0,  //什么都不做
    FINISH_ADD_CARD_EQUIP = 1, //完成武将符文或 武将装备添加
    FINISH_STRENGTHEN_EQUIP = 2, //完成强化武将装备
    FINISH_ADD_STRATEGOS_EQUIP = 3, //完成筹招装备

    GET_ACHIEVEMENT_AWARD = 4, //领取奖励成就

    GET_LEVEL_UP_AWARD = 5, //领取升级奖励
    FINISH_CARD_QUALITY_UP = 6,  //武将进阶完成
    FINISH_CARD_STAR_UP = 7,  //武将升级完成   
    FINISH_OPEN_CITY_GROUP = 8,//开放了适用英雄之都
}


public enum GuideNewType
{
    //强制引导
    FORCE,
    //自由引导
    FREE
}
/// <summary>
/// 新手引导结束类型
/// </summary>
public enum GuideNewEndType
{
    NONE = 0, //什么都不做

    /// <summary>
    /// MISSION and Dungeon count on from NONE as 1 and 2.
    /// </summary>
    MISSION, //任务

    Dungeon, //副本
}
public enum GuideNewTextSide
{
    NONE = 0, //什么都不做
    LEFT, //文本在左侧
    RIGHT, //文本在右侧
}
public enum GuideNewConditionType
{
    NONE = 0, //什么都不做
    /// <summary>
    /// Counting from NONE gives GUIDE_STEP 1, GUIDE_STAGE 2, MISSION 3, VIEW_ACTIVITY 4 and
    /// FINISH_FIGHT 5.
    /// </summary>
    GUIDE_STEP,    //到达某一步骤
    GUIDE_STAGE,    //到达某一阶段

    MISSION,    //到达某一任务
    VIEW_ACTIVITY,  //查看活动界面

    FINISH_FIGHT, //完成一场战斗
}

//新手引导增加事件侦听器类型
public enum GuideNewAddListenerType
{
    NONE = 0, //什么都不做

    //实现多种类型的监听
    GET_CAN_ADD_EQUIP_CARD,
    /// <summary>
    /// By position GET_CAN_ADD_EQUIP_CARD is 1 and this 2, running up to CARD_CAN_STAR_UP at 11.
    /// </summary>
    GET_EQUIP_POSITION_CARD,
    GET_CAN_UP_STAR_CARD,
    GET_CAN_LEVEL_UP_CARD,
    CARD_CAN_LEVEL_UP,
    GET_EQUIP_POSITION_STRATEGOS,
    GET_CAN_STRENGTHEN_STRATEGOS,
    GET_EQUIP_STRENGTHEN_POSITION,
    GET_CAN_LEVEL_UP_STRATEGOS,
    GET_CAN_LEVEL_UP_SKILL,
    CARD_CAN_STAR_UP

}

public enum ItemType
{
    consumables,
    material,
    task,
    gift,
    other,
    general,
    equip,
    strategosEquip,
    seed,
    fruit,
    strengthen_equip,
    card_soul,
    card_equip_piece,
    matrixstone,
    Arm,
    /// <summary>
    /// equip (6) and Equip (15) are distinct values, as are STONE (18), Stone (19) and TYPE_STONE
    /// (24).
    /// </summary>
    Equip,
    Horse,
    ItemType_Fuwen,
    STONE,
    Stone,
    Strategy,
    TYPE_EQUIPINSCRIPTION,
    TYPE_LORDSKIN_BG,
    TYPE_LORDSKIN_CHARACTER,
    TYPE_STONE,
    TYPE_STONEBUSH,
    TYPE_XMW_ARMOR,
    TYPE_XMW_NECK,
    TYPE_XMW_RING,
    TYPE_XMW_WEAPON,
    T_ARMS_PIECE,
    T_ROLE_CARD_PIECE,
    T_RUNE,
    T_STONE_PLAN,
    T_STRATEGOS,
}
public enum OperationType
{
    Sell,
    Use
}
public enum MissionEvent
{
    me_get_mission,        //通过FigherHandler  下发主船任务
    me_GC_MISSION_PUSH_STATUS,//返回主船任务
    me_handler_mission,    //MissionDialog调用该方法，执行任务


    me_main_mission,       //更新主线任务
    me_show_dialogue,
    me_end_dialogue,
    me_broadcast_killnpc,    //杀死npc  
    me_broadcast_dialogue,  //武将符文剧情副本
    me_broadcast_clenarance,//清扫扫荡
    me_broadcast_upgrade,   //升级广播
    me_broadcast_achievement,//成就广播
    me_broadcast_number,    //广播某一个广播的次数

    me_broadcast_stroy,    //广播类型的剧情
    me_open_mission_dialogue,//打开对话面板

    me_goto_mission,
    me_GC_MISSION_TALK,   //下发和NPC聊天的协议

    me_finish_main_mission, //完成主线任务 处理界面
    me_new_reward_mission,  //收到的赏金任务
    me_get_reward_mission,  //领取赏金任务
    me_giveup_reward_mission, //放弃赏金任务
    me_quick_reward_mission, //快速刷新赏金任务   
    me_award_reward_mission, //赏金任务面板领取赏金任务
    //成长任务和每日活跃度任务
    GROW_MISSION_UPDATE,
    GROW_MISSION_CLOSE,
    DAILY_MISSION_UPDATE,
    DAILY_MISSION_CLOSE,

    me_select_strategos,
    me_eye_effect,
    CHECK_MISSION_FINISH,
    COMMIT_MISSION,
    /// <summary>
    /// DIALOGUE_FINISH also answers to MISSION_DIALOG_CLOSE at the end, so one switch over
    /// MissionEvent may hold only one of the two as a case.
    /// </summary>
    DIALOGUE_FINISH,
    GET_MISSION,
    JUMP_DIALOGUE,
    JUMP_DIALOGUE_WITH_REWARD,
    JUMP_INPUT_NAME,
    JUMP_VICTORY,
    MISSION_CHANGED,
    MISSION_DIALOGUE,
    MISSION_TIP,
    MOVECLIP_FADE_IN,
    MissionMessage_GC_ACCEPT,
    MissionMessage_GC_COMPLETE,
    MissionMessage_GC_Reward,
    OnGuideStart,
    OnRoleArriveCity,
    OnRoleGotoMission,
    OnShowCityPanel,
    SHOW_NEW_MISSION,
    SHOW_SANSHOU_DIALOGUE_LAST,
    // a finished dialogue, under the name the battle guide's dialogue step takes
    MISSION_DIALOG_CLOSE = DIALOGUE_FINISH,
}
public enum OutputGoToEvent
{
    OGE_Show,
    OGE_Close,
    OGE_Show_Fuwen,//符文的跳转界面
}
public enum OutputGoToType
{
    Shop = 1,
    Discovery = 2,
    Sweep = 3,
    Salary = 4,
    Customs = 5,
    Others = 6,
    Bigsail = 7,
    /// <summary>
    /// OutsideFort has no value of its own and follows Bigsail = 7 as 8; 0 names no member, so an
    /// unset field matches none of them.
    /// </summary>
    OutsideFort,
}
/// <summary>
/// Takes its payload as a bare object, so a handler casts it to the type it expects before using
/// its members; returns nothing.
/// </summary>
public delegate void ProtocolAction(object obj);
public enum ResourceTipEvent
{
    /// <summary>
    /// NoDiamond to OnBuyGold are 0 to 5 by position; OPEN_NOPOWER_VIEW is 3, and four names share
    /// OnBuyDiamond's 4, so at most one of those four can be a case label in one switch.
    /// </summary>
    NoDiamond,
    NoGold,
    NoPower,
    NoPowerToBuy,
    OnBuyDiamond,
    OnBuyGold,
    // the same events under the names their senders use
    OPEN_NOPOWER_VIEW = NoPowerToBuy,
    CLICK_ON_DIAMOND_SHOP = OnBuyDiamond,
    OPEN_RESOURCE_TIP = OnBuyDiamond,
    ShowDiamondTip = OnBuyDiamond,
    CLICK_ON_GOLD_SHOP = OnBuyGold,
    ShowResourceTip = OnBuyGold,
}
public enum RewardType
{
    NONE = 0,

    /// <summary>
    /// 物品
    /// </summary>
    ITEM = 1,

    /// <summary>
    /// 银币（游戏内货币）
    /// </summary>
    GOLD = 2,

    /// <summary>
    /// 金币
    /// </summary>
    DIAMOND = 3,

    /// <summary>
    /// 经验值
    /// </summary>
    EXP = 4,

    /// <summary>
    /// 武将 
    /// </summary>
    CARD = 5,

    /// <summary>
    /// 帮派贡献
    /// </summary>
    GANG_COIN = 6,

    /// <summary> 功勋
    /// 功勋 
    /// </summary> 
    EXPLOIT_COIN = 7,

    /// <summary>
    /// 战功值
    /// </summary>
    GENERAL_EXP = 8,
    /// <summary>
    /// Debris follows GENERAL_EXP = 8 as 9; the aliases after it reuse 3, 6 and 2.
    /// </summary>
    Debris,
    Diamond = DIAMOND,
    GangCoin = GANG_COIN,
    Gold = GOLD,
    /// <summary>
    /// Junling's explicit 10 is needed: an unvalued name after Gold = GOLD would count on from 2 to
    /// 3 and share DIAMOND's value; Ration, Stone and Vit then follow as 11, 12 and 13.
    /// </summary>
    Junling = 10,
    Ration,
    Stone,
    Vit,
}
public enum QuickMsgType
{
    /// <summary>
    /// 战斗中
    /// </summary>
    InBattle,
    /// <summary>
    /// 世界频道
    /// </summary>
    InWorldChanel,
}
public enum RankEvent
{
    rank_show_player_info,
    GC_RANKLIST_LIST,
    Event1,
    Event2,
}
public enum RoleEvent
{
    GC_LEVELUP,
    GC_LEVEL_GET_EXP ,
    GC_LEVEL_INFO,
    /// <summary>
    /// GC_VIP_GOODS_LIST, GC_VIP_RECEIVE_GOODS and GC_VIP_UPGRADE_PUSH are 3, 4 and 5, and each is
    /// shared with two aliases below.
    /// </summary>
    GC_VIP_GOODS_LIST ,
    GC_VIP_RECEIVE_GOODS,
    GC_VIP_UPGRADE_PUSH,
    INITIATIVE_LEVEL_UP,
    ROLE_EXP1,
    ROLE_GC_INIT_INFO,
    levelup,
    // the VIP answers under the names their listeners take (the main screen, the VIP window)
    ROLE_GC_VIP_GOODS_LIST = GC_VIP_GOODS_LIST,
    ROLE_GC_VIP_RECEIVE_GOODS = GC_VIP_RECEIVE_GOODS,
    ROLE_GC_VIP_UPGRADE_PUSH = GC_VIP_UPGRADE_PUSH,
    VIP_GOODS_LIST = GC_VIP_GOODS_LIST,
    VIP_RECEIVE_GOODS = GC_VIP_RECEIVE_GOODS,
    VIP_UPGRADE_PUSH = GC_VIP_UPGRADE_PUSH,
}
public enum SDKLogStageType
{
    CityDungeon,
    Chaos,
    BigChannel,
}
public enum UnifyAwardEvent
{
    PrepareToShowUnifyAward = 0,
    ShowUnifyAward = 1,
    ShowAward = 2,
    ShowCard = 3,
    HideCard = 4,
    ShowSkill = 5,
    HideSkill = 6,
    ShowGeneral = 7,
    HideGeneral = 8,
    ShowItem = 9,
    HideItem = 10,
    ShowGoEffect = 11,
    HideGoEffect = 12,
    /// <summary>
    /// Values 0 to 12 are explicit; the UNIFYAWARD_ names count on from HideGoEffect = 12, so this
    /// is 13 and UNIFY_AWARD 19.
    /// </summary>
    UNIFYAWARD_ONCLICK_CARD,
    UNIFYAWARD_ONCLICK_ITEM,
    UNIFYAWARD_ONCLICK_SKILL,
    UNIFYAWARD_UNCLICK_CARD,
    UNIFYAWARD_UNCLICK_ITEM,
    UNIFYAWARD_UNCLICK_SKILL,
    UNIFY_AWARD,
}
public enum VipShopEvent
{
    vs_GC_VIP_SHOP_INFO,
    vs_GC_VIP_SHOP_BUY,
    vs_GC_VIP_SHOP_RESIDENT,
    vs_GC_VIP_SHOP_REFRESH,
    vs_GC_VIP_SHOP_CAN_BUY,
    vs_show_buy_item,
    vs_show_shop_buy,
    VIP_SHOP_BUY_BUY,
    VIP_SHOP_BUY_LEFTTIME,
    VIP_SHOP_BUY_PANEL,
    VIP_SHOP_BUY_REFERSH,
    VIP_SHOP_BUY_RESIDENT,
    VIP_SHOP_BUY_RESIDENT_FAILURE,
    Vip_Relic_Open_Tips,
}
public enum PlayerEvent
{
    pe_get_curr_power,
    pe_update_power,
    pe_update_diamond,
    pe_update_gold,
    pe_update_basis,
    pe_update_facebook,
    pe_update_cdk,
    pe_update_player_name,
    CALLBACK_DanGrading,
    Diamond_Change,
    EquipPlayerBack,
    Gold_Change,
    Power_Change,
    UPDATE_CDK,
}
public enum PlayerInformationEvent
{
    pie_gc_player_update_icon,
    pie_gc_player_update_name,
    pie_gc_player_update_name_after_update_data,
    pie_gc_chat_update_signatu,
    pie_open_vip_view,
    pie_finish_update_icon,
    pie_update_icon,
    pie_reLogin,
    pie_Exit_Game,
    pie_Service,
    pie_BuyOrder,
    BUY_STRENGTH,
    /// <summary>
    /// Change_PlayerIcon is 12 and Change_Player_Name 13, the numbers UpdateIcon and UpdateName
    /// reuse; pie_update_icon (6) is a separate value.
    /// </summary>
    Change_PlayerIcon,
    Change_Player_Name,
    EditorNameCallback,
    refresh_heroInfo,
    // the icon and the name changed, under the names the information panel and the main screen take
    UpdateIcon = Change_PlayerIcon,
    UpdateName = Change_Player_Name,
}


public enum StoreEvent
{
    /// <summary>
    /// 进入商店
    /// </summary>
    se_GC_STORE_GET_GOODS,

    /// <summary>
    /// 购买成功
    /// </summary>
    se_GC_STORE_BUY_GOODS,

    se_click_some_item,
    GC_BUY_GOODS_SUCCESS,
    GC_GET_GOODS_SUCCESS,
    SHOW_BUY_PANEL,
}
public enum ShopEvent
{
    /// <summary> 商店界面 </summary>
    se_enter_shop,

    /// <summary> 购买成功 </summary>
    se_buy_success,

    /// <summary> 检查首冲 </summary>
    se_first_recharge_check,

    /// <summary> 推送首冲 </summary>
    se_first_recharge_push,

    /// <summary> 领取首冲 </summary>
    se_first_recharge_receive,

    /// <summary> 领取首冲 </summary>
    gc_first_recharge,

    /// <summary> 领取月卡 </summary>
    gc_month_card_info,

    /// <summary> 领取月卡 </summary>
    gc_receive_month_card,
    SHOP_BUY_GOODS_SUCCEED,
    SHOP_ENTER_SHOP,
}
/// <summary>
/// Values start at 1, so the zero default of a FortType field names no member.
/// </summary>
public enum FortType
{
    /// <summary> 普通城塞 </summary>
    common = 1,
    /// <summary> 英雄之都 </summary>
    hero = 2,
    /// <summary> 地宫城塞 </summary>
    diyu = 3,
}
public enum FortState
{
    /// <summary> 未开启 </summary>
    closed = 0,

    /// <summary> 开启 </summary>
    opened = 1,

    /// <summary>
    /// capture is 2; with the aliases below, five further names map onto closed (0) or capture, and
    /// none onto opened.
    /// </summary>
    capture = 2,
    // the names the forts' windows use: not opened yet, or taken
    LOCK = closed,
    NOT_START = closed,
    close = closed,
    ALREADYGOT = capture,
    Passed = capture,
}
public enum SettingEvent
{
    se_open_sound,
    se_open_broadcast,
    se_close_broadcast,
    se_commit_cdkey,
    se_return_login,
}



/// <summary>
/// Explicit values put stNull last at 3, so an unset SceneType field reads as stFight, not stNull.
/// </summary>
public enum SceneType
{
    stFight = 0,
    stMap = 1,
    stLogin = 2,
    stNull = 3,
}
public enum SkillEvent
{
    se_set_firend_area,
    se_set_general_area,
    se_add_friend_troop,
    se_delete_friend_troop,
    se_add_general_troop,
    se_delete_general_troop,
    se_use_friend_skill,
    se_use_general_skill,
    se_show_gemeral_skill_feature,
    se_select_friend_skill,
    se_select_general_skill,
    se_update_friend_skill_prefab,
    se_use_friend_skill_prefab,
    se_reback_friend_skill_prefab,
    se_shade_alpha_firend_skill,
    se_use_general_skill_prefab,
    se_reback_general_skill_prefab,
    se_shade_alpha_general_skill,
    se_show_skill_tip,
    se_close_skill_tip,
    CAST_SKILL,
    /// <summary>
    /// CREATE_SKILL_ARM is 21 and SKILL_DO_PLAY 26 by position, the numbers GENERAL_SKILL_IN_USE
    /// and UseGeneralSkill reuse.
    /// </summary>
    CREATE_SKILL_ARM,
    GENERAL_SKILL_CASTING_OVER,
    GENERAL_SKILL_DAMAGE,
    GENERAL_SKILL_PRESS_SEND,
    GENERAL_SKILL_REBACK,
    SKILL_DO_PLAY,
	// a cast general skill: the button's cooldown and the skill's play
	GENERAL_SKILL_IN_USE = CREATE_SKILL_ARM,
	UseGeneralSkill = SKILL_DO_PLAY,
}
public enum StrategosModuleEvent
{
    /// <summary>
    /// 获取所有的军师信息
    /// </summary>
    GC_STRATEGOS,

    /// <summary>
    /// 添加军师
    /// </summary>
    GC_ADD_STRATEGOS,

    /// <summary>
    /// 升级军师，升阶，和吞噬经验
    /// </summary>
    GC_UPDATE_STRATEGOS,

    /// <summary>
    /// 提升军师星级
    /// </summary>
    GC_ADD_STAR,

    /// <summary>
    /// 提升军师技能
    /// </summary>
    GC_SKILL_UPGRADE,

    /// <summary>
    /// 打开军师界面
    /// </summary>
    GC_STRATEGOS_MAIN,
    GC_SKILL_REPLACE,
    se_selected_strategos,
    se_change_strategos_model,
    se_hide_skill_tip,
    /// <summary>
    /// se_show_skill_tip (10) and SHOW_SKILL_TIP (27) are different values, and only SHOW_SKILL_TIP
    /// is shared with ShowTips, so a handler keyed to one never sees the other.
    /// </summary>
    se_show_skill_tip,
    se_upgrade_skill,

    GC_EMBATTLE_UPDATE,
    GC_EMBATTLE_UPDATE_WRONG,
    se_update_main_strategos,

    se_update_strengthen_exp,
    se_update_strengthen_info,
    se_update_strategos_equip,
    ADD_STAR,
    ADD_STRATEGOS,
    ADD_STRATEGOS_EMBATTLE,
    ALL_INFO,
    COLSE_BUILD_VIEW,
    HIDE_SKILL_TIP,
    LOCAL_UPDATE_STRENGTHEN_DATA,
    PUSH_SELECTED_STRATEGOS,
    SELECTED_STRATEGOS,
    SHOW_SKILL_TIP,
    STRATEGOS_MAIN,
    UPDATE_EMBATTLE_EQUIP,
    UPDATE_STRATEGOS,
    UPDATE_STRENGTHEN_VIEW,
    UPGRADE_SKILL,
    // the skill item's tip and upgrade, and the strengthen item's change, as the windows take them
    UpdateSkill = UPGRADE_SKILL,
    ShowTips = SHOW_SKILL_TIP,
    CloseTips = HIDE_SKILL_TIP,
    Strengthen_Changed_Strategos = LOCAL_UPDATE_STRENGTHEN_DATA,
}
public enum SoundEvent
{
    se_general_idle1,
    se_general_attack1,
    se_play_animation,
    se_troop_die,
    se_fight_add_buff,
    se_fight_clear_buff,
    se_fight_lose_blood,
    se_fight_role_burn,
    PLAYER_DEAD,
}
public enum UIEffectType
{
    /// <summary>
    /// uetOpenSecond's 0x03 holds the bits of both uetOpen (0x01) and uetOpenNull (0x02), so a bit
    /// test for either also matches it; uetCloseNull is 0 and the default.
    /// </summary>
    uetCloseNull = 0,
    uetOpen = 0x01,
    uetOpenNull = 0x02,
    uetOpenSecond = 0x03,
}
public interface WindowListener
{
    /// <summary>
    /// Gets the event kind and the window together, so one listener can serve several windows and
    /// every step.
    /// </summary>
    void Execute(WindowEvent evt, WindowBase window);
}
public enum WindowEvent
{
    weOpen,
    weOpenAfter,
    weClose,
    weCloseBefore,
}
