/*
 * A tree node that puts in Candidate what FindNearTarget returns among the owner's own side,
 * leaving out the owner itself and buildings; null clears Candidate and fails.
 */
using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>Picks the nearest ally that is no building.</summary>
    public class FindNearOurMobile : IBehaviorTreeNode
    {
        public bool Execute(BehaviorTreeContext context)
        {
            return Pick(context, context.Owner.FindNearTarget(context.Owner.FindOurList().FindAll(e => e != context.Owner && !e.VO.IsBuilding)));
        }

        private static bool Pick(BehaviorTreeContext context, IEntityBase found)
        {
            context.Candidate = found;
            return found != null;
        }
    }
}
