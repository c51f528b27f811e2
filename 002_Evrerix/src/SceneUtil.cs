using System.Collections.Generic;
using Civil.Const;
using UnityEngine;

/// <summary>
/// Lookups over the units of the running battle (Avatar, set by the scene): by visual id, by their model object,
/// their grid cell, and which side they are on.
/// </summary>
public static class SceneUtil
{
    public static List<Puppet> Avatar;

    public static Puppet GetPlayer(int visualId)
    {
        return Avatar == null ? null : Avatar.Find(p => p.VO != null && p.VO.VisualId == visualId);
    }

    /// <summary>The unit of that id while it lives, else null.</summary>
    public static Puppet GetLivePuppet(int visualId)
    {
        Puppet p = GetPlayer(visualId);
        return p != null && p.CurHp() > 0 ? p : null;
    }

    public static Puppet FindPlayerByViewer(GameObject viewer)
    {
        return Avatar == null ? null : Avatar.Find(p => p.Viewer == viewer);
    }

    /// <summary>The unit's cell of the path grid (its world x and z where there is no grid).</summary>
    public static Node GetPlayerGridXY(Puppet puppet)
    {
        Vector3 pos = puppet.GetPosition();
        return PathFinder2D.Current != null ? PathFinder2D.Current.ToGrid(pos) : new Node(pos.x, pos.z);
    }

    public static bool IsEnemy(EntityVO a, EntityVO b)
    {
        return a != null && b != null && a.CampId != b.CampId;
    }

    /// <summary>The point of the ground the main camera looks at the middle of (y 0).</summary>
    public static Vector3 GetCurrViewMiddlePos()
    {
        Camera cam = Camera.main;
        if (cam == null)
            return Vector3.zero;
        Ray ray = cam.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        if (Mathf.Abs(ray.direction.y) < 1e-5f)
            return new Vector3(ray.origin.x, 0, ray.origin.z);
        return ray.GetPoint(-ray.origin.y / ray.direction.y);
    }
}
