
/// <summary>
/// The kinds of battle, as the server numbers them in its fight messages.
/// </summary>
public static class FightType
{
    public const int NormalBattle = 0;
    public const int NewbieBattle = 1;
    public const int AssitBattle = 2;
    public const int AdoptBattle = 3;
    public const int AuctionHouseBattle = 4;
    public const int BigSailSctBattle = 5;
    public const int Conquest = 6;
    public const int CorpExpedition = 7;
    public const int CorpRulerRaid = 8;
    public const int CruciataBattle = 9;
    public const int ExpeditionBattle = 10;
    public const int InnerStrife = 11;
    public const int PetBattle = 12;
    public const int RushCity = 13;
    public const int ScoopDiamondBattle = 14;
    public const int StealBattle = 15;
}
