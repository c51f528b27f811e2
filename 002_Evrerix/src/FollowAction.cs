/*
 * While following is on, Update steps the troop toward TargetTransform at BasicSpeed units per
 * second, facing the way it goes, and snaps onto the target once within ArriveDistance; running
 * tracks the state so that the move and idle animations start only when it changes.
 */
using Civil.Const;
using Civil.Modules.Battle.Misc;
using UnityEngine;

/// <summary>
/// Moves a troop to its slot in the formation while following is on, running while it is away and
/// idling once it arrives.
/// </summary>
public class FollowAction : MonoBehaviour
{
    public const float ArriveDistance = 0.05f;
    public float BasicSpeed = 1;
    public Transform TargetTransform;
    public Animator animator;
    private bool following;
    private bool running;

    public void SetFollowAction(bool follow)
    {
        following = follow;
        running = false;
    }

    public void Reset(Quaternion rotation)
    {
        if (TargetTransform != null)
            transform.position = TargetTransform.position;
        transform.rotation = rotation;
    }

    public void PlayAnimation(AnimState state, float speed)
    {
        if (animator == null)
            return;
        animator.speed = speed;
        animator.Play(TroopUtil.AnimName(state));
    }

    void Update()
    {
        if (!following || TargetTransform == null)
            return;
        Vector3 offset = TargetTransform.position - transform.position;
        // Within 0.05 units the troop takes the slot's exact position and rotation; while walking
        // it only faces along the offset.
        if (offset.magnitude <= ArriveDistance)
        {
            transform.position = TargetTransform.position;
            transform.rotation = TargetTransform.rotation;
            if (running)
                PlayAnimation(AnimState.IDLE, 1);
            running = false;
            return;
        }
        // Animator.Play is called only on a change, because running records that MOVE has already
        // started; SetFollowAction clears running, so the next step starts MOVE again.
        if (!running)
            PlayAnimation(AnimState.MOVE, 1);
        running = true;
        transform.rotation = Quaternion.LookRotation(offset);
        transform.position = Vector3.MoveTowards(transform.position, TargetTransform.position, BasicSpeed * Time.deltaTime);
    }
}
