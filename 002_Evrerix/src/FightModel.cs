/*
 * Receives the server's battle messages, turns them into shared battle state on GlobalData and
 * into Messenger broadcasts, and sends the player's battle requests back through NetService. Init
 * must run before a battle: it creates the FightSkillScript, which takes the per-unit messages,
 * then registers this model's handlers and its Messenger listeners. A battle runs as fight init
 * (clear state, parse the scene, enter the battle scene), then init end (which may broadcast the
 * hand click that sends the stand-to request), then begin fight. A win, an abnormal end or a
 * failed stand-to all finish in FightEnd. Guidance that starts before the battle is held in
 * guideId and opened when the battle-start event comes back to this model.
 */
using Civil.Modules.Battle.Mng;
using Civil;
using Civil.Const;
using Config;
using System;
using UnityEngine;
using RDGUI = DestMath.RDGUI;

public class FightModel
{
    /// <summary>
    /// The only instance, as the constructor is private; its handlers exist only after Init is
    /// called on it.
    /// </summary>
    public static readonly FightModel Instance = new FightModel();
    
    private FightModel()
    {
    }

    /// <summary>
    /// Created in Init the first time only, then kept for the life of the model.
    /// </summary>
    private FightSkillScript fss;

    /// <summary>
    /// Guide texts keyed by id from guide.xml, loaded on first use by LoadGuideInfo and kept
    /// afterward.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, string> guideDictionary;

    //引导id
    private int guideId = -1;

    /// <summary>
    /// Sends the stand-to request only while GlobalData.IsHandclasp is false, and sets the flag
    /// first. It is reached both from the player's click and from GC_FIGHT_INIT_END broadcasting
    /// the same click event, so the flag stops a second send until other code clears it.
    /// </summary>
    private void OnReqHandclasp()
    {
        if (GlobalData.IsHandclasp == false)
        {
            GlobalData.IsHandclasp = true;
            NetService.Send(new C2004_CG_STAND_TO_1027());
        }
    }

    private void OnReqSurrender()
    {
        NetService.Send(new C2004_CG_SURRENDER_1024());
    }

    /// <summary>
    /// Reached through the guide_action_done event with the finished guide's id. It puts Unity's
    /// time scale back to normal speed before telling the server that the guidance has ended.
    /// </summary>
    private void OnReqSendGuideResult(int index)
    {
        Time.timeScale = 1;
        C2004_CG_END_GUIDANCE_1045 res = new C2004_CG_END_GUIDANCE_1045();
        res.guidanceId = index;
        NetService.Send(res);
    }

