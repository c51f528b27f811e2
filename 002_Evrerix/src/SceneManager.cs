/*
 * Runs the client side of a battle scene: it builds cameras and the path grid from the scene
 * config, spawns and tracks battle units, replays server messages on them, and drives the start
 * countdown and the end-of-battle screens. Awake claims the static singleton and sets LockedOP and
 * Pause. Start builds the scene. The path_finder_ok message starts the countdown coroutine, and
 * GE_BATTLE_START clears both flags so units begin updating. Messenger handlers look units up in
 * DO by id and call their Sync_ methods. Removed units leave DO through a queue that FixedUpdate
 * drains, and BattleLose and OnBattleEnd each run at most once per instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSharpQuadTree;
using System;
using Evrerix.AI.Battle;
using DestMath;
using Civil.Modules.Battle.Misc;
using Civil.Modules.Battle.Mng;
using Civil.Modules.Battle.VO;
using Civil.Modules.BigMap.Data;
using Civil.Modules.BigMap.Controller;
using Civil.Const;
using Civil.Data.Battle;
using Civil.Data.Scene;
using Civil.Const.Props;
using Civil.Const.Units;
using Civil.Const.Controls;

public class SceneManager:MonoBehaviour
{
    /// <summary>
    /// 战斗开始是否需要锁屏
    /// 由battleManager控制
    /// </summary>
    public static bool LockedOP = false;
    /// <summary>
    /// Static so other code can freeze the battle; while it is true, Update skips every unit. It is
    /// set in Awake, OnBattlePause and OnShowFinishEffect, and cleared by OnBattleStart and
    /// OnBattleResume.
    /// </summary>
    public static bool Pause = false;
    public static bool GodMode = false;

    //从战斗主界面
    public WarInstance warInstance;
    //玩家操作控制器（玩家点击操作） 
    private OpController opController;
    public Camera SceneCamera { get; private set; }
    public Camera UICamera { get; private set; }
    public Camera BattleFrontCamera { get; private set; }
    public int MapModeId;
    public QuadTree<IQuadObject> QtTree;
    /// <summary>
    /// Every unit in the battle, searched linearly by FindTroopById. Awake gives this same list
    /// object to SceneUtil.Avatar, so it must be mutated in place and never replaced, or the two
    /// would diverge.
    /// </summary>
    public List<Puppet> DO = new List<Puppet>();

    /// <summary>
    /// Height given to every spawned troop and to every synced path point.
    /// </summary>
    readonly float defaultY = 0.2f;

    private BloodBarController bbController;
    private NumsFactory numsFactory;

    /// <summary>
    /// Set per fight type in LoadResultUI. When false, showBattleResult skips the result popup,
    /// plays a flash and returns to the big map.
    /// </summary>
    private bool __isShowBattleResult = true;

    private List<Puppet> addedPuppets = new List<Puppet>();
    /// <summary>
    /// Units waiting to leave DO. OnRemoveTroop and removeObj fill it, and FixedUpdate drains it,
    /// so DO never shrinks inside Update's loop.
    /// </summary>
    private List<Puppet> removedPuppets = new List<Puppet>();

    /// <summary>
    /// Copied from SceneVo.FightScript in InitScene. It picks the result UI and decides whether
    /// BattleLose ends the battle directly.
    /// </summary>
    private int __fightType;

    private SceneInfo config;

    private static SceneManager instance;
    public static SceneManager Instance {
        get { return instance; }
        private set { }
    }

    /// <summary>
    /// True only once InitScene has run, because UICamera is assigned only there. It is false
    /// before Start and again after Dispose clears the instance.
    /// </summary>
    public static bool IsFinish() {
        if (instance != null && instance.UICamera != null) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Throws if an instance already exists, so Dispose must clear the previous one before a new
    /// battle scene wakes. LockedOP and Pause start true and stay true until the battle start
    /// event.
    /// </summary>
    private void Awake() {
        ApplicationGlobal.battleLuaSupport.gameObject.SetActive(true);
        Debug.Log("SceneManager ................." + gameObject.name);
        if (instance != null) {
            throw new Exception("只能有一个实例!");
        }
        instance = this; 

        LockedOP = true;
        Pause = true;

        SceneUtil.Avatar = DO;
        opController = gameObject.GetComponent<OpController>();
        EffectManager.GetBattleEffectRoot();

        InitEventListener();
    }

    void Start() {
        InitScene();
    }

    #region event listener

    /// <summary>
    /// Each listener added here has a matching removal in OnDestroy with the same name and handler
    /// type. A listener added here without its removal there would leave Messenger holding a
    /// handler on a destroyed object.
    /// </summary>
    private void InitEventListener() {
        Messenger.AddListener(GameEvent.GE_BATTLE_START.ToString(), OnBattleStart);
        Messenger.AddListener<int>(BattleEvent.BE_BATTLE_END.ToString(),OnBattleEnd);
		Messenger.AddListener<int>(BattleEvent.BE_BATTLE_FINISH_RESULT.ToString(),OnShowFinishEffect);

        Messenger.AddListener<EntityVO>(BattleEvent.BE_ADD_TROOP.ToString(), OnAddTroop);
        Messenger.AddListener<int>(BattleEvent.BE_REMOVE_TROOP.ToString(), OnRemoveTroop);

        Messenger.AddListenerProtocol(Protocal.GC_PATH_MOVE.ToString(), OnSyncPathMove);

        Messenger.AddListener(BattleEvent.BE_INTERRUPT_POSITION.ToString(), OnSyncStop);
        Messenger.AddListener(BattleEvent.BE_REVISE_POSITION.ToString(), OnSyncReset);

        Messenger.AddListenerProtocol(Protocal.GC_CASE_ATTACK.ToString(), OnAttackRef);
        Messenger.AddListenerProtocol(Protocal.GC_TRIGGER_SKILL.ToString(), OnSkillRef);

        Messenger.AddListenerProtocol(Protocal.GC_TROOP_DIE.ToString(), GC_TROOP_DIE);

        Messenger.AddListener(BattleEvent.BE_BATTLE_PAUSE.ToString(), OnBattlePause);
        Messenger.AddListener(BattleEvent.BE_BATTLE_RESUME.ToString(), OnBattleResume);

        Messenger.AddListener("path_finder_ok",OnPathFinderOk);

        Messenger.AddListener("NetEvent_CommunicationRecover",OnConnectSuccess);
        Messenger.AddListener("NetEvent_CommunicationDisconnect",OnReconnect);

        Messenger.AddListener(BattleEvent.BE_GUIDANCE_START.ToString(),OnGuidanceStart);

        //增加buff
        Messenger.AddListenerProtocol(Protocal.GC_ADD_BUFF.ToString(), GC_ADD_BUFF);
        //移除buff
        Messenger.AddListenerProtocol(Protocal.GC_REMOVE_BUFF.ToString(), GC_REMOVE_BUFF);
    }

    /// <summary>
    /// Listeners are removed before Dispose so that no message reaches units while they are being
    /// disposed. It then turns off the Lua support object that Awake enabled.
    /// </summary>
    private void OnDestroy() {
        Messenger.RemoveListener(GameEvent.GE_BATTLE_START.ToString(), OnBattleStart);
        Messenger.RemoveListener<int>(BattleEvent.BE_BATTLE_END.ToString(),OnBattleEnd);
		Messenger.RemoveListener<int>(BattleEvent.BE_BATTLE_FINISH_RESULT.ToString(),OnShowFinishEffect);

        Messenger.RemoveListener<EntityVO>(BattleEvent.BE_ADD_TROOP.ToString(), OnAddTroop);
        Messenger.RemoveListener<int>(BattleEvent.BE_REMOVE_TROOP.ToString(), OnRemoveTroop);

        Messenger.RemoveListenerProtocol(Protocal.GC_PATH_MOVE.ToString(), OnSyncPathMove);

        Messenger.RemoveListener(BattleEvent.BE_INTERRUPT_POSITION.ToString(), OnSyncStop);
        Messenger.RemoveListener(BattleEvent.BE_REVISE_POSITION.ToString(), OnSyncReset);

        Messenger.RemoveListenerProtocol(Protocal.GC_CASE_ATTACK.ToString(), OnAttackRef);
        Messenger.RemoveListenerProtocol(Protocal.GC_TRIGGER_SKILL.ToString(), OnSkillRef);

        Messenger.RemoveListenerProtocol(Protocal.GC_TROOP_DIE.ToString(), GC_TROOP_DIE);

        Messenger.RemoveListener(BattleEvent.BE_BATTLE_PAUSE.ToString(), OnBattlePause);
        Messenger.RemoveListener(BattleEvent.BE_BATTLE_RESUME.ToString(), OnBattleResume);

        Messenger.RemoveListener("path_finder_ok",OnPathFinderOk);
        Messenger.RemoveListener("NetEvent_CommunicationRecover",OnConnectSuccess);
        Messenger.RemoveListener("NetEvent_CommunicationDisconnect",OnReconnect);

        Messenger.RemoveListener(BattleEvent.BE_GUIDANCE_START.ToString(),OnGuidanceStart);

        //增加buff
        Messenger.RemoveListenerProtocol(Protocal.GC_ADD_BUFF.ToString(), GC_ADD_BUFF);
        //移除buff
        Messenger.RemoveListenerProtocol(Protocal.GC_REMOVE_BUFF.ToString(), GC_REMOVE_BUFF);

        Dispose();
        ApplicationGlobal.battleLuaSupport.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Disposes every unit and both UI helpers, then clears the singleton so the next SceneManager
    /// passes the Awake check. It also stops any countdown, result or delayed-removal coroutines
    /// still running.
    /// </summary>
    public void Dispose() {
        //释放战斗单位
        for (int i = 0; i < DO.Count; i++) {
            DO[i].Dispose(true);
        }
        DO.Clear();

        if (numsFactory != null) {
            numsFactory.Dispose();
            numsFactory = null;
        }

        if(bbController!=null){
            bbController.Dispose();
            bbController = null;
        }
        instance = null;

        StopAllCoroutines();
    }

    #region event process
    /// <summary>
    /// Marks the battle as loaded, which AddTroop requires before it spawns anything, and starts
    /// the countdown.
    /// </summary>
    private void OnPathFinderOk() {
        GlobalData.IsBattleLoaded = true;
        GlobalData.CheckBattleInit();
        StartCoroutine(playBattleCountDown());
    }

    /// <summary>
    /// Asks the server to stop each unit at its current position.
    /// </summary>
    private void OnGuidanceStart() {
        foreach (Puppet obj in DO) {
            SceneModel.Instance.SendCG_STOP(obj.Id, obj.Position);
        }
    }

    /// <summary>
    /// Pause and resume both set the static flag that Update reads and forward the call to each
    /// unit in DO.
    /// </summary>
    private void OnBattlePause() {
        Pause = true;
        for (int i = 0; i < DO.Count; i++) {
            DO[i].Pause();
        }
    }

    private void OnBattleResume() {
        Pause = false;
        for (int i = 0; i < DO.Count; i++) {
            DO[i].Resume();
        }
    }

    /// <summary>
    /// Runs after the grid loads: a short delay and the start sound, an optional camera sweep, the
    /// start banner, then the camera controllers and the ready check. Each wait is sized from tween
    /// settings so the next step begins once the previous animation has ended.
    /// </summary>
    private IEnumerator playBattleCountDown() {
        yield return new WaitForSeconds(0.25f);
        AudioManager.Play(AudioEnum.Audio_Normal_Battle_Start);

        if (config.cameraMoveEnabled) {//如果摄像机可以动，需要镜头拉近
            TweenPosition tp = SceneCamera.gameObject.GetComponent<TweenPosition>();
            if (tp == null) {
                tp = SceneCamera.gameObject.AddComponent<TweenPosition>();
            }
            // Camera index 0 starts the camera at c_right and sweeps it to c_left; any other index
            // sweeps the opposite way. InitScene has already placed the camera at the same start
            // point.
            bool isLeft = GlobalData.SceneVo.CameraIndex == 0;
			Vector3 leftPos = new Vector3(SceneCamera.transform.localPosition.x,SceneCamera.transform.localPosition.y,config.c_left);
			Vector3 rightPos = new Vector3(SceneCamera.transform.localPosition.x,SceneCamera.transform.localPosition.y,config.c_right);
			SceneCamera.transform.localPosition = isLeft ? rightPos : leftPos;
            tp.from = isLeft ? rightPos : leftPos;
            tp.to = isLeft ? leftPos : rightPos;
            // The duration is the sweep distance at 50 units per second. For example, c_left 10
            // and c_right 60 give a 1 second tween, and the wait below is 1 + 0.5 + 0.2 = 1.7
            // seconds.
            float dic = config.c_right - config.c_left;
            dic = dic>0?dic:-dic;
            tp.ResetToBeginning();
            tp.duration = dic/50 ;
            tp.PlayForward();
            tp.delay = 0.5f;
            yield return new WaitForSeconds(tp.duration + tp.delay + 0.2f);
        }

        string battleEffectPath = "UIEffects/Effect_UIBattleStart";
        GameObject effect = ResourceLoader.Instantiate(battleEffectPath);
        GameObjectUtility.AddGameObject(warInstance.mainUIBattlePanel.gameObject, effect);
        WindowLayer.Apply(effect, WindowLayerDefinition.Alert - 1000);

		// DestroyObj removes the banner after 5 seconds, independently of the waits here.
		DestroyObj script = effect.AddComponent<DestroyObj>();
		script.Survival = 5.0f;
        script.RefGc = true;
		script.Init(true);

        BattleData battleItem = (BattleData)DATA.GetItemInFileById("battle", GlobalData.SceneVo.BattleId);
		effect.transform.Find("label/LabelTitle").GetComponent<UILabel>().text = LS.Str("file_cs_SceneManager_0");
		effect.transform.Find("label/LabelContent").GetComponent<UILabel>().text = battleItem.win;

		// The screen shake fires when the scale tween on content/dun finishes, not on a timer.
		effect.transform.Find("content/dun").GetComponent<TweenScale>().SetOnFinished(OnShockCamera);

		TweenAlpha finishAlpha = effect.GetComponent<TweenAlpha>();
		// Waits for the banner root's alpha tween plus 0.05 seconds, or a fixed 3.5 seconds when
		// the root has no TweenAlpha.
		float waitTime = finishAlpha != null ? (finishAlpha.delay + finishAlpha.duration + 0.05f) : 3.5f;
        yield return new WaitForSeconds(waitTime);


        // The controllers attach only after the banner: SimpleCamera is bounded by the config
        // edges, and SynchroCamera makes the front camera follow the scene camera.
        if (config.cameraMoveEnabled) {
            SimpleCamera simpleCamera = SceneCamera.gameObject.AddComponent<SimpleCamera>();
            simpleCamera.Top = config.c_top;
            simpleCamera.Buttom = config.c_buttom;
            simpleCamera.Left = config.c_left;
            simpleCamera.Right = config.c_right;
            simpleCamera.UICamera = UICamera;

            SynchroCamera syn = BattleFrontCamera.gameObject.AddComponent<SynchroCamera>();
            syn.TargetCamera = SceneCamera;
        }

        GlobalData.IsBattleReady = true;

        // If the battle ended during the countdown or the server never finished initialising, the
        // player loses at once. Otherwise BE_START_ENABLE lets the start proceed.
        if (GlobalData.IsBattleEnd || !GlobalData.IsServerInited) {
            Debug.Log("IsBattleEnd:" + GlobalData.IsBattleEnd + " IsServerInited:" + GlobalData.IsServerInited);
            BattleLose();
        } else if (GlobalData.IsServerInited) {
            Messenger.Broadcast(BattleEvent.BE_START_ENABLE.ToString());
        }
    }

    /// <summary>
    /// Builds fixed shake parameters and broadcasts them on shock_screen; nothing here waits for
    /// the shake to finish.
    /// </summary>
    private void OnShockCamera() {
        ShockCameraParam param = new ShockCameraParam();
        param.x = 0.15f;
        param.y = 0.5f;
        param.last = 0.2f;
        param.mode = 3;

        Messenger.Broadcast<ShockCameraParam>("shock_screen", param);
    }

    /// <summary>
    /// Unlocks input and unit updates, then plays the background music listed in the battle table
    /// for the current BattleId.
    /// </summary>
    private void OnBattleStart() {
        LockedOP = false;
        Pause = false;

        BattleData battle = (BattleData)DATA.GetItemInFileById("battle", GlobalData.SceneVo.BattleId);
        AudioPlayer.instance.PlayBackgroundMusic(battle.battle_background_audio.ToString());
    }

    /// <summary>
    /// Both network events end the battle through BattleLose.
    /// </summary>
    private void OnReconnect() {
        BattleLose();
    }

    private void OnConnectSuccess() {
        BattleLose();
    }
    /// <summary>
    /// OnShowFinishEffect also sets this flag, and once it is set, OnRemoveTroop ignores further
    /// removals.
    /// </summary>
    private bool isGameOver = false;
    /// <summary>
    /// Runs only once. The result is the player's camp minus 1000 and is broadcast as the finish
    /// result, which OnShowFinishEffect in this class also handles. For example, camp 1002 gives
    /// result 2, and units whose CampId is 2 cheer. Only assist battles call OnBattleEnd directly;
    /// for other fight types the result appears only when BE_BATTLE_END arrives.
    /// </summary>
    private void BattleLose() {
        if (isGameOver) {
            return;
        }
        isGameOver = true;

        int result = ((ScenePlayerVO)GlobalData.PlayerVo).camp - 1000;
        Messenger.Broadcast<int>(BattleEvent.BE_BATTLE_FINISH_RESULT.ToString(), result);
        Messenger.Broadcast(GameEvent.GE_BATTLE_END.ToString());

        if (__fightType == FightType.AssitBattle) {
            OnBattleEnd(result);
        }
    }

    /// <summary>
    /// Freezes the battle and blocks further troop removal. It then switches off every unit,
    /// playing the cheer for units of the result camp and the die animation for all others.
    /// </summary>
    private void OnShowFinishEffect(int result) {
        Pause = true;
		isGameOver = true;
        for (int i = 0; i < DO.Count; i++) {
            Puppet p = DO[i];
            p.OpOff = true;
            if (p.VO.CampId == result) {
                p.Play_Cheer();
            }else{
				p.PlayAnim(AnimState.Die, false);
			}
        }
    }

    private bool isShowBattleReslut = false;
    #region show battle result
    /// <summary>
    /// Guards the result UI so it is built only once, even when BattleLose and BE_BATTLE_END both
    /// call this.
    /// </summary>
    private void OnBattleEnd(int result) {
        if (isShowBattleReslut) {
            return;
        }
        isShowBattleReslut = true;

        StartCoroutine(showBattleResult(result));
    }

    /// <summary>
    /// LoadResultUI must run first because it sets __isShowBattleResult, which the branch below
    /// reads. With the popup, BE_BATTLE_RESULT_ENABLE follows after 1.5 seconds. Without it, a
    /// flash plays after 0.5 seconds and lasts 1 second before the big map is entered.
    /// </summary>
    private IEnumerator showBattleResult(int result) {
        LoadResultUI(__fightType);

        if (__isShowBattleResult) {//弹结算
            yield return new WaitForSeconds(1.5f);
            Messenger.Broadcast<int>(BattleEvent.BE_BATTLE_RESULT_ENABLE.ToString(), result);
        } else {//不弹结算,闪屏后回UI
            yield return new WaitForSeconds(0.5f);
            
            string name = "Effect_UIshanping";
            GameObject effect = ResourceLoader.Instantiate(ResPath.EffectsPath + name);
            GameObjectUtility.AddGameObject(warInstance.mainUIBattlePanel.gameObject, effect);
            WindowLayer.Apply(effect, WindowLayerDefinition.Alert - 1000);
            yield return new WaitForSeconds(1f);

            Messenger.Broadcast(GameEvent.GE_BATTLE_END.ToString());
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap, null, LoadType.ltNormal, false);

        }
    }
    #endregion
    #endregion

    /// <summary>
    /// The count is cached, so DO must not change size during the loop, which is why removals are
    /// queued. Dead units and switched-off units are skipped.
    /// </summary>
    void Update() {
        if (!SceneManager.Pause) {
            for (int i = 0, len = DO.Count; i < len; i++) {
                Puppet p = DO[i];
                if (p.IsLive && !p.OpOff) {
                    p.Update();
                }
            }
        }
    }

    void alarm(Puppet enemy, bool force = false) {
        //do nothing
    }

    int updateCount = 0;
    /// <summary>
    /// The post-increment compares the old value, so the blood bars update on every 22nd fixed
    /// step: old values 0 to 20 pass, and 21 triggers the update and resets the counter to 0.
    /// Removals are applied before additions.
    /// </summary>
    void FixedUpdate() {
        if (updateCount++ > 20) {
            updateCount = 0;
            if(bbController!=null) bbController.FixedUpdate();
        }

        if (removedPuppets.Count > 0) {
            for (int i = 0; i < removedPuppets.Count; i++) {
                DO.Remove(removedPuppets[i]);
            }

            removedPuppets.Clear();
        }

        if (addedPuppets.Count > 0) {
            for (int i = 0; i < addedPuppets.Count; i++) {
                Puppet p = addedPuppets[i];
                DO.Add(p);
            }

            addedPuppets.Clear();
        }
    }

    public void OnAddTroop(EntityVO vo) {
        StartCoroutine(AddTroop(vo));
    }

    /// <summary>
    /// Does nothing until the path finder has loaded. Any exception during spawning is caught,
    /// logged and shown in a one-button alert, so a failing troop affects only itself. The single
    /// yield comes last, so the spawn runs within the coroutine's first step.
    /// </summary>
    private IEnumerator AddTroop(EntityVO vo) {
        if (GlobalData.IsBattleLoaded) {
            try {
                string path = ResPath.TroopModelPath + vo.TroopBaseId;
                GameObject go = ResourceLoader.Instantiate(path);
                // Server Y becomes scene X and server X becomes scene Z, the same swap
                // OnSyncPathMove uses.
                go.transform.localPosition = new Vector3(vo.NoReviseY, defaultY, vo.NoReviseX);
                go.transform.parent = GetBattleTroopRoot();

                // Entities of the Effect type get a model but no Puppet, so they are not in DO and
                // receive no sync messages.
                if (vo.BType != BForce.Effect) {
                    initTroopAttributes(go, vo);

                    Puppet troop;
                    // Only the player's own units become NewAi with an AI built from TroopAiId,
                    // and only they take their facing from the scene's troop direction. All other
                    // units are plain puppets driven by server sync.
                    if (vo.BelongForce != Force.Owner) {
                        troop = new Puppet(go, vo);
                    } else {
                        vo.direction = (byte)GlobalData.SceneVo.TroopDirection;
                        troop = new NewAi(go, vo, TBAIFactory.CreateTBAI(vo.TroopAiId));
                    }
                    // Direction counts 45-degree steps about the up axis; for example, direction 2
                    // turns the unit 90 degrees.
                    troop.Rotate(Vector3.up, vo.direction * 45);
                    troop.SetQT(QtTree);
                    DO.Add(troop);

                    if (vo.Name != string.Empty) {
                        Messenger.Broadcast<Puppet>(BattleEvent.BE_ADD_TROOP_NAME.ToString(), troop);
                    }

                    alarm(troop);
                    Messenger.Broadcast<object>("be_add_new_troop_finish",troop.Id);

                    //这里是添加聊天气泡的显示位置，MainUIQuickChat_SetInLeft表示我是在左边还是右边出现
                    CheckIfMainBuilding(troop);
                }
            } catch (Exception e) {
                Log(e.StackTrace);
                Debug.LogError(e.StackTrace);
                ApplicationGlobal.alert.Alert.ShowSingleButtonWin(e.Message, null);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Positions chat bubbles for main-building units only. isInLeft means the player's own side is
    /// on the left: either an own building left of the screen centre or an enemy building right of
    /// it. On a 1280 wide screen, an enemy head at x 1000 gives isInLeft true, and its point is
    /// sent as the right position.
    /// </summary>
    private void CheckIfMainBuilding(Puppet puppet) {
        if (puppet == null) return;
        if (puppet.VO == null) return;
        if (puppet.VO.BType != BForce.Mainland) return;

        bool isMine = false;
        if (puppet.VO.BelongForce == Force.Owner) {
            isMine = true;
        } else {
            isMine = false;
        }

        // Requires a child named head; if there is none, no chat messages are sent for this
        // building.
        Transform target = GameTool.FindByName(puppet.Trans, "head");
        if (target == null) {
            Debug.LogError("can't find head in main building");
            return;
        }
        Vector3 pos = SceneCamera.WorldToScreenPoint(target.transform.position);
        Vector2 posPoint = new Vector2(pos.x, pos.y);

        bool isInLeft = false;
        
        Debug.LogError("mine, x" + puppet.Trans.localPosition.x);
        if (isMine) {
            if (posPoint.x < Screen.width / 2) {
                isInLeft = true;
            }
        } else {
            if (posPoint.x > Screen.width / 2) {
                isInLeft = true;
            }
        }
        //isInLeft 表示在左边
        Messenger.Broadcast<object>("MainUIQuickChat_SetMineInLeft", isInLeft);
        if (isMine) {
            if (isInLeft) {
                Messenger.Broadcast<object>("MainUIQuickChat_SetLeftPos", posPoint);
            } else {
                Messenger.Broadcast<object>("MainUIQuickChat_SetRightPos", posPoint);
            }
        } else {
            if (isInLeft) {
                Messenger.Broadcast<object>("MainUIQuickChat_SetRightPos", posPoint);
            } else {
                Messenger.Broadcast<object>("MainUIQuickChat_SetLeftPos", posPoint);
            }
        }
    }

    /// <summary>
    /// Finds the top-level root by name or creates it, so repeated calls return the same object
    /// while it exists.
    /// </summary>
    public Transform GetBattleTroopRoot() {
        GameObject obj = GameObject.Find("BattleTroop");
        if (obj == null) {
            obj = new GameObject();
            obj.name = "BattleTroop";
            obj.transform.parent = null;
        }
        return obj.transform;
    }

    /// <summary>
    /// Uses the same find-or-create pattern as GetBattleTroopRoot, for scene effects.
    /// </summary>
    public Transform GetSceneEffectRoot() {
        GameObject obj = GameObject.Find("SceneEffect");
        if (obj == null) {
            obj = new GameObject();
            obj.name = "SceneEffect";
            obj.transform.parent = null;
        }

        return obj.transform;
    }

    /// <summary>
    /// Ignored once the game is over. Every unit first drops the id from its enemies, even when no
    /// unit has that id. A live unit is marked dead and its view is destroyed at once. A unit
    /// already dead, for example through GC_TROOP_DIE, keeps its view for 4 seconds in removeObj.
    /// In both cases it leaves DO on a later FixedUpdate.
    /// </summary>
    void OnRemoveTroop(int id) {
        if (isGameOver) {
            return;
        }

        for (int i = 0; i < DO.Count; i++) {
            Puppet pu = DO[i];
            pu.RemoveEnemy(id);
        }

        Puppet model = FindTroopById(id);
        if (model == null) {
            return;
        }

        if (model.IsLive) {
            model.IsLive = false;
            model.Sync_Remove();
            destroyObject(model);
            removedPuppets.Add(model);

        } else {
            StartCoroutine(removeObj(model));
        }

        // Only non-called enemy units raise BE_ENEMY_DELETE.
        if (model.VO.BelongForce == Force.Enemy && !model.VO.IsCall) {
            //如果不是援兵，通知
            Messenger.Broadcast(BattleEvent.BE_ENEMY_DELETE.ToString());
        }
    }

    /// <summary>
    /// Own units and dead units ignore server paths. Path cells are scaled by 0.5, matching the
    /// path finder's Tilesize, and their axes are swapped; for example, cell x 4, y 6 becomes scene
    /// (3, 0.2, 2).
    /// </summary>
    void OnSyncPathMove(object val) {
        C2002_GC_PATH_MOVE data = val as C2002_GC_PATH_MOVE;

        int id = data.visualId;
        Puppet target = FindTroopById(id);
        if (target == null || isMyTroop(target.VO) || !target.IsLive) {
            return;
        }

        List<Vector3> vec3s = new List<Vector3>();
        for (int i = 0; i < data.pathList.Length; i++) {
            listPath inewpath = data.pathList[i];
            Vector3 vec3 = new Vector3(inewpath.y * 0.5f, defaultY, inewpath.x * 0.5f);
            vec3s.Add(vec3);
        }

        target.Sync_Move(vec3s);
        alarm(target);
    }

    /// <summary>
    /// The boxed arguments must be an int and two floats, or the casts throw. OnSyncStop below
    /// follows the same rule.
    /// </summary>
    void OnSyncReset(object id, object x, object z) {
        Puppet target = FindTroopById((int)id);
        if (target == null || !target.IsLive) {
            return;
        }
        target.Sync_Reset((float)x, (float)z);
        alarm(target);
    }

    void OnSyncStop(object id, object x, object z) {
        Puppet target = FindTroopById((int)id);
        if (target == null || !target.IsLive) {
            return;
        }

        target.Sync_Stop((float)x, (float)z);
        alarm(target);
    }

    /// <summary>
    /// During the 4-second wait the unit stays in DO, so FindTroopById still returns it.
    /// </summary>
    IEnumerator removeObj(Puppet obj) {
        yield return new WaitForSeconds(4f);
        destroyObject(obj);

        removedPuppets.Add(obj);
    }

    void destroyObject(Puppet obj) {
        if (obj != null) {
            GameObject.Destroy(obj.Viewer);
        }
    }

    //伤害  
    private void OnAttackRef(object val) {
        // Only attacks with status 0 are processed. Attacks by the player's own units go no
        // further here; for any other attacker that is still alive, the attack is played toward
        // the target using the given offsets.
        C2004_GC_CASE_ATTACK data = val as C2004_GC_CASE_ATTACK;
        if (data == null || data.status != 0) {
            return;
        }

        Puppet owner = FindTroopById(data.attackId);
        Puppet target = FindTroopById(data.targetId);
        if (owner == null || target == null) { return; }

        if (owner.VO.BelongForce == Force.Owner) {
            alarm(target);//我方受到伤害 仇恨转换到受击者身上
            return;
        }

        if (owner.IsLive) {
            owner.Sync_Attack(target, data.dX, data.dY);
        }

        //不额外判断了，如果是攻击者，拉仇恨
        if (isMyTroop(target.VO) && owner.IsLive) {
            alarm(owner);//敌方攻击 仇恨转换到攻击者身上
        }
    }

    //技能
    private void OnSkillRef(object val) {
        // A live caster stores a copy of the trigger data in the Simulator and then starts the
        // skill with zero offsets. Messages with a missing caster or target are dropped.
        C2004_GC_TRIGGER_SKILL data = val as C2004_GC_TRIGGER_SKILL;
        if (data == null || data.status != 0) {
            return;
        }

        Puppet owner = FindTroopById(data.attackId);
        Puppet target = FindTroopById(data.targetId);
        if (owner == null || target == null) {
            return;
        }
        if (owner.IsLive) {
            C2004_GC_CAN_TRIGGER_SKILL trigger = new C2004_GC_CAN_TRIGGER_SKILL();//这个技能所有攻击完成统一触发
            trigger.attackId=data.attackId;
            trigger.targetId=data.targetId;
            trigger.moduleSkillModelId=data.moduleSkillModelId;
            trigger.rootSkillModelId=data.rootSkillModelId;
            trigger.status=data.status;
            trigger.triggerSkillId=data.triggerSkillId;
            //把技能存起来 ，等攻击动作到伤害帧的时候触发
            Simulator.Instance.SaveSkill(trigger);
            owner.Sync_Skill(target, 0, 0);
        }
    }

    //单位死亡
    private void GC_TROOP_DIE(object val) {
        // Marks the unit dead with zero HP but leaves it in DO, since removal waits for
        // BE_REMOVE_TROOP. Every unit is told about the death even when the id is not found.
        C2004_GC_TROOP_DIE data = val as C2004_GC_TROOP_DIE;
        int visualId = data.visualId;

        Puppet owner = FindTroopById(visualId);
        if (owner != null) {
            owner.IsLive = false;
            owner.VO.CurHP = 0;
        }

        for (int i = 0; i < DO.Count; i++) {
            Puppet pu = DO[i];
            pu.OnEnemyDead(visualId);
        }
    }

    //增加buff
    private void GC_ADD_BUFF(object val) {
        // Removing by the root skill id before adding makes a repeated buff replace the old entry
        // instead of stacking with it.
        C2004_GC_ADD_BUFF data = val as C2004_GC_ADD_BUFF;

        Puppet pupp = FindTroopById(data.ownerId);
        if (pupp != null) {
            Buff_S s;
            s = new Buff_S();
            s.BuffId = data.currentSkillModelId;
            s.BuffGuid = data.rootSkillId;

            pupp.VO.RemoveBuff(s.BuffGuid);
            pupp.VO.AddBuff(s);
        }

    }

    //移除buff
    private void GC_REMOVE_BUFF(object val) {
        C2004_GC_REMOVE_BUFF data = val as C2004_GC_REMOVE_BUFF;

        // Messages for unknown owners are ignored.
        Puppet pupp = FindTroopById(data.ownerId);
        if (pupp != null) {
            Buff_S s = pupp.VO.RemoveBuff(data.rootSkillId);
        }
    }

    private bool isMyTroop(EntityVO vo) {
        return vo.BelongForce == Force.Owner;
    }

    /// <summary>
    /// Names, tags and layers each spawned model. Own units are recoloured, and non-building units
    /// get the trail effect.
    /// </summary>
    private void initTroopAttributes(GameObject go, EntityVO vo) {
        go.name = "dynamic_troop";
        go.tag = "Player";
        go.layer = 10;
        if (vo.BelongForce == Force.Owner) {//强制变色
            TroopUtil.ChangeToBlueColor(go, vo.TroopBaseId.ToString());
        }
        if (!vo.IsBuilding) {//是建筑物不需要跟随光效
            StartCoroutine(addTrackEffect(go.transform));//脚底光
        }
    }

    /// <summary>
    /// The effect is created inactive and activated only after it is parented and its position
    /// zeroed, so it first appears at the unit, one second after spawning.
    /// </summary>
    private IEnumerator addTrackEffect(Transform parent) {
        yield return new WaitForSeconds(1f);
        GameObject flue = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_chentu");
        flue.SetActive(false);
        flue.transform.parent = parent;
        flue.transform.localPosition = Vector3.zero;
        flue.SetActive(true);
    }

    /// <summary>
    /// Called from Start, so it runs after every Awake. It uses the scene's preloaded config, or
    /// loads one by map mode id when there is none.
    /// </summary>
    private void InitScene() {
        config = GlobalData.SceneVo.Config;
        if (config == null) {
            config = SceneVO.LoadConfig(GlobalData.SceneVo.MapModeId);
        }

        // A tile size of 0.5 matches the factor applied to server path cells. The grid comes from
        // the config mask and is loaded last.
        PathFinder2D p2d = gameObject.AddComponent<PathFinder2D>();
        p2d.Tilesize = 0.5f;
        p2d.MoveDiagonal = true;
        p2d.MapStartPosition = new Vector2(0, 0);
        p2d.GridData = config.mask;

        // Keeps only the camera whose name matches this CameraIndex and destroys every other
        // camera outside UI Root.
        int idx = GlobalData.SceneVo.CameraIndex;
        CameraInfo cameraInfo = config.cameras[idx];
        Camera[] cameras = GameObject.FindObjectsOfType(typeof(Camera)) as Camera[];
        foreach (Camera c in cameras) {
            if (c.transform.parent.name == "UI Root") continue;
            if (c.name == cameraInfo.name) {
                SceneCamera = c;
                // Both divisions are integer division. For example, 1920x1080 gives 1 >= 1 and 40
                // degrees, while 1024x768 gives 0 >= 1, which is false, and 46 degrees.
                SceneCamera.fieldOfView = Screen.width / 1280 >= Screen.height / 720 ? 40 : 46;
            } else {
                Destroy(c.gameObject);
            }
        }
        if(config.cameraMoveEnabled){
            bool isLeft = GlobalData.SceneVo.CameraIndex == 0;
            SceneCamera.transform.localPosition = new Vector3(SceneCamera.transform.localPosition.x,SceneCamera.transform.localPosition.y,isLeft?config.c_right:config.c_left);
        }
        SceneCamera.gameObject.SetActive(true);

        // The front camera is an inactive clone of the scene camera with the same parent and local
        // transform; LayerManager then configures each camera.
        GameObject bfg = (GameObject)Instantiate(SceneCamera.gameObject);
        BattleFrontCamera = bfg.GetComponent<Camera>();
        BattleFrontCamera.gameObject.SetActive(false);
        LayerManager.SettingBattleFrontCamera(BattleFrontCamera);
        LayerManager.SettingMainCamera(SceneCamera);
        BattleFrontCamera.transform.parent = SceneCamera.transform.parent;
        BattleFrontCamera.transform.localPosition = SceneCamera.transform.localPosition;
        BattleFrontCamera.transform.localScale = SceneCamera.transform.localScale;
        BattleFrontCamera.transform.localRotation = SceneCamera.transform.localRotation;

        SceneCamera.tag = "MainCamera";

        //震屏
        SceneCamera.gameObject.AddComponent<ShockCamera>();

        // Assigning UICamera here is what makes IsFinish return true.
        UICamera = ApplicationGlobal.UIRoot.GetComponentInChildren<Camera>();

        //外部添加
        SceneCamera.gameObject.AddComponent<FeatureSkillManager>();

        SceneCamera.gameObject.AddComponent<DropManager>();

        __fightType = GlobalData.SceneVo.FightScript;

		opController.UICamera = UICamera;
		opController.SceneCamera = SceneCamera;

        numsFactory = new NumsFactory();
        bbController = new BloodBarController();
        // Disposes the shared Simulator before this battle's units arrive.
        Civil.Modules.Battle.Mng.Simulator.Instance.Dispose();

        Size s = new Size(10, 10);

        p2d.LoadGridData();
    }

    /// <summary>
    /// All these fight types share one prefab and get the controller that matches the type;
    /// unlisted types get SimplyResult.
    /// </summary>
    private void CreateResultUI(int fightType) {
        GameObject uiObj = ResourceLoader.Instantiate("Prefabs/Result/SimplyResult");
        if (uiObj != null) {
            switch (fightType) {
                case FightType.Conquest:
                case FightType.NormalBattle:
                    uiObj.AddComponent<ConquestResultControl>().FightType = fightType;
                    break;
                case FightType.NewbieBattle:
                    uiObj.AddComponent<SimplyResult>().FightType = fightType;
                    break;
                case FightType.CruciataBattle:
                    uiObj.AddComponent<CruciataResult>().FightType = fightType;
                    break;

                case FightType.InnerStrife:
                case FightType.ExpeditionBattle:
                case FightType.StealBattle:
                case FightType.PetBattle:
				case FightType.RushCity:
				case FightType.CorpRulerRaid:
				case FightType.AdoptBattle:
				case FightType.CorpExpedition:
                case FightType.AuctionHouseBattle:
					uiObj.gameObject.AddComponent<BigMapCorpResultController>().FightType = fightType;
                    break;
                default:
                    uiObj.AddComponent<SimplyResult>().FightType = fightType;
                    break;
            }
            GameObjectUtility.AddGameObject(warInstance.mainUIBattlePanel.gameObject, uiObj);
            WindowLayer.Apply(uiObj, WindowLayerDefinition.Floor4);
        }
    }

    private void CreateBigSailResultUI() {
        GameObject uiObj = ResourceLoader.Instantiate("Prefabs/BigSail/BigSailResult");
        if (uiObj != null) {
            GameObjectUtility.AddGameObject(warInstance.mainUIBattlePanel.gameObject, uiObj);
            WindowLayer.Apply(uiObj, WindowLayerDefinition.Alert - 1000);
        }
    }

    private void CreateScoopDiamondResultUI() {
        GameObject uiObj = ResourceLoader.Instantiate("Prefabs/ScoopDiamondFab/ScoopDiamondResult");
        if (uiObj != null) {
            GameObjectUtility.AddGameObject(warInstance.mainUIBattlePanel.gameObject, uiObj);
            WindowLayer.Apply(uiObj, WindowLayerDefinition.Alert - 1000);
        }
    }

    /// <summary>
    /// Sets whether the popup is shown, then picks the prefab: BigSail and ScoopDiamond battles use
    /// their own, and all others go through CreateResultUI.
    /// </summary>
    private void LoadResultUI(int fightType) {
        switch (fightType) {
            case FightType.AssitBattle:
                __isShowBattleResult = false;
                break;

            default:
                __isShowBattleResult = true;
                break;
        }

        if (fightType == FightType.BigSailSctBattle) {
            CreateBigSailResultUI();
        } else if (fightType==FightType.ScoopDiamondBattle) {
            CreateScoopDiamondResultUI();
        } else {
            CreateResultUI(fightType);
        }
    }

    private void InitSceneAssets(SceneInfo config) {
        GameObject dr = new GameObject("Decoration Root");
        foreach (ObjInfo obj in config.objects) {
            GameObject subObj = ResourceLoader.Instantiate("Maps/" + obj.name);
            subObj.transform.parent = dr.transform;
            subObj.name = obj.name;
            Vector3 pos = new Vector3(obj.tansform.px, obj.tansform.py, obj.tansform.pz);
            Quaternion rotation = new Quaternion(obj.tansform.rx, obj.tansform.ry, obj.tansform.rz, obj.tansform.rw);
            Vector3 scale = new Vector3(obj.tansform.sx, obj.tansform.sy, obj.tansform.sz);
            subObj.transform.position = pos;
            subObj.transform.rotation = rotation;
            subObj.transform.localScale = scale;
        }
    }

    /// <summary>
    /// 根据精灵id从场景里查找精灵
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private Puppet FindTroopById(int id) {
        // Linear scan that returns the first match or null. It also finds units that are already
        // dead but not yet removed.
        for (int i = 0; i < DO.Count; i++) {
            Puppet p = DO[i];
            if (p.Id == id) {
                return p;
            }
        }

        return null;
    }

    public static void IsGameStatus() {
    }

    /// <summary>
    /// Conditional on TRACE_ON, so calls to Log are dropped when that symbol is not defined.
    /// </summary>
    [System.Diagnostics.Conditional("TRACE_ON")]
    private void Log(object msg) {
    }

    [System.Diagnostics.Conditional("TRACE_ON")]
    private void LogError(object msg) {
    }
}
