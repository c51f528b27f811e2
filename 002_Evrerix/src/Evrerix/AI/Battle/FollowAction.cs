
namespace Evrerix.AI.Battle
{
    /// <summary>The unit follows its target.</summary>
    public class FollowAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.GetEnemy() != null && context.Owner.MoveToAction();
        }
    }
}
