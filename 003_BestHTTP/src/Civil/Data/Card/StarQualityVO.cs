/*
 * One row of the card star-level table: the card model, star, quality and grade it applies to,
 * plus the attribute bonuses for that combination. ParseXML fills it from a Card_star_levelData
 * row. CardVO reads it through GetAttrValue when totalling attributes and through the Add* values
 * when comparing stars.
 */
namespace Civil.Data.Card
{
    using Civil.Const;
    using UnityEngine;

    public class StarQualityVO : IAttribute
    {
        /// <summary>
        /// Attribute table set from the row's attributes field; GetAttrValue reads single entries
        /// from it.
        /// </summary>
        private AttributeVo attrData = new AttributeVo();

        public AttributeValueVo GetAttrValue(string type)
        {
            return this.attrData.GetAttributeValueVo(type);
        }

        /// <summary>
        /// Copies the key fields and passes xml.attributes to attrData.SetData; the private setters
        /// mean only this class can change these values.
        /// </summary>
        public void ParseXML(Card_star_levelData xml)
        {
            this.Id = xml.id;
            this.Star = xml.star;
            this.CardModelId = xml.card_model_id;
            this.Quality = xml.quality;
            this.Grade = xml.grade;
            attrData.SetData(xml.attributes);
        }

        public int Id
        {
            get;
            private set;
        }

        public int Star
        {
            get;
            private set;
        }

        public int CardModelId
        {
            get;
            private set;
        }

        public int AddMaxHp
        {
            get;
            private set;
        }

        public int AddAp
        {
            get;
            private set;
        }

        public int AddSp
        {
            get;
            private set;
        }

        public int AddAspd
        {
            get;
            private set;
        }

        public int AddFor
        {
            get;
            private set;
        }

        public int AddSd
        {
            get;
            private set;
        }

        public int AddWd
        {
            get;
            private set;
        }

        public int AddVi
        {
            get;
            private set;
        }

        public int AddCcPt
        {
            get;
            private set;
        }

        public int AddChPt
        {
            get;
            private set;
        }

        public int AddBkPt
        {
            get;
            private set;
        }

        public int AddBhPt
        {
            get;
            private set;
        }

        public int AddDePt
        {
            get;
            private set;
        }

        public int AddHiPt
        {
            get;
            private set;
        }

        public int Quality
        {
            get;
            private set;
        }

        public int Grade
        {
            get;
            private set;
        }
    }
}
