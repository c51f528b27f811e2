
namespace Evrerix.AI.Battle
{
    /// <summary>The unit goes on along its way.</summary>
    public class MoveToAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.MoveToAction();
        }
    }
}
