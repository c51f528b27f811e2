/*
 * Runs every child on each call, with no early stop, and succeeds if at least one child did.
 */
using System.Collections.Generic;

namespace Evrerix.AI.Battle
{
    /// <summary>Runs every child; succeeds when any of them did.</summary>
    public class ParallelNode : IBehaviorTreeNode
    {
        private readonly List<IBehaviorTreeNode> children = new List<IBehaviorTreeNode>();

        public ParallelNode AddChild(IBehaviorTreeNode node)
        {
            children.Add(node);
            return this;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            bool any = false;
            foreach (IBehaviorTreeNode child in children)
                any |= child.Execute(context);
            return any;
        }
    }
}
