using UnityEngine;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit may search for a enemy again: at least delay seconds since its last search.</summary>
    public class NextFindEnemy : IBehaviorTreeNode
    {
        private readonly float delay;

        public NextFindEnemy(float delay)
        {
            this.delay = delay;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            if (Time.time < context.Owner.LastFindEnemyTime() + delay)
                return false;
            context.Owner.UpdateFindEnemyTime();
            return true;
        }
    }
}
