/*
 * Builds a unit model into a leader and a formation of followers, and drives their animations.
 * Init finds every child Animator, gives each one a RoleController, and picks the first one named
 * "1" as leader. For BType values up to 7, Init moves the troops named "2" to "9" out to the
 * parent, leaves an empty slot for each under a Formation node, and adds a FollowAction that
 * chases that slot. PlayAnimation plays the leader's clip and tells each follower whether to
 * follow, face the leader or play the same state. UpdateFormation turns the slots and reassigns
 * them, and OnDestroy removes the objects that were moved out.
 */
using System;
using System.Collections.Generic;
using Civil.Const;
using Civil.Data.Room;
using UnityEngine;
using Civil.Modules.Battle;
using Civil.Modules.Battle.Puppets;
using Civil.Modules.Battle.Misc;

public class AnimationController : MonoBehaviour
{
    public const string TroopState = "TroopState";

    private AttributeVo attrvVo = new AttributeVo();

    private Animator[] animators;
    private Animator leader;
    /// <summary>
    /// troopList, posList and followActions are filled together in Init with one entry per
    /// follower, so they always have the same count; they stay null unless the formation branch
    /// ran.
    /// </summary>
    private List<Transform> troopList;
    private List<Transform> posList;
    private List<FollowAction> followActions;
    private Transform formation;
    private Transform fixedDirection;

    /// <summary>
    /// Holds the last state passed to PlayAnimation; once it is DEAD or DISPOSE, every later
    /// PlayAnimation call is ignored.
    /// </summary>
    private AnimState state;
    private RoleController[] roleControllers;
    private int id;

    void Start()
    {
    }

    /// <summary>
    /// Troops and the fixed_direction node are moved to this object's parent in Init, so they are
    /// no longer children and would outlive this object unless they are destroyed here.
    /// </summary>
    void OnDestroy()
    {
        if (troopList != null)
        {
            for (int i = troopList.Count - 1; i >= 0; i--)
            {
                Transform t = troopList[i];
                if (t)
                {
                    GameObject.Destroy(t.gameObject);
                }
            }
            troopList = null;
        }

        if (fixedDirection != null)
        {
            GameObject.Destroy(fixedDirection.gameObject);
        }
    }

