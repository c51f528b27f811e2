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

        /// <summary>How many cards stand in the lineup.</summary>
        public int CardsNumber
        {
            get { return Cards.FindAll(c => c != null).Count; }
        }

        /// <summary>How many cards hold the city in the city war.</summary>
        public int HoldCardsNumber
        {
            get { return HoldCards.FindAll(c => c != null).Count; }
        }

        public List<object> GetCardList()
        {
            return Cards;
        }

        public List<object> GetHoldCardList()
        {
            return HoldCards;
        }

        /// <summary>The lowest star at which the card slot at index opens (its row's embattle_max_numb is above the index); -1 if none does.</summary>
        public int GetStarByCardIndex(int index)
        {
            int best = -1;
            Dictionary<int, object> rows = DATA.GetItemsByFilename("strategos_star") as Dictionary<int, object>;
            foreach (object row in rows.Values)
            {
                Strategos_starData data = (Strategos_starData)row;
                if (data.strategos_id == StrategosId && data.embattle_max_numb > index && (best < 0 || data.star < best))
                    best = data.star;
            }
            return best;
        }

        public List<object> GetSkillList()
        {
            return Skills;
        }
    }
}
