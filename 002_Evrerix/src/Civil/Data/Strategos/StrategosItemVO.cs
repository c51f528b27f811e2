using System.Collections.Generic;

namespace Civil.Data.Strategos
{
    /// <summary>
    /// A strategos of the player: its fixed data, level, stars, attributes, equipment, skills and the cards in its
    /// lineup (and in its city-holding lineup).
    /// </summary>
    public class StrategosItemVO
    {
        public StrategosBaseData BaseData;
        public int StrategosId;
        public int StrategosItemId;
        public int StrategosItemNeedNum;
        public int StrategosStar;
        public int Level;
        public int Sword;
        public bool HasNow;
        public bool IsNew;
        public bool IsUpdate;
        public Strategos_starData StarData;
        public AttributeVo StrategosAttrs = new AttributeVo();
        public List<StrategosEquipVo> StrategosEquips = new List<StrategosEquipVo>();
        public List<object> Skills = new List<object>();
        public List<object> Cards = new List<object>();
        public List<object> HoldCards = new List<object>();

        public StrategosItemVO(StrategosData row)
        {
            BaseData = new StrategosBaseData(row);
            StrategosId = row.id;
            StrategosAttrs.SetData(row.attributes);
        }

        /// <summary>How many cards the lineup may hold: the open positions of its star row, else of its table row.</summary>
        public int CardsNumber
        {
            get { return StarData != null ? StarData.embattle_max_numb : BaseData.Row.open_active_pos_numb; }
        }

        public int HoldCardsNumber
        {
            get { return CardsNumber; }
        }

        public List<object> GetCardList()
        {
            return Cards;
        }

        public List<object> GetHoldCardList()
        {
            return HoldCards;
        }

        public List<object> GetSkillList()
        {
            return Skills;
        }
    }
}