    public void Init(EntityVO vo, Puppet target)
    {
        id = vo.VisualId;
        // fixed_direction is lifted to the parent and prefixed with the visual id, so VisualId 12
        // gives 12_fixed_direction.
        fixedDirection = gameObject.transform.Find("fixed_direction");
        if (fixedDirection != null)
        {
            fixedDirection.parent = gameObject.transform.parent;
            fixedDirection.name = vo.VisualId + "_" + fixedDirection.name;
        }
       
        // Every Animator under this object, the leader included, gets its own RoleController; the
        // material methods at the end walk this array.
        animators = gameObject.GetComponentsInChildren<Animator>();
        int count = animators.Length;
        roleControllers = new RoleController[count];
        leader = null;
        for (int i = 0; i < count; i++)
        {
            Animator anim = animators[i];
            roleControllers[i] = anim.gameObject.AddComponent<RoleController>();
            // Only the first Animator named "1" becomes leader; any later one with that name is
            // treated as an ordinary animator.
            if (leader == null && anim.name.Equals("1"))
            {
                leader = anim;
            }
        }

        // Only entities whose BType casts to 7 or less get a formation; for all others formation
        // and the three lists stay null, and the null checks below rely on that.
        if ((int)vo.BType <= 7)
        {
            object jsondata = DATA.GetItemInFileById("attr",vo.BaseId);
            if (jsondata == null)
            {
                Debug.LogError("zhe ge fuai fei zhi wei kui \"attr\" biao");
            }

            AttrData attrData = (AttrData)jsondata;

            attrvVo.SetData(attrData.attributes);


            // Follower speed is the MS attribute total divided by 100, so 150 gives 1.5; a total
            // of zero or less falls back to 1.5.
            float scale = attrvVo.GetAttributeValueVo(AttrEnums.MS).GetTotalValue() / 100f;
            if (scale <= 0)
            {
                scale = 1.5f;
            }


            GameObject formationObj = new GameObject();
            formationObj.name = "Formation";
            formation = formationObj.transform; 
        
            // The Formation node sits at this object's origin with unit scale, so rotating it in
            // UpdateFormation swings every slot around the unit.
            formation.parent = gameObject.transform;
            formation.localScale = Vector3.one;
            formation.localPosition = Vector3.zero;

            troopList = new List<Transform>();
            posList = new List<Transform>();
            followActions = new List<FollowAction>();

            for (int i = 0; i < animators.Length; i++)
            {
                // Only animators named "2" to "9" become followers: IsTroopByName accepts "1" to
                // "9", and the name check drops "1".
                Animator anim = animators[i];
                ///不知道为什么leader会找不着，不排除Tag有问题，但是按理是处理好了，先添加一个名字判断作为补丁
                if (!"1".Equals(anim.name) && IsTroopByName(anim.name))
                {
                    GameObject go = anim.gameObject;

                    GameObject posObj = new GameObject();
                    posObj.name = go.name;
                    GameObject pos = posObj;
                    // World position is set before parenting, and assigning Transform.parent keeps
                    // world position, so each slot lands where its troop stood.
                    pos.transform.position = go.transform.position;
                    pos.transform.parent = formation;
                    pos.transform.localScale = Vector3.one;

                    // The troop leaves this hierarchy so it can move on its own toward its slot,
                    // and the visual id prefix tells units apart when several share a parent.
                    go.transform.parent = gameObject.transform.parent;
                    go.name = vo.VisualId + "_" + go.name;

                    if (leader != null)
                    {
                        go.transform.rotation = leader.transform.rotation;
                    }

                    troopList.Add(go.transform);
                    posList.Add(pos.transform);
                    FollowAction fa = go.AddComponent<FollowAction>();
                    
                    // Each follower chases its slot at the MS-derived speed and drives its own
                    // animator.
                    fa.BasicSpeed = scale;
                    fa.TargetTransform = pos.transform;
                    fa.animator = anim;

                    followActions.Add(fa);
                }
            }

            if (leader != null)
            {
                GameObject avatarObj = new GameObject();
                avatarObj.name = "Avatar";
                GameObject avatar = avatarObj;
                avatar.transform.parent = gameObject.transform;
                avatar.transform.localScale = Vector3.one;
                avatar.transform.localPosition = Vector3.zero;
                leader.transform.parent = avatar.transform;
            }
        }
    }

    /// <summary>
    /// The state is recorded before the leader check, so a unit without a leader is still locked by
    /// DEAD. Followers first stop following. An attack snaps them to the leader's rotation and
    /// plays the attack, IDLE and MOVE hand them back to following their slots, and any other state
    /// is played directly.
    /// </summary>
    public void PlayAnimation(AnimState state, float speed = 1, float delay = 0)
    {
        if (this.state == AnimState.DISPOSE || this.state == AnimState.DEAD) return;
        this.state = state;

        if (leader == null)
        {
            //just no use the follow
            return;
        }

        leader.speed = speed;
        leader.Play(TroopUtil.AnimName(state));

        if(followActions == null)
        {
            return;
        }

        for (int i = 0; i < followActions.Count; i++)
        {
            FollowAction action = followActions[i];
            action.SetFollowAction(false);

            if (state == AnimState.ATTACK || state == AnimState.ATTACK2 || state == AnimState.ATTACK3)
            {
                action.Reset(leader.transform.rotation);
                action.PlayAnimation(state, speed);
            }
            else if (state == AnimState.IDLE || state == AnimState.MOVE)
            {
                action.SetFollowAction(true);
            }
            else
            {
                action.PlayAnimation(state, speed);
                if (state == AnimState.DEAD)
                {
                    // Dead followers get an extra random yaw from random(), so corpses do not all
                    // face one way.
                    action.gameObject.transform.rotation *= Quaternion.AngleAxis(random(), Vector3.up);
                }
            }
        }
    }

    /// <summary>
    /// Only the followers that were moved out are turned; the leader keeps its rotation.
    /// </summary>
    public void ResetRotation(Quaternion val)
    {
        if (troopList != null)
        {
            for (int i = 0; i < troopList.Count; i++)
            {
                Transform t = troopList[i];
                t.rotation = val;
            }
        }
    }

