/*
 * Client model of one card: identity and progress fields from the server, static card/skill data
 * in FixedData, and six equipment slots. ComputCardAttr totals one attribute from three sources:
 * the card's own data, the star-quality row for its model, quality, star and grade, and each
 * equipped item. It uses tempAttrValue as a shared scratch buffer. The Sum methods read totals
 * out, the UpgradeStar methods compare table rows for the current and previous star, and State
 * classifies the card from its item count and how it was acquired. Items and equipment are looked
 * up through GlobalData managers at call time.
 */
namespace Civil.Data.Card
{
    using Assets.Scripts.utils;
    using Civil.Const;
    using Civil.Data.Skill;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class CardVO
    {
        private short cardItemNum;
        public int FightCardId;
        private int getPass;
        private bool isNew;
        /// <summary>
        /// Equipment slots holding item ids, with 0 for an empty slot; the constructor makes six.
        /// </summary>
        public int[] EquipList;
        public CardSkillDataVO FixedData;
        public AttributeVo CardAtrributeVo = new AttributeVo();
        /// <summary>
        /// Scratch accumulator cleared and refilled by each ComputCardAttr call; the Sum methods
        /// read through its GetTotalAttrValue.
        /// </summary>
        public AttributeValueVo tempAttrValue = new AttributeValueVo();

        public int ATK
        {
            get;
            set;
        }

        public int HP
        {
            get;
            set;
        }

        public int ASDIS
        {
            get;
            set;
        }

        public int Id
        {
            get;
            set;
        }

        public string PlayerName
        {
            get;
            set;
        }

        public int CardModelId
        {
            get;
            set;
        }

        public short CardStar
        {
            get;
            set;
        }

        public byte CardQuality
        {
            get;
            set;
        }

        public int CardGrade
        {
            get;
            set;
        }

        public int CardSword
        {
            get;
            set;
        }

        public byte CardAcquire
        {
            get;
            set;
        }

        public byte CardMark
        {
            get;
            set;
        }

        public byte IsRent
        {
            get;
            set;
        }

        public int HoldTime
        {
            get;
            set;
        }

        public int Index
        {
            get;
            set;
        }

        public short ConvertNum
        {
            get;
            set;
        }

        public byte CardRedHot
        {
            get;
            set;
        }

        public int CardlastQuality
        {
            get;
            set;
        }

        public int CardlastGrade
        {
            get;
            set;
        }

        /// <summary>
        /// The getter counts items of FixedData.CardItemId on every read; the setter stores into
        /// cardItemNum.
        /// </summary>
        public short CardItemNum
        {
            get
            {
                return (short)GlobalData.ItemDataMng.GetItemNumByModelId(this.FixedData.CardItemId);
            }
            set
            {
                this.cardItemNum = value;
            }
        }

        public short RisingStarNum
        {
            get;
            set;
        }

        /// <summary>
        /// FixedData starts as an empty CardSkillDataVO, so GetShortDescription reloads it only if
        /// it is later set to null.
        /// </summary>
        public CardVO()
        {
            this.FixedData = new CardSkillDataVO();
            this.EquipList = new int[6];
        }

        /// <summary>
        /// Totals one attribute: the base value from FixedData, plus the star-quality row for this
        /// card if one exists, plus each non-empty slot whose equipment is found. Returns the total
        /// of tempAttrValue.
        /// </summary>
        public float ComputCardAttr(string attrType, int decQuality = 0)
        {
            // Clearing first keeps this call from adding onto the previous call's total.
            this.tempAttrValue.Clear();
            this.tempAttrValue.AddAttrValueVo(this.FixedData.GetAttrValue(attrType));
            int cardGrade = this.CardGrade;
            int cardQuality = this.CardQuality;
            // decQuality lowers the lookup keys. With CardGrade 2 and decQuality 1, the row for
            // grade 1 is used. With grade 0, quality 5 and decQuality 1, quality becomes 4 and
            // grade 4 - 1 = 3.
            if (decQuality > 0)
            {
                if (this.CardGrade > 0)
                {
                    cardGrade -= decQuality;
                }
                else
                {
                    cardQuality -= decQuality;
                    cardGrade = cardQuality - decQuality;
                }
            }
            StarQualityVO starQualityVoByModelId = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.CardModelId, cardQuality, this.CardStar, cardGrade);
            if (starQualityVoByModelId != null)
            {
                this.tempAttrValue.AddAttrValueVo(starQualityVoByModelId.GetAttrValue(attrType));
            }
            if (this.EquipList != null)
            {
                for (int i = 0; i < this.EquipList.Length; i++)
                {
                    // Slots holding 0 are skipped; ids with no equipment entry add nothing.
                    if (!this.EquipList[i].Equals(0))
                    {
                        ItemEquitVo itemEquitById = GlobalData.ItemDataMng.GetItemEquitById(this.EquipList[i]);
                        if (itemEquitById != null)
                        {
                            this.tempAttrValue.AddAttrValueVo(itemEquitById.GetAttrValue(attrType));
                        }
                    }
                }
            }
            return this.tempAttrValue.GetTotalValue();
        }

