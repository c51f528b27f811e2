
namespace Evrerix.AI.Battle
{
    /// <summary>A fighter that stays where it stands and strikes a random enemy in range.</summary>
    public class TBSituRadomAttack : TBNormalAttack
    {
        protected override void Init()
        {
            AddChild(new SelectorNode().AddChild(TBAIUtil.RadomAttack()).AddChild(createFindEnemy()));
        }

        protected override IBehaviorTreeNode createFindEnemy()
        {
            return TBAIUtil.FindEnemyTemp(new FindNearEnemy(), false);
        }
    }
}
