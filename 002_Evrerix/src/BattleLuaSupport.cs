/*
 * Passes battle actions from C# entities to Lua through CallMethod, handing over entity ids and
 * the attacker's script so the Lua side can act on them.
 */
using System.Collections.Generic;
using UnityEngine;
using Evrerix.Entity;
using Evrerix.Skill;
using Evrerix.Skill.Template;
using Evrerix.View;
using Evrerix.Yitoo;


	[CustomLuaClass]
	public class BattleLuaSupport : ScriptBehaviour
	{
		/// <summary>
		/// Calls DoAttack for the main target, then DoAttackHurt once for each other entity that
		/// FindHiters returned; the target is removed from the list first so it is not handled
		/// twice. Each extra entity is cast to Puppet to get its Id.
		/// </summary>
		public void OnDoAttack(Puppet attacker, Puppet target)
		{

			attacker.CountAttackDely(target);

			List<IEntityBase> targetList = attacker.NormalAttackTemple.FindHiters(attacker, target);

            CallMethod("DoAttack", attacker.Id, attacker.LuaScript, target.Id);

			targetList.Remove(target);
			for (int i = 0; i < targetList.Count; ++i)
			{
				IEntityBase t = targetList[i];
                CallMethod("DoAttackHurt", attacker.Id, attacker.LuaScript, (t as Puppet).Id);
			}
		}

		/// <summary>
		/// A null skill does nothing. Otherwise MissSkill is broadcast with the attack id, root
		/// skill id and 1 before Lua's DoSkill runs.
		/// </summary>
		public void OnDoSkill(Puppet attacker, Puppet target, C2004_GC_CAN_TRIGGER_SKILL skill)
		{
			if (skill == null)
				return;

			Messenger.Broadcast<int, int, int>(BattleEvent.MissSkill.ToString(), skill.attackId, skill.rootSkillModelId, 1);
			attacker.CountAttackDely(target);
            CallMethod("DoSkill", attacker.Id, attacker.LuaScript, target.Id, skill.moduleSkillModelId, skill.rootSkillModelId, skill.triggerSkillId);
		}
	}