        public CardDataType GetCardType()
        {
            return this.FixedData.CardType;
        }

        /// <summary>
        /// SkillsDataDic maps a quality to a skill module id; returns 0 when the card's quality has
        /// no entry.
        /// </summary>
        public int GetSkillModuleId()
        {
            if (this.FixedData.SkillsDataDic.ContainsKey(this.CardQuality))
            {
                return this.FixedData.SkillsDataDic[this.CardQuality];
            }
            return 0;
        }

        /// <summary>
        /// Reverse lookup: returns the quality key of the first entry whose module id matches, or 0
        /// when none does. That 0 can't be told apart from a key of 0.
        /// </summary>
        public int GetSkillOpenConditionByModuleId(int moduleId)
        {
            foreach (KeyValuePair<int, int> pair in this.FixedData.SkillsDataDic)
            {
                if (moduleId.Equals(pair.Value))
                {
                    return pair.Key;
                }
            }
            return 0;
        }

        public Dictionary<int, int> GetSkillModuleIdMap()
        {
            return this.FixedData.SkillsDataDic;
        }

        public int GetTalentSkillModuleId()
        {
            return this.FixedData.TalentSkill;
        }

        /// <summary>
        /// Returns the card name between its quality colour tag and [-], or an empty string if the
        /// skill data can't be found.
        /// </summary>
        public string GetShortDescription()
        {
            if (this.FixedData == null)
            {
                this.FixedData = SkillDataManager.GetCardSkill(this.CardModelId);
            }
            if (this.FixedData == null)
            {
                return string.Empty;
            }
            return ("[" + GameColorUtils.GetColorByQuality((byte)this.FixedData.QualityLevel) + "]" + this.FixedData.Name + "[-]");
        }

        /// <summary>
        /// Skill cards report no equipment; other cards return true at the first non-zero slot.
        /// </summary>
        public bool HasEquip()
        {
            if (this.FixedData.CardType == CardDataType.Skill)
            {
                return false;
            }
            for (int i = 0; i < this.EquipList.Length; i++)
            {
                if (!this.EquipList[i].Equals(0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False for skill cards or at the first empty slot; true only when every slot holds an id.
        /// </summary>
        public bool IsEquipFull()
        {
            if (this.FixedData.CardType == CardDataType.Skill)
            {
                return false;
            }
            for (int i = 0; i < this.EquipList.Length; i++)
            {
                if (this.EquipList[i].Equals(0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// index must lie within EquipList, 0 to 5 after construction, or the array access throws.
        /// </summary>
        public bool ItemIsTake(int itemModuleId, int index)
        {
            return this.EquipList[index].Equals(itemModuleId);
        }

        /// <summary>
        /// Sets every slot to 0, the empty marker, and keeps the array itself.
        /// </summary>
        public void ClearEquipList()
        {
            for (int i = 0; i < this.EquipList.Length; i++)
            {
                this.EquipList[i] = 0;
            }
        }

        public int GetPass
        {
            get
            {
                return this.getPass;
            }
            set
            {
                this.getPass = value;
            }
        }

        public bool IsNew
        {
            get
            {
                return this.isNew;
            }
            set
            {
                this.isNew = value;
            }
        }

        /// <summary>
        /// Returns -1 to 3. With CardAcquire 0 it gives 0 if items are fewer than RisingStarNum,
        /// else 1; e.g. 3 items against RisingStarNum 5 gives 0. With CardAcquire 1, troop cards
        /// give 2 or 3 by the same comparison and skill cards give 2. Any other case gives -1.
        /// </summary>
        public int State()
        {
            int state = -1;
            // The comparison below reads CardItemNum through its getter, which counts
            // FixedData.CardItemId items rather than returning the value assigned here.
            this.CardItemNum = (short)GlobalData.ItemDataMng.GetItemNumByModelId(this.CardModelId);
            if (this.CardAcquire == 0)
            {
                state = (this.CardItemNum < this.RisingStarNum) ? 0 : 1;
            }
            else if (this.CardAcquire == 1)
            {
                if(FixedData.CardType == CardDataType.Troop)
                    state = (this.CardItemNum < this.RisingStarNum) ? 2 : 3;
                else if(FixedData.CardType == CardDataType.Skill)
                {
                    state = 2;
                }
            }
            return state;
        }

        /// <summary>
        /// decQuality 1 reads the ATK entry of CardAtrributeVo through tempAttrValue without
        /// recomputing; 0 or any other value runs ComputCardAttr with it.
        /// </summary>
        public int SumAtk(int decQuality = 0)
        {
            if (decQuality == 1)
            {
                return (int)this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.ATK));
            }
            return (int)this.ComputCardAttr(AttrEnums.ATK, decQuality);
        }

        /// <summary>
        /// Same split as SumAtk, for HP.
        /// </summary>
        public int SumHp(int decQuality = 0)
        {
            if (decQuality == 1)
            {
                return (int)this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.HP));
            }
            return (int)this.ComputCardAttr(AttrEnums.HP, decQuality);
        }

        /// <summary>
        /// Reads the crit entry of CardAtrributeVo through tempAttrValue without calling
        /// ComputCardAttr; decQuality does not change the result, here or in the Sum methods below.
        /// </summary>
        public float SumCrit(int decQuality = 0)
        {
            return this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.CRIT));
        }

        public int SumASPD(int decQuality = 0)
        {
            return (int)this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.AS));
        }

