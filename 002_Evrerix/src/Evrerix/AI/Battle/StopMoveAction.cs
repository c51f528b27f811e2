
/*
 * Succeeds or fails as the owner's stop-move action reports.
 */
namespace Evrerix.AI.Battle
{
    /// <summary>The unit stops.</summary>
    public class StopMoveAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.StopMoveAction();
        }
    }
}
