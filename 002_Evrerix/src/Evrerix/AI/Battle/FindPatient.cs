/*
 * Fills the context's candidate with the ally whose life ratio is lowest among those below full
 * life; it succeeds only when such an ally exists.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the wounded ally with the least life left.</summary>
    public class FindPatient : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Pick(context, context.Owner.FindMinHpRatioTarget(context.Owner.FindOurList().FindAll(e => e.CurHp() < e.MaxHp())));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
