/*
 * Asks the owner for a random unit from its enemy list and makes it the owner's enemy; when none
 * comes back it fails and the enemy is left unchanged.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Turns on a random enemy.</summary>
    public class RamdonAttackEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Switch(context, context.Owner.FindRandomTarget(context.Owner.FindEnemyList()));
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
