
namespace Evrerix.AI.Battle
{
    /// <summary>Succeeds where the node it stands for fails, and the other way round.</summary>
    public class ReverseValueNode : IBehaviorTreeNode
    {
        private IBehaviorTreeNode node;

        public ReverseValueNode Proxy(IBehaviorTreeNode target)
        {
            node = target;
            return this;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            return !node.Execute(context);
        }
    }
}
