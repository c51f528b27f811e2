using System;
using System.Collections;
using System.Collections.Generic;
using Civil.Misc;
using Civil.Modules.Battle.Misc;
using UnityEngine;

/// <summary>
/// 特效生成管理器
/// </summary>
[CustomLuaClass]
public class EffectManager : MonoBehaviour {
    private static iFactory _factory;

    /// <summary>
    /// 玩家/怪物的buff集合(同一个人的特效不会重复)
    /// </summary>
    private static Dictionary<int, Dictionary<int, BetterList<GameObject>>>
        _targetBuffs;

    /// <summary>
    /// 场景中特效集合
    /// </summary>
    private static Dictionary<int, GameObject> _sceneObjs;

    private static Dictionary<int, GameObject> _dropSkillBuffObjs;

    private static EffectManager _instance;

    /// <summary>
    /// 加载特效 工厂获取,这样不用销毁到根目录下去,方便管理
    /// </summary>
    /// <param name="effectName"> 特效名称 </param>
    /// <returns> 特效obj </returns>
    public static GameObject LoadEffect(string effectName) {
        GameObject eff = _factory.Pull(effectName);
        if (eff == null) {
#if UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID
            try {
                eff = ResourceLoader.Instantiate(ResPath.EffectsPath + effectName);
                eff.name = effectName;
                eff.transform.parent = GetBattleEffectRoot();
            } catch {
                Debug.LogError("缺少特效:" + effectName);
            }
#else
            eff = ResourceLoader.Instantiate(ResPath.EffectsPath + effectName);
            eff.name = effectName;
            eff.transform.parent = GetBattleEffectRoot();
#endif
        }
        return eff;
    }

    /// <summary>
    /// 获取一个特效
    /// </summary>
    /// <returns></returns>
    public static GameObject GetEffect(string effectName, bool autoDestroy = true,
        float survivalTime = 2f, bool showAtStart = true) {
        GameObject eff = LoadEffect(effectName);
        if (eff == null)
            return null;

        eff.SetActive(showAtStart);
        if (autoDestroy) {
            DestroyObj destroy = eff.GetComponent<DestroyObj>();
            if (destroy == null) {
                destroy = eff.AddComponent<DestroyObj>();
                destroy.Survival = survivalTime;
            }
            if (showAtStart) {
                destroy.Init(true, null);
            }
        }

        if (eff.layer == (int) Layers.ModelBloom)
            return eff;
        if (autoDestroy && LayerManager.IsUseGeneraSkill) {
            LayerManager.UpdateObjLayer(eff, Layers.SceneSkillEffect);
        }
        else if (eff.layer == (int) Layers.SceneSkillEffect) {
            LayerManager.UpdateObjLayer(eff, Layers.ModelTarget);
        }
        return eff;
    }

    public static GameObject GetPlayerObj(int id) {
        Puppet p = SceneUtil.GetPlayer(id);
        if (p != null)
            return p.Viewer;
        return null;
    }

