using UnityEngine;

/// <summary>
/// A treasure chest model: plays the state at <see cref="index"/> (closed 0, ready 1), again when
/// the model has loaded.
/// </summary>
public class TreasureWindowModel : ReplaceWindowModel
{
    public int index;
    protected Animator animator;

    protected override void CallbackModelResourceComplete(Object gameobject)
    {
        base.CallbackModelResourceComplete(gameobject);
        animator = modeHolder.GetComponentInChildren<Animator>();
        PlayAnimationState(index);
    }

    public void PlayAnimationState(int state)
    {
        index = state;
        if (animator != null)
            animator.SetInteger("state", state);
    }
}
