
namespace Evrerix.AI.Battle
{
    /// <summary>A ranged fighter: strikes the farthest enemy in range first.</summary>
    public class TBFarAttack : TBNormalAttack
    {
        protected override IBehaviorTreeNode createAttack()
        {
            return TBAIUtil.FarAttack();
        }
    }
}
