/*
 * Keeps the shared strategos store in step with the server. The full-list answer adds a not-owned
 * entry for each table row the store lacks, resets every entry to not-owned, and then applies each
 * strategos the server names. Later answers go through Updated: a nonzero status stops it with an
 * error alert; otherwise it creates any missing entry from the table, applies it through the
 * static Update and broadcasts per id. Update rebuilds every derived field from scratch, so
 * repeated calls are harmless. The CG_ methods only send requests, and their results arrive
 * through the handlers Init registers.
 */
using System.Collections.Generic;
using Civil.Data.Strategos;

/// <summary>
/// The strategos' requests and answers: the answers fill GlobalData.Strategosvo (every strategos of the table, those the
/// server names owned) and tell the strategos window (ALL_INFO, STRATEGOS_MAIN, ADD_STRATEGOS, UPDATE_STRATEGOS,
/// ADD_STAR, UPDATE_EMBATTLE_EQUIP, UPDATE_STRENGTHEN_VIEW). Init registers the answers once, from GameMain.
/// </summary>
public class StrategosDataModel
{
    private static StrategosDataModel instance;

    public static StrategosDataModel Instance
    {
        get { return instance ?? (instance = new StrategosDataModel()); }
    }

    /// <summary>A strategos's equipment slots, by equipment type; an empty one has item model 0.</summary>
    public const int EquipSlots = 6;

    public void Init()
    {
        NetService.Add(C2008_GC_STRATEGOS.CmdKey, m =>
        {
            C2008_GC_STRATEGOS msg = (C2008_GC_STRATEGOS)m;
            StrategosVO strategos = GlobalData.Strategosvo;
            // Each table row gets an entry, so strategos the player lacks are listed too; rows
            // already in the store keep their object, so anything already holding that object
            // still sees the change.
            foreach (object row in ((Dictionary<int, object>)DATA.GetItemsByFilename("strategos")).Values)
                if (strategos.GetStrategosById(((StrategosData)row).id) == null)
                    strategos.Add(new StrategosItemVO((StrategosData)row));
            // Resetting every entry to not-owned first means a strategos that is missing from this
            // answer ends with HasNow false and level 0.
            foreach (object vo in strategos.StrategosListData)
                Update((StrategosItemVO)vo, null);
            // An id the server names but the store has no entry for (no table row) is skipped.
            foreach (listStrategos s in msg.strategosList)
                if (strategos.GetStrategosById(s.strategosId) != null)
                    Update(strategos.GetStrategosById(s.strategosId), s);
            strategos.MainStrategos = msg.mainStrategosId;
            // the lineups take the current strategos: the main one until the player picks another
            StrategosItemVO current = strategos.CurrentStrategos;
            // The selection is kept only while it is owned and is still the very object stored
            // under its id; otherwise it falls back to the main strategos, which is null if that
            // id has no entry.
            if (current == null || !current.HasNow || strategos.GetStrategosById(current.StrategosId) != current)
                strategos.CurrentStrategos = strategos.GetStrategosById(msg.mainStrategosId);
            // IsInit is set before the broadcast so listeners already see it true.
            strategos.IsInit = true;
            Messenger.Broadcast(StrategosModuleEvent.ALL_INFO.ToString());
        });
        NetService.Add(C2008_GC_STRATEGOS_MAIN.CmdKey, m =>
        {
            GlobalData.Strategosvo.MainStrategos = ((C2008_GC_STRATEGOS_MAIN)m).strategosId;
            Messenger.Broadcast(StrategosModuleEvent.STRATEGOS_MAIN.ToString());
        });
        // Add has no status, so 0 is passed and it can never fail; compound shares the same event.
        NetService.Add(C2008_GC_ADD_STRATEGOS.CmdKey, m => Updated(0, ((C2008_GC_ADD_STRATEGOS)m).strategosList, StrategosModuleEvent.ADD_STRATEGOS));
        NetService.Add(C2008_GC_COMPOUND.CmdKey, m => Updated(((C2008_GC_COMPOUND)m).status, ((C2008_GC_COMPOUND)m).strategosList, StrategosModuleEvent.ADD_STRATEGOS));
        NetService.Add(C2008_GC_UPDATE_STRATEGOS.CmdKey, m => Updated(0, ((C2008_GC_UPDATE_STRATEGOS)m).strategosList, StrategosModuleEvent.UPDATE_STRATEGOS));
        NetService.Add(C2008_GC_SKILL_UPGRADE.CmdKey, m => Updated(((C2008_GC_SKILL_UPGRADE)m).status, ((C2008_GC_SKILL_UPGRADE)m).strategosList, StrategosModuleEvent.UPDATE_STRATEGOS));
        NetService.Add(C2008_GC_STRATEGOS_UPGRADE_LEVEL_ITEM.CmdKey, m => Updated(((C2008_GC_STRATEGOS_UPGRADE_LEVEL_ITEM)m).status, ((C2008_GC_STRATEGOS_UPGRADE_LEVEL_ITEM)m).strategosList, StrategosModuleEvent.UPDATE_STRATEGOS));
        // Equip and unequip share Equipped, and both answers carry the slot in equipType.
        NetService.Add(C2008_GC_STRATEGOS_EQUIP.CmdKey, m => Equipped(((C2008_GC_STRATEGOS_EQUIP)m).status, ((C2008_GC_STRATEGOS_EQUIP)m).strategosList, ((C2008_GC_STRATEGOS_EQUIP)m).equipType));
        NetService.Add(C2008_GC_STRATEGOS_EQUIP_UNINSTALL.CmdKey, m => Equipped(((C2008_GC_STRATEGOS_EQUIP_UNINSTALL)m).status, ((C2008_GC_STRATEGOS_EQUIP_UNINSTALL)m).strategosList, ((C2008_GC_STRATEGOS_EQUIP_UNINSTALL)m).equipType));
        NetService.Add(C2008_GC_EQUIP_ADVANCED.CmdKey, m =>
        {
            C2008_GC_EQUIP_ADVANCED msg = (C2008_GC_EQUIP_ADVANCED)m;
            // The slot's exp is stored only after a successful answer; EquipExpList is keyed by
            // equipType.
            if (!Updated(msg.status, msg.strategosList, StrategosModuleEvent.UPDATE_STRATEGOS))
                return;
            GlobalData.Strategosvo.EquipExpList[msg.equipType] = msg.exp;
            Messenger.Broadcast<byte>(StrategosModuleEvent.UPDATE_STRENGTHEN_VIEW.ToString(), msg.equipType);
        });
        NetService.Add(C2008_GC_ADD_STAR.CmdKey, m =>
        {
            C2008_GC_ADD_STAR msg = (C2008_GC_ADD_STAR)m;
            // A null event suppresses the per-id broadcasts, so ADD_STAR fires once, without an
            // id, after the whole list is applied.
            if (Updated(msg.status, msg.strategosList, null))
                Messenger.Broadcast(StrategosModuleEvent.ADD_STAR.ToString());
        });
    }

