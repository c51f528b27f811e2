/*
 * Variant of TBNormalAttack whose target search tries FindNearInstrumentEnemy before
 * FindNearEnemy, wrapped by FindEnemyTemp with the path tail enabled and delay 1.
 */
namespace Evrerix.AI.Battle
{
    public class TBSelectInstrument : TBNormalAttack
    {
        public TBSelectInstrument()
        {
        }

        protected override IBehaviorTreeNode createFindEnemy()
        {
            SelectorNode temp = new SelectorNode ();
            temp.AddChild (new FindNearInstrumentEnemy ());
            temp.AddChild (new FindNearEnemy ());
            return TBAIUtil.FindEnemyTemp (temp, true, 1);
        }
    }
}