    /// <summary>
    /// Turns following back on for every follower without changing the recorded state.
    /// </summary>
    public void SetFollowAction()
    {
        if (followActions == null)
        {
            return;
        }
        for (int i = 0; i < followActions.Count; i++)
        {
            FollowAction action = followActions[i];
            action.SetFollowAction(true);
        }
    }

    public void SetInvisibility(bool val)
    {
        // Only the first SkinnedMeshRenderer under each animator is switched, and all of its
        // materials get the same shader.
        Shader s = val ? Shader.Find("Mobile/Particles/Additive") : Shader.Find("MyShaders/DoubleSides/Bumped Diffuse Lighted");
        for (int i = 0; i < animators.Length; i++)
        {
            Animator ani = animators[i];
            SkinnedMeshRenderer smRender = ani.transform.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (smRender != null)
            {
                for (int j = 0; j < smRender.materials.Length; j++)
                {
                    Material m = smRender.materials[j];
                    m.shader = s;
                }
            }
        }
    }

    public List<Transform> TroopList
    {
        get { return troopList; }
    }

    public Transform Leader
    {
        get
        {
            // Null when no child Animator was named "1".
            if (leader == null)
            {
                return null;
            }

            return leader.transform;
        }
    }

    /// <summary>
    /// Uses the int overload of Random.Range, which returns whole numbers from -val up to val-1, so
    /// -90 to 89 by default.
    /// </summary>
    float random(int val = 90)
    {
        return UnityEngine.Random.Range(-val, val);
    }

	/// <summary>
	/// Replays IDLE through PlayAnimation, so the DEAD and DISPOSE lock still applies.
	/// </summary>
	void Reset()
    {
        PlayAnimation(AnimState.IDLE);
    }

    /// <summary>
    /// Rotates the slots, then hands each follower in list order the nearest slot not yet taken,
    /// and rebuilds posList in that order. Because posList and followActions have the same count,
    /// each follower gets a distinct slot and the list never runs empty mid-loop.
    /// </summary>
    public void UpdateFormation(Quaternion rotaion)
    {
        if (formation == null)
        {
            return;
        }
        
        formation.localRotation = rotaion;

        List<Transform> temPosList = new List<Transform>();
        for (int i = 0; i < followActions.Count; i++)
        {
            FollowAction follow = followActions[i];
            Transform pos = getClosestPos(posList, follow.transform);
            follow.TargetTransform = pos;
            posList.Remove(pos);
            temPosList.Add(pos);
        }
        posList = temPosList;
    }

    /// <summary>
    /// A linear scan for the nearest transform that starts at index 0 with a 1000-unit ceiling, so
    /// if every distance is 1000 or more the first entry is returned.
    /// </summary>
    Transform getClosestPos(List<Transform> group, Transform go)
    {
        float minDis = 1000;
        int index = 0;
        for (int i = 0; i < group.Count; i++)
        {
            float dis = Vector3.Distance(go.position, group[i].position);
            if (dis < minDis)
            {
                minDis = dis;
                index = i;
            }
        }
        return group[index];
    }

    bool IsTroopByName(string name)
    {
        switch (name)
        {
            case "1":
                return true;
            case "2":
                return true;
            case "3":
                return true;
            case "4":
                return true;
            case "5":
                return true;
            case "6":
                return true;
            case "7":
                return true;
            case "8":
                return true;
            case "9":
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// These three material methods forward to each RoleController created in Init, so they need
    /// Init to have run first.
    /// </summary>
    internal void SetMatrialGhost(Puppet puppet)
    {
        for (int i = 0; i < roleControllers.Length; i++)
        {
            RoleController role = roleControllers[i];
            role.SetMatrialGhost(puppet);
        }
    }

    internal void CancelMaterialGhost()
    {
        for (int i = 0; i < roleControllers.Length; i++)
        {
            RoleController role = roleControllers[i];
            role.CancelMaterialGhost();
        }
    }

    internal void SetMaterialFlashing(Puppet puppet)
    {
        for (int i = 0; i < roleControllers.Length; i++)
        {
            RoleController role = roleControllers[i];
            role.SetMaterialFlashing(puppet.Id);
        }
    }
}
