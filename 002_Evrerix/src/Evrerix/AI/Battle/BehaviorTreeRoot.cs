
namespace Evrerix.AI.Battle
{
    /// <summary>
    /// The root of a unit's behaviour tree: Tick runs its children in order, as a sequence.
    /// </summary>
    public class BehaviorTreeRoot : SequenceNode
    {
        public new BehaviorTreeRoot AddChild(IBehaviorTreeNode node)
        {
            base.AddChild(node);
            return this;
        }

        public bool Tick(BehaviorTreeContext context)
        {
            return Execute(context);
        }
    }
}
