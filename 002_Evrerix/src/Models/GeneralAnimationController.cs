/*
 * Stores the requested state and model id even when no Animator is found. The Animator is looked
 * up on the first call and cached; while none is found, the lookup is retried on every call.
 */
using Civil.Const;
using UnityEngine;

/// <summary>
/// Plays a commander model's state through its Animator's "GeneralState" parameter.
/// </summary>
public class GeneralAnimationController : MonoBehaviour
{
    public const string GeneralStateParameter = "GeneralState";
    public GeneralState state;
    public int modelId;
    private Animator animator;

    public void PlayAnimation(GeneralState generalState, int generalModelId)
    {
        state = generalState;
        modelId = generalModelId;
        if (animator == null)
            animator = GetComponent<Animator>();
        if (animator != null)
            animator.SetInteger(GeneralStateParameter, (int)generalState);
    }
}
