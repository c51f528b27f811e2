
/*
 * Succeeds or fails as the owner's normal attack on its current enemy does.
 */
namespace Evrerix.AI.Battle
{
    /// <summary>The unit strikes its enemy.</summary>
    public class NormalAttackAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.NormalAttackAction(context.Owner.GetEnemy());
        }
    }
}
