/*
 * Owns the three general skill slots: slot 0 is a MainUIActiveSkill and slots 1 and 2 are
 * MainUIPassiveSkill, each wrapped and initialized here. On general info it broadcasts LIVE_UPDATE
 * and fills each slot by the hole's Position, marking slot 0 as the talent slot. TROOP_DEAD ids
 * are relayed as GENERAL_SKILL_DAMAGE, which the active slot treats as ending its cooldown.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data.General;

public class MainUISkillPanel : WindowControl
{
    private MainUISkillInterface[] _skills;

    public override void Initialize()
    {
        _skills = new MainUISkillInterface[3];
        _skills[0] = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIActiveSkill>(Find("GeneralSkillPrefab0") as GameObject);
        _skills[1] = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIPassiveSkill>(Find("GeneralSkillPrefab1") as GameObject);
        _skills[2] = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIPassiveSkill>(Find("GeneralSkillPrefab2") as GameObject);

        _skills[0].Initialize();
        _skills[1].Initialize();
        _skills[2].Initialize();

        Messenger.AddListener<object>(BattleEvent.NOTIFY_PLAYER_GENERAL_INFO.ToString(), OnInitGeneralMsg);
        Messenger.AddListener(SkillEvent.GENERAL_SKILL_CASTING_OVER.ToString(),UseGeneralSkill);
        Messenger.AddListener<int>(BattleEvent.TROOP_DEAD.ToString(), RebackGeneralSkill);
    }

    private void OnInitGeneralMsg(object val)
    {
        if (val == null)
            return;

        C2004_GC_INIT_GENERAL vo = val as C2004_GC_INIT_GENERAL;
        int generalId = vo.generalId;

        Messenger.Broadcast<int>(BattleEvent.LIVE_UPDATE.ToString(),generalId);

        for (int i = 0; i < vo.fightGeneralList.Length; i++)
        {
            listFightGeneral sk = vo.fightGeneralList[i];
            GeneralSkillHoleVO ghv = new GeneralSkillHoleVO();
            ghv.SetSkillHoleData(sk);
            // Position indexes the slot array directly, so it must be 0, 1 or 2.
            _skills[ghv.Position].InitGeneralSkillPrefab(ghv.Skill, ghv.IsOpen,ghv.Position == 0);

        }
    }

    private void RebackGeneralSkill(int skillId)
    {
        Messenger.Broadcast<int>(SkillEvent.GENERAL_SKILL_DAMAGE.ToString(),skillId);
    }

    /// <summary>
    /// manager must be a MainUIActiveSkill; its root fades from 0.2 to full alpha.
    /// </summary>
    private void UseGeneralSkill(object skillVo, object manager)
    {
        TweenAlpha.Begin(((MainUIActiveSkill)manager).SkillSprite, 0.2f, 1);
    }
    public override void Dispose()
    {
        Messenger.RemoveListener<object>(BattleEvent.NOTIFY_PLAYER_GENERAL_INFO.ToString(), OnInitGeneralMsg);
        Messenger.RemoveListener(SkillEvent.GENERAL_SKILL_CASTING_OVER.ToString(), UseGeneralSkill);
        Messenger.RemoveListener<int>(BattleEvent.TROOP_DEAD.ToString(), RebackGeneralSkill);
    }
}
