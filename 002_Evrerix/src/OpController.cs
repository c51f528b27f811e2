/*
 * Turns left-button clicks into selection, deselection, attack and move orders for the player's
 * puppets. Update runs CheckButtonDown unless operations are locked. A press is remembered only if
 * it misses the UI, and a release within 25 pixels of it becomes a click handled by OnClick.
 * OnClick raycasts the troop layer for buffs or puppets and otherwise the map layer, and it moves
 * the selection through NavToPos; onClickPlayerAction chooses between focusing, swapping,
 * deselecting and attacking. Guide limits can restrict which puppet may act, what it may attack
 * and how far it may move.
 */
using Civil.Modules.Battle.Mng;
using UnityEngine;

public class OpController : MonoBehaviour
{
    public LayerMask LayerMap;
    public LayerMask LayerTroop;
    public Camera SceneCamera;
    public Camera UICamera;

    /// <summary>
    /// Set in Awake so the static SetNextOnClickPuppet can reach the live controller.
    /// </summary>
    static OpController instance;
    Vector3 LimitedPos;
    /// <summary>
    /// Last ordered point in packed (z, x) form; a new order within 1 unit of it deselects instead,
    /// and zero means none.
    /// </summary>
    Vector3 lastClickedPos = Vector3.zero;
    Puppet LimitedPuppet;
    Puppet LimitedTarget;
    /// <summary>
    /// Time of the last order; an order within 0.3 s of it is not sent.
    /// </summary>
    float lastClickedTime;

    /// <summary>
    /// While set and alive, it is the only puppet whose click is accepted, and map moves are
    /// blocked.
    /// </summary>
    Puppet nextOnClickPuppet;

    Puppet selectedPlayer;

    System.Action<Puppet> onClickPupperOnceHandler;
    FocusManager foucusMng;
    /// <summary>
    /// Reset every frame and set when a path order is issued.
    /// </summary>
    private bool hasNav;
    /// <summary>
    /// True only for a press that missed the UI; the release checks it before treating the input as
    /// a click.
    /// </summary>
    private bool isMouseDownValid;

    Vector3 mouseDownPosition = Vector3.zero;

    #region  设定下个点击对象及回调
    public static void SetNextOnClickPuppet(Puppet puppet, System.Action<Puppet> onceHandler)
    {
        // Ignored before any controller has woken; otherwise the handler runs once on the next
        // accepted click on that puppet.
        if (instance == null) return;

        instance.nextOnClickPuppet = puppet;
        instance.onClickPupperOnceHandler = onceHandler;
    }

    bool canOnClickPuppet(Puppet pupet)
    {
        if (nextOnClickPuppet != null)
        {
            // A dead required puppet releases the restriction, so this click and later ones pass.
            if (!nextOnClickPuppet.IsLive)
            {
                nextOnClickPuppet = null;
                return true;
            }
            if (nextOnClickPuppet == pupet) return true;
            return false;
        }
        return true;
    }
    bool canMoveToOnClickPos()
    {
        return nextOnClickPuppet == null || !nextOnClickPuppet.IsLive;
    }
    #endregion

    private void Awake()
    {      
        instance = this;
        // The new FocusManager also becomes FocusManager.Instance; both masks are replaced by
        // name-based masks here.
        foucusMng = new FocusManager();
        LayerMap.value = LayerMask.GetMask("Map");
        LayerTroop.value = LayerMask.GetMask("Troop");
    }
    
    void Update()
    {
        if (!SceneManager.LockedOP)
        {
            hasNav = false;
            CheckButtonDown();
        }
    }

    void OnDestroy()
    {
        Dispose();
    }

    public void Dispose()
    {
        if (foucusMng != null)
        {
            foucusMng.Dispose(false);
        }
        foucusMng = null;
    }

    void OnSetGuideLimited(object op, object target, object pos)
    {
        LimitedTarget = (Puppet)target;
        LimitedPuppet = (Puppet)op;
        LimitedPos = (Vector3)pos;
    }

