using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit's target is an ally that is wounded.</summary>
    public class CanNurse : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            IEntityBase target = context.Owner.GetEnemy();
            return target != null && target.CurHp() > 0 && target.CurHp() < target.MaxHp();
        }
    }
}
