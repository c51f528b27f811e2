using UnityEngine;

/// <summary>
/// An effect that flies to a point along an arc whose top is <see cref="ArcHeight"/> of the
/// distance above the straight line.
/// </summary>
public class ParabolaTrack : StraightTrack
{
    public const float ArcHeight = 0.3f;

    public void Init(Vector3 target, float delayTime, float moveSpeed)
    {
        Init(target, delayTime, moveSpeed, false);
    }

    protected override Vector3 PositionAt(float t)
    {
        return Vector3.Lerp(from, to, t) + Vector3.up * (4 * t * (1 - t) * ArcHeight * Vector3.Distance(from, to));
    }
}
