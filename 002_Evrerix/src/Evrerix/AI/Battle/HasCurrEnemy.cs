using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit holds an enemy that still lives.</summary>
    public class HasCurrEnemy : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            IEntityBase enemy = context.Owner.GetEnemy();
            return enemy != null && enemy.CurHp() > 0;
        }
    }
}
