using System.Collections.Generic;

namespace Evrerix.AI.Battle
{
    /// <summary>
    /// The root of a unit's behaviour tree: Tick runs its children in order, as a sequence.
    /// </summary>
    public class BehaviorTreeRoot : IBehaviorTreeNode
    {
        protected readonly List<IBehaviorTreeNode> children = new List<IBehaviorTreeNode>();

        public BehaviorTreeRoot AddChild(IBehaviorTreeNode node)
        {
            children.Add(node);
            return this;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            foreach (IBehaviorTreeNode child in children)
                if (!child.Execute(context))
                    return false;
            return true;
        }

        public bool Tick(BehaviorTreeContext context)
        {
            return Execute(context);
        }
    }
}
