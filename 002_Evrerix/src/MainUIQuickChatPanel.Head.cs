using UnityEngine;

/// <summary>
/// Where a unit's head is on the screen, for the chat bubbles over the main buildings.
/// </summary>
public partial class MainUIQuickChatPanel
{
    public const float HeadHeight = 2f;

    /// <summary>The screen point over the unit's head; false when the unit has no view or is behind the camera.</summary>
    bool GetHeadScreenPos(Puppet puppet, out Vector2 screenPos)
    {
        screenPos = Vector2.zero;
        Camera camera = SceneManager.Instance.SceneCamera;
        if (puppet.Viewer == null || camera == null)
            return false;
        Vector3 p = camera.WorldToScreenPoint(puppet.Position + Vector3.up * HeadHeight);
        if (p.z < 0)
            return false;
        screenPos = new Vector2(p.x, p.y);
        return true;
    }
}