    /** 战斗消息初始化
	 */
    public void Init()
    {
        // The skill script registers its own handlers, so it must be created here before any
        // battle message can reach it; once, as this model's own handlers are registered once.
        if (fss == null)
        {
            fss = new FightSkillScript();
            fss.Init();
        }

        NetService.Add(C2004_GC_FIGHT_INIT.CmdKey, GC_FIGHT_INIT);
        NetService.Add(C2004_GC_INIT_GENERAL.CmdKey, GC_INIT_GENERAL);
        NetService.Add(C2004_GC_INIT_CARDS.CmdKey, GC_INIT_CARDS);
        NetService.Add(C2004_GC_ADD_CARDS.CmdKey, GC_ADD_CARDS);
        NetService.Add(C2004_GC_UPDATE_PROVISION.CmdKey, GC_UPDATE_PROVISION);
        NetService.Add(C2004_GC_ADD_CONTROL.CmdKey, GC_ADD_CONTROL);
        NetService.Add(C2002_GC_ADD_TROOP.CmdKey, GC_ADD_TROOP);
        NetService.Add(C2004_GC_SKILL_ADD_TROOP.CmdKey, GC_SKILL_ADD_TROOP);
        NetService.Add(C2002_GC_MOVE.CmdKey, GC_MOVE);
        NetService.Add(C2002_GC_STOP.CmdKey, GC_STOP);
        NetService.Add(C2002_GC_DELETE_VISUAL.CmdKey, GC_DELETE_VISUAL);
        NetService.Add(C2004_GC_FIGHT_INIT_END.CmdKey, GC_FIGHT_INIT_END);
        NetService.Add(C2004_GC_STAND_TO.CmdKey, GC_STAND_TO);
        NetService.Add(C2004_GC_BEGIN_FIGHT.CmdKey, GC_BEGIN_FIGHT);
        NetService.Add(C2004_GC_SURRENDER.CmdKey, GC_SURRENDER);
        NetService.Add(C2004_GC_WIN.CmdKey, GC_WIN);
        NetService.Add(C2004_GC_BATTLE_ING_ABNORMAL.CmdKey, GC_BATTLE_ING_ABNORMAL);
        NetService.Add(C2004_GC_FULL_FOOD.CmdKey, GC_FULL_FOOD);
        NetService.Add(C2004_GC_ENEMY_GENERAL.CmdKey, GC_ENEMY_GENERAL);
        NetService.Add(C2004_GC_ENEMY_SKILL.CmdKey, GC_ENEMY_SKILL);
        NetService.Add(C2004_GC_ENEMY_CARD.CmdKey, GC_ENEMY_CARD);
        NetService.Add(C2004_GC_TROOP_DIALOG.CmdKey, GC_TROOP_DIALOG);
        NetService.Add(C2004_GC_ENEMY_EMBATTLE.CmdKey, GC_FRIEND_EMBATTLE);
        NetService.Add(C2004_GC_GUIDANCE_START.CmdKey, GC_GUIDANCE_START);
        NetService.Add(C2004_GC_GUIDANCE_END.CmdKey, GC_GUIDANCE_END);
        NetService.Add(C2004_GC_BETRAY.CmdKey, GC_BETRAY);
        NetService.Add(C2004_GC_UPDATE_WAVE.CmdKey, GC_UPDATE_WAVE);
        NetService.Add(C2004_GC_SEND_MESSAGE.CmdKey, GC_SEND_MESSAGE);
        NetService.Add(C2001_GC_FIGHT_DROPS.CmdKey, GC_FIGHT_DROPS);
        NetService.Add(C2006_GC_PVP_FINISH.CmdKey, GC_PVP_FINISH);
        NetService.Add(C2004_GC_BATTLE_TIP.CmdKey, GC_BATTLE_TIP);
        // Messenger listeners are added last; they let UI clicks and the battle start and end
        // events reach this model.
        this.InitEventListener();
    }

    private void GC_BATTLE_TIP(System.Object val)
    {
        C2004_GC_BATTLE_TIP msg = (C2004_GC_BATTLE_TIP)val;
    }

    /// <summary>
    /// Besides the UI click events, this model listens for the battle start that it broadcasts
    /// itself in GC_BEGIN_FIGHT, which is how a deferred guide gets opened.
    /// </summary>
    private void InitEventListener()
    {
        Messenger.AddListener(GameEvent.BATTLE_START.ToString(), OnBattleStart);
        Messenger.AddListener(GameEvent.BATTLE_END.ToString(), OnBattleEnd);

        Messenger.AddListener(BattleEvent.BATTLE_CLICK_HAND.ToString(), OnReqHandclasp);
        Messenger.AddListener(BattleEvent.BATTLE_CLICK_SURRENDER.ToString(), OnReqSurrender);
        Messenger.AddListener<int>("guide_action_done", OnReqSendGuideResult);

    }

    private void GC_PVP_FINISH(System.Object val)
    {
        // Hands the PvP result to the conquest totals, which GC_FIGHT_INIT clears at the start of
        // each battle.
        GlobalData.OutputDataMng.ConquestTotal.SetData(val as C2006_GC_PVP_FINISH);
    }

    private void GC_FIGHT_DROPS(System.Object val)
    {
        C2001_GC_FIGHT_DROPS msg = val as C2001_GC_FIGHT_DROPS;
        // Clearing first makes the new reward list replace any earlier one rather than add to it.
        GlobalData.DropVo.Clear();
        GlobalData.DropVo.SetData( msg.rewardList );
    }

