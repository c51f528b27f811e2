/*
 * Tries children in the order they were added and stops at the first success, so a later child
 * runs only when every earlier one failed; with no children it fails.
 */
using System.Collections.Generic;

namespace Evrerix.AI.Battle
{
    /// <summary>Runs its children in order until one succeeds; fails when none does.</summary>
    public class SelectorNode : IBehaviorTreeNode
    {
        private readonly List<IBehaviorTreeNode> children = new List<IBehaviorTreeNode>();

        public SelectorNode AddChild(IBehaviorTreeNode node)
        {
            children.Add(node);
            return this;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            foreach (IBehaviorTreeNode child in children)
                if (child.Execute(context))
                    return true;
            return false;
        }
    }
}