        public int SumASDIS(int decQuality = 0)
        {
            return (int)this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.SD));
        }

        public int SumSpeed(int decQuality = 0)
        {
            return (int)this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.MS));
        }

        public float SumCTHM(int decQuality = 0)
        {
            return this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.CTHM));
        }

        public float SumDG(int decQuality = 0)
        {
            return this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.DG));
        }

        public float SumDRPT(int decQuality = 0)
        {
            return this.tempAttrValue.GetTotalAttrValue(this.CardAtrributeVo.GetAttributeValueVo(AttrEnums.DRPT));
        }

        /// <summary>
        /// Attack gained at the current star: the AddAp of the row at this star minus the row one
        /// star lower, at the same quality and grade. A missing row counts as 0, and star 0 returns
        /// 0. Rows are looked up by FixedData.CardId.
        /// </summary>
        public int UpgradeStarAtk()
        {
            int diff = 0;
            if (this.CardStar > 0)
            {
                int addAp = 0;
                StarQualityVO starQualityVoByModelId = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar, this.CardGrade);
                if (starQualityVoByModelId != null)
                {
                    addAp = starQualityVoByModelId.AddAp;
                }
                int prevAddAp = 0;
                StarQualityVO prevStarQualityVo = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar - 1, this.CardGrade);
                if (prevStarQualityVo != null)
                {
                    prevAddAp = prevStarQualityVo.AddAp;
                }
                diff = addAp - prevAddAp;
            }
            return diff;
        }

        /// <summary>
        /// Same comparison as UpgradeStarAtk, using AddMaxHp.
        /// </summary>
        public int UpgradeStarHp()
        {
            int diff = 0;
            if (this.CardStar > 0)
            {
                int addMaxHp = 0;
                StarQualityVO starQualityVoByModelId = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar, this.CardGrade);
                if (starQualityVoByModelId != null)
                {
                    addMaxHp = starQualityVoByModelId.AddMaxHp;
                }
                int prevAddMaxHp = 0;
                StarQualityVO prevStarQualityVo = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar - 1, this.CardGrade);
                if (prevStarQualityVo != null)
                {
                    prevAddMaxHp = prevStarQualityVo.AddMaxHp;
                }
                diff = addMaxHp - prevAddMaxHp;
            }
            return diff;
        }

        /// <summary>
        /// Same comparison using AddCcPt, then integer division by 10 truncates toward zero: a
        /// difference of 25 returns 2, and -25 returns -2.
        /// </summary>
        public int UpgradeStarCrit()
        {
            int diff = 0;
            if (this.CardStar > 0)
            {
                int addCcPt = 0;
                StarQualityVO starQualityVoByModelId = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar, this.CardGrade);
                if (starQualityVoByModelId != null)
                {
                    addCcPt = starQualityVoByModelId.AddCcPt;
                }
                int prevAddCcPt = 0;
                StarQualityVO prevStarQualityVo = GlobalData.CardStarQualityMng.GetStarQualityVoByModelId(this.FixedData.CardId, this.CardQuality, this.CardStar - 1, this.CardGrade);
                if (prevStarQualityVo != null)
                {
                    prevAddCcPt = prevStarQualityVo.AddCcPt;
                }
                diff = addCcPt - prevAddCcPt;
            }
            return (diff / 10);
        }
    }
}
