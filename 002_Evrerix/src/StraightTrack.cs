using UnityEngine;

/// <summary>
/// An effect that flies in a straight line to a point at a speed (units a second), facing its way
/// when asked, then calls OnFinishDelegate and hides.
/// </summary>
public class StraightTrack : BasicTrack
{
    protected float speed;
    protected float delay;
    protected float startTime;
    protected bool flying;

    public void Init(Vector3 target, float delayTime, float moveSpeed, bool faceTarget)
    {
        from = transform.position;
        to = target;
        delay = delayTime;
        speed = moveSpeed;
        startTime = Time.time;
        flying = true;
        if (faceTarget && to != from)
            transform.rotation = Quaternion.LookRotation(to - from);
    }

    protected virtual Vector3 PositionAt(float t)
    {
        return Vector3.Lerp(from, to, t);
    }

    void Update()
    {
        if (!flying || Time.time - startTime < delay)
            return;
        float length = Vector3.Distance(from, to);
        float t = length <= 0 || speed <= 0 ? 1 : (Time.time - startTime - delay) * speed / length;
        transform.position = PositionAt(Mathf.Clamp01(t));
        if (t < 1)
            return;
        flying = false;
        if (OnFinishDelegate != null)
            OnFinishDelegate(this);
        gameObject.SetActive(false);
    }
}
