/*
 * A tree node that puts in Candidate what FindNearTarget returns among enemies whose VO marks them
 * as buildings; FindEnemyAction later applies it, and null fails.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the nearest enemy building.</summary>
    public class FindNearBuildEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Pick(context, context.Owner.FindNearTarget(context.Owner.FindEnemyList().FindAll(e => e.VO.IsBuilding)));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
