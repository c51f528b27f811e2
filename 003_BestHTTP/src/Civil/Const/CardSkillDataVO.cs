using System.Collections.Generic;

namespace Civil.Const
{
    /// <summary>
    /// A card's fixed data from its row of the card table: kind, name, quality, star, cost in provisions, how many
    /// may be placed, its attributes, its talent skill, and its skill by quality ("quality_skill" pairs separated
    /// by commas in skills).
    /// </summary>
    public class CardSkillDataVO : CardFixedVO, IAttribute
    {
        private readonly AttributeVo attributes = new AttributeVo();

        public Dictionary<int, int> SkillsDataDic = new Dictionary<int, int>();

        public void Parse(CardData data)
        {
            CardId = data.id;
            CardItemId = data.item_id;
            CardType = (CardDataType)data.card_type;
            Name = data.name;
            QualityLevel = data.quality_level;
            Star = data.star;
            Provision = data.provision;
            MaxCount = data.max_count;
            BackGroundImage = data.background_image;
            TalentSkill = data.talent_skill;
            attributes.SetData(data.attributes);
            SkillsDataDic.Clear();
            if (string.IsNullOrEmpty(data.skills))
                return;
            foreach (string pair in data.skills.Split(','))
            {
                string[] p = pair.Split('_');
                int quality, skill;
                if (p.Length == 2 && int.TryParse(p[0], out quality) && int.TryParse(p[1], out skill))
                    SkillsDataDic[quality] = skill;
            }
        }

        public AttributeValueVo GetAttrValue(string type)
        {
            return attributes.GetAttributeValueVo(type);
        }
    }
}
