using System.Collections.Generic;

namespace Civil.Const
{
    /// <summary>
    /// A unit of the battle as the server describes it: who it is and belongs to, its kind, its life, its
    /// attributes (attack speed As, attack radius Sd, speed Sp, warning radius Wd, view radius Vi) and its buffs.
    /// </summary>
    public class EntityVO
    {
        public int VisualId;
        public int BaseId;
        public int TroopBaseId;
        public int TroopAiId;
        public int CampId;
        public int Level;
        public string Name;
        public Force BelongForce;
        public BForce BType;
        public bool IsBuilding;
        public bool IsCall;
        public bool IsAttackRotation;
        public bool isHasBroken;
        public string attackTemple;
        public byte direction;
        public float NoReviseX;
        public float NoReviseY;
        public int CurHP;
        public int MaxHp;
        public float As = 100;
        public float Sd;
        public float Sp;
        public float Wd;
        public float Vi;
        private readonly Dictionary<int, Buff_S> buffs = new Dictionary<int, Buff_S>();

        public void AddBuff(Buff_S buff)
        {
            buffs[buff.BuffGuid] = buff;
        }

        /// <summary>Removes the buff of that guid and gives it back (a default buff when there was none).</summary>
        public Buff_S RemoveBuff(int buffGuid)
        {
            Buff_S buff;
            if (buffs.TryGetValue(buffGuid, out buff))
                buffs.Remove(buffGuid);
            return buff;
        }

        public IEnumerable<Buff_S> Buffs
        {
            get { return buffs.Values; }
        }

        public void SetTroopHP(int hp, int maxHp)
        {
            CurHP = hp;
            MaxHp = maxHp;
        }

        /// <summary>Takes the attributes the server sent (ids as in AttributeVo: as, sd, ms and the rest).</summary>
        public void SetTroopAttribut(listAttr[] attributes, bool replace)
        {
            if (attributes == null)
                return;
            foreach (listAttr a in attributes)
            {
                string key = AttributeVo.KeyOfId(a.attrId);
                float value = replace ? a.attrValue : Get(key) + a.attrValue;
                if (key == AttrEnums.AS) As = value;
                else if (key == AttrEnums.SD) Sd = value;
                else if (key == AttrEnums.MS) Sp = value;
                else if (key == AttrEnums.HP) CurHP = (int)value;
            }
        }

        private float Get(string key)
        {
            if (key == AttrEnums.AS) return As;
            if (key == AttrEnums.SD) return Sd;
            if (key == AttrEnums.MS) return Sp;
            if (key == AttrEnums.HP) return CurHP;
            return 0;
        }
    }
}
