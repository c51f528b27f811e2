/*
 * Caches skill data per id in three static dictionaries shared by every instance. Card skills come
 * from the card table, basic skills from the baseSkill table, and general skills are parsed from
 * their id. The first request for an id builds the entry and stores it, and later requests return
 * that same object. When the table has no row, the card and basic lookups return null without
 * caching, so a missing id is looked up again each time. BaseSkill turns a table row into fields
 * and picks a target object by keyword.
 */
using System.Collections.Generic;
using Civil.Const;
using Civil.Skill;

namespace Civil.Data.Skill
{
	public class SkillDataManager : IDispose
	{
		static Dictionary<int, CardSkillDataVO> cards = new Dictionary<int, CardSkillDataVO>();
		static Dictionary<int, GeneralSkillDataVO> generalSkills = new Dictionary<int, GeneralSkillDataVO>();
		static Dictionary<int, BaseSkill> basicSkills = new Dictionary<int, BaseSkill>();

		public static CardSkillDataVO GetCardSkill(int id)
		{
            if (cards.ContainsKey(id))
            {
                return cards[id];
            }
            else
            {

                object data = DATA.GetItemInFileById("card", id);

                if (data == null)
                {
                    return null;
                }

				CardSkillDataVO cardData = new CardSkillDataVO();
                cardData.Parse((CardData)data);
                cards.Add(id, cardData);
				return cardData;
            }
		}

		/// <summary>
		/// Unlike the other two getters, it has no table check: a new GeneralSkillDataVO is parsed
		/// from the id and cached whatever the outcome.
		/// </summary>
		public static GeneralSkillDataVO GetGeneralSkill(int id)
		{
			if (generalSkills.ContainsKey(id))
			{
				return generalSkills[id];
			}
			else
			{
				GeneralSkillDataVO generalData = new GeneralSkillDataVO();
				generalData.Parse(id);
				generalSkills.Add(id, generalData);
				return generalData;
			}
		}

		public static BaseSkill GetBasicSkillData(int id)
		{
			if (basicSkills.ContainsKey(id))
			{
                return basicSkills[id];
			}
			else
			{
                object data = DATA.GetItemInFileById("baseSkill", id);
                if (data == null)
				{
					return null;
				}
                BaseSkill basicSkillData = new BaseSkill();
                basicSkillData.Parse((BaseSkillData)data);
                basicSkills.Add(id, basicSkillData);
				return basicSkillData;
			}
		}



		#region IDispose implementation
		/// <summary>
		/// Clears the static caches, so every user of this class loses its entries, and the next
		/// request rebuilds them.
		/// </summary>
		public override void Dispose (bool gc = false)
		{
			cards.Clear ();
			generalSkills.Clear ();
			basicSkills.Clear ();
		}
		#endregion
	}
	public class BaseSkill
	{
		public int id;
		public object target;
		public string effects;
		public string name;
		public string info;
		public string icon;

		public void Parse(BaseSkillData data)
		{
			this.id = data.id;
			this.effects = data.effects;
			this.name = data.name;
			this.info = data.info;
			this.icon = data.skillicon.ToString();
			// The second parameter of the first target item picks the target class, which is then
			// built from all items. A keyword not listed leaves target null.
			string[] items = Templet.ParseItems(data.target);
			string[] strs = Templet.ParseParam(items[0]);
			switch (strs[1])
			{
				case "atr":
					this.target = new Atr(items);
					break;
				case "at":
					this.target = new At(items);
					break;
				case "cnt":
					this.target = new Cnt(items);
					break;
				case "ct":
					this.target = new Ct(items);
					break;
				case "cxyr":
					this.target = new Cxyr(items);
					break;
				case "ctr":
					this.target = new Ctr(items);
					break;
				case "current":
					this.target = new Current(items);
					break;
				case "self":
					this.target = new Self(items);
					break;
				case "rt":
					this.target = new Rt(items);
					break;
				case "nulltarget":
					this.target = new NullTarget(items);
					break;
				case "client_pr":
					this.target = new ClientPr(items);
					break;

			}
		}

	}
}