    void OnClearGuideLimited()
    {
        LimitedPos = Vector3.zero;
        LimitedPuppet = null;
        LimitedTarget = null;
    }

    #region 按下测试
    void CheckButtonDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Log("GetButtonDown");
            // A press on the UI clears the selection at once, and the later release is then
            // ignored.
            isMouseDownValid = !IsTouchOnUI();
            mouseDownPosition = Input.mousePosition;

            if (!isMouseDownValid)
            {
                Log("点击到UI取消选中");
                if (selectedPlayer != null)
                {
                    foucusMng.RemoveFocus(selectedPlayer);
                    selectedPlayer = null;
                    GlobalData.SceneVo.selectNum = 0;
                }
                return;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A drag of 25 pixels or more, e.g. from (100,100) to (130,100), is not a click; the
            // release is also checked against the UI again.
            if (isMouseDownValid && Vector3.Distance(mouseDownPosition, Input.mousePosition) < 25f)
            {
                if (IsTouchOnUI())
                {
                    Log("点击到UI取消选中");
                    if (selectedPlayer != null)
                    {
                        foucusMng.RemoveFocus(selectedPlayer);
                        selectedPlayer = null;
                        GlobalData.SceneVo.selectNum = 0;
                    }
                }
                else
                {
                    OnClick();
                }
            }
            isMouseDownValid = false;
        }
    }
    #endregion
    void CheckButtonUp()
    {
        // Release handler: with a selection and no order this frame, a non-own Player puppet under
        // the cursor is attacked, and a click that misses troops moves the selection.
        if (Input.GetMouseButtonUp(0) && selectedPlayer != null && !hasNav)
        {
            Log("还没有导航操作");

            if (IsTouchOnUI())
            {
                Log("点击到UI取消");
                return;
            }
            Ray ray = SceneCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit info;

            if (Physics.Raycast(ray, out info, Mathf.Infinity, LayerTroop.value))             //点到人物上
            {
                if (info.collider.gameObject.tag.Equals("Player"))
                {
                    Puppet op = SceneUtil.FindPlayerByViewer(info.collider.gameObject);
                    if (op != null)
                    {
                        if (!isMyTroop(op.VO))
                        {
                            Log("找到敌人");
                            NavToPos(op);
                        }
                    }

                }
            }
            else                                                                        //点到空白处移动
            {
                Log("寻路到点");
                NavToPos();
            }
            
        }
    }

    void OnClick()
    {
        Ray ray = SceneCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit info;

        if (Physics.Raycast(ray, out info, Mathf.Infinity, LayerTroop.value))             //点到人物上
        {           
            // Buff pickups share the troop layer and are checked before puppets.
            if (info.collider.gameObject.tag.Equals("DropSkillBuff"))
            {
                DropSkillBuff buff = info.collider.gameObject.GetComponent<DropSkillBuff>();
                onClickDropSkillBuffAction(buff);
            }
            else if (info.collider.gameObject.tag.Equals("Player"))
            {
                Puppet op = SceneUtil.FindPlayerByViewer(info.collider.gameObject);
                Physics.Raycast(ray, out info, Mathf.Infinity, LayerMap.value);
                // With a pending required puppet, clicks on other puppets do nothing. When a click
                // is accepted, the once-handler runs after the normal action, and both restriction
                // fields are cleared.
                if (canOnClickPuppet(op))
                {
                    onClickPlayerAction(op);
                    if (onClickPupperOnceHandler != null)
                    {
                        onClickPupperOnceHandler(op);
                        onClickPupperOnceHandler = null;
                        nextOnClickPuppet = null;
                    }
                }

            }    
            else if (selectedPlayer != null)
            {
                // A troop-layer hit that is neither buff nor puppet still moves the selection.
                Log("点到非玩家，寻路");
                NavToPos();
            }

        }
        else                    //未击中UI 也未击中目标
        {
            if (selectedPlayer != null)
            {
                // Missing both the troop and map layers clears the selection and the remembered
                // point.
                if (Physics.Raycast(ray, out info, Mathf.Infinity, LayerMap.value))         //点到地面
                {
                    Log("点到空白，寻路");
                    NavToPos();
                }
                else                                                                        //点到UI,取消选中
                {
                    Log("点到UI? 取消");
                    foucusMng.RemoveFocus(selectedPlayer);
                    selectedPlayer = null;
                    GlobalData.SceneVo.selectNum = 0;
                    lastClickedPos = Vector3.zero;
                }
            }
        }
       
    }

    void onClickDropSkillBuffAction(DropSkillBuff buff)
    {
        if (buff == null) return;
        buff.Use();
    }

    void onClickPlayerAction(Puppet currPuppet = null)
    {
        // Null or dead puppets fall to the move branch at the bottom.
        if (currPuppet != null && currPuppet.IsLive)
        {
            if (selectedPlayer == null)                     //还没选中任何人物
            {
                Puppet op = currPuppet;
                if (op != null && isMyTroop(op.VO))            //点到己方，被选中
                {
                    Log("设定己方操作对象");
                    // Under a guide limit only LimitedPuppet can be selected; clicks on other own
                    // puppets are ignored.
                    if (LimitedPuppet != null && LimitedPuppet != op)     //限制操作【操作玩家不是LimitedPuppet】
                    {
                        return;
                    }

                    selectedPlayer = op;                    
                    foucusMng.SetFocus(op, true);              
                    lastClickedPos = Vector3.zero;  //避免同一地点，再次点击取消
                }
                else                                            //点到敌方对象，显示特效
                {
                    Log("点到敌方单位");
                    // An enemy is only highlighted; selectedPlayer stays null.
                    foucusMng.SetFocus(currPuppet, true);
                }
            }
            else                                            //选中过人物
            {
                Puppet op = currPuppet;
                if (op != null && isMyTroop(op.VO))             //单击到己方
                {
                    if (op == selectedPlayer)                    //再次点击自己取消
                    {
                        Log("再次点击到自己，取消选中");
                        // A moving puppet is stopped before it is deselected.
                        if (selectedPlayer.State.Equals(PlayerState.move))
                        {
                            selectedPlayer.Do_Break();
                        }
                        foucusMng.RemoveFocus(selectedPlayer);
                        selectedPlayer = null;
                        GlobalData.SceneVo.selectNum = 0;
                        lastClickedPos = Vector3.zero;

                    }
                    else                                                //单击另外的己方，交换选中
                    {
                        Log("点到已方的单位，交换");
                        selectedPlayer = op;
                        // SetFocus removes the old selection's effect itself.
                        foucusMng.SetFocus(op, true);                   //显示焦点
                        lastClickedPos = Vector3.zero;  //避免同一地点，再次点击取消
                    }

                }
                else                                                    //单击到敌方【点击自身相关麻烦】
                {
                    // Non-own puppets that SceneUtil.IsEnemy does not treat as enemies of the
                    // selection are ignored.
                    if (!SceneUtil.IsEnemy(selectedPlayer.VO, currPuppet.VO))
                    {
                            return;
                    }
                    Log("点到敌方单位，寻路，攻击");
                    NavToPos(currPuppet);                             //单机到敌方 寻路 寻找attack
                }
            }
        }
        else                                            //点击不可操作对象，已选中人物，移动
        {
            if (selectedPlayer != null)
            {
                Log("点到不可操作玩家，寻路");
                NavToPos();
            }
        }
    }
    bool IsTouchOnUI()
    {
        Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit info;

        // Any collider hit through the UI camera with this mask counts as a UI touch.
        if (Physics.Raycast(ray, out info, Mathf.Infinity, 8))
        {
            return true;
        }
        else return false;
    }

    //攻击目标
    void NavToPos(Puppet target)
    {
        // The target position is packed as (z, x) so it compares with lastClickedPos from map
        // clicks; the marker is shown even when the order is then suppressed.
        float curTime = Time.time;
        Vector3 from = new Vector3(target.Position.z, target.Position.x);
        EffectManager.Instance.ShowTargetEffect(target, "jiaozhanbiaozhi");
        //显示寻路地点信息

        bool nav = !(Mathf.Abs(curTime - lastClickedTime) <= 0.3f);

        // Clicks at 5.0 and 5.2 send no order the second time, yet the time still moves to 5.2, so
        // a rapid chain of clicks keeps suppressing.
        lastClickedTime = curTime;  //记录上次点击时间

        // Ordering the same spot again, within 1 unit, deselects instead of ordering.
        if (Vector3.Distance(lastClickedPos, from) <= 1)
        {
            Log("取消选中状态");
            foucusMng.RemoveFocus(selectedPlayer);
            selectedPlayer = null;
            nav = false;
            lastClickedPos = Vector3.zero;
        }
        else
        {
            lastClickedPos = from;
        }
        if (nav)
        {
            // Buildings never get path orders; under a guide limit only LimitedTarget may be
            // attacked.
            if (!selectedPlayer.IsBuilding)
            {
                if (LimitedTarget != null && LimitedTarget != target)
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_OpController_0"));
                    return;
                }
                Log("开始寻路");
                selectedPlayer.Do_FindPath(target);
                hasNav = true;
            }
        }
    }

    void NavToPos()
    { //寻路

        // Blocked while a required click puppet is alive.
        if (!canMoveToOnClickPos()) {
            return;
        }
        float curTime = Time.time;
        Ray ray = SceneCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit info;
        Physics.Raycast(ray, out info, Mathf.Infinity, LayerMap.value);

        // Packed as (z, x): a hit at (3, 0, 7) gives (7, 3), which CheckMoveLimited unpacks back
        // to (3, 0, 7) and Do_FindPath receives as the 2D point (7, 3).
        Vector3 from = new Vector3(info.point.z, info.point.x);
        
        //显示寻路地点信息
        EffectManager.Instance.ShowScenePosEffect(info.point, "100000_xunlu");

        bool nav = !(Mathf.Abs(curTime - lastClickedTime) <= 0.3f);

        lastClickedTime = curTime;  //记录上次点击时间

        if (Vector3.Distance(lastClickedPos, from) <= 1)
        {
            Log("取消选中状态");
            foucusMng.RemoveFocus(selectedPlayer);
            selectedPlayer = null;
            nav = false;
            lastClickedPos = Vector3.zero;
        }
        else
        {
            lastClickedPos = from;
        }
        if (nav)
        {
            if (!selectedPlayer.IsBuilding)
            {
                if (!CheckMoveLimited(new Vector3(from.y, 0, from.x)))
                    return;
                Log("开始寻路");
                selectedPlayer.Do_FindPath((Vector2)from);
                hasNav = true;
            }
        }
    }

    bool CheckMoveLimited(Vector3 last)
    {
        // A zero LimitedPos means no limit. Otherwise a target 5 or more units away is rejected
        // with a tooltip, e.g. limit (0,0,10) against target (0,0,16) is 6 away.
        if (!LimitedPos.Equals(Vector3.zero))
        {
            Log(LimitedPos + "  " + last + "  " + Vector3.Distance(LimitedPos, last));
            if (Vector3.Distance(LimitedPos, last) >= 5)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_OpController_1"));
                return false;
            }
        }
        return true;
    }

    bool isMyTroop(Civil.Const.EntityVO vo)
    {
        // Only the Own force counts; every other force is treated as not mine.
        return vo.BelongForce == Civil.Const.Force.Own;
    }

    void Log(object msg)
    {
    }
}
