/*
 * A tree node that puts in Candidate what FindNearTarget returns among enemies that are not
 * buildings and whose BType is BForce.LONG; null clears Candidate and fails the node.
 */
using Civil.Const;
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the nearest enemy siege instrument.</summary>
    public class FindNearInstrumentEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Pick(context, context.Owner.FindNearTarget(context.Owner.FindEnemyList().FindAll(e => !e.VO.IsBuilding && e.VO.BType == BForce.LONG)));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
