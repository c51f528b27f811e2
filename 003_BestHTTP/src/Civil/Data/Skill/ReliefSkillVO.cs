/*
 * Pairs a relief id with a general's model id.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data.Skill;

namespace Civil.Data.Skill
{
	public class ReliefSkillVO
	{
		public long ReliefId;
		public int GeneralModelId;

	}
}
