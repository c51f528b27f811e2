
namespace Evrerix.AI.Battle
{
    /// <summary>The unit's target is within its warning radius.</summary>
    public class DistanceInToModel : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            IEntityBase enemy = context.Owner.GetEnemy();
            float r = context.Owner.WarningRadius();
            return enemy != null && (enemy.GetPosition() - context.Owner.GetPosition()).sqrMagnitude <= r * r;
        }
    }
}