    private void Equipped(short status, listStrategos[] list, byte equipType)
    {
        // Updated has already sent UPDATE_STRATEGOS for each id; the slot broadcast follows once.
        if (Updated(status, list, StrategosModuleEvent.UPDATE_STRATEGOS))
            Messenger.Broadcast<byte>(StrategosModuleEvent.UPDATE_EMBATTLE_EQUIP.ToString(), equipType);
    }

    /// <summary>Takes the strategos the answer carries and tells each one's id under the event; false (and the error shown) on a failed status.</summary>
    private bool Updated(short status, listStrategos[] list, StrategosModuleEvent? evt)
    {
        // On a nonzero status nothing from the list is applied.
        if (status != 0)
        {
            ApplicationGlobal.alert.Alert.AlertError(status);
            return false;
        }
        foreach (listStrategos s in list)
        {
            StrategosItemVO vo = GlobalData.Strategosvo.GetStrategosById(s.strategosId);
            if (vo == null)
            {
                StrategosData row = DATA.GetItemInFileById("strategos", s.strategosId) as StrategosData;
                // An id with no table row is dropped silently, with no broadcast for it.
                if (row == null)
                    continue;
                vo = new StrategosItemVO(row);
            }
            // Read before Update sets HasNow: an entry that was not owned, or was just created
            // (HasNow false), becomes new.
            vo.IsNew = !vo.HasNow;
            vo.IsUpdate = true;
            Update(vo, s);
            GlobalData.Strategosvo.Add(vo);
            if (evt != null)
                Messenger.Broadcast<int>(evt.Value.ToString(), s.strategosId);
        }
        return true;
    }

