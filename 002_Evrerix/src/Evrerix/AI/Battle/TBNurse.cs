/*
 * Healer tree that extends TBNormalAttack and overrides its Init, attack step and target search.
 * Init builds a selector of the inherited createManual branch, a healing step gated by CanNurse
 * and ending in SkillAttackAction, a target search, and a final selector that stops moving inside
 * attack radius or else moves and finds a path in parallel.
 */
namespace Evrerix.AI.Battle
{
    public class TBNurse : TBNormalAttack
    {
        public TBNurse()
        {
        }

        protected override void Init()
        {
            SelectorNode node1 = new SelectorNode ();
            this.AddChild (node1);

            node1.AddChild (this.createManual ());
            node1.AddChild (this.createAttack ());
            node1.AddChild (new ParallelNode ().AddChild (this.createFindEnemy ()));

            SelectorNode node2 = new SelectorNode ();
            node2.AddChild (this.createStopMove ());
            node2.AddChild (new ParallelNode ().AddChild (this.createMoveTo ()).AddChild (this.createFindPath ()));
            node1.AddChild (node2);
        }

        private IBehaviorTreeNode createStopMove()
        {
            SequenceNode node = new SequenceNode ();
            node.AddChild (new InAttackRadius ());
            node.AddChild (new StopMoveAction ());
            return node;
        }

        protected override IBehaviorTreeNode createAttack()
        {
            SequenceNode node = new SequenceNode ();

            // Here the radius check precedes NextAttack, and CanNurse must pass before
            // SkillAttackAction is reached.
            node.AddChild (new InAttackRadius ());
            node.AddChild (new NextAttack ());
            node.AddChild (new CanNurse ());
            node.AddChild (new SkillAttackAction ());
            return node;
        }

        protected override IBehaviorTreeNode createFindEnemy()
        {
            SelectorNode temp = new SelectorNode ();
            // Patient finders in priority order: FindWarningRadiusPatient, FindPatient, then
            // FindNearOurMobile; the result is wrapped by FindEnemyTemp with the path tail enabled
            // and delay 2.
            temp.AddChild (new FindWarningRadiusPatient ());
            temp.AddChild (new FindPatient ());
            temp.AddChild (new FindNearOurMobile ());
            return TBAIUtil.FindEnemyTemp (temp, true, 2);
        }
    }
}
