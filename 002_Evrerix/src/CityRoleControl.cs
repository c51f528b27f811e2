/*
 * Moves a big-map sprite along a route, one leg at a time. SetPath asks CityMapManager for the
 * chain of nodes between two points and fills points with one CityMapPoint per consecutive pair,
 * plus a final leg to end. Each Update while idle, GetPath takes the first leg off the list,
 * orders its coordinate ids and appends the destination city's coordinate id. StartMoveFollowPath
 * then steers toward path[step] by a fixed step per frame. When the last node of a leg is reached,
 * MoveTo clears the path, plays the standing animation and broadcasts CITY_ROLE_MOVE_OVER with to,
 * RoleId and RoleType.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 角色批
/// 君临使用NGUI
/// 改写实体点控制方法
/// 实现地图状态等待时间中的连续跳转控制
/// </summary>
public class CityRoleControl:WindowControl
{
    /// <summary>
    /// 通过Way节点顺序，Step控制走到那个节点
    /// </summary>
    private int step;
    /// <summary>
    /// 节点列表
    /// </summary>
    private string[] path;
    /// <summary>
    /// 动画显示方向
    /// </summary>
    private GameAnimationDirection direction;
    /// <summary>
    /// 动画控制器
    /// </summary>
    private GameAnimationControl control;
    /// <summary>
    /// 是否处于移动状态
    /// </summary>
    private bool isMoving = false;
    /// <summary>
    /// 最后点，顶点为空，其他指向顶点
    /// </summary>
    private List<CityMapPoint> points;
    /// <summary>
    /// 当前正走向的点
    /// </summary>
    private CityMapPoint currentPoint;
    /// <summary>
    /// 指向的点
    /// </summary>
    private int to;
    /// <summary>
    /// 需要走的线方式
    /// </summary>
    private CityRoleType roleWayType = CityRoleType.role;

    /// <summary>
    /// 身份ID
    /// </summary>
    public int RoleId;
    /// <summary>
    /// 到达顶点
    /// </summary>
    public int End;
    /// <summary>
    /// 航标身份
    /// </summary>
    public RoleControlType RoleType;

    
    /// <summary>
    /// True from the first Update that has a path until MoveTo reaches the end of that leg; Update
    /// only takes the next leg while this is false.
    /// </summary>
    public bool IsMoving
    {
        get { return isMoving; }
    }

    /// <summary>
    /// Must run before SetPath, Update or Stop, because SetPath and Stop use points and control
    /// without null checks.
    /// </summary>
    public override void Initialize()
    {
        points = new List<CityMapPoint>();
        control = transform.FindChild("Sprite_Role").gameObject.AddComponent<GameAnimationControl>();
        // Starts the sprite standing and facing up.
        Stop();
    }

    /// <summary>
    /// 单位方向值，下面的速度值与此相乘即为方向（浮点数速度）的数值
    /// </summary>
    private Vector3 direSpeed;
    //缓存权值
    private float square2 = 0.707f;
    /// <summary>
    /// Distance moved per frame in local units. It is also the arrival radius in MoveTo and the
    /// length of direSpeed.
    /// </summary>
    private float speedPoint = 5f;

    /// <summary>
    /// Reference axis for getAngle, so angles are measured from +x.
    /// </summary>
    private Vector3 xVector3 = new Vector3(1, 0, 0);


    /// <summary>
    /// 对精灵进行直线的补间运动，控制大地图状态下的走动
    /// </summary>
    /// <param name="targetVector3">终点坐标位置</param>
    private void MoveTo(Vector3 targetVector3)
    {
        //根据两个本地坐标来计算运动方向并移动
        changeDirectionByAngle(targetVector3);
        // Ships use no action segment, so GameAnimationControl builds a "type_direction" sprite
        // prefix; any other type walks.
        var role = roleType == CityRoleType.ship ? GameAnimationAction.none : GameAnimationAction.walk;
        //两个浮点值之间的差小于速度值时停止运动
        if (Vector3.Distance(targetVector3, transform.localPosition) <= speedPoint)
        {
            //替换步骤动作直接到达指定点
            step++;
            // Snaps exactly onto the node so per-frame rounding does not build up. step has
            // already advanced, so the next frame heads for the next node.
            setPos(targetVector3);

            // step reaching path.Length means the final entry has been reached; GetPath made that
            // entry the destination city's coordinate.
            if (path != null && step >= path.Length)
            {
                System.Array.Clear(path, 0, path.Length);
                path = null; 
                role = GameAnimationAction.st;
                isMoving = false;

                // Stop runs before the broadcast, so listeners see the sprite idle. to is the
                // destination city id that GetPath set for this leg.
                Stop();
                Messenger.Broadcast(CitySystemModuleEvent.CITY_ROLE_MOVE_OVER.ToString(), to, RoleId, RoleType);
            }
        }
        // Advances by direSpeed, the speedPoint-long vector that changeDirectionByAngle computed
        // this frame.
        setPos(transform.localPosition + direSpeed);

        // Replays only when the type, direction or action changed, because PlayAnimation rebuilds
        // the sprite list and restarts from the first frame.
        if (control.Direction != direction || roleType != control.RoleType || role != control.RoleAction)
        {
            control.PlayAnimation(roleType, direction, role);
        }
    }

    public void Stop()
    {
        control.PlayAnimation(roleType, GameAnimationDirection.UP, GameAnimationAction.st);
    }

    /// <summary>
    /// Makes direSpeed point at the target and picks one of eight 45-degree sectors centred on the
    /// axes and diagonals.
    /// </summary>
    private void changeDirectionByAngle(Vector3 targetVector3)
    {
        //计算目标点的方向向量与X轴正方向向量的角度
        float angle = getAngle(targetVector3 - transform.localPosition, xVector3);

        direSpeed = Vector3.zero;

        // 0.017453292 converts degrees to radians. For example, angle 90 with speedPoint 5 gives
        // direSpeed (0, 5), which falls in the UP sector 67.5–112.5.
        direSpeed.x = Mathf.Cos(angle * 0.017453292f) * speedPoint;
        direSpeed.y = Mathf.Sin(angle * 0.017453292f) * speedPoint;

        //随便协商具体划分的范围
        if (angle >= 337.5 || angle < 22.5)
            direction = GameAnimationDirection.RIGHT;
        else if (angle >= 22.5 && angle < 67.5)
            direction = GameAnimationDirection.RIGHTUP;
        else if (angle >= 67.5 && angle < 112.5)
            direction = GameAnimationDirection.UP;
        else if (angle >= 112.5 && angle < 157.5)
            direction = GameAnimationDirection.LEFTUP;
        else if (angle >= 157.5 && angle < 202.5)
            direction = GameAnimationDirection.LEFT;
        else if (angle >= 202.5 && angle < 247.5)
            direction = GameAnimationDirection.LEFTDOWN;
        else if (angle >= 247.5 && angle < 292.5)
            direction = GameAnimationDirection.DOWN;
        else
            direction = GameAnimationDirection.RIGHTDOWN;
    }

    /// <summary>
    /// 设置精灵的位置，用于移动后的坐标替换
    /// </summary>
    /// <param name="endVector3">终点坐标</param>
    private void setPos(Vector3 endVector3)
    {
        transform.localPosition = endVector3;
    }

    /// <summary>
    /// Returns a per-axis sign vector: ±1 on one axis when the points share x or y, or ±0.707 on
    /// both axes for a diagonal, giving a length of about 1. From (0,0) to (3,4) it gives (0.707,
    /// 0.707); equal points give (0,0).
    /// </summary>
    private Vector3 getDirectSpeed(Vector3 endt)
    {
        Vector3 stat = transform.localPosition;
        Vector3 direct = new Vector3();
        if (stat.x == endt.x)
        {
            direct.x = 0;
            direct.y = stat.y < endt.y ? 1 : (stat.y > endt.y ? -1 : 0);
        }
        else if (stat.y == endt.y)
        {
            direct.y = 0;
            direct.x = stat.x < endt.x ? 1 : -1;
        }
        else
        {
            if (stat.x < endt.x)
                direct.x = square2;
            else
                direct.x = -square2;
            direct.y = stat.y < endt.y ? square2 : -square2;
        }
        return direct;
    }

    //计算夹角
    private float getAngle(Vector3 from_, Vector3 to_)
    {
        // Vector3.Angle only covers 0–180. The sign of the cross product's z picks the side, so
        // the result is a counterclockwise angle from to_ in [0,360). Example: from_ (0,-1,0)
        // against +x gives cross z = 1, so the result is 360-90 = 270.
        if (Vector3.Cross(from_, to_).z <= 0)
        {
            return Vector3.Angle(from_, to_);
        }
        else
        {
            return 360f - Vector3.Angle(from_, to_);
        }
    }

    /// <summary>
    /// Coordinate id of the current leg's destination city; GetPath appends it as the leg's last
    /// node.
    /// </summary>
    private int currentid;

    /// <summary>
    /// 按照编号生成一个路径集合
    /// 根据地图走向图建立路径集，路径以顶点为终点，其他节点顺序排列
    /// 
    /// 要求主城Id必须大于地图的坐标，从主城到坐标有完整坐标路线的状况
    /// </summary>
    public void SetPath(int start, int end)
    {
        // While moving, the new route starts from to, the city the current leg heads for. The leg
        // in progress keeps its path and finishes first.
        if (isMoving)
        {
            start = to;
        }
        // Equal start and end leave End and the queued legs unchanged.
        if (start == end)
        {
            return;
        }
        //主城ID必须大于坐标点
        End = end;
        var pathStr = CityMapManager.Instance.FindWayStrings(start, end);
        points.Clear();

        // i is declared outside the loop so the final leg starts at the last node returned.
        // Example: nodes {"3","5","8"} with end 9 give legs 3-5, 5-8 and 8-9.
        int i = 0;
        for (; i < pathStr.Length-1; i++)
        {
            CityMapPoint info = new CityMapPoint();
            // FindWayPoints writes the direction flag straight into the leg through the out
            // parameter.
            Edge wayPoints = CityMapManager.Instance.FindWayPoints(pathStr[i], pathStr[i + 1], out info.IsInverse);
            info.Waypoint = wayPoints.WayPoints;
            points.Add(info);
        }

        CityMapPoint last = new CityMapPoint();
        Edge lastWayePoints = CityMapManager.Instance.FindWayPoints(pathStr[i], end + string.Empty, out last.IsInverse);
        last.Waypoint = lastWayePoints.WayPoints;
        points.Add(last);
    }

    /// <summary>
    /// 开始向路径点走
    /// </summary>
    private void StartMoveFollowPath()
    {
        // Guards against reading past the leg; MoveTo sets path to null once step reaches the end.
        if (step < path.Length)
        {
            //连续的船只特效显示
            if (roleWayType == CityRoleType.ship)
            {
                //第一个点和最后一个点要获取入口
                if (step==0||step==path.Length-1)
                {
                    // On a ship leg, the first and last nodes use the walking role sprite, so only
                    // the nodes in between show a ship.
                    roleType = CityRoleType.role;
                }
                else
                {
                    roleType = roleWayType;
                }
            }
            else
            {
                //陆地
                roleType = roleWayType;
            }
            
            // Path entries are coordinate ids that BigMapCoordinate.Map turns into a local
            // position. int.Parse throws on an entry that is not a number.
            Vector3 targetVector = BigMapCoordinate.Map[int.Parse(path[step])];
            MoveTo(targetVector);
        }
    }

    protected override void Update()
    {
        base.Update();
        // A new leg is taken only while idle, so legs run strictly one after another.
        if (!IsMoving && points != null && points.Count > 0)
        {
            path = GetPath();
            if (path.Length>0)
            {
                step = 0;
            }
        }

        if (path!=null&&path.Length>0)
        {
            // Setting isMoving here blocks the next leg until MoveTo clears it at the end of this
            // one.
            isMoving = true;
            StartMoveFollowPath();
        }
    }

    /// <summary>
    /// 挨着往前走
    /// </summary>
    private string[] GetPath()
    {
        currentPoint = points[0];
        // way_points is a comma-separated list of coordinate ids, stored in from-to order.
        var ways = currentPoint.Waypoint.way_points.Split(',');
        to = currentPoint.Waypoint.to;
        roleWayType = (CityRoleType) currentPoint.Waypoint.type;
        // With IsInverse false, the leg runs toward the edge's from end, so the ids are reversed
        // and to becomes from.
        if (!currentPoint.IsInverse)
        {
            to = currentPoint.Waypoint.from;
            System.Array.Reverse(ways);
        }
        // Removing the leg here advances the queue; SetPath's Clear drops only legs that have not
        // started.
        points.RemoveAt(0);

        string temp = string.Join(",", ways);
        currentid = GlobalData.CitySystemVo.CityDictionary[to].BaseData.coordinate_id;
        // Example: way_points "4,7", not inverse, with the from city at coordinate 2, gives the
        // path {"7","4","2"}.
        temp = temp + ","+currentid;        

        return temp.Split(',');
    }

    /// <summary>
    /// Sprite type for the current node; it differs from roleWayType only at the two ends of a ship
    /// leg.
    /// </summary>
    private CityRoleType roleType = CityRoleType.role;

    /// <summary>
    /// Treats targetVector3 as a direction vector, not a position. It only sets direction, without
    /// moving or replaying the animation.
    /// </summary>
    internal void UpdateDirection(Vector3 targetVector3)
    {
        float angle = getAngle(targetVector3, xVector3);
        //随便协商具体划分的范围
        if (angle >= 337.5 || angle < 22.5)
            direction = GameAnimationDirection.RIGHT;
        else if (angle >= 22.5 && angle < 67.5)
            direction = GameAnimationDirection.RIGHTUP;
        else if (angle >= 67.5 && angle < 112.5)
            direction = GameAnimationDirection.UP;
        else if (angle >= 112.5 && angle < 157.5)
            direction = GameAnimationDirection.LEFTUP;
        else if (angle >= 157.5 && angle < 202.5)
            direction = GameAnimationDirection.LEFT;
        else if (angle >= 202.5 && angle < 247.5)
            direction = GameAnimationDirection.LEFTDOWN;
        else if (angle >= 247.5 && angle < 292.5)
            direction = GameAnimationDirection.DOWN;
        else
            direction = GameAnimationDirection.RIGHTDOWN;
    }
}
