/*
 * Handles the per-unit battle messages from the server. It updates the matching Puppet's data,
 * announces deaths and the results of card and general-skill use, and passes skill triggers and
 * state changes to the Simulator. It also sends the card and general-skill commands that other
 * code builds and broadcasts. FightModel.Init creates it and calls Init once, which registers the
 * server handlers and the two Messenger listeners.
 */
using Civil.Modules.Battle.Mng;
using Civil;
using Civil.Const;
using Civil.Data.Skill;
using Config;
using System;
using UnityEngine;
using RDGUI = DestMath.RDGUI;

public class FightSkillScript
{
    private static Logger logger = SingletonMono<LoggerFactory>.Instance.GetLogger(typeof(FightSkillScript));

    /// <summary>
    /// Time.time of the last hero death that was announced; 0 means none has been announced yet by
    /// this instance.
    /// </summary>
    private float lastDeadTime;

    public FightSkillScript()
    {

    }
    //状态包通知
    /** 战斗消息初始化
	 */
    public void Init()
    {

        NetService.Add(C2004_GC_UPDATE_HP.CmdKey, GC_UPDATE_HP);
        NetService.Add(C2004_GC_TROOP_ATTR.CmdKey, GC_TROOP_ATTR);
        NetService.Add(C2004_GC_TROOP_DIE.CmdKey, GC_TROOP_DIE);
        NetService.Add(C2004_GC_CASE_ATTACK.CmdKey, GC_CASE_ATTACK);
        NetService.Add(C2004_GC_CASE_CARD.CmdKey, GC_CASE_CARD);
        NetService.Add(C2004_GC_CASE_GENERAL.CmdKey, GC_CASE_GENERAL);
        NetService.Add(C2004_GC_CAN_TRIGGER_SKILL.CmdKey, GC_CAN_TRIGGER_SKILL);
        NetService.Add(C2004_GC_NEXT_FIGHT_STATE.CmdKey, GC_NEXT_FIGHT_STATE);


        this.AddEventListener();
    }

    private void AddEventListener()
    {
        Messenger.AddListener<C2004_CG_CASE_CARD_1006>( BattleEvent.SEND_CASE_CARD.ToString(), SendUseCard);

        Messenger.AddListener<C2004_CG_CASE_GENERAL_1008>( BattleEvent.CASE_GENERAL_SKILL.ToString(), SendUseGeneralSkill);
    }

    private void GC_UPDATE_HP(System.Object val)
    {
        C2004_GC_UPDATE_HP msg = val as C2004_GC_UPDATE_HP;
        // Units are found by visual id, and a message for a unit not in the scene is ignored.
        Puppet player = SceneUtil.GetPlayer(msg.visualId);
		if (player != null)
		{
			EntityVO playerVO = player.VO;
			playerVO.SetTroopHP(msg.hp, msg.maxHp);
			Messenger.Broadcast(BattleEvent.UPDATE_TROOP_HP_BAR.ToString(), (System.Object)player.Viewer, (System.Object)msg.hp, (System.Object)msg.maxHp);
		}
    }

    private void GC_TROOP_ATTR(System.Object val)
    {
        C2004_GC_TROOP_ATTR msg = val as C2004_GC_TROOP_ATTR;
        int visualId = msg.visualId;
        Puppet player = SceneUtil.GetPlayer(visualId);
		if (player != null)
		{
			EntityVO playerVO = player.VO;
			// Attributes are applied with the same call AddTroop uses when it creates the unit.
			playerVO.SetTroopAttribut(msg.troopAttrList, true);
		}
    }

