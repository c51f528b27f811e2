/*
 * Like FindPatient, but it only counts wounded allies within the owner's warning radius.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the most wounded ally within the unit's warning radius.</summary>
    public class FindWarningRadiusPatient : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            float r = context.Owner.WarningRadius();
            // Comparing squared distances avoids a square root: with radius 3, an ally 2 units
            // away gives 4 <= 9.
            return Pick(context, context.Owner.FindMinHpRatioTarget(context.Owner.FindOurList().FindAll(e => e.CurHp() < e.MaxHp() && (e.GetPosition() - context.Owner.GetPosition()).sqrMagnitude <= r * r)));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
