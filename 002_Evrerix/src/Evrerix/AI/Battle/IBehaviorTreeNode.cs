
namespace Evrerix.AI.Battle
{
    /// <summary>
    /// A node of a battle unit's behaviour tree: run for the unit in the context, it succeeds or fails.
    /// </summary>
    public interface IBehaviorTreeNode
    {
        bool Execute(BehaviorTreeContext context);
    }
}
