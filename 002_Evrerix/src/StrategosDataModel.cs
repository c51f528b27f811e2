using System.Collections.Generic;

/// <summary>
/// Sends the requests of strategos to the server.
/// </summary>
public class StrategosDataModel
{
    private static StrategosDataModel instance;

    public static StrategosDataModel Instance
    {
        get { return instance ?? (instance = new StrategosDataModel()); }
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
