
namespace Evrerix.AI.Battle
{
    /// <summary>The unit uses its skill on its enemy (on an ally, for a healer).</summary>
    public class SkillAttackAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return context.Owner.SkillAttackAction(context.Owner.GetEnemy());
        }
    }
}
