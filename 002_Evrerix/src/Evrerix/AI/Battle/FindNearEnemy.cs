/*
 * A tree node that puts in Candidate what FindNearTarget returns from the whole enemy list; a null
 * result clears Candidate and fails the node.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the nearest enemy.</summary>
    public class FindNearEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Pick(context, context.Owner.FindNearTarget(context.Owner.FindEnemyList()));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
