using Evrerix.Entity;

namespace Evrerix.AI.Battle
{
    /// <summary>
    /// What a tree's nodes share while it runs for one unit: the unit, and the enemy a search node picked and
    /// FindEnemyAction is to take.
    /// </summary>
    public class BehaviorTreeContext
    {
        public BehaviorTreeContext(IEntityBase owner)
        {
            Owner = owner;
        }

        public IEntityBase Owner { get; private set; }
        public IEntityBase Candidate;
        /// <summary>The time the unit may attack again.</summary>
        public float NextAttackTime;
    }
}
