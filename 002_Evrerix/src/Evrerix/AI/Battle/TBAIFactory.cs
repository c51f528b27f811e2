/*
 * Maps a battle AI id to a new behavior-tree root: ids 10001 to 10007 each select a dedicated tree
 * class, and id 0 or any unlisted id gets a bare root whose only child is ReturnSuccess.
 */
namespace Evrerix.AI.Battle
{
    public class TBAIFactory
    {
        public TBAIFactory()
        {

        }

        public static BehaviorTreeRoot CreateTBAI(int id)
        {
            // Every call constructs a new tree, so two units given the same id never share node
            // objects.
            switch (id)
            {
                case 10001:
                    return new TBNormalAttack();
                case 10002:
                    return new TBNurse ();
                case 10003:
                    return new TBSituRadomAttack();
                case 10004:
                    return new TBFarAttack();
                case 10005:
                    return new TBSelectInstrument();
                case 10006:
                    return new TBSelectMainBuild();
                case 10007:
                    return new TBBomberman ();
                case 0:
                    return new BehaviorTreeRoot().AddChild(new ReturnSuccess());
                default:
                    return new BehaviorTreeRoot().AddChild(new ReturnSuccess());
            }
        }
    }
}
