
/// <summary>
/// The battle data of troop models, from the troop table: size from radius, attack delay (ms to s), the AI script,
/// basic attack kind, special skill and turning speed.
/// </summary>
public class TroopDataManager : IDispose
{
    public TroopVO GetTroopData(int troopId)
    {
        TroopData row = DATA.GetItemInFileById("troop", troopId) as TroopData;
        TroopVO vo = new TroopVO();
        if (row == null)
            return vo;
        vo.Size = row.radius;
        vo.Delay = row.attack_delay / 1000f;
        vo.Lua = row.ai;
        vo.Basic = row.troop_attack_type;
        vo.Skill = row.special;
        vo.Speed = row.rotation;
        return vo;
    }
}
