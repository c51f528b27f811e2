
/// <summary>
/// The kinds of battle, as the server numbers them in its fight messages (fightType, 100xx). Ranked
/// conquest is 10001 (a PvP fight, as SceneVO.IsPvp reads it), the city dungeon's battle 10009 (its
/// result's retry fights the city's dungeon again), the guide's battle 10012; the kinds no code compares
/// with a number take their own values after those.
/// </summary>
public static class FightType
{
    public const int NormalBattle = 10009;
    public const int NewbieBattle = 10012;
    public const int AssitBattle = 10020;
    public const int AdoptBattle = 10021;
    public const int AuctionHouseBattle = 10022;
    public const int BigSailSctBattle = 10023;
    public const int Conquest = 10001;
    public const int CorpExpedition = 10024;
    public const int CorpRulerRaid = 10025;
    public const int CruciataBattle = 10026;
    public const int ExpeditionBattle = 10027;
    public const int InnerStrife = 10028;
    public const int PetBattle = 10029;
    public const int RushCity = 10030;
    public const int ScoopDiamondBattle = 10031;
    public const int StealBattle = 10032;
}
