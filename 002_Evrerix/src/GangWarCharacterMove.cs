using UnityEngine;

/// <summary>
/// Walks the player's figure to a map point: tells the server the move starts (a refused move stops it), moves at
/// <see cref="Speed"/> map units a second, and on arrival tells the server and stands there.
/// </summary>
public class GangWarCharacterMove : MonoBehaviour
{
    public const float Speed = 120f;
    private GangWarMap map;
    private GangWarCharacter character;
    private int target = -1;

    public bool IsMoving { get { return target >= 0; } }

    public void SetMap(GangWarMap gangWarMap)
    {
        map = gangWarMap;
        character = GetComponent<GangWarCharacter>();
    }

    public void SetMove(int loc)
    {
        target = loc;
        C2062_CG_GANG_WAR_START_MOVE_1007 request = new C2062_CG_GANG_WAR_START_MOVE_1007();
        // the server numbers the spawn areas (map points 0-3) 0 and the points 1-35 (map points 4-38)
        request.point = loc < 4 ? 0 : loc + 1 - 4;
        NetService.Send(request);
    }

    public void Idle()
    {
        target = -1;
    }

    /// <summary>Stops the figure where it is; true when it was already standing.</summary>
    public bool Stop()
    {
        bool standing = !IsMoving;
        target = -1;
        return standing;
    }

    /// <summary>Moves the figure one frame's walk towards the map point; true once it stands there.</summary>
    public static bool Walk(Transform figure, GangWarMap map, int point)
    {
        GangWarMapInfo.Point p = map.mapInfo.points[point];
        Vector3 goal = new Vector3(p.x, p.y, 0);
        figure.localPosition = Vector3.MoveTowards(figure.localPosition, goal, Speed * Time.deltaTime);
        return figure.localPosition == goal;
    }

    void Update()
    {
        if (!IsMoving || map == null || !Walk(transform, map, target))
            return;
        character.curLoc = target;
        target = -1;
        NetService.Send(new C2062_CG_GANG_WAR_END_MOVE_1009());
    }
}
