using UnityEngine;

namespace Evrerix.AI.Battle
{
    /// <summary>The unit may search for a path again: at least delay seconds since its last search.</summary>
    public class NextFindPath : IBehaviorTreeNode
    {
        private readonly float delay;

        public NextFindPath(float delay)
        {
            this.delay = delay;
        }

        public bool Execute(BehaviorTreeContext context)
        {
            if (Time.time < context.Owner.LastFindPathTime() + delay)
                return false;
            context.Owner.UpdateFindPathTime();
            return true;
        }
    }
}
