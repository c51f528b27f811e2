using UnityEngine;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit's attack cooldown is over; it starts again.</summary>
    public class NextAttack : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            if (Time.time < context.NextAttackTime)
                return false;
            context.NextAttackTime = Time.time + context.Owner.AttackCDTime;
            return true;
        }
    }
}
