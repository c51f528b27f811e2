
namespace Evrerix.AI.Battle
{
    /// <summary>The unit finds its way to its enemy.</summary>
    public class FindPathAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.FindPathAction(context.Owner.GetEnemy(), null);
        }
    }
}
