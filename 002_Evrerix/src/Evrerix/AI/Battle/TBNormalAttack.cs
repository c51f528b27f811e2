
namespace Evrerix.AI.Battle
{
    /// <summary>
    /// The usual fighter: keeps to a manual order while it has one, else attacks an enemy in range, else
    /// searches for an enemy and walks to it. Subclasses change how it attacks or whom it looks for.
    /// </summary>
    public class TBNormalAttack : BehaviorTreeRoot
    {
        public TBNormalAttack()
        {
            Init();
        }

        protected virtual void Init()
        {
            SelectorNode root = new SelectorNode();
            AddChild(root);
            root.AddChild(createManual());
            root.AddChild(createAttack());
            root.AddChild(new ParallelNode().AddChild(createFindEnemy()).AddChild(createMoveTo()).AddChild(createFindPath()));
        }

        /// <summary>While the unit goes for a target out of its reach (one the player may have ordered), it keeps going.</summary>
        protected virtual IBehaviorTreeNode createManual()
        {
            return new SequenceNode().AddChild(new HasCurrEnemy()).AddChild(new ReverseValueNode().Proxy(new InAttackRadius())).AddChild(new MoveToAction());
        }

        protected virtual IBehaviorTreeNode createAttack()
        {
            return TBAIUtil.NormalAttack();
        }

        protected virtual IBehaviorTreeNode createMoveTo()
        {
            return new SequenceNode().AddChild(new HasCurrEnemy()).AddChild(new ReverseValueNode().Proxy(new InAttackRadius())).AddChild(TBAIUtil.MoveTo());
        }

        protected virtual IBehaviorTreeNode createFindPath()
        {
            return new SequenceNode().AddChild(new HasCurrEnemy()).AddChild(TBAIUtil.FindPath());
        }

        protected virtual IBehaviorTreeNode createFindEnemy()
        {
            return TBAIUtil.FindEnemyTemp(new FindNearEnemy());
        }
    }
}