    /// <summary>
    /// 根据模型名和坐标位置添加特效到场景
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="z"></param>
    /// <param name="x"></param>
    /// <param name="dy"></param>
    public static void AddEffectToScene(string effectName, float z, float x, float dy = 0,
        float survivalTime = 3f) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addEffectToScene(effectName, z, x, dy, survivalTime));
    }

    /// <summary>
    /// 根据模型名和坐标位置添加特效到场景
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="z"></param>
    /// <param name="x"></param>
    /// <param name="dy"></param>
    private IEnumerator addEffectToScene(string effectName, float z, float x, float dy = 0,
        float survivalTime = 3f) {
        try {
            GameObject obj = GetEffect(effectName, true, survivalTime, true);
            if (obj != null) {
                obj.transform.position = new Vector3(x, dy, z);
                if (Math.Abs(x) < 0.1 && Math.Abs(z) < 0.1) {
                    //在地图正中间显示
                    Vector3 pos = SceneUtil.GetCurrViewMiddlePos();
                    obj.transform.position = new Vector3(pos.x / 2, 1, pos.z);
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 添加被动技能(buf图标)
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="skillid"></param>
    public static void AddDeactiveSkill(int targetId, int skillid) {
        Messenger.Broadcast(BattleEvent.SHOW_DEACTIVE_SKILL.ToString(), targetId, skillid,
            2);
    }

    /// <summary>
    /// 在单位身上显示特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="targetId"></param>
    /// <param name="dy"> </param>
    /// <param name="survivalTime"></param>
    public static void AddEffectToObj(string effectName, int targetId, float dy = 0,
        float survivalTime = 3f) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addEffectToObj(
            effectName,
            targetId,
            dy,
            survivalTime));
    }

    private IEnumerator addEffectToObj(string effectName, int targetId, float dy = 0,
        float survivalTime = 3f) {
        try {
            GameObject target = GetPlayerObj(targetId);
            GameObject obj = GetEffect(effectName, true, survivalTime, true);
            if (target != null && obj != null) {
                obj.transform.parent = target.transform;
                obj.transform.localPosition = new Vector3(0, dy, 0);
                obj.transform.localRotation = new Quaternion();
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 飞行特效
    /// </summary>
    /// <param name="effectName"> 特效名 </param>
    /// <param name="targetId"></param>
    /// <param name="speed"> 速度 </param>
    public static void AddFlyEffectToObj(string effectName, int targetId, float speed = 450) {
        Puppet player = SceneUtil.GetPlayer(targetId);
        if (player == null)
            return;

        Vector3 pos = player.Viewer.transform.position;
        AddTrackEffectToScene(1, effectName, targetId, pos.x, pos.y, pos.z, speed, string.Empty);
    }

    private IEnumerator addFlyEffect(string effectName, int targetId,
        float toX, float toY, float toZ, float speed = 450, string followEffectName = "") {
        yield return null;
    }

    /// <summary>
    /// 在目标身上添加特效
    /// </summary>
    /// <param name="flyType"> 飞行类型 : 1地面攻击, 2空中抛物线, 3空中直线 </param>
    /// <param name="effectName"> 特效名 </param>
    /// <param name="targetId"></param>
    /// <param name="speed"> 速度 </param>
    public static void AddTrackEffectToScene(int flyType, string effectName, int targetId,
        float toX, float toY, float toZ, float speed, string followEffectName) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        switch (flyType) {
            case 1:
                Instance.StartCoroutine(Instance.addFlyEffect(effectName, targetId, toX, toY,
                    toZ, speed,
                    followEffectName));
                break;
            case 2:
                Instance.StartCoroutine(Instance.addParaBolaTrack(effectName, targetId,
                    new Vector3(toX, toY, toZ), speed, followEffectName));
                break;
            case 3:
                Instance.StartCoroutine(Instance.addStraightTrack(effectName, targetId,
                    new Vector3(toX, toY, toZ), speed, followEffectName));
                break;
        }
    }

    public static void AddTrackEffectToObj(int flyType, string effectName, int attackId,
        int targetId,
        float speed, string followEffectName) {
        Puppet target = SceneUtil.GetPlayer(targetId);
        if (target == null)
            return;

        Vector3 pos = target.GetPosition();
        AddTrackEffectToScene(flyType, effectName, attackId, pos.x, pos.y, pos.z, speed,
            followEffectName);
    }

    /// <summary>
    /// 任意路徑特效(抛物線)
    /// </summary>
    /// <param name="effectName"> </param>
    /// <param name="targetId"> </param>
    /// <param name="to"></param>
    /// <param name="speed"> </param>
    private IEnumerator addParaBolaTrack(string effectName, int targetId,
        Vector3 to, float speed, string subsequentEffect) {
        try {
            List<Transform> fireposList = getTroopFirepos(targetId);
            if (fireposList != null) {
                bool hasSubsequent = subsequentEffect != null && !subsequentEffect.Equals(string.Empty);
                for (int i = 0; i < fireposList.Count; ++i) {
                    Transform firepos = fireposList[i];
                    GameObject effect = GetEffect(effectName, true, 2f, true);
                    if (effect != null) {
                        effect.SetActive(false);
                        ParabolaTrack track = effect.GetComponent<ParabolaTrack>();
                        if (track == null) {
                            track = effect.AddComponent<ParabolaTrack>();
                            track.OnFinishDelegate = onTrackFinish;
                        }

                        effect.transform.position = firepos.transform.position;
                        effect.transform.rotation = firepos.transform.rotation;
                        track.subsequentEffect = subsequentEffect;
                        if (!hasSubsequent) {
                            to.y += UnityEngine.Random.Range(0.1f, 1);
                        }
                        to.z += UnityEngine.Random.Range(0.1f, 0.5f);
                        to.x += UnityEngine.Random.Range(0.1f, 0.5f);
                        effect.SetActive(true);
                        track.Init(to, 0.5f, speed);
                    }
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 直线特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="targetId"> </param>
    /// <param name="to"></param>
    /// <param name="speed"> </param>
    private IEnumerator addStraightTrack(string effectName, int targetId,
        Vector3 to, float speed, string subsequentEffect) {
        try {
            List<Transform> fireposList = getTroopFirepos(targetId);
            if (fireposList != null) {
                bool hasSubsequent = subsequentEffect != null && !subsequentEffect.Equals(string.Empty);
                for (int i = 0; i < fireposList.Count; ++i) {
                    Transform firepos = fireposList[i];
                    GameObject effect = GetEffect(effectName, true, 2f, true);
                    if (effect != null) {
                        effect.SetActive(false);
                        StraightTrack track = effect.GetComponent<StraightTrack>();
                        if (track == null) {
                            track = effect.AddComponent<StraightTrack>();
                            track.OnFinishDelegate = onTrackFinish;
                        }

                        effect.transform.position = firepos.transform.position;
                        effect.transform.rotation = firepos.transform.rotation;
                        if (!hasSubsequent) {
                            to.y += UnityEngine.Random.Range(0.1f, 1);
                        }
                        to.z += UnityEngine.Random.Range(0.1f, 0.5f);
                        to.x += UnityEngine.Random.Range(0.1f, 0.5f);
                        track.subsequentEffect = subsequentEffect;
                        effect.SetActive(true);
                        track.Init(to, 0.5f, speed, true);
                    }
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    private static void onTrackFinish(BasicTrack track) {
        if (track.subsequentEffect != null && !track.subsequentEffect.Equals(string.Empty)) {
            GameObject subsequent = GetEffect(track.subsequentEffect, true, 3f, false);
            if (subsequent != null) {
                subsequent.transform.position = track.to;
                subsequent.SetActive(true);
            }
        }
    }

    private static List<Transform> getTroopFirepos(int targetId) {
        List<Transform> fireposList = new List<Transform>();
        Puppet player = SceneUtil.GetPlayer(targetId);
        if (player == null)
            return fireposList;

        try {
            AnimationController animCtrl = player.Viewer.GetComponent<AnimationController>();
            Transform firepos = GameTool.FindByName(
                animCtrl.Leader == null ? player.Viewer.transform : animCtrl.Leader,
                "firepos");
            if (firepos != null)
                fireposList.Add(firepos);

            List<Transform> troops = animCtrl.TroopList;
            if (troops != null) {
                for (int i = 0; i < troops.Count; ++i) {
                    Transform trans = troops[i];
                    firepos = GameTool.FindByName(trans, "firepos");
                    if (firepos != null)
                        fireposList.Add(firepos);
                }
            }
        }
        catch (Exception e) {
            print((player.VO.Name) + "\n" + e.StackTrace);
        }
        return fireposList;
    }

    /// <summary>
    /// 开启OP
    /// </summary>
    /// <param name="targetId"> </param>
    /// <param name="opOff"> </param>
    public static void SetPlayerOpOff(int targetId, bool opOff) {
        if (Instance == null)
            return;
        Instance.StartCoroutine(Instance.setPlayerOpOff(targetId, opOff));
    }

    private IEnumerator setPlayerOpOff(int targetId, bool opOff) {
        try {
            Puppet player = SceneUtil.GetPlayer(targetId);
            if (player != null) {
                player.OpOff = opOff;
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 在目标单位身上添加一个buff
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="buffId"></param>
    /// <param name="targetId"></param>
    /// <param name="dy"></param>
    public static void AddBuffToObj(string effectName, int buffId, int targetId, float dy = 0) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addBuffToObj(
            effectName,
            buffId,
            targetId,
            dy));
    }

    private IEnumerator addBuffToObj(string effectName, int buffId, int targetId, float dy = 0) {
        try {
            GameObject buff = GetEffect(effectName, false, 2f, true);
            GameObject target = GetPlayerObj(targetId);
            if (buff != null && target != null) {
                buff.transform.parent = target.transform;
                buff.transform.localPosition = new Vector3(0, dy, 0);
                buff.transform.localRotation = new Quaternion();
                SavePlayerBuff(targetId, buffId, buff);
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    public static void RemoveDropSkillBuff(int id, int modelId) {
        if (_dropSkillBuffObjs.ContainsKey(id)) {
            GameObject buff = _dropSkillBuffObjs[id];
            _dropSkillBuffObjs.Remove(id);
            if (Instance != null) {
                DropSkillBuff dropSkillBuff = buff.GetComponent<DropSkillBuff>();
                if (dropSkillBuff != null) {
                    dropSkillBuff.ShowUseEffect();
                }
                Instance.OnEffectReturn(buff.name, buff);
            }
            else {
                Destroy(buff);
            }
        }
    }

    public static void AddDropSkillBuff(int id, int modelId, string effectName,
        float x, float y, string useEffectName) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addDropSkillBuff(
            id,
            modelId,
            effectName,
            x,
            y,
            useEffectName));
    }

    private IEnumerator addDropSkillBuff(int id, int modelId,
        string effectName, float x, float y, string useEffectName) {
        try {
            if (!_dropSkillBuffObjs.ContainsKey(id)
                || _dropSkillBuffObjs[id] == null) {
                GameObject buffObj = GetEffect(effectName, false, 2f, true);
                if (buffObj != null) {
                    DropSkillBuff buff =
                        NGUITools.AddMissingComponent<DropSkillBuff>(buffObj);
                    buff.SkillBuffId = id;
                    buff.useEffectName = useEffectName;
                    buff.Reset();
                    buffObj.transform.position = new Vector3(y, 1, x);
                    buffObj.transform.rotation = new Quaternion();
                    _dropSkillBuffObjs[id] = buffObj;
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 把一个buff直接加到场景中
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="buffId"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public static void AddBuffToScene(string effectName, int buffId, float x, float y) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addBuffToScene(
            effectName,
            buffId,
            x,
            y));
    }

    private IEnumerator addBuffToScene(string effectName, int buffId, float x, float y) {
        try {
            GameObject obj = GetEffect(effectName, false, 2f, true);
            if (obj != null) {
                obj.transform.position = new Vector3(y, 1, x);
                obj.transform.rotation = new Quaternion();
                SavePlayerBuff(0, buffId, obj);
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 移除buff
    /// </summary>
    /// <param name="player"></param>
    /// <param name="buffId"></param>
    public static void RemoveBuff(int player, int buffId) {
        if (Instance == null)
            return;

        try {
            Instance.RemovePlayerBuff(player, buffId);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }


    /// <summary>
    /// 用来显示该单位拥有的buff  状态的图标
    /// </summary>
    /// <param name="buffIconName"> </param>
    /// <param name="buffId"> </param>
    /// <param name="targetId"> </param>
    /// <param name="cd"> </param>
    public static void AddBuffIconToObj(string buffIconName, int buffId, int targetId,
        float cd = 0) {
        if (Instance == null || buffIconName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addBuffIconToObj(
            buffIconName,
            buffId,
            targetId,
            cd));
    }

    private IEnumerator addBuffIconToObj(string buffIconName, int buffId, int targetId,
        float cd = 0) {
        try {
            var bd = new BuffData();
            bd.buffId = buffId;
            bd.buffName = buffIconName;
            bd.cd = cd;
            bd.targetId = targetId;
            Messenger.Broadcast(BattleEvent.BUFF_UPDATE.ToString(), bd);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 建立目标攻击 特效. (轩辕技能 戟 )
    /// </summary>
    /// <param name="targetId"> </param>
    /// <param name="to"> </param>
    /// <param name="effectName"> </param>
    /// <param name="positionType"></param>
    public static void AddRayToEffect(int targetId, int to,
        string effectName, int positionType) {
        if (Instance == null || effectName.Equals(string.Empty))
            return;

        Instance.StartCoroutine(Instance.addRayToEffect(targetId, to, effectName,
            positionType));
    }

    private IEnumerator addRayToEffect(int targetId, int to,
        string effectName, int positionType) {
        try {
            GameObject player = GetPlayerObj(targetId);
            if (player != null) {
                GameObject obj = GetEffect(effectName, true, 2f, true);
                if (positionType != 0) {
                    obj.transform.parent = player.transform;
                }
                obj.transform.position = player.transform.position;
                GameObject target = GetPlayerObj(to);
                if (target != null) {
                    Vector3 forward = target.transform.position - player.transform.position;
                    if (!forward.Equals(Vector3.zero)) {
                        obj.transform.rotation =
                            Quaternion.LookRotation(forward, Vector3.up);
                    }
                }
                else {
                    obj.transform.rotation = player.transform.localRotation;
                }
            }
        }
        catch (Exception e) {
            print(effectName + "  " + e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 播放攻击动作
    /// </summary>
    /// <param name="attackerId"></param>
    /// <param name="targetId"></param>
    /// <param name="animIndex"></param>
    public static void PlayAttack(int attackerId, int targetId, int animIndex) {
        try {
            Puppet attacker = SceneUtil.GetLivePuppet(attackerId);
            Puppet target = SceneUtil.GetPlayer(targetId);

            if (attacker != null) {
                attacker.Play_Attack(target, animIndex);
            }
            if (target != null) {
                target.LockDead();
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 播放技能动作
    /// </summary>
    /// <param name="attackerId"></param>
    /// <param name="targetId"></param>
    public static void PlaySkill(int attackerId, int targetId) {
        try {
            Puppet target = SceneUtil.GetPlayer(targetId);
            Puppet attacker = SceneUtil.GetLivePuppet(attackerId);

            if (attacker != null) {
                attacker.Play_Skill(target);
            }
            if (target != null) {
                target.LockDead();
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 播放幻兽死亡动作
    /// </summary>
    /// <param name="targetId"></param>
    public static void PlayDead(int targetId) {
        try {
            Puppet target = SceneUtil.GetPlayer(targetId);
            if (target != null) {
                target.Sync_Dead();
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundKey"></param>
    /// <param name="target"> </param>
    public static void PlaySound(string soundKey, int target) {
        try {
            AudioManager.Play(soundKey);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 震屏
    /// </summary>
    /// <param name="mode"> </param>
    /// <param name="time"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public static void ShockScreen(int mode, float time, float x, float y, float z) {
        try {
            var param = new ShockCameraParam();
            param.x = x;
            param.y = y;
            param.z = z;
            param.last = time;
            param.mode = mode;
            Messenger.Broadcast("shock_screen", param);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 检查单位的渲染状态
    /// </summary>
    /// <param name="targetId"></param>
    public static void CheckPlayerStatus(int targetId) {
        try {
            Puppet player = SceneUtil.GetPlayer(targetId);
            if (player != null)
                player.CheckState();
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 移动单个人物到指定位置
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="distance"></param>
    public static void MovePlayerToPos(int p1, int p2, float distance, int way) {
        try {
            Puppet first = SceneUtil.GetLivePuppet(p1);
            Puppet second = SceneUtil.GetLivePuppet(p2);

            if (way == 2) {
                Vector3 endPos = Line.E2(first.Position, second.Position, distance);
                LeanTween.move(first.Viewer, endPos, 0.2f);
            }
            else {
                Vector3 endPos = Line.E3(first.Position, second.Position, distance);
                LeanTween.move(second.Viewer, endPos, 0.2f);
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 呼吸特效
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="effectName"></param>
    public void ShowScenePosEffect(Vector3 pos, string effectName = "100000_xunlu") {
        StartCoroutine(showScenePosEffect(pos, effectName));
    }

    private IEnumerator showScenePosEffect(Vector3 pos,
        string effectName = "100000_xunlu") {
        try {
            GameObject obj = GetEffect(effectName, true, 1f, true);
            if (obj != null) {
                obj.transform.position = pos;
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 标记特效
    /// </summary>
    /// <param name="puppet"></param>
    /// <param name="effectName"></param>
    public void ShowTargetEffect(Puppet puppet, string effectName = "jiaozhanbiaozhi") {
        StartCoroutine(showTargetEffect(puppet, effectName));
    }

    private IEnumerator showTargetEffect(Puppet puppet,
        string effectName = "jiaozhanbiaozhi") {
        try {
            if (puppet != null && puppet.IsLive) {
                GameObject obj = GetEffect(effectName, true, 2f, true);
                if (obj != null) {
                    obj.transform.parent = puppet.Trans;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 地基燃烧
    /// </summary>
    /// <param name="puppet">魔神</param>
    /// <param name="hpLevel">魔神掉血等级,0为粉碎,0.3为濒临,0.8为损坏</param>
    public void ShowBaseBurnEffect(Puppet puppet, float hpLevel) {
        StartCoroutine(showBaseBurnEffect(puppet, hpLevel));
    }

    private IEnumerator showBaseBurnEffect(Puppet puppet, float hpLevel) {
        try {
            string state = "normal";
            if (hpLevel <= 0)
                //状态3：粉碎
                state = "jidizbengta_03";
            else if (hpLevel <= 0.3)
                //状态2：濒临毁灭 血量30%以下
                state = "jidiranshao_02";
            else if (hpLevel <= 0.8) state = "jidimaoyan_01"; //状态1：损坏 血量80%以下
            if (!state.Equals("normal")) {
                RemovePlayerBuff(puppet.Id, 999);
                GameObject obj = GetEffect(state, false, 2f, true);
                if (obj != null) {
                    obj.transform.position = puppet.Position;
                    SavePlayerBuff(puppet.Id, 999, obj);
                }
            }
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
        yield return null;
    }

    /// <summary>
    /// 显示伤害数字 
    /// </summary>
    /// <param name="targetId"> </param>
    /// <param name="hp"> </param>
    public static void ShowHitPower(int targetId, float hp, int mode) {
        try {
            Messenger.Broadcast(BattleEvent.SHOW_HITPOWER.ToString(), targetId, (int) hp,
                (byte) mode);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 显示魔神的战斗力
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="mode"></param>
    public static void ShowArmyStatus(int targetId, int mode) {
        try {
            Messenger.Broadcast(BattleEvent.SHOW_ARMY_STATUS.ToString(), targetId,
                (byte) mode);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 展示加减血
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="hp"></param>
    /// <param name="stype"></param>
    public static void ShowHpModify(int targetId, float hp, int stype) {
        try {
            Messenger.Broadcast(BattleEvent.SHOW_HP.ToString(), GetPlayerObj(targetId),
                (int) hp, stype);
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 显示受伤效果
    /// </summary>
    /// <param name="targetId"></param>
    public static void ShowWoundedEffect(int targetId) {
        try {
            Puppet player = SceneUtil.GetPlayer(targetId);
            if (player != null)
                player.FlashingOn();
        }
        catch (Exception e) {
            print(e.StackTrace);
        }
    }

    /// <summary>
    /// 移除场景特效
    /// </summary>
    /// <param name="id"></param>
    public void RemoveSceneEffectObj(int id) {
        if (_sceneObjs.ContainsKey(id)) {
            UnityEngine.Object.Destroy(_sceneObjs[id]);
        }
    }

    public void SavePlayerBuff(int player, int buffId, GameObject buff) {
        if (_targetBuffs.ContainsKey(player)) {
            Dictionary<int, BetterList<GameObject>> singleBuffs = _targetBuffs[player];
            if (singleBuffs.ContainsKey(buffId)) {
                BetterList<GameObject> lsts = singleBuffs[buffId];
                lsts.Add(buff);
            }
            else {
                var gs = new BetterList<GameObject>();
                gs.Add(buff);
                singleBuffs.Add(buffId, gs);
            }
        }
        else {
            var singleBuffs = new Dictionary<int, BetterList<GameObject>>();
            var gs = new BetterList<GameObject>();
            gs.Add(buff);
            singleBuffs.Add(buffId, gs);
            _targetBuffs.Add(player, singleBuffs);
        }
    }

    public void RemovePlayerBuff(int player, int buffId) {
        if (_targetBuffs.ContainsKey(player)) {
            Dictionary<int, BetterList<GameObject>> singleBuffs = _targetBuffs[player];
            if (singleBuffs.ContainsKey(buffId)) {
                BetterList<GameObject> lsts = singleBuffs[buffId];
                for (int i = lsts.size - 1; i >= 0; i--) {
                    GameObject buff = lsts[i];
                    Destroy(buff);
                }
                lsts.Clear();
            }
        }
        Messenger.Broadcast(BattleEvent.REMOVE_BUFF.ToString(), player, buffId);
    }

    public void RemoveAllPlayerBuff(int player) {
        if (_targetBuffs.ContainsKey(player)) {
            Dictionary<int, BetterList<GameObject>> singleBuffs = _targetBuffs[player];
            foreach (BetterList<GameObject> lsts in singleBuffs.Values) {
                for (int i = lsts.size - 1; i >= 0; i--) {
                    GameObject buff = lsts[i];
                    Destroy(buff);
                }
            }
            _targetBuffs.Remove(player);
        }
    }


    public static EffectManager Instance {
        get { return _instance; }
    }

    private void Awake() {
        _instance = this;
        _factory = new iFactory();
        _targetBuffs = new Dictionary<int, Dictionary<int, BetterList<GameObject>>>();
        _sceneObjs = new Dictionary<int, GameObject>();
        _dropSkillBuffObjs = new Dictionary<int, GameObject>();
        InitEventListener();
    }

    void InitEventListener() {
        Messenger.AddListener<int>(BattleEvent.REMOVE_TROOP.ToString(), OnRemoveTroop);
        Messenger.AddListenerProtocol(20041013.ToString(),
            OnRemoveBuff);
        Messenger.AddListener(GameEvent.END_EFFECT.ToString(), OnEffectReturn);
    }

    void RemoveEventListener() {
        Messenger.RemoveListener<int>(BattleEvent.REMOVE_TROOP.ToString(), OnRemoveTroop);
        Messenger.RemoveListenerProtocol(20041013.ToString(),
            OnRemoveBuff);
        Messenger.RemoveListener(GameEvent.END_EFFECT.ToString(), OnEffectReturn);
    }

    void OnDestroy() {
        Dispose();
    }

    void Dispose() {
        _factory.Dispose();
        _targetBuffs.Clear();
        _sceneObjs.Clear();
        _dropSkillBuffObjs.Clear();
        _instance = null;

        RemoveEventListener();
    }

    void OnRemoveTroop(int id) {
        RemoveAllPlayerBuff(id);
    }

    void OnRemoveBuff(object val) {
        var p = val as C2004_GC_REMOVE_BUFF;
        RemovePlayerBuff(p.ownerId, p.currentSkillModelId);
    }

    void OnEffectReturn(object effectName, object obj) {
        try {
            var eff = (GameObject) obj;
            eff.transform.parent = GetBattleEffectRoot();
            eff.SetActive(false);
            _factory.Push((string) effectName, eff, false);
        }
        catch {
        }
    }


    public static Transform GetBattleEffectRoot() {
        GameObject eff = GameObject.Find("BattleEffect");
        if (eff == null) {
            eff = new GameObject();
            eff.name = "BattleEffect";
            eff.transform.parent = null;
        }
        return eff.transform;
    }
}
