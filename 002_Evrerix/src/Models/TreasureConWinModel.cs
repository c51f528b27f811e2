/*
 * Stores the requested state and chest type, so a call made before the model loads is replayed
 * once the Animator under the holder is found. Both values go to the Animator's "type" and "state"
 * integers.
 */
using UnityEngine;

/// <summary>
/// The winning-streak chest: like <see cref="TreasureWindowModel"/>, with the chest's type.
/// </summary>
public class TreasureConWinModel : ReplaceWindowModel
{
    public int index;
    public int type;
    protected Animator animator;

    protected override void CallbackModelResourceComplete(Object gameobject)
    {
        base.CallbackModelResourceComplete(gameobject);
        animator = modeHolder.GetComponentInChildren<Animator>();
        PlayAnimationState(index, type);
    }

    public void PlayAnimationState(int state, int chestType)
    {
        index = state;
        type = chestType;
        if (animator != null)
        {
            // Type is set before state.
            animator.SetInteger("type", chestType);
            animator.SetInteger("state", state);
        }
    }
}
