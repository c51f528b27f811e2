/*
 * Checks whether the unit can strike its current enemy from where it stands; having no enemy
 * counts as a failure.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit's enemy is within its attack radius (both bodies counted).</summary>
    public class InAttackRadius : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            IEntityBase enemy = context.Owner.GetEnemy();
            if (enemy == null)
                return false;
            float reach = context.Owner.AttackRadius() + context.Owner.BodyRadius() + enemy.BodyRadius();
            // Compares squared lengths, so no square root is needed: a reach of 3 passes any
            // squared distance up to 9.
            return (enemy.GetPosition() - context.Owner.GetPosition()).sqrMagnitude <= reach * reach;
        }
    }
}
