using UnityEngine;

/// <summary>
/// The rank effect shown when the player enters a new rank: plays the state at <see cref="index"/>.
/// </summary>
public class DistanceInToModel : ReplaceWindowModel
{
    public int index;
    protected Animator animator;

    protected override void CallbackModelResourceComplete(Object gameobject)
    {
        base.CallbackModelResourceComplete(gameobject);
        animator = modeHolder.GetComponentInChildren<Animator>();
        PlayAinmationState(index);
    }

    public void PlayAinmationState(int state)
    {
        index = state;
        if (animator != null)
            animator.SetInteger("state", state);
    }
}
