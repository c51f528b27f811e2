/*
 * Bomb-soldier tree built wholly in the constructor: a root selector tries attacking, then moving,
 * then runs enemy search and path finding side by side under a ParallelNode. Unlike the TBAIUtil
 * templates, the attack step checks NextAttack before HasCurrEnemy and uses only
 * NormalAttackAction.
 */
namespace Evrerix.AI.Battle
{
    // 、炸弹士兵
    public class TBBomberman : BehaviorTreeRoot
    {
        public TBBomberman()
        {
            SelectorNode root = new SelectorNode();
            this.AddChild(root);

            root.AddChild(this.createAttack());
            root.AddChild(this.createMoveTo());
            root.AddChild(new ParallelNode().AddChild(this.createFindEnemy()).AddChild(this.createFindPath()));
        }

        private IBehaviorTreeNode createFindPath()
        {
            SequenceNode node = new SequenceNode();
            // Fixed delay of 1 here, and, unlike TBAIUtil.FindPath, a current enemy is required
            // before the radius check.
            node.AddChild (new NextFindPath(1));
            node.AddChild (new HasCurrEnemy ());
            node.AddChild (new ReverseValueNode ().Proxy (new InAttackRadius ()));
            node.AddChild(new FindPathAction());
            return node;
        }

        private IBehaviorTreeNode createMoveTo()
        {
            // Moving needs a current enemy that is outside attack radius, with the radius check
            // wrapped by ReverseValueNode.
            SequenceNode root = new SequenceNode ();
            root.AddChild (new HasCurrEnemy ());
            root.AddChild (new ReverseValueNode ().Proxy (new InAttackRadius ()));
            root.AddChild (new MoveToAction ());
            return root;
        }

        private IBehaviorTreeNode createAttack()
        {
            SequenceNode node = new SequenceNode ();
            node.AddChild (new NextAttack ());
            node.AddChild (new HasCurrEnemy ());
            node.AddChild (new InAttackRadius ());
            node.AddChild (new NormalAttackAction());
            return node;
        }

        private IBehaviorTreeNode createFindEnemy()
        {
            SequenceNode node = new SequenceNode ();
            SelectorNode node1 = new SelectorNode ();
            // node1 pairs NextFindEnemy(1) with HasCurrEnemy under one selector.
            node.AddChild (node1.AddChild (new NextFindEnemy (1)).AddChild (new HasCurrEnemy ())); 

            // Target finders in priority order: keep the current enemy, then FindNearBuildEnemy,
            // FindNearInstrumentEnemy, and finally FindNearEnemy.
            SelectorNode node2 = new SelectorNode ();
            node2.AddChild (new HasCurrEnemy ());
            node2.AddChild (new FindNearBuildEnemy ());
            node2.AddChild (new FindNearInstrumentEnemy ());
            node2.AddChild (new FindNearEnemy ());

            node.AddChild (node2);
            node.AddChild (new FindEnemyAction ());
            return node;
        }
    }
}