    private void GC_SEND_MESSAGE(System.Object val)
    {
        C2004_GC_SEND_MESSAGE msg = val as C2004_GC_SEND_MESSAGE;
        // A nonzero status is an error: it is shown in a one-button window, and the message text
        // is not broadcast.
        if( msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(msg.status));
            return;
        }
        Messenger.Broadcast<string>(BattleEvent.MESSAGE_GUIDE_INFO.ToString(), msg.msg);
    }

    private void GC_FULL_FOOD(System.Object val)
    {
    }

    private void GC_SURRENDER(System.Object val)
    {
    }

    private void GC_WIN(System.Object val)
    {
        C2004_GC_WIN msg = (val as C2004_GC_WIN);
        // FightEnd compares the winning camp with the player's camp to decide whether the player
        // won.
        int winCampId = msg.win_camp;
        FightEnd(winCampId);
    }


    /// <summary>
    /// An abnormal battle ends as a loss: the player's camp plus 100 can never equal the player's
    /// camp, so FightEnd records no win.
    /// </summary>
    private void GC_BATTLE_ING_ABNORMAL(System.Object val)
    {
        //设置战斗结束  
        FightEnd(GlobalData.PlayerVo.camp + 100);
    }

    private void GC_STAND_TO(System.Object val)
    {
        C2004_GC_STAND_TO msg = val as C2004_GC_STAND_TO;
        // A failed stand-to ends the battle as a loss, in the same way as GC_BATTLE_ING_ABNORMAL.
        if ( msg.status != 0 )
        {
            FightEnd( GlobalData.PlayerVo.camp + 100 );
        }
    }

    /// <summary>
    /// Common end of a battle for a win, an abnormal end and a failed stand-to. It marks the battle
    /// as ended, drops any pending rewards held in DropVo and broadcasts the winning camp.
    /// </summary>
    private void FightEnd( int winCampId )
    {
        GlobalData.IsBattleEnd = true;
		GlobalData.DropVo.Clear();
        // The assignment inside the condition stores the win flag on SceneCityPanel and tests it
        // at once. For example, with player camp 2, a winCampId of 2 stores true and plays the
        // success sound, while 102 stores false and plays nothing.
        if(SceneCityPanel.lastFightWin = winCampId == GlobalData.PlayerVo.camp)
        {
            AudioManager.Play(AudioEnum.Audio_Fight_Success);
        }
        Messenger.Broadcast<int>(BattleEvent.MESSAGE_GE_END.ToString(), winCampId);
    }

    private void GC_FIGHT_INIT_END(System.Object val)
    {
        // The server side of initialization is marked done here, then CheckBattleInit decides
        // IsBattleReady. Only when the battle is ready does the hand-click event go out; it
        // reaches OnReqHandclasp, which sends the stand-to request.
        GlobalData.IsServerInited = true;
        GlobalData.CheckBattleInit();
        if (GlobalData.IsBattleReady)
		{
			Messenger.Broadcast(BattleEvent.BATTLE_CLICK_HAND.ToString());
		}
    }

    private void GC_BEGIN_FIGHT(System.Object val)
    {
        // The time carried by the message becomes the battle's time limit.
        long time = (val as C2004_GC_BEGIN_FIGHT).time;
        GlobalData.IsBattleStart = true;
        GlobalData.SceneVo.TimeLimited = time;
        GlobalData.PlayerVo.KillEnemyNumber = 0;
        // The start time is the number of seconds since local midnight, from 0 to 86399, truncated
        // to int.
        GlobalData.PlayerVo.StartFightTime = (int)DateTime.Now.TimeOfDay.TotalSeconds;
        // This same broadcast reaches OnBattleStart in this model, which opens any guide held back
        // by GC_GUIDANCE_START.
        Messenger.Broadcast(GameEvent.BATTLE_START.ToString());//开始战斗
    }

    private void GC_ADD_CONTROL(System.Object val)
    {
        C2004_GC_ADD_CONTROL msg = (C2004_GC_ADD_CONTROL)val;
        // AddTroop later looks up the controls registered here by controlId to find a troop's
        // owner and camp. A troop whose control has not arrived yet gets camp 0 and counts as an
        // enemy.
        GlobalData.SceneVo.AddControl(new listControlInit { playerId = msg.playerId, campId = msg.campId, controlId = msg.controlId, vidiconId = msg.vidiconId });
    }

    private void GC_ADD_TROOP(System.Object val)
    {
        C2002_GC_ADD_TROOP msg = (C2002_GC_ADD_TROOP)val;
        AddTroop(msg.visualId, msg.controlId, msg.troopId, msg.attrId, msg.level, msg.x, msg.y, msg.hp, msg.maxHp, msg.troopAttrList, false);
    }

    // a troop a skill calls in
    private void GC_SKILL_ADD_TROOP(System.Object val)
    {
        C2004_GC_SKILL_ADD_TROOP msg = (C2004_GC_SKILL_ADD_TROOP)val;
        AddTroop(msg.visualId, msg.controlId, msg.troopId, msg.attrId, msg.level, msg.x, msg.y, msg.hp, msg.maxHp, msg.troopAttrList, true);
    }

    /// <summary>
    /// A troop the server placed becomes a unit of the battle: its side from its control (the player's own,
    /// its camp's or the enemy's), its kind, AI and attack from the troop table, its warning and view radii
    /// from attr. Server cells are half units and the server's x is the client's z, as in path moves.
    /// </summary>
    private void AddTroop(int visualId, int controlId, int troopId, int attrId, int level, int x, int y, int hp, int maxHp, listAttr[] attrs, bool isCall)
    {
        // Either lookup may yield null. The fields they feed are then left unset, and the name
        // becomes empty.
        TroopData troop = DATA.GetItemInFileById("troop", troopId) as TroopData;
        AttrData attr = DATA.GetItemInFileById("attr", attrId) as AttrData;
        listControlInit control = GlobalData.SceneVo.GetControlVO(controlId);
        EntityVO vo = new EntityVO();
        vo.VisualId = visualId;
        vo.BaseId = attrId;
        vo.TroopBaseId = troopId;
        vo.Level = level;
        vo.IsCall = isCall;
        vo.CampId = control != null ? control.campId : 0;
        vo.BelongForce = control != null && control.playerId == GlobalData.PlayerVo.playerId ? Force.Mine
            : control != null && control.campId == GlobalData.PlayerVo.camp ? Force.Ally : Force.Enemy;
        vo.Name = troop != null ? troop.name : string.Empty;
        if (troop != null)
        {
            vo.TroopAiId = troop.ai;
            vo.BType = (BForce)troop.troop_type;
            vo.attackTemple = troop.skill_code;
            vo.isHasBroken = troop.broken != 0;
        }
        // Only arrow towers, granaries and main buildings count as buildings. The check reads
        // BType even when no troop row was found.
        vo.IsBuilding = vo.BType == BForce.ArrowTower || vo.BType == BForce.Granary || vo.BType == BForce.MainBuilding;
        if (attr != null)
        {
            vo.Wd = attr.wd;
            vo.Vi = attr.vi;
        }
        // Example: a server x of 10 and y of 7 become 5 and 3.5.
        vo.NoReviseX = x * 0.5f;
        vo.NoReviseY = y * 0.5f;
        vo.SetTroopHP(hp, maxHp);
        vo.SetTroopAttribut(attrs, true);
        // The finished unit goes out by event; this model keeps no reference to it.
        Messenger.Broadcast<EntityVO>(BattleEvent.be_add_troop_ref.ToString(), vo);
    }

    // the server moved a unit to a cell: it is put there
    private void GC_MOVE(System.Object val)
    {
        C2002_GC_MOVE msg = (C2002_GC_MOVE)val;
        // The arguments go y first, then x, so a server cell of (x 6, y 3) arrives as (1.5, 3) to
        // match the client's swapped axes.
        Messenger.Broadcast(BattleEvent.BE_REVISE_POSITION.ToString(), (System.Object)msg.visualId, (System.Object)(msg.y * 0.5f), (System.Object)(msg.x * 0.5f));
    }

    // the server stopped a unit at a cell
    private void GC_STOP(System.Object val)
    {
        C2002_GC_STOP msg = (C2002_GC_STOP)val;
        // Uses the same scaling and axis order as GC_MOVE, but tells listeners to interrupt the
        // move rather than revise the position.
        Messenger.Broadcast(BattleEvent.BE_INTERRUPT_POSITION.ToString(), (System.Object)msg.visualId, (System.Object)(msg.y * 0.5f), (System.Object)(msg.x * 0.5f));
    }

    private void GC_DELETE_VISUAL(System.Object val)
    {
        int visualId = ((C2002_GC_DELETE_VISUAL)val).visualId;
        // Two separate removal events carry the same id: the battle-entity removal goes first,
        // then the plain troop removal.
        Messenger.Broadcast<int>(BattleEvent.BE_REMOVE_TROOP.ToString(), visualId);
        Messenger.Broadcast<int>(BattleEvent.REMOVE_TROOP.ToString(), visualId);
    }

    private void GC_FIGHT_INIT(System.Object val)
    {
        // Everything from the last battle is reset before the new scene is parsed, including any
        // guide still pending.
        GlobalData.ClearBattleData();
        guideId = -1;
        // Parsing must come before the reads of CurrentBattleData and Config below, because both
        // come from the parsed scene.
        GlobalData.SceneVo.ParseSceneInfo(val as C2004_GC_FIGHT_INIT);
        Log("####  GC_FIGHT_INIT: " + GlobalData.SceneVo.FightScript);
        GlobalData.OutputDataMng.OutputTotal.Clear();
        GlobalData.OutputDataMng.ConquestTotal.Clear();
        GlobalData.IsBattleEnd = false;

        //分配深渊掉落空间
        int enemiesCount = GlobalData.SceneVo.CurrentBattleData.enemies;
        // The drop space is sized by the battle's enemy count, taken from the parsed scene.
        GlobalData.DropVo.Allocation(enemiesCount);
        //进入战斗场景
        if (GlobalData.SceneVo.IsPvp)
        {
            // A PvP battle enters the battle scene 1.5 seconds later, through deplayMessage and
            // with the PvP load type; other battles enter it at once.
            SingletonMono<GameBehaviourUtils>.Instance.DelayAction(deplayMessage,1.5f);
        }
        else
        {
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBattle, GlobalData.SceneVo.Config.model);
        }
    }

    private void deplayMessage()
    {
        ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBattle, GlobalData.SceneVo.Config.model, LoadType.ltPvp);
    }

    private void GC_ADD_CARDS(System.Object val)
    {
        Messenger.Broadcast<C2004_GC_ADD_CARDS>(BattleEvent.CARD_ADD.ToString(), val as C2004_GC_ADD_CARDS);
    }

    private void GC_INIT_GENERAL(System.Object val)
    {
        // General data is broadcast only when both the client and the server sides are ready.
        // Before that it is parked on PlayerVo.initGeneralData for later readers, and a later
        // message overwrites an earlier parked one.
        if (GlobalData.IsBattleReady && GlobalData.IsServerInited)
        {
            Messenger.Broadcast<System.Object>(BattleEvent.GENERAL_INIT.ToString(), val);
        }
        else
        {
            CacheData cacheData = GlobalData.PlayerVo;
            cacheData.initGeneralData = val;
        }
    }

    private void GC_UPDATE_PROVISION( System.Object val )
    {
        C2004_GC_UPDATE_PROVISION msg = val as C2004_GC_UPDATE_PROVISION;
        int lastprovision = msg.lastProvision;
        int updateprovison = msg.updateProvision;
        // The player data is updated before the broadcast, so listeners already see the new
        // provision; both the old and the new values are sent.
        GlobalData.PlayerVo.Do_UpdateProvision( lastprovision, updateprovison );
        Messenger.Broadcast( BattleEvent.UPDATE_PROVISION.ToString(), (System.Object)lastprovision, (System.Object)updateprovison );
    }

    private void GC_INIT_CARDS(System.Object val)
    {
        // Follows the same readiness rule as GC_INIT_GENERAL, parking the cards in initCardsData.
        if (GlobalData.IsBattleReady && GlobalData.IsServerInited)
        {
            Messenger.Broadcast<System.Object>(BattleEvent.INIT_CARD_INFO.ToString(), val);
        }
        else
        {
            CacheData cacheData = GlobalData.PlayerVo;
            cacheData.initCardsData = val;
        }
    }


    private void GC_FRIEND_EMBATTLE(System.Object obj)
    {
        C2004_GC_ENEMY_EMBATTLE msg = (C2004_GC_ENEMY_EMBATTLE)obj;
        if (msg.status != 0)
        {
            return;
        }
    }

    private void GC_TROOP_DIALOG(System.Object obj)
    {
        C2004_GC_TROOP_DIALOG msg = (C2004_GC_TROOP_DIALOG)obj;
        if (msg.status != 0)
        {
            return;
        }
        Messenger.Broadcast<C2004_GC_TROOP_DIALOG>(BattleEvent.UPDATE_CHAT_MESSAGE.ToString(), msg);
    }

    private void GC_ENEMY_CARD(System.Object obj)
    {
        C2004_GC_ENEMY_CARD msg = (C2004_GC_ENEMY_CARD)obj;
        if (msg.status != 0)
        {
            return;
        }
        // The action is stored on SceneVo and the broadcast has no payload, so listeners read the
        // enemy's card from SceneVo.
        GlobalData.SceneVo.AddEnemyAction(msg);
        Messenger.Broadcast(BattleEvent.BATTLE_ANALYTICAL_ENEMY_CARD.ToString());
    }

    private void GC_ENEMY_SKILL(System.Object obj)
    {
        C2004_GC_ENEMY_SKILL msg = (C2004_GC_ENEMY_SKILL)obj;
        if (msg.status != 0)
        {
            return;
        }
        // As with enemy cards, the skill is kept on SceneVo and only a bare notice goes out.
        GlobalData.SceneVo.AddEnemyAction(msg);
        Messenger.Broadcast(BattleEvent.BATTLE_ANALYTICAL_ENEMY_SKILL.ToString());
    }

    private void GC_ENEMY_GENERAL(System.Object obj)
    {
        C2004_GC_ENEMY_GENERAL msg = (C2004_GC_ENEMY_GENERAL)obj;
        if (msg.status != 0)
        {
            return;
        }
        // The general id and star are stored before the notice goes out, because the notice
        // carries neither.
        GlobalData.SceneVo.EnemyGaneralId = msg.generalId;
        GlobalData.SceneVo.EnemyGeneralStar = msg.star;
        Messenger.Broadcast(BattleEvent.BATTLE_ANALYTICAL_ENEMY_GENERAL.ToString());
    }

    /// <summary>
    /// Opens a guide that arrived before the battle began, then resets guideId so the guide opens
    /// only once.
    /// </summary>
    private void OnBattleStart()
    {
        if (guideId > 0)
        {
            openBattleGuide(guideId);
            guideId = -1;
        }
    }
    //收到战斗结束，清空引导ID
    private void OnBattleEnd()
    {
        guideId = -1;
    }

    private void GC_GUIDANCE_START(System.Object obj)
    {
        C2004_GC_GUIDANCE_START msg = (C2004_GC_GUIDANCE_START)obj;
        Debug.Log("FightModel.GC_GUIDANCE_START(object obj) ---->:"+guideId);
        // Before the battle starts the id is only held, and OnBattleStart opens it later. After
        // the start the guide opens at once and any held id is dropped. In both cases the
        // guide-start event goes out.
        if (!GlobalData.IsBattleStart)
        {
            guideId = msg.guidanceId;
        }
        else
        {
            guideId = -1;
            openBattleGuide(msg.guidanceId);
        }
        Messenger.Broadcast(BattleEvent.BATTLE_GUIDE_START.ToString());
    }

    private void openBattleGuide(int guideId)
    {
        // An id of 0 or less means no guide, the same rule OnBattleStart applies. Nothing is shown
        // either when the text is empty or missing, when the scene is not a WarInstance, or when
        // it has no guide panel.
        if (guideId <= 0) return;
        string infoStr = LoadGuideInfo(guideId);
        if (infoStr == null || infoStr.Equals(string.Empty)) return;

        var sceneinstance = ApplicationGlobal.gameController.GetSceneInstance();
        WarInstance instance = sceneinstance as WarInstance;
        if (instance == null) return;

        if (instance.battleGuidePanel != null)
        {
            instance.battleGuidePanel.Show(guideId, infoStr);
        }
    }

    private string LoadGuideInfo(int index)
    {
        // guide.xml is read once, on the first call. Each child element needs a numeric id
        // attribute, because Int32.Parse throws otherwise, and the ids must be unique, because
        // Dictionary.Add throws on a repeated key.
        if (this.guideDictionary == null)
        {
            guideDictionary = new System.Collections.Generic.Dictionary<int, string>();
            System.Security.SecurityElement se = GameTool.LoadXmlFile(ResPath.ConfigPath + "/guide.xml");
            for (int i = 0; i < se.Children.Count; i++)
            {
                System.Security.SecurityElement subSp = (System.Security.SecurityElement)se.Children[i];
                int subId = Int32.Parse(subSp.Attribute("id"));
                guideDictionary.Add(subId, subSp.Text);
            }
        }
        // An id not in the file throws KeyNotFoundException from the indexer, while an entry with
        // no text returns null.
        return guideDictionary[index];
    }

    private void GC_GUIDANCE_END(System.Object obj)
    {
        Log(" GC_GUIDANCE_END ");
        C2004_GC_GUIDANCE_END msg = (C2004_GC_GUIDANCE_END)obj;

        // A failed end of guidance shows a fixed localized notice rather than the error text for
        // the status.
        if (msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(LS.Str("file_cs_FightModel_0"));
            return;
        }
    }

    private void GC_BETRAY(System.Object obj)
    {
    }

    private void GC_UPDATE_WAVE(System.Object obj)
    {
    }

    public void CG_BATTLE_WIN()
    {
        NetService.Send(new C2004_CG_BATTLE_WIN_1056());
    }

    public void CG_BUFF_USE(int skillBuffId)
    {
        C2004_CG_BUFF_USE_1063 buffUse = new C2004_CG_BUFF_USE_1063();
        buffUse.id = skillBuffId;
        NetService.Send(buffUse);
    }

    /// <summary>
    /// Calls to Log, including the building of their arguments, exist only in builds that define
    /// TRACE_ON, so the string concatenation at call sites costs nothing otherwise.
    /// </summary>
    [System.Diagnostics.Conditional("TRACE_ON")]
    protected void Log(System.Object msg)
    {
        UnityEngine.Debug.Log(Time.time + " **    FightModel: " + msg);
    }

    /// <summary>
    /// Only hero-owned attackers send a trigger request, but any skill passed in is then removed
    /// from the Simulator by its attackId. A skill saved by GC_CAN_TRIGGER_SKILL is therefore used
    /// up whether or not it was sent.
    /// </summary>
    public void SendSkill(Puppet attacker, Puppet target,  C2004_GC_CAN_TRIGGER_SKILL skill)
    {
        if (attacker != null && target != null && skill != null && attacker.VO.BelongForce == Civil.Const.Force.HERO)
        {
            NetService.Send(new C2004_CG_TRIGGER_SKILL_1053()
            {
                attackId = attacker.Id,
                targetId = target.Id,
                triggerSkillId = skill.moduleSkillModelId,
            });
        }

        if (skill != null)
        {
            Simulator.Instance.RemoveSkill(skill.attackId);
        }
    }

    public void SendAttack(Puppet attacker, Puppet target)
    {
        // An attack goes to the server only for a hero-owned attacker with a target; every other
        // call does nothing.
        if (attacker != null && target != null && attacker.VO.BelongForce == Civil.Const.Force.HERO)
        {
            NetService.Send(new C2004_CG_CASE_ATTACK_1004()
            {
                attackId = attacker.Id,
                targetId = target.Id,
                dX = target.Position.z, //客户端的z轴与服务器的x轴对应
                dY = target.Position.x
            });
        }
    }

}