    /// <summary>Sets the strategos as the server gives him (not owned when s is null): level, stars and what the next star
    /// asks for, power, attributes over the table's, equipment, skill slots and the two lineups.</summary>
    public static void Update(StrategosItemVO vo, listStrategos s)
    {
        StrategosVO strategos = GlobalData.Strategosvo;
        // A null s zeroes level, star and sword and leaves no equipment, cards or skills, which is
        // how a not-owned strategos looks.
        vo.HasNow = s != null;
        vo.Level = s == null ? 0 : s.level;
        vo.StrategosStar = s == null ? 0 : s.star;
        vo.Sword = s == null ? 0 : s.sword;
        vo.StarData = strategos.GetDataByStar(vo.StrategosStar, vo.StrategosId);
        // The next star's row gives the pieces needed for it; at the top star there is no row, so
        // the need is 0.
        Strategos_starData next = strategos.GetDataByStar(vo.StrategosStar + 1, vo.StrategosId);
        vo.StrategosItemId = vo.BaseData.Row.consume_id;
        vo.StrategosItemNeedNum = next == null ? 0 : next.need_strategos_numb;
        // Attributes restart from the table's values; the server's totals below overwrite only the
        // ids it sends.
        vo.StrategosAttrs.SetData(vo.BaseData.Row.attributes);
        vo.StrategosEquips.Clear();
        // Six empty slots are made first so every slot index exists; a server equipType of 6 or
        // more would make the list indexer below throw.
        for (int i = 0; i < EquipSlots; i++)
            vo.StrategosEquips.Add(new StrategosEquipVo { Index = i });
        vo.Cards.Clear();
        vo.HoldCards.Clear();
        if (s != null)
        {
            foreach (listAttr a in s.attrList)
                vo.StrategosAttrs.GetAttributeValueVo(a.attrId).TotalAttrValue = a.attrValue;
            foreach (listStrategosEquip e in s.equipList)
                vo.StrategosEquips[e.equipType] = new StrategosEquipVo { Id = e.itemId, Index = e.equipType, itemModelId = e.itemModelId };
            foreach (listEmbattleCard c in s.cardList)
                vo.Cards.Add(GlobalData.PlayerVo.GetCardVoByModelId(c.cardModelId));
            foreach (listEmbattleCard c in s.holdCardList)
                vo.HoldCards.Add(GlobalData.PlayerVo.GetCardVoByModelId(c.cardModelId));
        }
        // The previous skills are copied before clearing so that each new hole can be compared
        // with the old one at the same index.
        List<object> old = new List<object>(vo.Skills);
        vo.Skills.Clear();
        for (int i = 0; s != null && i < s.skillList.Length; i++)
        {
            // The level is raised to at least 1, so an unlearned skill (level 0) shows its level-1
            // row.
            Strategos_skill_levelData row = strategos.GetSkillLevelDataById(s.skillList[i].skillId, System.Math.Max(s.skillList[i].level, 1));
            if (row == null)
                continue;
            StrategosSkillHoleVO hole = new StrategosSkillHoleVO { SkillLevelData = row, SkillLevel = row.level, NeedStarLevel = row.need_strategos_star, IsActive = row.is_passivity == 0 };
            // At the top level there is no next row, so Next is the same object; isTip below uses
            // that identity to spot the top level.
            hole.NextSkillLevelData = strategos.GetSkillLevelDataById(row.skill_id, row.level + 1) ?? row;
            hole.IsOpen = vo.StrategosStar >= hole.NeedStarLevel;
            // A hole is new only when it is open now and the hole at the same index was closed
            // before; on a first load, old is empty, so nothing is new.
            hole.IsNew = hole.IsOpen && i < old.Count && !((StrategosSkillHoleVO)old[i]).IsOpen;
            // Tip example: a skill at level 3 on a level-5 strategos with star 3, whose next row
            // needs star 2 and gold the player has, shows the tip; at level 5 it would not.
            hole.isTip = hole.IsOpen && hole.NextSkillLevelData != row && hole.NextSkillLevelData.need_strategos_star <= vo.StrategosStar
                && hole.NextSkillLevelData.need_gold <= GlobalData.PlayerVo.gold && row.level < vo.Level;
            vo.Skills.Add(hole);
        }
    }

    public void CG_ADD_STAR(int strategosId)
    {
        NetService.Send(new C2008_CG_ADD_STAR_6007 { strategosId = strategosId });
    }

    public void CG_COMPOUND(int strategosId)
    {
        NetService.Send(new C2008_CG_COMPOUND_6003 { strategosId = strategosId });
    }

    public void CG_EQUIP_ADVANCED(int strategosId, int equipType, int itemId, List<listItemModelId> items)
    {
        NetService.Send(new C2008_CG_EQUIP_ADVANCED_6023 { strategosId = strategosId, equipType = equipType, itemId = itemId, items = items });
    }

    public void CG_SKILL_UPGRADE(int strategosId, byte index)
    {
        NetService.Send(new C2008_CG_SKILL_UPGRADE_6009 { strategosId = strategosId, index = index });
    }

    /// <summary>
    /// The answer goes to the C2008_GC_STRATEGOS handler in Init, which rebuilds the whole store.
    /// </summary>
    public void CG_STRATEGOS()
    {
        NetService.Send(new C2008_CG_STRATEGOS_6001());
    }

    public void CG_STRATEGOS_EQUIP(int strategosId, int itemId, int changeId, byte equipType, byte state)
    {
        NetService.Send(new C2008_CG_STRATEGOS_EQUIP_6017 { strategosId = strategosId, itemId = itemId, changeId = changeId, equipType = equipType, state = state });
    }

    public void CG_STRATEGOS_EQUIP_UNINSTALL(int strategosId, byte equipType)
    {
        NetService.Send(new C2008_CG_STRATEGOS_EQUIP_UNINSTALL_6021 { strategosId = strategosId, equipType = equipType });
    }
}
