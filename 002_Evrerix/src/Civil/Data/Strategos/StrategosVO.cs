using System.Collections.Generic;

namespace Civil.Data.Strategos
{
    /// <summary>
    /// The player's strategos (or a friend's, when IsFriend): by id, the one shown, the main one, equipment
    /// strengthening state, and lookups into the strategos level, star, skill and suit tables.
    /// </summary>
    public class StrategosVO : IDispose
    {
        public const int MaxSkillLevelValue = 10;

        public Dictionary<int, object> StrategosDictionary = new Dictionary<int, object>();
        public StrategosItemVO CurrentStrategos;
        public string CurrentStrategosAudio;
        public int CurrentStrengthenType;
        public int MainStrategos;
        public bool IsInit;
        public bool IsFriend;
        public bool IsMine = true;
        /// <summary>Experience reached per equipment slot (by equipment type).</summary>
        public Dictionary<int, int> EquipExpList = new Dictionary<int, int>();
        /// <summary>The items put in to strengthen, model to count.</summary>
        public Dictionary<int, int> StrengthenItems = new Dictionary<int, int>();
        /// <summary>The player levels at which the main strategos gained levels not yet shown, by kind of tip.</summary>
        private readonly HashSet<int> tips = new HashSet<int>();

        public int MaxSkillLevel
        {
            get { return MaxSkillLevelValue; }
        }

        public List<object> StrategosListData
        {
            get { return new List<object>(StrategosDictionary.Values); }
        }

        public void Add(StrategosItemVO vo)
        {
            StrategosDictionary[vo.StrategosId] = vo;
        }

        public StrategosItemVO GetStrategosById(int id)
        {
            object vo;
            return StrategosDictionary.TryGetValue(id, out vo) ? vo as StrategosItemVO : null;
        }

        public StrategosItemVO GetStrategosByItemId(int itemId)
        {
            foreach (object vo in StrategosDictionary.Values)
                if (((StrategosItemVO)vo).StrategosItemId == itemId)
                    return (StrategosItemVO)vo;
            return null;
        }

        public List<StrategosItemVO> GetHasStrategosVOs()
        {
            List<StrategosItemVO> list = new List<StrategosItemVO>();
            foreach (object vo in StrategosDictionary.Values)
                if (((StrategosItemVO)vo).HasNow)
                    list.Add((StrategosItemVO)vo);
            return list;
        }

        /// <summary>The strategos_level row of that level (rows are keyed by level).</summary>
        public Strategos_levelData GetDataByLevel(int level, int strategosId)
        {
            return DATA.GetItemInFileById("strategos_level", level) as Strategos_levelData;
        }

        /// <summary>The first level row (from level 1 up) whose grid opens the cell after gridIndex.</summary>
        public Strategos_levelData GetDataByGrid(int gridIndex, int level, int strategosId)
        {
            Dictionary<int, object> rows = DATA.GetItemsByFilename("strategos_level") as Dictionary<int, object>;
            List<int> ids = new List<int>(rows.Keys);
            ids.Sort();
            foreach (int id in ids)
                if (((Strategos_levelData)rows[id]).grid > gridIndex)
                    return (Strategos_levelData)rows[id];
            return null;
        }

        public Strategos_starData GetDataByStar(int star, int strategosId)
        {
            Dictionary<int, object> rows = DATA.GetItemsByFilename("strategos_star") as Dictionary<int, object>;
            foreach (object row in rows.Values)
            {
                Strategos_starData data = (Strategos_starData)row;
                if (data.star == star && data.strategos_id == strategosId)
                    return data;
            }
            return null;
        }

        public Strategos_skillData GetSkillDataById(int id)
        {
            return DATA.GetItemInFileById("strategos_skill", id) as Strategos_skillData;
        }

        public Strategos_skill_levelData GetSkillLevelDataById(int id)
        {
            return DATA.GetItemInFileById("strategos_skill_level", id) as Strategos_skill_levelData;
        }

        /// <summary>The level row of a skill at a level.</summary>
        public Strategos_skill_levelData GetSkillLevelDataById(int skillId, int level)
        {
            Dictionary<int, object> rows = DATA.GetItemsByFilename("strategos_skill_level") as Dictionary<int, object>;
            foreach (object row in rows.Values)
            {
                Strategos_skill_levelData data = (Strategos_skill_levelData)row;
                if (data.skill_id == skillId && data.level == level)
                    return data;
            }
            return null;
        }

        /// <summary>The suits the player's shown strategos wears pieces of.</summary>
        public List<Strategos_suitData> GetSuits()
        {
            List<Strategos_suitData> suits = new List<Strategos_suitData>();
            Dictionary<int, object> rows = DATA.GetItemsByFilename("strategos_suit") as Dictionary<int, object>;
            foreach (object row in rows.Values)
                if (StrategosSuitNum(((Strategos_suitData)row).suit_id) > 0)
                    suits.Add((Strategos_suitData)row);
            return suits;
        }

        /// <summary>How many pieces of the suit the shown strategos wears.</summary>
        public int StrategosSuitNum(int suitId)
        {
            if (CurrentStrategos == null)
                return 0;
            int n = 0;
            foreach (StrategosEquipVo equip in CurrentStrategos.StrategosEquips)
            {
                Item_equipData data = DATA.GetItemInFileById("item_equip", equip.itemModelId) as Item_equipData;
                if (data != null && data.suit == suitId)
                    n++;
            }
            return n;
        }

        public bool StrategosContainEquip(int equipModelId)
        {
            return CurrentStrategos != null && CurrentStrategos.StrategosEquips.Exists(e => e.itemModelId == equipModelId);
        }

        /// <summary>Whether the player has enough items to raise the strategos a star.</summary>
        public bool IsStrategosItemNeed(StrategosItemVO vo)
        {
            return vo != null && vo.StrategosItemNeedNum > 0
                && GlobalData.ItemDataMng.GetItemNumByModelId(vo.StrategosItemId) >= vo.StrategosItemNeedNum;
        }

        public void SetTip(int kind, bool show)
        {
            if (show)
                tips.Add(kind);
            else
                tips.Remove(kind);
        }

        /// <summary>Whether a red tip of that kind (0: star up) waits.</summary>
        public bool isTipShow(int kind)
        {
            return tips.Contains(kind);
        }

        /// <summary>Whether a strategos level-up tip of that kind waits.</summary>
        public bool IsShoStrategosLv(int kind)
        {
            return tips.Contains(100 + kind);
        }

        /// <summary>Marks the star-up tip when any strategos can be raised.</summary>
        public void StrategosSkillIsTip()
        {
            bool any = false;
            foreach (object vo in StrategosDictionary.Values)
                any |= IsStrategosItemNeed((StrategosItemVO)vo);
            SetTip(0, any);
        }

        public override void Dispose(bool gc = false)
        {
            StrategosDictionary.Clear();
            CurrentStrategos = null;
            EquipExpList.Clear();
            StrengthenItems.Clear();
            tips.Clear();
            IsInit = false;
        }
    }
}
