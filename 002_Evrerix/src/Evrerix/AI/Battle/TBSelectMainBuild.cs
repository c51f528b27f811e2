
namespace Evrerix.AI.Battle
{
    /// <summary>A fighter that goes for the enemy's buildings first.</summary>
    public class TBSelectMainBuild : TBNormalAttack
    {
        protected override IBehaviorTreeNode createFindEnemy()
        {
            return TBAIUtil.FindEnemyTemp(new SelectorNode().AddChild(new FindNearBuildEnemy()).AddChild(new FindNearEnemy()));
        }
    }
}
