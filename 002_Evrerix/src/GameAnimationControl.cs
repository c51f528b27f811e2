/*
 * Drives the UISpriteAnimation on the same object. It builds the sprite name prefix from role
 * type, action and direction, and mirrors the sprite horizontally for directions with non-positive
 * values, so each mirrored pair shares one sprite set.
 */
using UnityEngine;
/// <summary>
/// 大地图的动画控制
/// 改写的NGUI控制器
/// 改写动画和动作
/// </summary>
public class GameAnimationControl : MonoBehaviour
{
    /// <summary>
    /// 角色类型
    /// </summary>
    public CityRoleType RoleType;
    /// <summary>
    /// 角色动作
    /// </summary>
    public GameAnimationAction RoleAction;
    /// <summary>
    /// 角色方向
    /// </summary>
    public GameAnimationDirection Direction;

    private UISpriteAnimation ani;

    private Vector3 normalVector3 = Vector3.one;
    private Vector3 mirrorVector3 = Vector3.one;

    private void Awake()
    {
        mirrorVector3.x = -1f;
        // Awake must run before PlayAnimation, which uses ani without a null check.
        ani = GetComponent<UISpriteAnimation>();
    }
    /// <summary>
    /// 开始生成动画
    /// 角色类型_方向
    /// 角色类型_站立_方向
    /// Direction_Role_ActionType
    /// </summary>
    public void PlayAnimation(CityRoleType roleType, GameAnimationDirection direction, GameAnimationAction animationAction = GameAnimationAction.none)
    {
        RoleType = roleType;
        Direction = direction;
        RoleAction =  animationAction;
        //数值
        int val = (int) direction;
        // The sign of the value picks the mirroring and its magnitude picks the sprite set.
        // Example: a value of -2 with action walk and type role gives "role_walk_2" with x scale
        // -1.
        int abs = val > 0 ? val : -val;
        // An action whose value is 0 leaves out the action segment, giving "type_magnitude".
        if ((int)animationAction==0)
        {
            ani.namePrefix = roleType + "_" + abs;
        }
        else
        {
            ani.namePrefix = roleType + "_" + animationAction + "_" + abs;
        }
        //大于0在右边
        transform.localScale = val > 0 ? normalVector3 : mirrorVector3;
        // Rebuilding before the reset makes the new prefix show from its first frame.
        ani.RebuildSpriteList();
        ani.ResetToBeginning();
    }
}
