/*
 * Static builders for reusable battle behavior-tree fragments assembled from condition and action
 * nodes. The attack builders all go through AttackTemp and differ only in the targeting node they
 * insert, while FindEnemyTemp takes a caller-built node of target finders, as TBNurse and
 * TBSelectInstrument supply.
 */
namespace Evrerix.AI.Battle
{
    // battle ai util
    class TBAIUtil
    {
        public TBAIUtil()
        {

        }

        // 寻找路线
        public static IBehaviorTreeNode FindPath(float delay = 1)
        {
            // Children in order: NextFindPath built with delay, the InAttackRadius check wrapped
            // by ReverseValueNode, then FindPathAction.
            SequenceNode root = new SequenceNode ();
            root.AddChild (new NextFindPath(delay));
            root.AddChild (new ReverseValueNode().Proxy(new InAttackRadius()));
            root.AddChild(new FindPathAction());
            return root;
        }

        // 移动
        public static IBehaviorTreeNode MoveTo()
        {
            SelectorNode root = new SelectorNode();
            // MoveToAction is the first child, and FindPathAction is placed after it as the
            // alternative.
            root.AddChild(new MoveToAction());
            // 不在移动范围找路
            root.AddChild(new FindPathAction());
            return root;
        }

        // 攻击
        public static IBehaviorTreeNode AttackTemp(IBehaviorTreeNode attackType)
        {
            SequenceNode root = new SequenceNode();

            root.AddChild(new HasCurrEnemy());
            root.AddChild(new InAttackRadius());

            // s1 offers ReturnSuccess as the alternative to the attack sequence s2, and it sits
            // after the HasCurrEnemy and InAttackRadius checks in root.
            SelectorNode s1 = new SelectorNode ();
            SequenceNode s2 = new SequenceNode ();
            s2.AddChild (new NextAttack ());
            // NormalAttack passes null, so its s2 goes straight from NextAttack to the
            // skill-or-normal attack selector; RadomAttack, FarAttack and NearAttack insert their
            // targeting node between the two.
            if (attackType != null)
            {
                s2.AddChild (attackType);
            }

            // SkillAttackAction is tried before NormalAttackAction.
            s2.AddChild (new SelectorNode ().AddChild(new SkillAttackAction()).AddChild(new NormalAttackAction()));
            root.AddChild(s1.AddChild(s2).AddChild(new ReturnSuccess()));
            return root;
        }

        public static IBehaviorTreeNode NormalAttack()
        {
            return AttackTemp (null);
        }

        // 随机攻击
        public static IBehaviorTreeNode RadomAttack()
        {
            return AttackTemp(new RamdonAttackEnemy());
        }

        // 远程攻击
        public static IBehaviorTreeNode FarAttack()
        {
            return AttackTemp (new AttackFarEnemy ());
        }

        // 攻击最近单位
        public static IBehaviorTreeNode NearAttack()
        {
            return AttackTemp(new AttackNearEnemy());
        }

        // 寻找敌人
        public static IBehaviorTreeNode FindEnemyTemp(IBehaviorTreeNode findPriorityNode, bool findPand = true, float delay = 1)
        { 
            SequenceNode root = new SequenceNode ();

            // The first step pairs NextFindEnemy(delay) with HasCurrEnemy wrapped by
            // ReverseValueNode under one selector.
            IBehaviorTreeNode findEnemyNode = new SelectorNode().AddChild(new NextFindEnemy(delay)).AddChild(new ReverseValueNode().Proxy(new HasCurrEnemy()));

            root.AddChild(findEnemyNode);
            root.AddChild(findPriorityNode);
            root.AddChild(new FindEnemyAction());

            // With findPand false the fragment ends at FindEnemyAction; both callers shown here
            // pass true.
            if (findPand)
            {
                // The path tail checks the inverted attack radius, runs FindPathAction and closes
                // with ReturnSuccess.
                root.AddChild(new SequenceNode().AddChild(new ReverseValueNode().Proxy(new InAttackRadius())).AddChild(new FindPathAction()).AddChild(new ReturnSuccess()));
            }

            return root;
        }
    }
}
