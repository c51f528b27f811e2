/*
 * Runs children in the order they were added and stops at the first failure, so a later child runs
 * only after every earlier one succeeded; with no children it succeeds.
 */
using System.Collections.Generic;

namespace Evrerix.AI.Battle
{
    /// <summary>Runs its children in order until one fails; succeeds when all do.</summary>
    public class SequenceNode : IBehaviorTreeNode
    {
        private readonly List<IBehaviorTreeNode> children = new List<IBehaviorTreeNode>();

        public SequenceNode AddChild(IBehaviorTreeNode node)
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
    }
}
