
/*
 * A selector that ends with this node can never fail.
 */
namespace Evrerix.AI.Battle
{
    /// <summary>Always succeeds.</summary>
    public class ReturnSuccess : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return true;
        }
    }
}
