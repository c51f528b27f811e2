/*
 * Keeps two maps on one shared instance that is made on first use: skill messages keyed by attack
 * id, and integer states keyed by object id. The newest write for a key replaces the older one. A
 * lookup of an absent key gives null or 0. Dispose empties both maps but keeps the instance.
 */
using System.Collections.Generic;

namespace Civil.Modules.Battle.Mng
{
    /// <summary>
    /// The battle's bookkeeping of what the server decided: the skills units may trigger (by attack id) and each
    /// unit's latest fight state.
    /// </summary>
    public class Simulator
    {
        private static Simulator instance;
        private readonly Dictionary<int, C2004_GC_CAN_TRIGGER_SKILL> skills = new Dictionary<int, C2004_GC_CAN_TRIGGER_SKILL>();
        private readonly Dictionary<int, int> states = new Dictionary<int, int>();

        public static Simulator Instance
        {
            // The instance field is private and is only set here, so every caller shares one
            // object, and its data lasts until Dispose clears it.
            get { return instance ?? (instance = new Simulator()); }
        }

        public void SaveSkill(C2004_GC_CAN_TRIGGER_SKILL skill)
        {
            // A null message is ignored; a second message with the same attackId overwrites the
            // first.
            if (skill != null)
                skills[skill.attackId] = skill;
        }

        public C2004_GC_CAN_TRIGGER_SKILL GetSkill(int attackId)
        {
            C2004_GC_CAN_TRIGGER_SKILL skill;
            return skills.TryGetValue(attackId, out skill) ? skill : null;
        }

        public void RemoveSkill(int attackId)
        {
            skills.Remove(attackId);
        }

        public void PushState(int objectId, int state)
        {
            states[objectId] = state;
        }

        public int GetState(int objectId)
        {
            int state;
            // An object with no pushed state reads as 0, the same as one that was pushed with 0.
            return states.TryGetValue(objectId, out state) ? state : 0;
        }

        public void Dispose()
        {
            skills.Clear();
            states.Clear();
        }
    }
}
