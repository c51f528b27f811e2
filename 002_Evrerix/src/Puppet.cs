/*
 * Represents one battle unit or building, driving its GameObject from Sync_ calls rather than
 * choosing actions itself. Update steps it along wayPoints each frame, turns the Avatar child
 * gradually, and returns it to idle when a path ends or an attack or skill lock expires. Attack
 * and skill calls record cooldowns and notify FightModel and the Lua bridge, while CountAttackDely
 * and Play_Attack derive animation speed and delays from TroopData and VO. Death is gated by
 * OpOff, isDead and DeadCountLock, and ends in Dispose, which broadcasts player_dead. The
 * IEntityBase members expose HP, radii and target-picking helpers over SceneManager.Instance.DO.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Civil.Const;
using Civil.Attack;
using Evrerix.Entity;
using Civil.Modules.Battle.VO;
using Civil.Config;
using Civil.Modules.Battle.Mng;

[CustomLuaClass]
public class Puppet : BlockObj,IEntityBase
{

    public int AttackCount;
    public readonly TroopVO TroopData;


    public float AttackEffectDelay;
    public float HitDelay;
    public float HitDistance;

    public GameObject Avatar { get; private set; }


    /// <summary>
    /// Time.time after which an idle unit that has finished a path snaps its bounds to where it
    /// stands.
    /// </summary>
    float check_time;


    public Puppet CurrTarget;

    public Vector2 CurrNavPos;

    public float Distance;

    public GameObject FocusEffect;

    public GameObject HurtEffect;

    /// <summary>
    /// Set by Dispose and CheckState; once true, later death handling in Sync_Dead, CheckState and
    /// LockDead returns early.
    /// </summary>
    protected bool isDead;
    public bool IsDead { get { return isDead; } }

    readonly bool _isBuilding;

    public bool IsBuilding { get { return _isBuilding; } }

    /// <summary>
    /// Cleared by Sync_Dead and Sync_Remove even when the death itself is deferred, so CurHp
    /// reports 0 and the Find lists skip the unit at once.
    /// </summary>
    public bool IsLive = true;

    public bool IsLocked;

    /// <summary>
    /// Time.time until which attack or skill state holds before Update drops back to idle; set by
    /// CountAttackDely.
    /// </summary>
    protected float lockedTime;
    protected bool needStop;

    protected float nextAttackTime;

    public AttackTemple NormalAttackTemple { get; protected set; }

    /// <summary>
    /// When true, Update does nothing and checked PlayAnim calls are ignored. Dispose and Lash set
    /// it, and Relive clears it only while the unit is still live.
    /// </summary>
    public bool OpOff;

    protected Quaternion rotaion;

    /// <summary>
    /// Turning factor, reset to 0 by startMove for each path segment and raised by delta every
    /// moving frame.
    /// </summary>
    protected float slerp;

    /// <summary>
    /// Marks that a path has just ended and the position snap at check_time is still pending.
    /// </summary>
    bool stateFixed;


    public bool SyncLock;

	public PlayerState State { get; set; }

    public int Layer 
    {
        get;
        private set;
    }
    public int Id { get { return VO.VisualId; } }

    public int LuaScript { get { return this.TroopData.Lua; } }

	public float BasicAttackCD { get; private set; }

    /// <summary>
    /// Converts VO.As with getBasicAttack, so an As of 200 gives a 0.5 second cycle.
    /// </summary>
    public float AttackCDTime { get { return getBasicAttack((int)this.VO.As); }}
    public float SkillCDTime { get { return this.skill_cd; } }
    /// <summary>
    /// An Sp of 250 gives 2.5 units per second, used as the MoveTowards step per second in Update.
    /// </summary>
    public float MoveSpeed { get { return this.VO.Sp / 100f; } }

    /// <summary>
    /// 阻挡障碍的矩形
    /// </summary>
    public BetterList<Vector2> SolidBlocks;
    protected AnimationController animationController;
    
	public EntityVO VO { get; private set; }
	public GameObject Viewer { get; private set; }
    private Rect blockRect = new Rect(0, 0, 7, 7);
    public Rect BlockRect
    {
        get
        {
            // Centred on the unit's grid node and spanning Size on each side. A node at (10, 20)
            // with Size 1 gives x from 9 to 11 and y from 19 to 21.
            Node node = SceneUtil.GetPlayerGridXY(this);
            float size = this.TroopData.Size;
            blockRect.xMin = node.x - size;
            blockRect.yMin = node.y - size;

            blockRect.xMax = node.x + size;
            blockRect.yMax = node.y + size;
            return blockRect;
        }
    }

	public Vector3 from3 = Vector3.zero;
    /// <summary>
    /// Added to slerp each moving frame, so a turn completes after 20 frames.
    /// </summary>
    protected float delta = 0.05f;
    protected ControlState controller = new ControlState();
    private readonly float skill_cd;


    public Vector3 to3 = Vector3.zero;

    public List<Vector3> wayPoints = new List<Vector3>();
    private float attack_speed = 1;
    private float attack_time = 1;
    public bool DeadCountLock;

    public Puppet(GameObject obj, EntityVO vo)
        : base(vo)
    {

        State = PlayerState.idle;
        TroopData = GlobalData.TroopDataMng.GetTroopData(vo.TroopBaseId);
        this.BasicAttackCD = this.getBasicAttack(this.TroopData.Basic);

        skill_cd = TroopData.Skill;
		// The block side length is Size cells on each side plus the centre cell, so Size 2 gives
		// 5.
		int site = this.TroopData.Size * 2 + 1;
        this.blockRect.Set(0, 0, site, site);

        Viewer = obj;
        VO = vo;
        Layer = obj.layer;
        this._isBuilding = VO.IsBuilding;
        animationController = Viewer.AddComponent<AnimationController>();
        animationController.Init(VO, this);



        NormalAttackTemple = AttackUtil.AttackTempleFactory(vo.attackTemple);

        // Rotations and effects use the child named Avatar when one exists, otherwise the root
        // GameObject.
        Avatar = Viewer;
        Transform avatar = this.Viewer.transform.FindChild("Avatar");
        if (avatar != null)
        {
            Avatar = avatar.gameObject;
        }
    }

    public override void Dispose(bool gc = false)
    {
        this.OpOff = true;
        
        // OpOff and isDead are set before the Viewer check, so even a puppet without a view stops
        // updating and counts as dead.
        this.isDead = true;
        if (Viewer != null)
        {
        base.Dispose(gc);
        CurrTarget = null;
        FocusEffect = HurtEffect = null;


        Transform shadow = this.Trans.FindChild("100000_yinying");

        if (shadow != null)
        {
            Object.Destroy(shadow.gameObject);
        }
        // Listeners hear player_dead only when a Viewer existed; the blood bar for that Viewer is
        // removed at the same time.
        Messenger.Broadcast<Puppet>("player_dead", this);
        Messenger.Broadcast<GameObject>(BattleEvent.REMOVE_BLOOD.ToString(), Viewer);
        }
    }

    public void ShowHp()
    {
        Messenger.Broadcast<GameObject>(BattleEvent.SHOW_BLOOD.ToString(), this.Viewer);
    }
    public void HidHp()
    {
        Messenger.Broadcast<GameObject>(BattleEvent.HIDE_BLOOD.ToString(), this.Viewer);
    }

    public Transform Trans { get { return Viewer.transform; } }
    public Vector3 Position { get { return Viewer == null ? Vector3.zero : Viewer.transform.position; } }

	public float NextAttackTime { get { return this.nextAttackTime; } private set { this.nextAttackTime = value; } }

	public ControlState Controller { get { return this.controller; }}
	// 小兵的移动
    public virtual bool Update()
    {
		if (OpOff) return false;
        if (this.wayPoints !=null && this.wayPoints.Count > 0)
        {
			// Moves toward the current segment end (to3), not the list entry, since startMove
			// copied it with the unit's own height.
			Vector3 target = Vector3.MoveTowards(this.Position, this.to3, Time.deltaTime * this.MoveSpeed);
            this.Trans.position = target;
            this.slerp += this.delta;
            this.changeRotation();
            
            if (Vector3.Distance(this.Position, this.to3) <= 0.1f)
            {
                // Within 0.1 units the segment counts as reached: the waypoint is dropped and
                // either the next segment starts or the unit goes idle with a position snap 0.2
                // seconds later.
                this.wayPoints.RemoveAt(0);
                if (this.wayPoints.Count > 0)
                {
					this.startMove();
                }
                else
                {
                    this.State = PlayerState.idle;
                    this.stateFixed = true;
                    this.check_time = Time.time + 0.2f;
                }
            }


        }
        else
        {
			if (this.State.Equals(PlayerState.attack) || this.State.Equals(PlayerState.skill))
            {

                // Attack and skill animations are held until lockedTime from CountAttackDely, then
                // the unit returns to idle.
                if (Time.time >= this.lockedTime)
                {
					this.PlayAnim((AnimState)AnimState.idle);
                    this.State = PlayerState.idle;
                }
            }
            else
            {
                if (this.State.Equals(PlayerState.idle))
                {
                    if (this.stateFixed)
                    {
                        //每次移动结束一段时间后修正坐标到节点
                        if (Time.time > this.check_time)
                        {
                            // Grid coordinates are passed as (z, x), the same order used by
                            // startMove, Reset and sendStopMsg.
                            this.UpdateBounds(this.Position.z, this.Position.x);
                            this.stateFixed = false;
                            this.PlayAnim((AnimState)AnimState.idle);
                            this.State = PlayerState.idle;
                        }
                    }
                }
                else
                {
                    if (this.State.Equals(PlayerState.move))
                    {
                        // A unit left in move state with no path, for example after clearNav, is
                        // put back to idle.
                        if (this.wayPoints == null || this.wayPoints.Count < 1)
                        {
                            this.PlayAnim((AnimState)AnimState.idle);
                            this.State = PlayerState.idle;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 播放转向过渡
    /// </summary>
    protected void changeRotation()
    {
        // Interpolates from the current rotation each frame with a growing factor, and once slerp
        // reaches 1 it sets the target rotation exactly.
        this.Avatar.transform.localRotation = this.slerp >= 1 ? this.rotaion : Quaternion.Slerp(this.Avatar.transform.localRotation, this.rotaion, slerp);
    }

    /// <summary>
    /// 直接设置rotation
    /// </summary>
    /// <param name="val"></param>
    public void SetRotation(Quaternion val)
    {

        // Buildings turn only when VO.IsAttackRotation is set, yet rotaion and the animation
        // controller always take the Avatar's actual rotation.
        if (!this.IsBuilding || this.VO.IsAttackRotation)
        {
            this.Avatar.transform.localRotation = val;
        }
        this.rotaion = this.Avatar.transform.localRotation;
        this.animationController.ResetRotation(this.rotaion);
    }

    /// <summary>
    /// 按照等速进行转向（空转专用）
    /// </summary>
    /// <param name="angle"></param>
    /// <param name="space"></param>
    public void Rotate(Vector3 angle, float space)
    {
        // Turns by the given angle in the given space and stores the result as the new target, so
        // Update's turn blending does not undo it.
        this.Avatar.transform.Rotate(angle, space);
        this.rotaion = this.Avatar.transform.localRotation;
        this.animationController.ResetRotation(this.rotaion);
    }
    
    public virtual void RemoveEnemy(int id)
    {
        if (this.CurrTarget != null && this.CurrTarget.Id == id)
        {
            this.CurrTarget = null;
        }
    }

    /// <summary>
    /// 隐身开启
    /// </summary>
	public void stealthOn()
    {
        if (this.IsLive)
            this.animationController.SetMatrialGhost(this);
    }

    /// <summary>
    ///  隐身关闭
    /// </summary>
	public void stealthOff()
    {
        if (this.IsLive)
            this.animationController.CancelMaterialGhost();
    }

	/// <summary>
	/// 闪烁开启
	/// </summary>
	public void FlashingOn()
	{
		if (this.IsLive)
			this.animationController.SetMaterialFlashing(this);
	}

    public void SetFollowAction()
    {
        if (this.IsLive)
        {
            this.animationController.SetFollowAction();
        }
    }
    /// <summary>
    /// 隔离
    /// </summary>
    public virtual void Lash()
    {
        // Stops control and the current path; the unit stays stopped until Relive is called.
        this.OpOff = true;

        this.clearNav();
        if (this.IsLive)
        {
            this.animationController.SetFollowAction();
        }
    }
    /// <summary>
    /// 还原状态
    /// </summary>
    public virtual void Relive()
    {
        if (this.IsLive)
        {
            this.OpOff = false;
        }
    }

    public virtual void Sync_Move(List<Vector3> points)
    {
        this.needStop = false;
        // points must hold at least one entry, because startMove reads wayPoints[0] straight away.
        this.wayPoints = points;
        this.startMove();
        this.PlayAnim((AnimState)AnimState.move);
        this.State = PlayerState.move;
        this.stateFixed = false;
    }

    public virtual void Sync_Stop(float x, float z)
    {
        this.needStop = true;
        Vector3 v = new Vector3(x, this.Position.y,z);
        this.clearNav();
        // Drifts under one unit are left alone; larger gaps teleport the unit to the given x and z
        // at its current height.
        if (Vector3.Distance(this.Position, v) >= 1)
        {
            // The flag is true only while attacking, so Reset switches to the idle animation and
            // state only in that case.
            this.Reset(v, this.State == PlayerState.attack);
        }
    }

    public virtual void Sync_Reset(float x, float z)
    {
        this.needStop = true;
        Vector3 v = new Vector3(x, this.Position.y , z);
        this.Reset(v, this.State == PlayerState.attack);

    }

	public virtual void Sync_Attack(Puppet target,float x,float y)
	{
        this.State = PlayerState.attack;
        this.CurrTarget = target;
        this.clearNav();
        this.useAttack(target);
    }

   public void LockDead()
    {
        if (this.isDead) {
            return;
        }
        // Once set, Sync_Dead leaves the death to CheckState; it is ignored for a unit already
        // dead.
        this.DeadCountLock = true;
    }

    public virtual void Sync_Dead()
    {
        // Cleared before the early returns, so even a locked or switched-off unit reads as not
        // live.
        this.IsLive = false;
        if (this.isDead) {
            return;
        }
        if (this.OpOff) {
            return;
        }
        clearNav();
        if (this.DeadCountLock) {
            return;
        }
        
			// check is false so the OpOff guard in PlayAnim is bypassed; Dispose then sets isDead.
			this.PlayAnim((AnimState)AnimState.dead,false);
            this.State = PlayerState.dead;
			this.Dispose(); 
    }

    public void CheckState()
    {
        // Releases the lock and completes any death that Sync_Dead deferred while it was held.
        this.DeadCountLock = false;
        if (this.isDead){
            return;
        }

        if (!this.IsLive)
        {
            this.isDead = true;
            Messenger.Broadcast<Puppet>(SoundEvent.PLAYER_DEAD.ToString(), this);
            this.PlayAnim((AnimState)AnimState.dead, false);
            this.State = PlayerState.dead;
            this.Dispose();

        }
    }



    public void Sync_Remove()
    {
        IsLive = false;
        clearNav();
        Dispose();
    }

    public void Sync_Skill(Puppet target, float x, float y)
    {
        this.State = PlayerState.skill;
        this.CurrTarget = target;
        this.clearNav();
        // isMoveSkill is false here, so the Simulator keeps the skill after it is used.
        this.useSkill(target,false);
    }

	protected bool useSkill(Puppet target,bool isMoveSkill=true)
    {
        var skill = Simulator.Instance.GetSkill(this.Id);
        if (skill == null)
        {
            
            return false;
        }


        this.State = PlayerState.skill;
        // The cooldown is extended by 0.15 seconds; with a skill_cd of 3 and Time.time at 10,
        // nextAttackTime becomes 13.15.
        this.nextAttackTime = Time.time + this.SkillCDTime + 0.15f;
        FightModel.Instance.SendSkill(this, target, skill);
        ApplicationGlobal.battleLuaSupport.OnDoSkill(this,target,skill);
        // Only calls that default to isMoveSkill remove the skill from the Simulator after sending
        // it.
        if(isMoveSkill)Simulator.Instance.RemoveSkill(this.Id);
        return true;
    }

	protected bool useAttack(Puppet target)
    {
        this.State = PlayerState.attack;
		// With a 0.5 second AttackCDTime at Time.time 10, the next attack is due at 10.65.
		this.nextAttackTime = Time.time + this.AttackCDTime + 0.15f;
        FightModel.Instance.SendAttack(this, target);
        ApplicationGlobal.battleLuaSupport.OnDoAttack(this,target);
        return true;
    }

    public virtual void Reset(Vector3 pos,bool idle=true)
    {
        this.clearNav();
        // The path is cleared first so that Update does not pull the unit back toward an old
        // waypoint after the jump.
        this.Trans.position = pos;
        if (idle)
        {
            this.PlayAnim((AnimState)AnimState.idle);
            this.State = PlayerState.idle;
        }
        this.UpdateBounds(this.Position.z, this.Position.x);
    }

    protected void PlayAction(AnimState state, float speed = 1, float delay = 0)
    {
        this.animationController.PlayAnimation(state, speed, delay);
    }

    public void PlayAnim(AnimState n,bool check=true)
    {
        if (check && this.OpOff)
        {
            return;
        }

        // Once a unit is in dead state, no animation replaces the death animation, even with check
        // set to false.
        if (this.State.Equals(PlayerState.dead))
        {
            return;
        }
        switch (n)
        {
            case AnimState.dead:
                this.Play_Dead(n);
                break;
            default:
                this.PlayAction(n);
                break;


        }

    }
    public void CountAttackDely(Puppet enemy)
    {
        this.HitDistance = Vector3.Distance(this.Position, enemy.Position);
  
        // Compares the current attack cycle with the troop's basic cycle. With a 1 second basic
        // cycle and a 0.5 second current cycle, the animation plays at speed 2 and the lock lasts
        // 0.5 seconds.
        float actionTime = this.AttackCDTime;

        float temp = 1;
        float lockedTime;
        if (actionTime < this.BasicAttackCD)
        {
            temp = this.BasicAttackCD / actionTime;
            lockedTime = actionTime;
        }
        else
        {
            temp = 1;
            lockedTime = this.BasicAttackCD;
        }

        // The lock ends 0.1 seconds before the cycle so that idle resumes just ahead of the next
        // attack.
        this.lockedTime = Time.time + lockedTime - 0.1f;

        // TroopData.Delay is a fraction of the lock time; Delay 0.3 with a 0.5 second lock gives a
        // 0.15 second effect delay.
        this.AttackEffectDelay = this.TroopData.Delay * lockedTime;

		if (this.TroopData.Speed > 0)
			this.HitDelay = this.HitDistance / this.TroopData.Speed;
		else
			this.HitDelay = 0;
        this.attack_speed = temp;

        this.attack_time = lockedTime;
    }

    public void Play_Attack(Puppet target, int animIndex)
    {
        if (target != null)
        {
            var v = target.Position - this.Position;
            // A target at the same position gives a zero vector, which LookRotation cannot use, so
            // the facing is left unchanged.
            if (!v.Equals(Vector3.zero))
            {
                this.SetRotation(Quaternion.LookRotation(v, Vector3.up));
            }
        }
        // Any animIndex other than 2 plays attack1, using the speed and delay stored by the last
        // CountAttackDely.
        this.PlayAction(animIndex==2 ? AnimState.attack2 : AnimState.attack1 , this.attack_speed, this.AttackEffectDelay); 


    }
    /// <summary>
    /// 死亡动画
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    protected void Play_Dead(AnimState n)
    {
        // The sound is picked through the troop's Lua id rather than the visual id.
        Messenger.Broadcast<object>("play_dead_sound", this.LuaScript);

        // Troops with a broken model swap it in place of the death animation; if loading fails,
        // the method returns before the shadow is removed.
        if (VO.isHasBroken)
        {
            GameObject obj = ResourceLoader.Instantiate(ResPath.TroopModelPath + VO.TroopBaseId + "_posui");
            if (obj == null)
            {
                return;
            }
            // Defending troops get the blue recolour on their broken model.
            if (this.VO.BelongForce == Force.Defend)
            {
                Civil.Modules.Battle.Misc.TroopUtil.ChangeToBlueColor(obj, VO.TroopBaseId + "_posui"); 
            }
            // Buildings always take the else branch; other units replace a child named 1 under
            // Avatar, keeping its local pose.
            Transform parent = VO.IsBuilding ? null : GameTool.FindByName(this.Avatar.transform, "1");

            if (parent != null)
            {
                obj.transform.parent = this.Avatar.transform;
                obj.transform.localPosition = parent.localPosition;
                obj.transform.localRotation = parent.localRotation;
                Object.Destroy(parent.gameObject);
            }
            else
            {
                // Without a child to replace, the broken model is placed beside the Viewer at the
                // Avatar's world pose and the Viewer is hidden.
                obj.transform.parent = this.Viewer.transform.parent;
                obj.transform.position = this.Avatar.transform.position;
                obj.transform.rotation = this.Avatar.transform.rotation;
                Viewer.SetActive(false);

            }

        }
        else
        {
            this.PlayAction(n);
        }
        Transform shadow = GameTool.FindByName(Viewer.transform, "100000_yinying");

        if (shadow != null)
        {
            Object.Destroy(shadow.gameObject);
        }
    }

    public void Play_Skill(Puppet target)
    {
        if (target != null)
        {
            Vector3 v = target.Position - this.Position;
            if (!v.Equals(Vector3.zero))
            {
                this.SetRotation(Quaternion.LookRotation(v, Vector3.up));
            }
        }

        this.PlayAction(AnimState.skill, 1, 0);

    }

    protected void Play_Idle()
    {
        this.PlayAction(AnimState.idle, 1, 0);
        State = PlayerState.idle;
    }
    /// <summary>
    /// 欢呼动作
    /// </summary>
    public void Play_Cheer()
    {
        if (Viewer == null)
        {
            return;
        }
        if (this.isDead)
        {
            return;
        }
        this.animationController.PlayAnimation(AnimState.cheer, 1, 0);
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        // Passing !OpOff means the OpOff guard in PlayAnim never blocks this call, so a moving
        // unit always shows idle unless it is dead.
        if (this.State.Equals(PlayerState.move))
            this.PlayAnim((AnimState)AnimState.idle, !this.OpOff);
    }
    /// <summary>
    /// 恢复
    /// </summary>
    public void Resume()
    {
        if (this.State.Equals(PlayerState.move))
            this.PlayAnim((AnimState)AnimState.move);
    }

    /// <summary>
    /// 转换攻击速度
    /// </summary>
    /// <param name="speed"></param>
    /// <returns></returns>
    protected float getBasicAttack(int speed)
    {
        // Speed is in hundredths per second: 200 gives 0.5 seconds, and 0 gives float infinity.
        float i = speed / 100f;
        return 1 / i;
    }

    private void startMove()
    {
        this.UpdateBounds(this.Position.z, this.Position.x);
        this.from3.x = this.Position.x;
        this.from3.z = this.Position.z;
        this.from3.y = this.Position.y;
        this.to3.x = this.wayPoints[0].x;
        this.to3.z = this.wayPoints[0].z;
        // The target keeps the unit's own height so that movement and facing stay level.
        this.to3.y = Position.y;
        Vector3 v = to3 - from3;
        if (!v.Equals(Vector3.zero))
        {
            // A zero-length segment keeps the previous facing.
            this.rotaion = Quaternion.LookRotation(v);
        }
        this.slerp = 0;

        // The animation controller gets the new facing as soon as each segment starts, while the
        // Avatar turns gradually in Update.
        this.UpdateFormation();

    }

    protected void UpdateFormation()
    {
        this.animationController.UpdateFormation(this.rotaion);
    }

    protected virtual void clearNav()
    {
        this.wayPoints.Clear();
    }
    Vector2 _lastStopPos=new Vector2();

    protected void sendStopMsg()
    {
        this.UpdateBounds(Position.z, Position.x);
        // Stored as (z, x) to match the grid order used by UpdateBounds.
        this._lastStopPos.x = Position.z;
        this._lastStopPos.y = Position.x;
        SceneModel.Instance.SendCG_STOP(this.Id,Position);
    }

    public virtual void Do_FindPath(Vector2 target) { }
    public virtual void Do_FindPath(Puppet target){}
    public virtual void OnEnemyDead(int enemyId) { } 
    public virtual void Do_Break(bool clearCurrWay = false, bool autoFight = true) { }

    private float _lastFindPathTime = 0;
    private float _lastFindEnemyTime = 0;


    protected float SqrPiontDistance(Vector3 one, Vector3 two)
    {
        Vector3 v = one - two;
        // Squared distance avoids a square root; callers compare it with squared radii.
        return v.x * v.x + v.y * v.y + v.z * v.z;
    }
    #region implementation IEntity
    /// <summary>
    /// 获取最大血量
    /// </summary>
    /// <returns></returns>
    public virtual int MaxHp()
    {
        return (int)VO.MaxHp;
    }
    /// <summary>
    /// 获取当前血量
    /// </summary>
    /// <returns></returns>
    public virtual int CurHp()
    {

        if (!IsLive) { return 0; }

        return VO.CurHP;
    }

    /// <summary>
    /// 寻找最少血量比例的敌人
    /// </summary>
    /// <param name="targetList">目标集合</param>
    /// <returns></returns>
    public IEntityBase FindMinHpRatioTarget(List<IEntityBase> targetList)
    {
        int minRatio = 0;
        int currRatio = -1;
        IEntityBase minRatioTarget = null;

        for (int i = 0; i < targetList.Count; i++)
        {
            IEntityBase ibase = targetList[i];

            // Integer percent: 30 HP of 70 gives 42. The first entry is always taken, and later
            // ones replace it only when strictly lower.
            currRatio = ibase.CurHp() * 100 /ibase.MaxHp();
            if (minRatio > currRatio || minRatioTarget == null)
            {
                minRatio = currRatio;
                minRatioTarget = ibase;
            }
        }


        return minRatioTarget;
    }
    /// <summary>
    /// 寻找最近的敌人
    /// </summary>
    /// <param name="targetList">目标集合</param>
    /// <returns></returns>
    public IEntityBase FindNearTarget(List<IEntityBase> targetList)
    {


        float sqrCurrDis = -1;
        float sqrDis = 0;
        IEntityBase minDisTarget = null;
        for (int i = 0; i < targetList.Count; i++)
        {
            IEntityBase ibase = targetList[i];
            sqrDis = this.SqrPiontDistance(this.GetPosition() ,ibase.GetPosition());

            
            // <= means a later target at an equal distance replaces an earlier one.
            if (minDisTarget == null || sqrDis <= sqrCurrDis)
            {
                sqrCurrDis = sqrDis;
                minDisTarget = ibase;
            }
        }


        return minDisTarget;
    }

    /// <summary>
    /// 寻找最远的敌人
    /// </summary>
    /// <param name="targetList">目标集合</param>
    /// <returns></returns>
    public IEntityBase FindFarTarget(List<IEntityBase> targetList)
    {


        float sqrCurrDis = -1;
        float sqrDis = 0;
        IEntityBase maxDisTarget = null;
        for (int i = 0; i < targetList.Count; i++)
        {
            IEntityBase ibase = targetList[i];
            sqrDis = this.SqrPiontDistance(this.GetPosition() ,ibase.GetPosition());

            
            // <= means a later target at an equal distance wins here as well.
            if (sqrCurrDis <= sqrDis || maxDisTarget == null)
            {
                sqrCurrDis = sqrDis;
                maxDisTarget = ibase;
            }
        }


        return maxDisTarget;
    }

    /// <summary>
    /// 寻找随机一个敌人
    /// </summary>
    /// <param name="targetList">目标集合</param>
    /// <returns></returns>
    public IEntityBase FindRandomTarget(List<IEntityBase> targetList)
    {
        if (targetList == null || targetList.Count < 1)
        {
            return null;
        }
        // The int Range excludes the upper bound, so every index from 0 to Count-1 can be picked.
        int currIndex = Random.Range(0 , targetList.Count);
        return targetList[currIndex];
    }
    /// <summary>
    /// 寻找所有的对象
    /// </summary>
    /// <returns></returns>
    public List<IEntityBase> FindAllList()
    {

        List<IEntityBase> targetList = new List<IEntityBase>();

        List<Puppet> list = SceneManager.Instance.DO;
        for (int i = 0; i < list.Count; i++)
        {
            Puppet target = list[i];
            if (target.IsLive)
            {
                targetList.Add(target);
            }
        }
        return targetList;
    }
    /// <summary>
    /// 寻找自己阵营的所有对象
    /// </summary>
    /// <returns></returns>
    public List<IEntityBase> FindOurList()
    {
        List<IEntityBase> targetList = new List<IEntityBase>();
        List<Puppet> list = SceneManager.Instance.DO;
        for (int i = 0; i < list.Count; i++)
        {
            Puppet target = list[i];
            // Camp is compared by VO.CampId, and the unit itself is included when live.
            if (target.VO.CampId == this.VO.CampId && target.IsLive)
            {
                targetList.Add(target);
            }
        }
        return targetList;
    }

    /// <summary>
    /// 寻找敌人阵营的所有对象
    /// </summary>
    /// <returns></returns>
    public List<IEntityBase> FindEnemyList()
    {
        List<IEntityBase> targetList = new List<IEntityBase>();
        List<Puppet> list = SceneManager.Instance.DO;
        for (int i = 0; i < list.Count; i++)
        {
            Puppet target = list[i];
            if (target.VO.CampId != this.VO.CampId && target.IsLive)
            {
                targetList.Add(target);
            }
        }
        return targetList;
    }

    /// <summary>
    /// 寻找指定类型的集合
    /// </summary>
    /// <returns></returns>
    public List<IEntityBase> FindSameTypeList(List<IEntityBase> targetList, int[] types)
    {

        List<IEntityBase> sameTypeList = new List<IEntityBase>();

        for (int i = 0; i < targetList.Count; i++)
        {
            Puppet target = (Puppet)targetList[i];
            for (int j = 0; j < types.Length; j++)
            {
                // Every entry is cast to Puppet, and a target is added once for each matching
                // value in types, so repeated type values add it again.
                if ((int)target.VO.BType == types[j] && target.IsLive)
                {
                    sameTypeList.Add(target);
                }
            }
        }
        return sameTypeList;
    }

    /// <summary>
    /// 检查指定半径内的对象
    /// </summary>
    /// <returns></returns>
    public List<IEntityBase> CheckRadiusList(List<IEntityBase> targetList, Vector3 pos, float roadius)
    {

        List<IEntityBase> radiusTargets = new List<IEntityBase>();

        for (int i = 0; i < targetList.Count; i++)
        {
            IEntityBase target = targetList[i];

            // The radius is widened by the target's body radius, so a radius of 3 reaches a target
            // of body radius 0.5 whose centre is 3.5 away; targets at 0 HP are skipped.
            if (IsInRadius(target.GetPosition(), pos, roadius + target.BodyRadius()) && target.CurHp() > 0)
            {
                radiusTargets.Add(target);
            }
        }
        return radiusTargets;
    }

    #endregion
    #region implementation interface IBusiness
    public virtual bool NormalAttackAction(IEntityBase target) { return true; }
    public virtual bool SkillAttackAction(IEntityBase target) { return true; }
    public virtual bool HitAction() { return true; }
    public virtual bool MoveToAction() { return true; }
    public virtual bool FindPathAction(IEntityBase target, List<IEntityBase> ignoreBlocks) { return true; }

    #endregion
    #region
    /// <summary>
    /// VO stores these radii in hundredths: 350 gives 3.5 units.
    /// </summary>
    public float WarningRadius() { return VO.Wd / 100f; }
    public float AttackRadius() { return VO.Sd/ 100f; }
    public float ViewRadius() { return VO.Vi/ 100f; }


    public Rect GetBlockRect()
    {
        return BlockRect;
    }

    public bool IsInRadius(Vector3 owner, Vector3 targer,float radius)
    {
        float sqrDis = SqrPiontDistance(owner, targer);
        return sqrDis <= radius * radius;
    }
    public Vector3 GetPosition()
    {
        return Position;
    }

    public void SetEnemy(IEntityBase enemy)
    {
        // Changing to a different target, including null, drops manual control mode; setting the
        // same target keeps it.
        if (CurrTarget != enemy)
        {
            controller.Del(ControlMode.manual);
        }
        if (enemy == null)
        {
            CurrTarget = null;
        }
        else
        {
            CurrTarget = (Puppet)enemy;
        }
    }
    public IEntityBase GetEnemy()
    {
        return CurrTarget;
    }

    public virtual bool FindEnemyAction()
    {
        UpdateFindEnemyTime();
        return true;
    }

    public float BodyRadius()
    {
        // Half of the troop radius from TroopsData; CheckRadiusList uses it to widen hit checks.
        return Civil.Modules.Battle.Misc.TroopsData.GetTroopRadius(VO.TroopBaseId) * 0.5f;
    }

    public virtual float LastFindPathTime() { return this._lastFindPathTime; }
    public virtual float LastFindEnemyTime() { return this._lastFindEnemyTime; }

    public virtual void UpdateFindEnemyTime(float delay = 0) 
    { 
        // The delay shifts the timestamp into the future, so callers can compare it with Time.time
        // to hold off the next search.
        this._lastFindEnemyTime = Time.time + delay;
    }
    public virtual void UpdateFindPathTime(float delay = 0) 
    { 
        this._lastFindPathTime = Time.time + delay;
    }

    public virtual bool StopMoveAction() { return true; }

    
    #endregion
}