    private void GC_TROOP_DIE(System.Object val)
    {
        // Any exception inside is caught and ignored, so a throw partway through leaves the later
        // steps undone without any report.
        try
        {
            C2004_GC_TROOP_DIE msg = val as C2004_GC_TROOP_DIE;
            Puppet player = SceneUtil.GetPlayer(msg.visualId);
            if (player != null)
            {
                // The death event goes out before IsLive is cleared, so listeners still see the
                // earlier IsLive value.
                Messenger.Broadcast<Puppet>(BattleEvent.MESSAGE_TROOP_DEATH.ToString(), player);
                player.IsLive = false;
                player.Sync_Dead();
                EffectManager.Instance.RemoveAllPlayerBuff(msg.visualId);
                if(player.VO.BelongForce == Civil.Const.Force.HERO)
                {
                    // Hero deaths are announced at most once per 3 seconds: deaths at 10, 12 and
                    // 14 seconds are announced at 10 and 14, because 12 is skipped without moving
                    // lastDeadTime. The state change is also withheld when FightScript is 10012.
                    if (lastDeadTime.Equals(0f) || (Time.time - lastDeadTime) > 3)
                    {
                        lastDeadTime = Time.time;
                        if (GlobalData.SceneVo.FightScript != 10012)
                        {
                            Messenger.Broadcast<GeneralState>( BattleEvent.EVENT_GENERAL_CHANGE_STATE.ToString(), GeneralState.DEATH );
                        }
                    }
                }
                else
                {
                    // Every non-hero death counts as a kill, and GC_BEGIN_FIGHT resets the count.
                    GlobalData.PlayerVo.KillEnemyNumber++;
                }

            }
        }catch(Exception)
        {

        }
    }

    private void GC_CASE_ATTACK(System.Object val)
    {
    }

    private void GC_CASE_CARD(System.Object val)
    {
        C2004_GC_CASE_CARD msg = val as C2004_GC_CASE_CARD;
        // The result always goes out with its status and card id. Statuses 0 and -1 show no
        // tooltip, while any other status shows its error text.
        Messenger.Broadcast(BattleEvent.MESSAGE_CASE_CARD.ToString(), (System.Object)msg.status, (System.Object)msg.cardId);
        if (msg.status != 0 && msg.status != -1)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo((int)msg.status));
        }
    }

    private void GC_CASE_GENERAL(System.Object val)
    {
        C2004_GC_CASE_GENERAL msg = val as C2004_GC_CASE_GENERAL;
        short status = msg.status;
        if (status == 0)
        {
            // On success the next-use time becomes the cooldown. The skill played is the one in
            // GameCommonValue.UseSkillId, which must already hold the requested skill.
            GameCommonValue.Skillcd = msg.nextTime;
            GeneralSkillDataVO generalSkill = SkillDataManager.GetGeneralSkill(GameCommonValue.UseSkillId);

            Messenger.Broadcast<GeneralState>(BattleEvent.EVENT_GENERAL_CHANGE_STATE.ToString(), GeneralState.SKILL);
            Messenger.Broadcast<int>(SkillEvent.CREATE_SKILL_ARM.ToString(), generalSkill.SkillId);
            Messenger.Broadcast<GeneralSkillDataVO>(SkillEvent.SKILL_DO_PLAY.ToString(), generalSkill);
            Messenger.Broadcast<int>("guide_use_skill_ok", generalSkill.SkillId);
        }
        else
        {
            // On failure a voice prompt plays unless FightScript is 10012, and the error tooltip
            // shows for any status except -1.
            if (GlobalData.SceneVo.FightScript != 10012)
            {
                Messenger.Broadcast<int>(BattleEvent.MESSAGE_CASE_GENERAL_SKILL.ToString(), msg.generalSkillId);  //语音提示
            }
            if (status != -1)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo((int)msg.status));
            }
        }

    }

    private void GC_CAN_TRIGGER_SKILL(System.Object val)
    {
        // A saved skill waits in the Simulator until FightModel.SendSkill removes it.
        Simulator.Instance.SaveSkill(val as C2004_GC_CAN_TRIGGER_SKILL);
    }

    private void GC_NEXT_FIGHT_STATE(System.Object obj)
    {
        C2004_GC_NEXT_FIGHT_STATE msg = obj as C2004_GC_NEXT_FIGHT_STATE;
        Simulator.Instance.PushState(msg.objectId, msg.state);
    }

    /// <summary>
    /// The commands arrive already built, through the SEND_CASE_CARD and CASE_GENERAL_SKILL events,
    /// and are sent unchanged.
    /// </summary>
    private void SendUseCard(C2004_CG_CASE_CARD_1006 cmd)
    {
        NetService.Send(cmd);
    }

    private void SendUseGeneralSkill(C2004_CG_CASE_GENERAL_1008 cmd)
    {
        NetService.Send(cmd);
    }
}
