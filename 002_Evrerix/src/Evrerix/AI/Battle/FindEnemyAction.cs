
namespace Evrerix.AI.Battle
{
    /// <summary>The unit takes the enemy a search node picked.</summary>
    public class FindEnemyAction : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            if (context.Candidate != null)
                context.Owner.SetEnemy(context.Candidate);
            context.Candidate = null;
            return context.Owner.FindEnemyAction();
        }
    }
}
