/*
 * A tree node that sets the owner's enemy at once, not through Candidate, to what FindNearTarget
 * returns from its enemy list; a null result fails the node.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Turns on the nearest enemy.</summary>
    public class AttackNearEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Switch(context, context.Owner.FindNearTarget(context.Owner.FindEnemyList()));
        }

        private static bool Switch(BehaviorTreeContext context, IEntityBase found)
        {
            if (found == null)
                return false;
            context.Owner.SetEnemy(found);
            return true;
        }
    }
}
